/*
 * Holds, as static state, the per-instance node values kept in UCSInstanceENV.ini: IDs, the SID,
 * error flags, the instance ID and name, and the cloud attributes for Azure and Amazon. Values are
 * read from the file only on a multi-instance node; otherwise doLoad blanks them all and ignores
 * the file. No INIFile is kept between calls, because Reload, Save and Delete each open a fresh
 * one. Save rewrites every key rather than only the changed ones. UpdatedAttribute tells callers
 * whether a cloud attribute changed since the last load or save.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
	public class INIInstanceENV
	{
		//
		// File
		//
		public const string c_FileName = "UCSInstanceENV.ini";

		private const string c_NodeID = "NodeID";
		private static string s_NodeID;
		/// <summary>
		/// The node and error setters assign without comparing and do not touch UpdatedAttribute.
		/// Only the four cloud-attribute setters below raise it.
		/// </summary>
		public static string NodeID { get { return s_NodeID; } set { s_NodeID = value; } }

		private const string c_WindowsSID = "WindowsSID";
		private static string s_WindowsSID;
		public static string WindowsSID { get { return s_WindowsSID; } set { s_WindowsSID = value; } }

		private const string c_WindowsSID_Error = "WindowsSID_Error";
		private static bool s_WindowsSID_Error;
		public static bool WindowsSID_Error { get { return s_WindowsSID_Error; } set { s_WindowsSID_Error = value; } }

		private const string c_Attribute_Error = "Attribute_Error";
		private static bool s_Attribute_Error;
		public static bool Attribute_Error { get { return s_Attribute_Error; } set { s_Attribute_Error = value; } }

		//
		// NodeInformation
		//
		private const string c_RefreshInstanceID = "RefreshInstanceID";
		private static bool s_RefreshInstanceID;
		public static bool RefreshInstanceID { get { return s_RefreshInstanceID; } set { s_RefreshInstanceID = value; } }

		private const string c_NodeInstanceID = "NodeInstanceID";
		private static string s_NodeInstanceID;
		public static string NodeInstanceID { get { return s_NodeInstanceID; } set { s_NodeInstanceID = value; } }

		private const string c_NodeInstanceName = "NodeInstanceName";
		private static string s_NodeInstanceName;
		public static string NodeInstanceName { get { return s_NodeInstanceName; } set { s_NodeInstanceName = value; } }

		private static bool s_UpdatedAttribute;
		/// <summary>
		/// Read-only outside the class. It is set by the cloud-attribute setters when a value
		/// differs, and cleared by doLoad and Save.
		/// </summary>
		public static bool UpdatedAttribute { get { return s_UpdatedAttribute; } }

		//
		// Azure
		//
		private const string c_AzureDeploymentID = "AzureDeploymentID";
		private static string s_AzureDeploymentID;
		/// <summary>
		/// For example, setting AzureDeploymentID to its current value leaves UpdatedAttribute as
		/// it was, while a different value sets it to true.
		/// </summary>
		public static string AzureDeploymentID { get { return s_AzureDeploymentID; } set { if (s_AzureDeploymentID != value) { s_UpdatedAttribute = true; s_AzureDeploymentID = value; } } }

		private const string c_AzureInstanceName = "AzureInstanceName";
		private static string s_AzureInstanceName;
		public static string AzureInstanceName { get { return s_AzureInstanceName; } set { if (s_AzureInstanceName != value) { s_UpdatedAttribute = true; s_AzureInstanceName = value; } } }

		private const string c_AzureRoleName = "AzureRoleName";
		private static string s_AzureRoleName;
		public static string AzureRoleName { get { return s_AzureRoleName; } set { if (s_AzureRoleName != value) { s_UpdatedAttribute = true; s_AzureRoleName = value; } } }

		//
		// Amazon
		//
		private const string c_AmazonInstanceID = "AmazonInstanceID";
		private static string s_AmazonInstanceID;
		public static string AmazonInstanceID { get { return s_AmazonInstanceID; } set { if (s_AmazonInstanceID != value) { s_UpdatedAttribute = true; s_AmazonInstanceID = value; } } }

		static INIInstanceENV()
		{
			Reload();
		}

		public static void Reload()
		{
			doLoad(new INIFile(INISystem.INIFileFolderPath, c_FileName,false,false));
		}

		private static void doLoad(INIFile inINIFile)
		{
			// Cleared first, so both branches (the blanking one and the reading one) start with no
			// recorded change.
			s_UpdatedAttribute = false;

			// On a node that is not multi-instance, every value becomes empty or false, whatever
			// the file holds.
			if (INIAgentENV.IsMultiInstanceNode == false)
			{
				s_NodeID = string.Empty;
				s_WindowsSID = string.Empty;
				s_WindowsSID_Error = false;
				s_Attribute_Error = false;

				s_RefreshInstanceID = false;
				s_NodeInstanceID = string.Empty;
				s_NodeInstanceName = string.Empty;

				s_AzureDeploymentID = string.Empty;
				s_AzureInstanceName = string.Empty;
				s_AzureRoleName = string.Empty;
				s_AmazonInstanceID = string.Empty;

				return;
			}

			// Every key defaults to the empty string or false when absent.
			s_NodeID = inINIFile[c_NodeID].GetStringSingleValue(string.Empty);
			s_WindowsSID = inINIFile[c_WindowsSID].GetStringSingleValue(string.Empty);
			s_WindowsSID_Error = inINIFile[c_WindowsSID_Error].GetBoolSingleValue(false);
			s_Attribute_Error = inINIFile[c_Attribute_Error].GetBoolSingleValue(false);

			s_RefreshInstanceID = inINIFile[c_RefreshInstanceID].GetBoolSingleValue(false);
			s_NodeInstanceID = inINIFile[c_NodeInstanceID].GetStringSingleValue(string.Empty);
			s_NodeInstanceName = inINIFile[c_NodeInstanceName].GetStringSingleValue(string.Empty);

			s_AzureDeploymentID = inINIFile[c_AzureDeploymentID].GetStringSingleValue(string.Empty);
			s_AzureInstanceName = inINIFile[c_AzureInstanceName].GetStringSingleValue(string.Empty);
			s_AzureRoleName = inINIFile[c_AzureRoleName].GetStringSingleValue(string.Empty);
			s_AmazonInstanceID = inINIFile[c_AmazonInstanceID].GetStringSingleValue(string.Empty);
		}

		/// <summary>
		/// UpdatedAttribute is cleared before anything is written. All eleven keys are then written
		/// unconditionally into a newly opened file, empty values included, and the file is saved
		/// with UCSEnvironments.SystemCD.
		/// </summary>
		public static void Save()
		{
			s_UpdatedAttribute = false;

			INIFile inINIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);

			inINIFile[c_NodeID].SetStringSingleValue(s_NodeID);
			inINIFile[c_WindowsSID].SetStringSingleValue(s_WindowsSID);
			inINIFile[c_WindowsSID_Error].SetBoolSingleValue(s_WindowsSID_Error);
			inINIFile[c_Attribute_Error].SetBoolSingleValue(s_Attribute_Error);

			inINIFile[c_RefreshInstanceID].SetBoolSingleValue(s_RefreshInstanceID);
			inINIFile[c_NodeInstanceID].SetStringSingleValue(s_NodeInstanceID);
			inINIFile[c_NodeInstanceName].SetStringSingleValue(s_NodeInstanceName);

			inINIFile[c_AzureDeploymentID].SetStringSingleValue(s_AzureDeploymentID);
			inINIFile[c_AzureInstanceName].SetStringSingleValue(s_AzureInstanceName);
			inINIFile[c_AzureRoleName].SetStringSingleValue(s_AzureRoleName);
			inINIFile[c_AmazonInstanceID].SetStringSingleValue(s_AmazonInstanceID);

			inINIFile.Save(UCSEnvironments.SystemCD);
		}

		public static void Delete()
		{
			INIFile inINIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);

			// When Delete reports false, nothing else happens. Otherwise Reload rebuilds every
			// value from whatever the folder now holds and clears UpdatedAttribute.
			if (inINIFile.Delete() == false) { return; }

			Reload();
		}
	}
}
