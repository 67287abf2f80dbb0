/*
 * Holds, as static state, the settings read from UCSInstanceConditionENV_Amazon.ini: a node name
 * pattern, an HTTP timeout, a retry count and interval, and the URL used for the instance ID. The
 * static constructor loads the file, and Refresh rereads it only when INIFile.Refresh reports
 * true. Each setter records a change only when the new value differs. Save writes just those
 * flagged keys, saves with UCSEnvironments.SystemCD and then clears every flag.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
	public class INIInstanceConditionENV_Amazon
	{
		//
		// File
		//
		private const string c_FileName = "UCSInstanceConditionENV_Amazon.ini";
		static private INIFile s_INIFile;
		static public INIFile INIFile { get { return s_INIFile; } }

		private const string c_NodeInstanceNamePattern = "NodeInstanceNamePattern";
		private static string s_NodeInstanceNamePattern;
		public static string NodeInstanceNamePattern { get { return s_NodeInstanceNamePattern; } set { if (s_NodeInstanceNamePattern != value) { s_UpdatedNodeInstanceNamePattern = true; s_NodeInstanceNamePattern = value; } } }

		private const string c_HttpTimeoutMilliseconds = "HttpTimeoutMilliseconds";
		private static int s_HttpTimeoutMilliseconds;
		public static int HttpTimeoutMilliseconds { get { return s_HttpTimeoutMilliseconds; } set { if (s_HttpTimeoutMilliseconds != value) { s_UpdatedHttpTimeoutMilliseconds = true; s_HttpTimeoutMilliseconds = value; } } }

		private const string c_MaximumRetryCount = "MaximumRetryCount";
		private static int s_MaximumRetryCount;
		public static int MaximumRetryCount { get { return s_MaximumRetryCount; } set { if (s_MaximumRetryCount != value) { s_UpdatedMaximumRetryCount = true; s_MaximumRetryCount = value; } } }

		private const string c_RetryIntervalMilliseconds = "RetryIntervalMilliseconds";
		private static int s_RetryIntervalMilliseconds;
		public static int RetryIntervalMilliseconds { get { return s_RetryIntervalMilliseconds; } set { if (s_RetryIntervalMilliseconds != value) { s_UpdatedRetryIntervalMilliseconds = true; s_RetryIntervalMilliseconds = value; } } }

		private const string c_URL2InstanceID = "URL2InstanceID";
		private static string s_URL2InstanceID;
		public static string URL2InstanceID { get { return s_URL2InstanceID; } set { if (s_URL2InstanceID != value) { s_UpdatedURL2InstanceID = true; s_URL2InstanceID = value; } } }

		//
		// Update Flag
		//
		private static bool s_UpdatedNodeInstanceNamePattern;
		private static bool s_UpdatedHttpTimeoutMilliseconds;
		private static bool s_UpdatedMaximumRetryCount;
		private static bool s_UpdatedRetryIntervalMilliseconds;
		private static bool s_UpdatedURL2InstanceID;

		static INIInstanceConditionENV_Amazon()
		{
			Reload();
		}

		public static void Reload()
		{
			s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
			doLoad();
		}

		/// <summary>
		/// Fields are assigned directly, bypassing the setters, so loading never marks a value as
		/// changed. The flags are not reset here either. A change set before a Refresh therefore
		/// stays marked, and Save still writes that key, now holding the reloaded value.
		/// </summary>
		private static void doLoad()
		{
			s_NodeInstanceNamePattern = s_INIFile[c_NodeInstanceNamePattern].GetStringSingleValue("%AmazonInstanceID%");
			// The defaults apply when a key is absent. 120000 ms is two minutes, and the retry
			// defaults are a count of 2 and an interval of 500 ms.
			s_HttpTimeoutMilliseconds = s_INIFile[c_HttpTimeoutMilliseconds].GetIntSingleValue(120000);
			s_MaximumRetryCount = s_INIFile[c_MaximumRetryCount].GetIntSingleValue(2);
			s_RetryIntervalMilliseconds = s_INIFile[c_RetryIntervalMilliseconds].GetIntSingleValue(500);
			s_URL2InstanceID = s_INIFile[c_URL2InstanceID].GetStringSingleValue("http://169.254.169.254/latest/meta-data/instance-id/");
		}

		public static void Refresh()
		{
			if (!(s_INIFile.Refresh())) { return; }

			doLoad();
		}

		public static void Save()
		{
			if (s_UpdatedNodeInstanceNamePattern) s_INIFile[c_NodeInstanceNamePattern].SetStringSingleValue(s_NodeInstanceNamePattern);
			if (s_UpdatedHttpTimeoutMilliseconds) s_INIFile[c_HttpTimeoutMilliseconds].SetIntSingleValue(s_HttpTimeoutMilliseconds);
			if (s_UpdatedMaximumRetryCount) s_INIFile[c_MaximumRetryCount].SetIntSingleValue(s_MaximumRetryCount);
			if (s_UpdatedRetryIntervalMilliseconds) s_INIFile[c_RetryIntervalMilliseconds].SetIntSingleValue(s_RetryIntervalMilliseconds);
			if (s_UpdatedURL2InstanceID) s_INIFile[c_URL2InstanceID].SetStringSingleValue(s_URL2InstanceID);

			// The file is saved even when no flag is set.
			s_INIFile.Save(UCSEnvironments.SystemCD);

			s_UpdatedNodeInstanceNamePattern = false;
			s_UpdatedHttpTimeoutMilliseconds = false;
			s_UpdatedMaximumRetryCount = false;
			s_UpdatedRetryIntervalMilliseconds = false;
			s_UpdatedURL2InstanceID = false;
		}
	}
}
