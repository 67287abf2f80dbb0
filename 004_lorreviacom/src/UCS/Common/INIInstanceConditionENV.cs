/*
 * Holds, as static state, the node-information settings from UCSInstanceConditionENV.ini: an
 * eight-digit flag string and a name pattern. The static constructor loads the file, and Refresh
 * rereads it only when INIFile.Refresh reports true. Save writes only the values whose setters
 * recorded a change.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
	public class INIInstanceConditionENV
	{
		//
		// File
		//
		private const string c_FileName = "UCSInstanceConditionENV.ini";
		static private INIFile s_INIFile;
		static public INIFile INIFile { get { return s_INIFile; } }

		private const string c_NodeInformationCode = "NodeInformationCode";
		private static string s_NodeInformationCode;
		public static string NodeInformationCode { get { return s_NodeInformationCode; } set { if (s_NodeInformationCode != value) { s_UpdatedNodeInformationCode = true; s_NodeInformationCode = value; } } }
		public static bool NodeInfomationCode_ComputerName { get { if (NodeInformationCode.Substring(0, 1) == "1") { return true; } return false; } }
		/// <summary>
		/// True only when the first digit is 1 and every later digit is 0. For example, "10000000"
		/// gives true, while "11000000" stops at position 1 and gives false.
		/// </summary>
		public static bool NodeInfomationCode_ComputerName_Only
		{
			get
			{
				if (NodeInformationCode.Substring(0, 1) == "1")
				{
					for (int iBitPosition = 1; iBitPosition < NodeInformationCode.Length; iBitPosition++)
					{
						if (NodeInformationCode.Substring(iBitPosition, 1) != "0") return false;
					}
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Positions 1, 2 and 3 are read the same way as position 0. Like the getters above, these
		/// need a code of at least four characters, which doLoad ensures and the setter does not
		/// check.
		/// </summary>
		public static bool NodeInfomationCode_IPAddress { get { if (NodeInformationCode.Substring(1, 1) == "1") { return true; } return false; } }
		public static bool NodeInfomationCode_MACAddress { get { if (NodeInformationCode.Substring(2, 1) == "1") { return true; } return false; } }
		public static bool NodeInfomationCode_NICName { get { if (NodeInformationCode.Substring(3, 1) == "1") { return true; } return false; } }

		private const string c_NodeInstanceNamePattern = "NodeInstanceNamePattern";
		private static string s_NodeInstanceNamePattern;
		public static string NodeInstanceNamePattern { get { return s_NodeInstanceNamePattern; } set { if (s_NodeInstanceNamePattern != value) { s_UpdatedNodeInstanceNamePattern = true; s_NodeInstanceNamePattern = value; } } }

		//
		// Update Flag
		//
		private static bool s_UpdatedNodeInformationCode;
		private static bool s_UpdatedNodeInstanceNamePattern;

		static INIInstanceConditionENV()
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
			s_NodeInformationCode = s_INIFile[c_NodeInformationCode].GetStringSingleValue("10000000");
			// Accepts exactly eight characters, each 0 or 1. When called from Refresh, the field
			// keeps the "10000000" fallback after the throw, and the name pattern below keeps its
			// earlier value.
			if (CheckMethod.RegularExpression(s_NodeInformationCode, "^(0|1){8,8}$") == false)
			{
				s_NodeInformationCode = "10000000";
				throw new UserException("UCSInstanceConditionENV.ini Invalid NodeInformation Code");
			}

			s_NodeInstanceNamePattern = s_INIFile[c_NodeInstanceNamePattern].GetStringSingleValue("%ComputerName%[%UCSBootTime_UTC%]");
		}

		public static void Refresh()
		{
			if (!(s_INIFile.Refresh())) { return; }

			doLoad();
		}

		public static void Save()
		{
			if (s_UpdatedNodeInformationCode) s_INIFile[c_NodeInformationCode].SetStringSingleValue(s_NodeInformationCode);

			if (s_UpdatedNodeInstanceNamePattern) s_INIFile[c_NodeInstanceNamePattern].SetStringSingleValue(s_NodeInstanceNamePattern);

			s_INIFile.Save(UCSEnvironments.SystemCD);

			// The flags are cleared only here, because doLoad does not reset them.
			s_UpdatedNodeInformationCode = false;
			s_UpdatedNodeInstanceNamePattern = false;
		}
	}
}
