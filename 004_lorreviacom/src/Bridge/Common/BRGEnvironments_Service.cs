/*
 * Names the Bridge Windows services in two forms, a project name and a display-style service name,
 * kept as parallel lists in the same order in ProjectNames and ServiceNames. GetBridgeService and
 * GetBridgeRootService look each service name up through NTService and skip those for which
 * NTService.GetNTService returns null. GetServiceNameFromProjectName maps a project name to its
 * service name through a dictionary keyed by lowercase project names. The remaining properties are
 * fixed start-up argument strings.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.Security.AccessControl;
using System.Security.Principal;

namespace lorrevia.com.Bridge.Common
{
	#region Service設定
	public class BRGEnvironments_Service
	{
		public static string UCSAgentSRV_ProjectName
		{
			get { return "UCSAgentSRV"; }
		}
		public static string UCSAgentSRV
		{
			get { return "UCS Agent Service"; }
		}

		public static string UCSConditionSRV_ProjectName
		{
			get { return "UCSConditionSRV"; }
		}
		public static string UCSConditionSRV
		{
			get { return "UCS Condition Service"; }
		}

		public static string UCSLeadingSRV_ProjectName
		{
			get { return "UCSLeadingSRV"; }
		}
		public static string UCSLeadingSRV
		{
			get { return "UCS Leading Service"; }
		}

		public static string UCSRelaySRV_ProjectName
		{
			get { return "UCSRelaySRV"; }
		}
		public static string UCSRelaySRV
		{
			get { return "UCS Relay Service"; }
		}

		public static string UCSWatchSRV_ProjectName
		{
			get { return "UCSWatchSRV"; }
		}
		public static string UCSWatchSRV
		{
			get { return "UCS Watch Service"; }
		}

		public static string DTSDownloadSRV_ProjectName
		{
			get { return "DTSDownloadSRV"; }
		}
		public static string DTSDownloadSRV
		{
			get { return "DTS Download Service"; }
		}

		public static string DTSUploadSRV_ProjectName
		{
			get { return "DTSUploadSRV"; }
		}
		public static string DTSUploadSRV
		{
			get { return "DTS Upload Service"; }
		}

		public static string LB4AgentSRV_ProjectName
		{
			get { return "LB4AgentSRV"; }
		}
		public static string LB4AgentSRV
		{
			get { return "LB4 Agent Service"; }
		}

		public static string FCM2EVSRV_ProjectName
		{
			get { return "FCM2EVSRV"; }
		}
		public static string FCM2EVSRV
		{
			get { return "FCM2 Event Service"; }
		}

		#region サービスの取得
		private static string[] s_ProjectNames = null;
		/// <summary>
		/// Kept in the same order as ServiceNames, so an index in one array names the same service
		/// in the other. A new service must be added to both arrays and to doGetServiceDictionary.
		/// </summary>
		public static string[] ProjectNames
		{
			get
			{
				if (s_ProjectNames == null)
				{
					s_ProjectNames = new string[] {
						UCSAgentSRV_ProjectName,
						UCSConditionSRV_ProjectName,
						UCSLeadingSRV_ProjectName,
						UCSRelaySRV_ProjectName,
						UCSWatchSRV_ProjectName,
						DTSDownloadSRV_ProjectName,
						DTSUploadSRV_ProjectName,
						LB4AgentSRV_ProjectName,
						FCM2EVSRV_ProjectName
						};
				}
				return s_ProjectNames;
			}
		}

		private static string[] s_ServiceNames = null;
		public static string[] ServiceNames
		{
			get
			{
				if (s_ServiceNames == null)
				{
					s_ServiceNames = new string[] {
						UCSAgentSRV,
						UCSConditionSRV,
						UCSLeadingSRV,
						UCSRelaySRV,
						UCSWatchSRV,
						DTSDownloadSRV,
						DTSUploadSRV,
						LB4AgentSRV,
						FCM2EVSRV
						};
				}
				return s_ServiceNames;
			}
		}

		/// <summary>
		/// Returns only the services that NTService.GetNTService finds, in ServiceNames order; the
		/// array is empty when none are found.
		/// </summary>
		public static NTService[] GetBridgeService()
		{
			List<NTService> wList = new List<NTService>();
			foreach (string wServiceName in ServiceNames)
			{
				NTService wNTService = NTService.GetNTService(wServiceName);
				// サービスが存在しない時のエラー回避
				if (wNTService != null)
				{
					wList.Add(wNTService);
				}
			}
			return wList.ToArray();
		}

		/// <summary>
		/// Puts the leading service first, built directly with the NTService constructor. It then
		/// adds each other service that is found and whose ServiceDependedOn array is empty.
		/// </summary>
		public static NTService[] GetBridgeRootService()
		{
			List<NTService> wList = new List<NTService>();
			NTService wRootService = new NTService(UCSLeadingSRV);
			if (wRootService != null)
			{
				wList.Add(wRootService);
			}
			foreach (string wServiceName in ServiceNames)
			{
				if (String.Compare(wServiceName, UCSLeadingSRV, true) != 0)
				{
					NTService wDependService = NTService.GetNTService(wServiceName);
					// サービスが存在しない時のエラー回避
					if (wDependService != null && wDependService.ServiceDependedOn.Length == 0)
					{
						wList.Add(wDependService);
					}
				}
			}
			return wList.ToArray();
		}

		/// <summary>
		/// Built on first use and kept for the rest of the process.
		/// </summary>
		private static Dictionary<string, string> s_ServiceDictionary = null;
		private static Dictionary<string, string> ServiceDictionary
		{
			get
			{
				if (s_ServiceDictionary == null)
				{
					s_ServiceDictionary = doGetServiceDictionary();
				}
				return s_ServiceDictionary;
			}
		}
		/// <summary>
		/// Keys are lowercase project names, so a lookup is case-insensitive once the caller's name
		/// is lowercased too.
		/// </summary>
		private static Dictionary<string, string> doGetServiceDictionary()
		{
			Dictionary<string, string> wDictionary = new Dictionary<string,string>() {
				{ UCSAgentSRV_ProjectName.ToLower(), UCSAgentSRV },
				{ UCSConditionSRV_ProjectName.ToLower(), UCSConditionSRV },
				{ UCSLeadingSRV_ProjectName.ToLower(), UCSLeadingSRV },
				{ UCSRelaySRV_ProjectName.ToLower(), UCSRelaySRV },
				{ UCSWatchSRV_ProjectName.ToLower(), UCSWatchSRV },
				{ DTSDownloadSRV_ProjectName.ToLower(), DTSDownloadSRV },
				{ DTSUploadSRV_ProjectName.ToLower(), DTSUploadSRV },
				{ LB4AgentSRV_ProjectName.ToLower(), LB4AgentSRV },
				{ FCM2EVSRV_ProjectName.ToLower(), FCM2EVSRV }
			};
			return wDictionary;
		}

		/// <summary>
		/// Lowercases the input and cuts the last three characters of a name ending in "srv4cu", so
		/// "UCSAgentSRV4CU" becomes "ucsagentsrv" and maps to "UCS Agent Service". Unknown names
		/// return null, and a null argument throws at ToLower.
		/// </summary>
		public static string GetServiceNameFromProjectName(string inProjectName)
		{
			string wProjectName = inProjectName.ToLower();
			if (wProjectName.EndsWith("srv4cu"))
			{
				wProjectName = wProjectName.Substring(0, wProjectName.Length - 3);
			}
			if (!ServiceDictionary.ContainsKey(wProjectName))
			{
				return null;
			}
			return ServiceDictionary[wProjectName];
		}
		#endregion == サービスの取得 ==

		#region 起動引数の指定値
		public static string Argument_QuickStart
		{
			get { return "QuickStart"; }
		}
		public static string Argument_SkipServiceStart
		{
			get { return "SkipServiceStart"; }
		}
		public static string Argument_LimitedMode
		{
			get { return "LimitedMode"; }
		}
		public static string Argument_DisableResponseWatch
		{
			get { return "DisableResponseWatch"; }
		}
		public static string Argument_DisableCentralUnitWorks
		{
			get { return "DisableCentralUnitWorks"; }
		}
		public static string Argument_NodeIDOnly
		{
			get { return "NodeIDOnly"; }
		}
		#endregion

	}
	#endregion
}
