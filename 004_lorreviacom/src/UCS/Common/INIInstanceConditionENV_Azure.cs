/*
 * Holds, as static state, the Azure settings from UCSInstanceConditionENV_Azure.ini: three console
 * keywords, a node name pattern, and a retry count and interval. The static constructor loads the
 * file through Reload, and Refresh rereads it only when INIFile.Refresh reports true. Both of
 * these paths end in doClearUpdate. Setters record a change only when the value differs. Save
 * writes just the flagged keys, saves with UCSEnvironments.SystemCD and clears the flags again.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
	public class INIInstanceConditionENV_Azure
	{
		//
		// File
		//
		private const string c_FileName = "UCSInstanceConditionENV_Azure.ini";
		static private INIFile s_INIFile;
		static public INIFile INIFile { get { return s_INIFile; } }

		//
		// Variables
		//
		private const string c_ConsoleKeyword_DeploymentID = "ConsoleKeyword_DeploymentID";
		private static string s_ConsoleKeyword_DeploymentID;
		public static string ConsoleKeyword_DeploymentID { get { return s_ConsoleKeyword_DeploymentID; } set { if (s_ConsoleKeyword_DeploymentID != value) { s_UpdatedConsoleKeyword_DeploymentID = true; s_ConsoleKeyword_DeploymentID = value; } } }

		private const string c_ConsoleKeyword_InstanceName = "ConsoleKeyword_InstanceName";
		private static string s_ConsoleKeyword_InstanceName;
		public static string ConsoleKeyword_InstanceName { get { return s_ConsoleKeyword_InstanceName; } set { if (s_ConsoleKeyword_InstanceName != value) { s_UpdatedConsoleKeyword_InstanceName = true; s_ConsoleKeyword_InstanceName = value; } } }

		private const string c_ConsoleKeyword_RoleName = "ConsoleKeyword_RoleName";
		private static string s_ConsoleKeyword_RoleName;
		public static string ConsoleKeyword_RoleName { get { return s_ConsoleKeyword_RoleName; } set { if (s_ConsoleKeyword_RoleName != value) { s_UpdatedConsoleKeyword_RoleName = true; s_ConsoleKeyword_RoleName = value; } } }

		private const string c_NodeInstanceNamePattern = "NodeInstanceNamePattern";
		private static string s_NodeInstanceNamePattern;
		public static string NodeInstanceNamePattern { get { return s_NodeInstanceNamePattern; } set { if (s_NodeInstanceNamePattern != value) { s_UpdatedNodeInstanceNamePattern = true; s_NodeInstanceNamePattern = value; } } }

		private const string c_MaximumRetryCount = "MaximumRetryCount";
		private static int s_MaximumRetryCount;
		public static int MaximumRetryCount { get { return s_MaximumRetryCount; } set { if (s_MaximumRetryCount != value) { s_UpdatedMaximumRetryCount = true; s_MaximumRetryCount = value; } } }

		private const string c_RetryIntervalMilliseconds = "RetryIntervalMilliseconds";
		private static int s_RetryIntervalMilliseconds;
		public static int RetryIntervalMilliseconds { get { return s_RetryIntervalMilliseconds; } set { if (s_RetryIntervalMilliseconds != value) { s_UpdatedRetryIntervalMilliseconds = true; s_RetryIntervalMilliseconds = value; } } }

		//
		// Update Flag
		//
		private static bool s_UpdatedConsoleKeyword_DeploymentID;
		private static bool s_UpdatedConsoleKeyword_InstanceName;
		private static bool s_UpdatedConsoleKeyword_RoleName;
		private static bool s_UpdatedNodeInstanceNamePattern;
		private static bool s_UpdatedMaximumRetryCount;
		private static bool s_UpdatedRetryIntervalMilliseconds;

		static INIInstanceConditionENV_Azure()
		{
			Reload();
		}

		public static void Reload()
		{
			s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
			doLoad();
		}

		private static void doLoad()
		{
			// The defaults apply when a key is absent. The three keyword defaults share the prefix
			// UCSGetAzureENV/ and end in a colon. The pattern default joins the instance-name and
			// deployment-ID placeholders with a colon.
			s_ConsoleKeyword_DeploymentID = s_INIFile[c_ConsoleKeyword_DeploymentID].GetStringSingleValue("UCSGetAzureENV/DeploymentID:");
			s_ConsoleKeyword_InstanceName = s_INIFile[c_ConsoleKeyword_InstanceName].GetStringSingleValue("UCSGetAzureENV/InstanceName:");
			s_ConsoleKeyword_RoleName = s_INIFile[c_ConsoleKeyword_RoleName].GetStringSingleValue("UCSGetAzureENV/RoleName:");
			s_NodeInstanceNamePattern = s_INIFile[c_NodeInstanceNamePattern].GetStringSingleValue("%AzureInstanceName%:%AzureDeploymentID%");
			// The retry defaults are a count of 60 and an interval of 5000 ms, which is five
			// seconds.
			s_MaximumRetryCount = s_INIFile[c_MaximumRetryCount].GetIntSingleValue(60);
			s_RetryIntervalMilliseconds = s_INIFile[c_RetryIntervalMilliseconds].GetIntSingleValue(5000);

			// Unlike INIInstanceConditionENV and its Amazon counterpart, loading here clears the
			// change flags, so Reload or a successful Refresh discards any unsaved edit. For
			// example, a MaximumRetryCount set to 10 and then refreshed goes back to the file's
			// value, and a later Save does not write it.
			doClearUpdate();
		}
		/// <summary>
		/// Shared by doLoad and Save, so that both of them finish with no pending changes.
		/// </summary>
		private static void doClearUpdate()
		{
			s_UpdatedConsoleKeyword_DeploymentID = false;
			s_UpdatedConsoleKeyword_InstanceName = false;
			s_UpdatedConsoleKeyword_RoleName = false;
			s_UpdatedNodeInstanceNamePattern = false;
			s_UpdatedMaximumRetryCount = false;
			s_UpdatedRetryIntervalMilliseconds = false;
		}

		public static void Refresh()
		{
			if (!(s_INIFile.Refresh())) { return; }

			doLoad();
		}

		public static void Save()
		{
			if (s_UpdatedConsoleKeyword_DeploymentID) s_INIFile[c_ConsoleKeyword_DeploymentID].SetStringSingleValue(s_ConsoleKeyword_DeploymentID);
			if (s_UpdatedConsoleKeyword_InstanceName) s_INIFile[c_ConsoleKeyword_InstanceName].SetStringSingleValue(s_ConsoleKeyword_InstanceName);
			if (s_UpdatedConsoleKeyword_RoleName) s_INIFile[c_ConsoleKeyword_RoleName].SetStringSingleValue(s_ConsoleKeyword_RoleName);
			if (s_UpdatedNodeInstanceNamePattern) s_INIFile[c_NodeInstanceNamePattern].SetStringSingleValue(s_NodeInstanceNamePattern);
			if (s_UpdatedMaximumRetryCount) s_INIFile[c_MaximumRetryCount].SetIntSingleValue(s_MaximumRetryCount);
			if (s_UpdatedRetryIntervalMilliseconds) s_INIFile[c_RetryIntervalMilliseconds].SetIntSingleValue(s_RetryIntervalMilliseconds);

			// The file is saved even when no flag is set.
			s_INIFile.Save(UCSEnvironments.SystemCD);

			doClearUpdate();
		}
	}
}
