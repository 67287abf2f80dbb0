/*
 * Loads settings from Resource.ini into static properties when the class is first used, passing
 * each key a fallback default. It also records whether each service and setup name still equals
 * its built-in default. ReplaceResourceString uses those flags to swap default names in display
 * text for the configured ones. The two user-agent strings are expanded lazily from placeholder
 * patterns and cached until the next load. CopyValues imports keys from a Resource.ini in another
 * folder into the live file, saves it and reloads, so every property then reflects the imported
 * values.
 */
using System;
using System.Collections.Generic;

using lorrevia.com.UCS.Common;

namespace lorrevia.com.Bridge.Common
{
	public class INIResource
	{
		/// <summary>
		/// The same name is used for the live settings file and for the source file read by
		/// CopyValues.
		/// </summary>
		public const string c_FileName = "Resource.ini";
		/// <summary>
		/// Recreated by each doLoad. SetFIPSMode and CopyValues write through this instance before
		/// saving it.
		/// </summary>
		private static INIFile s_INIFile;
		public static INIFile INIFile
		{
			get
			{
				return s_INIFile;
			}
		}
		/// <summary>
		/// doLoad casts whatever integer is stored, so a value other than 100 or 200 is kept as an
		/// unnamed enum value rather than rejected.
		/// </summary>
		public enum SystemIDCode
			: int
		{
			ABM = 100
			,FCM = 200
		}
		private const string c_SystemID = "SystemID";
		public static SystemIDCode SystemID
		{
			get;
			private set;
		}
		private const string c_InCentralUnit = "InCentralUnit";
		public static bool InCentralUnit
		{
			get;
			private set;
		}
		private const string c_LB4Agent4UCS = "LB4Agent4UCS";
		public static bool LB4Agent4UCS
		{
			get;
			private set;
		}
		private const string c_FIPSMode = "FIPSMode";
		public static bool FIPSMode
		{
			get;
			private set;
		}
		/// <summary>
		/// Writes the value and saves the file, but the FIPSMode property keeps its loaded value
		/// until doLoad runs again.
		/// </summary>
		public static void SetFIPSMode(bool inFIPSMode)
		{
			s_INIFile[c_FIPSMode].SetBoolSingleValue(inFIPSMode);
			s_INIFile.Save(BRGEnvironments.BridgeSystemCD);
		}
		private const string c_ServiceGroupName = "ServiceGroupName";
		public static string ServiceGroupName
		{
			get;
			private set;
		}
		private const string c_DefaultServiceGroupName = "App Bridge";
		public static bool IsDefaultServiceGroupName
		{
			get;
			private set;
		}

		private const string c_ServiceName_Monitor = "ServiceName_Monitor";
		public static string ServiceName_Monitor
		{
			get;
			private set;
		}
		/// <summary>
		/// Alias for the monitor service name, so callers that ask for the service name get the
		/// monitor's.
		/// </summary>
		public static string ServiceName
		{
			get
			{
				return ServiceName_Monitor;
			}
		}
		private const string c_DefaultServiceName_Monitor = "App Bridge Monitor";
		public static bool IsDefaultServiceName_Monitor
		{
			get;
			private set;
		}
		public static bool IsDefaultServiceName
		{
			get
			{
				return IsDefaultServiceName_Monitor;
			}
		}

		private const string c_ServiceName_Kicker = "ServiceName_Kicker";
		public static string ServiceName_Kicker
		{
			get;
			private set;
		}
		private const string c_DefaultServiceName_Kicker = "App Bridge Kicker";
		public static bool IsDefaultServiceName_Kicker
		{
			get;
			private set;
		}

		private const string c_ServiceName_Transporter = "ServiceName_Transporter";
		public static string ServiceName_Transporter
		{
			get;
			private set;
		}
		private const string c_DefaultServiceName_Transporter = "App Bridge Transporter";
		public static bool IsDefaultServiceName_Transporter
		{
			get;
			private set;
		}

		private const string c_SetupName = "SetupName";
		public static string SetupName
		{
			get;
			private set;
		}
		private const string c_DefaultSetupName = "SetupUCS.msi";
		public static bool IsDefaultSetupName
		{
			get;
			private set;
		}

		private const string c_HTTP_UserAgent = "HTTP_UserAgent";
		/// <summary>
		/// The placeholder spellings must match the keys in doGetReplaceDictionary exactly; a token
		/// that does not match is left in the text unchanged.
		/// </summary>
		private const string c_DefaultHTTP_UserAgent = "%ServiceGropuName% %Version6%-%PFType%";
		private static string s_HTTP_UserAgent_Pattern;
		private static string s_HTTP_UserAgent;
		/// <summary>
		/// Expanded once from the pattern and cached. doLoad sets the cache to null, so the next
		/// read expands the newly loaded pattern.
		/// </summary>
		public static string HTTP_UserAgent
		{
			get
			{
				if(s_HTTP_UserAgent == null)
				{
					s_HTTP_UserAgent = ConvertMethod.StringReplace(s_HTTP_UserAgent_Pattern, doGetReplaceDictionary(), true);
				}
				return s_HTTP_UserAgent;
			}
		}

		private const string c_Http_UserAgent_ResponseWatch = "Http_UserAgent_ResponseWatch";
		private const string c_DefaultHttp_UserAgent_ResponseWatch = "%ServiceGropuName% HTTP Watcher";
		private static string s_Http_UserAgent_ResponseWatch_Pattern;
		private static string s_Http_UserAgent_ResponseWatch;
		public static string Http_UserAgent_ResponseWatch
		{
			get
			{
				if (s_Http_UserAgent_ResponseWatch == null)
				{
					s_Http_UserAgent_ResponseWatch = ConvertMethod.StringReplace(s_Http_UserAgent_ResponseWatch_Pattern, doGetReplaceDictionary(), true);
				}
				return s_Http_UserAgent_ResponseWatch;
			}
		}


		/// <summary>
		/// Shared by both user-agent getters, so each placeholder has the same value in both
		/// strings.
		/// </summary>
		private static Dictionary<string, string> s_ReplaceDictionary;
		private static Dictionary<string, string> doGetReplaceDictionary()
		{
			// Built on first use after each load; doLoad resets it so a changed group name takes
			// effect.
			if (s_ReplaceDictionary == null)
			{
				s_ReplaceDictionary = new Dictionary<string, string>()
				{
					{"%ServiceGropuName%", INIResource.ServiceGroupName}
					,{"%Version6%", lorrevia.com.UCS.Common.Version.VersionFixShortString}
					,{"%PFType%", "D" }
				};
			}
			return s_ReplaceDictionary;
		}

		private const string c_ServiceSettingInfo_Standard = "ServiceSettingInfo_Standard";
		private const string c_DefaultServiceSettingInfo_Standard = "1,3,Restart,Restart,NoOperation,Delayed_Auto";
		private static string s_ServiceSettingInfo_Standard;
		public static string ServiceSettingInfo_Standard
		{
			get
			{
				return s_ServiceSettingInfo_Standard;
			}
		}

		/// <summary>
		/// Empty when the key is missing. doLoad stores it lowercased; the port is kept as text.
		/// </summary>
		private const string c_CenterFQDN = "CenterFQDN";
		public static string CenterFQDN
		{
			get;
			private set;
		}
		private const string c_CenterPort = "CenterPort";
		public static string CenterPort
		{
			get;
			private set;
		}
		private const string c_APIFQDN = "APIFQDN";
		public static string APIFQDN
		{
			get;
			private set;
		}
		private const string c_APIPort = "APIPort";
		public static string APIPort
		{
			get;
			private set;
		}

		/// <summary>
		/// If the source file does not exist, nothing changes. When the source has LB4Agent4UCS set
		/// to true, only that flag, FIPSMode and ServiceSettingInfo_Standard are copied; the
		/// identity and endpoint keys are left as they are.
		/// </summary>
		public static void CopyValues(string inFolderPath)
		{
			bool tmpBool;
			INIFile tmpINIFile = new INIFile(inFolderPath, c_FileName,  false, false);
			if (tmpINIFile.INIAttribute.Exists == false)
			{
				return;
			}
			// The && runs doCopyValue first, so the flag itself is copied whenever the source has
			// a non-empty value. The boolean is then read from the source file.
			tmpBool = doCopyValue(tmpINIFile, c_LB4Agent4UCS, false) && tmpINIFile[c_LB4Agent4UCS].GetBoolSingleValue(false);
			if(tmpBool == false)
			{
				// Keys passed true are overwritten with an empty string when the source value is
				// empty. Keys passed false keep the live value in that case.
				doCopyValue(tmpINIFile, c_SystemID, true);
				doCopyValue(tmpINIFile, c_InCentralUnit, false);
				doCopyValue(tmpINIFile, c_ServiceGroupName, true);
				doCopyValue(tmpINIFile, c_ServiceName_Monitor, true);
				doCopyValue(tmpINIFile, c_ServiceName_Kicker, true);
				doCopyValue(tmpINIFile, c_ServiceName_Transporter, true);
				doCopyValue(tmpINIFile, c_SetupName, true);
				doCopyValue(tmpINIFile, c_HTTP_UserAgent, true);
				doCopyValue(tmpINIFile, c_Http_UserAgent_ResponseWatch, true);
				doCopyValue(tmpINIFile, c_CenterFQDN, true);
				doCopyValue(tmpINIFile, c_CenterPort, true);
				doCopyValue(tmpINIFile, c_APIFQDN, true);
				doCopyValue(tmpINIFile, c_APIPort, true);
			}
			doCopyValue(tmpINIFile, c_FIPSMode, false);
			doCopyValue(tmpINIFile, c_ServiceSettingInfo_Standard, true);
			// Saves before reloading so that doLoad, which reads the file again, sees the copied
			// values.
			s_INIFile.Save(BRGEnvironments.BridgeSystemCD);
			doLoad();
		}
		/// <summary>
		/// Returns true when it wrote a value to the live file. With inEmpty4Clear false, an empty
		/// or missing source value writes nothing and returns false.
		/// </summary>
		private static bool doCopyValue(INIFile inINIFile, string inKeyword, bool inEmpty4Clear)
		{
			string tmpString = inINIFile[inKeyword].GetStringSingleValue(string.Empty);
			if(string.IsNullOrEmpty(tmpString))
			{
				if(inEmpty4Clear == false)
				{
					return false;
				}
				tmpString = string.Empty;
			}
			s_INIFile[inKeyword].SetStringSingleValue(tmpString);
			return true;
		}

		/// <summary>
		/// The static constructor loads once before any member is first accessed, so the properties
		/// are populated on first use.
		/// </summary>
		static INIResource()
		{
			doLoad();
		}
		private static void doLoad()
		{
			// Builds a new file object on every load, so values saved in between are read back
			// from disk.
			s_INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false, false);
			SystemID = (SystemIDCode)s_INIFile[c_SystemID].GetIntSingleValue((int)SystemIDCode.ABM);
			InCentralUnit = s_INIFile[c_InCentralUnit].GetBoolSingleValue(false);
			LB4Agent4UCS = s_INIFile[c_LB4Agent4UCS].GetBoolSingleValue(false);
			FIPSMode = s_INIFile[c_FIPSMode].GetBoolSingleValue(false);
			ServiceGroupName = s_INIFile[c_ServiceGroupName].GetStringSingleValue(c_DefaultServiceGroupName);
			ServiceName_Monitor = s_INIFile[c_ServiceName_Monitor].GetStringSingleValue(c_DefaultServiceName_Monitor);
			ServiceName_Kicker = s_INIFile[c_ServiceName_Kicker].GetStringSingleValue(c_DefaultServiceName_Kicker);
			ServiceName_Transporter = s_INIFile[c_ServiceName_Transporter].GetStringSingleValue(c_DefaultServiceName_Transporter);
			SetupName = s_INIFile[c_SetupName].GetStringSingleValue(c_DefaultSetupName);
			s_HTTP_UserAgent_Pattern = s_INIFile[c_HTTP_UserAgent].GetStringSingleValue(c_DefaultHTTP_UserAgent);
			// Clearing both caches here makes the user-agent strings and the placeholder map
			// rebuild from the new group name and patterns.
			s_HTTP_UserAgent = null;
			s_ReplaceDictionary = null;
			s_Http_UserAgent_ResponseWatch_Pattern = s_INIFile[c_Http_UserAgent_ResponseWatch].GetStringSingleValue(c_DefaultHttp_UserAgent_ResponseWatch);
			s_Http_UserAgent_ResponseWatch = null;
			CenterFQDN = s_INIFile[c_CenterFQDN].GetStringSingleValue(string.Empty).ToLower();
			CenterPort = s_INIFile[c_CenterPort].GetStringSingleValue(string.Empty);
			APIFQDN = s_INIFile[c_APIFQDN].GetStringSingleValue(string.Empty).ToLower();
			APIPort = s_INIFile[c_APIPort].GetStringSingleValue(string.Empty);

			// Exact, case-sensitive comparison: a configured "app bridge" counts as not the
			// default.
			if (ServiceGroupName == c_DefaultServiceGroupName)
			{
				IsDefaultServiceGroupName = true;
			}
			else
			{
				IsDefaultServiceGroupName = false;
			}

			if (ServiceName_Monitor == c_DefaultServiceName_Monitor)
			{
				IsDefaultServiceName_Monitor = true;
			}
			else
			{
				IsDefaultServiceName_Monitor = false;
			}

			if (ServiceName_Kicker == c_DefaultServiceName_Kicker)
			{
				IsDefaultServiceName_Kicker = true;
			}
			else
			{
				IsDefaultServiceName_Kicker = false;
			}

			if (ServiceName_Transporter == c_DefaultServiceName_Transporter)
			{
				IsDefaultServiceName_Transporter = true;
			}
			else
			{
				IsDefaultServiceName_Transporter = false;
			}
			if (SetupName == c_DefaultSetupName)
			{
				IsDefaultSetupName = true;
			}
			else
			{
				IsDefaultSetupName = false;
			}
			s_ServiceSettingInfo_Standard = s_INIFile[c_ServiceSettingInfo_Standard].GetStringSingleValue(c_DefaultServiceSettingInfo_Standard);
		}

		/// <summary>
		/// The three service names are replaced before the group name because each default service
		/// name begins with the default group name. For example, with the group set to "X" and the
		/// monitor name left at its default, "App Bridge Monitor" skips the monitor step and
		/// becomes "X Monitor" at the group step. If the group were replaced first, a custom
		/// monitor name could never match.
		/// </summary>
		public static string ReplaceResourceString(string inResourceString)
		{
			string tmpResourceString = inResourceString;
			if(IsDefaultServiceName_Monitor == false)
			{
				tmpResourceString = tmpResourceString.Replace(c_DefaultServiceName_Monitor, ServiceName_Monitor);
			}
			if (IsDefaultServiceName_Kicker == false)
			{
				tmpResourceString = tmpResourceString.Replace(c_DefaultServiceName_Kicker, ServiceName_Kicker);
			}
			if (IsDefaultServiceName_Transporter == false)
			{
				tmpResourceString = tmpResourceString.Replace(c_DefaultServiceName_Transporter, ServiceName_Transporter);
			}
			if(IsDefaultServiceGroupName == false)
			{
				tmpResourceString = tmpResourceString.Replace(c_DefaultServiceGroupName, ServiceGroupName);
			}
			if(IsDefaultSetupName == false)
			{
				tmpResourceString = tmpResourceString.Replace(c_DefaultSetupName, SetupName);
			}
			return tmpResourceString;
		}
	}
}
