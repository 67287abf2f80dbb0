/*
 * Holds one row of the owner-attribute settings as read-only values, which the constructor parses
 * from a comma-separated line. The row starts with the owner-attribute code and the shared DB
 * group code. In rows longer than seven columns, a sales node type group code follows. The flags
 * then start at position n. The first five flags must be present, while every later column is
 * optional and reads as off when missing. Both group objects are looked up lazily through the
 * INISystemValues singleton by their codes, and Compare orders rows by code ignoring case.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{

	/// <summary>
	/// OwnerAttribute.ini 用
	/// </summary>
	public class INIOwnerAttribute
	{
		private string m_OwnerAttributeCD;
		private string m_SharedDBGroupCD;
		/// <summary>
		/// Cache for the group found by SharedDBGroupCD; it stays null until the INISharedDBGroup
		/// getter first runs.
		/// </summary>
		private INISharedDBGroup m_INISharedDBGroup;
		private string m_SalesNodeTypeGroupCD;
		/// <summary>
		/// Cache for the group found by SalesNodeTypeGroupCD, filled on first access in the same
		/// way as the shared DB group.
		/// </summary>
		private INISalesNodeTypeGroup m_INISalesNodeTypeGroup;
		
		// 2009-04-20 : 各属性値の 1 or 0 は廃止する
		private bool m_AllowAPI;
		private bool m_AllowExtensionData;
		private bool m_AllowCustomWatch;
		private bool m_AllowLocalLANWatch;
		private bool m_AllowStatistics;

		// 2009-07-20 : 所有者属性に対して電話関連の設計としての設定を追加
		private bool m_AllowPhoneEntry;
		private bool m_AllowSMS;
		private bool m_AllowCallPhone;
		private bool m_AllowCallPhone_Automatic;
		private bool m_AllowCallPhone_Manual;

		// 2010-12-28 : $Watch = TCPPort を追加
		private bool m_AllowTCPPortWatch;

		// 2010-12-28 : 以下３つは履歴閲覧可否を規定する designspace.ini 上で の規定値
		private bool m_UseControlAgentWatch;
		private bool m_UseControlEndpointSeparate;
		private bool m_UseControlCallPhoneNode;

		// 2011-01-15 : 以下列追加
		private bool m_AllowCallPhone_Automatic_PhoneEntry;

		// 2015-12-16 : 以下列追加
		private bool m_AllowDTS;

		// 2016-07-19 : 2要素認証機能7月リリースに向けて
		private bool m_AllowTwoFactorAuth;


		// 2016-07-28 : ブラウザからのダウンロードを抑止するか
		private bool m_AllowBrowserDownload;

		// 2020-08-07 : WebHook連携を提供するか
		private bool m_AllowWebHookRelation;

		// 2022-04-15 : LogonBridgeを描画機能を提供するか
		private bool m_AllowLB4;
		private int m_LB4_PrivateLIB_MaximumMB;
		/// <summary>
		/// The same limit as m_LB4_PrivateLIB_MaximumMB but in bytes, computed once at the end of
		/// the constructor.
		/// </summary>
		private long m_LB4_PrivateLIB_MaximumBytes;

		public string OwnerAttributeCD
		{
			get
			{
				return m_OwnerAttributeCD;
			}
		}

		public string SharedDBGroupCD
		{
			get
			{
				return m_SharedDBGroupCD;
			}
		}

		public INISharedDBGroup INISharedDBGroup
		{
			get
			{
				// The lookup runs on first access; if it returns null, nothing is cached and the
				// next access looks up again.
				if (m_INISharedDBGroup == null)
				{
					var theINISystemValues = INISystemValues.GetInstance();
					m_INISharedDBGroup = theINISystemValues.GetINISharedDBGroup(this.SharedDBGroupCD);
				}
				return m_INISharedDBGroup;
			}
		}

		public string SalesNodeTypeGroupCD
		{
			get
			{
				return m_SalesNodeTypeGroupCD;
			}
		}

		public INISalesNodeTypeGroup INISalesNodeTypeGroup
		{
			get
			{
				// Same lazy lookup as INISharedDBGroup, keyed by SalesNodeTypeGroupCD, which is
				// "Default" for seven-column rows.
				if (m_INISalesNodeTypeGroup == null)
				{
					var theINISystemValues = INISystemValues.GetInstance();
					m_INISalesNodeTypeGroup = theINISystemValues.GetINISalesNodeTypeGroup(this.SalesNodeTypeGroupCD);
				}
				return m_INISalesNodeTypeGroup;
			}
		}

		public bool AllowAPI
		{
			get
			{
				return m_AllowAPI;
			}
		}

		public bool AllowExtensionData
		{
			get
			{
				return m_AllowExtensionData;
			}
		}

		public bool AllowCustomWatch
		{
			get
			{
				return m_AllowCustomWatch;
			}
		}

		public bool AllowLocalLANWatch
		{
			get
			{
				return m_AllowLocalLANWatch;
			}
		}

		public bool AllowStatistics
		{
			get
			{
				return m_AllowStatistics;
			}
		}

		public bool AllowPhoneEntry
		{
			get
			{
				return m_AllowPhoneEntry;
			}
		}

		public bool AllowSMS
		{
			get
			{
				return m_AllowSMS;
			}
		}

		public bool AllowCallPhone
		{
			get
			{
				return m_AllowCallPhone;
			}
		}

		public bool AllowCallPhone_Automatic
		{
			get
			{
				return m_AllowCallPhone_Automatic;
			}
		}

		public bool AllowCallPhone_Manual
		{
			get
			{
				return m_AllowCallPhone_Manual;
			}
		}

		public bool AllowTCPPortWatch
		{
			get
			{
				return m_AllowTCPPortWatch;
			}
		}

		public bool UseControlAgentWatch
		{
			get
			{
				return m_UseControlAgentWatch;
			}
		}

		public bool UseControlEndpointSeparate
		{
			get
			{
				return m_UseControlEndpointSeparate;
			}
		}

		public bool UseControlCallPhoneNode
		{
			get
			{
				return m_UseControlCallPhoneNode;
			}
		}

		public bool AllowCallPhone_Automatic_PhoneEntry
		{
			get
			{
				return m_AllowCallPhone_Automatic_PhoneEntry;
			}
		}

		public bool AllowDTS
		{
			get
			{
				return m_AllowDTS;
			}
		}

		public bool AllowTwoFactorAuth
		{
			get
			{
				return m_AllowTwoFactorAuth;
			}
		}

		public bool AllowBrowserDownload
		{
			get
			{
				return m_AllowBrowserDownload;
			}
		}

		public bool AllowWebHookRelation
		{
			get
			{
				return m_AllowWebHookRelation;
			}
		}

		public bool AllowLB4
		{
			get
			{
				return m_AllowLB4;
			}
		}

		public int LB4_PrivateLIB_MaximumMB
		{
			get
			{
				return m_LB4_PrivateLIB_MaximumMB;
			}
		}

		public long LB4_PrivateLIB_MaximumBytes
		{
			get
			{
				return m_LB4_PrivateLIB_MaximumBytes;
			}
		}

		//////////////////////////////////////////////////////////////////////

		public INIOwnerAttribute(string inCSVString)
		{
			// 以下 2007-02-15 までは固定項目数であったが、それ以降は拡張して行きます。
			//   この処理は元から※拡張性を考慮したものである。
			var theBSTR = new CSV(inCSVString, CSV.StringStyle.Plain);
			// Seven columns is the smallest accepted row: the two codes plus the five required
			// flags.
			if (theBSTR.Items.Length < 7)
			{
				throw new UserException("OwnerAttribute CSV Invalid : ItemCount");
			}

			int n;
			Code_SalesNodeTypeGroupCD.CheckResultCode theCheckResult;
			// A seven-column row has no sales node type group column, so the group falls back to
			// "Default" and the flags begin at index 2. Longer rows carry the group at index 2,
			// and their flags begin at 3. For example, an eight-column row has AllowAPI at index 3
			// and AllowStatistics at index 7.
			if (theBSTR.Items.Length == 7)
			{
				m_SalesNodeTypeGroupCD = "Default";
				n = 2;
			}
			else
			{
				// Check validates the raw column and hands back the code in
				// m_SalesNodeTypeGroupCD; any result other than OK rejects the whole row.
				theCheckResult = Code_SalesNodeTypeGroupCD.Check(theBSTR[2], out m_SalesNodeTypeGroupCD);
				if (theCheckResult != Code_SalesNodeTypeGroupCD.CheckResultCode.OK)
				{
					throw new UserException("OwnerAttribute CSV Invalid : SalesNodeTypeGroupCD Error " + theBSTR[2] + " " + theCheckResult.ToString());
				}
				n = 3;
			}

			Code_OwnerAttributeCD.CheckResultCode theCheckResult_OwnerAttributeCD = Code_OwnerAttributeCD.Check(theBSTR[0], out m_OwnerAttributeCD);
			if (theCheckResult_OwnerAttributeCD != Code_OwnerAttributeCD.CheckResultCode.OK)
			{
				throw new UserException("OwnerAttribute CSV Invalid : OwnerAttributeCD Error " + theBSTR[0] + " " + theCheckResult_OwnerAttributeCD.ToString());
			}

			Code_SharedDBGroupCD.CheckResultCode theCheckResult_SharedDBCD = Code_SharedDBGroupCD.Check(theBSTR[1], out m_SharedDBGroupCD);
			if (theCheckResult_SharedDBCD != Code_SharedDBGroupCD.CheckResultCode.OK)
			{
				throw new UserException("OwnerAttribute CSV Invalid : SharedDBGroupCD Error " + theBSTR[1] + " " + theCheckResult_SharedDBCD.ToString());
			}

			// A null default makes these five columns mandatory: an empty value throws instead of
			// falling back.
			m_AllowAPI = doGetBool(theBSTR, n, "AllowAPI", null);
			m_AllowExtensionData = doGetBool(theBSTR, n + 1, "AllowExtensionData", null);
			m_AllowCustomWatch = doGetBool(theBSTR, n + 2, "AllowCustomWatch", null);
			m_AllowLocalLANWatch = doGetBool(theBSTR, n + 3, "AllowLocalLANWatch", null);
			m_AllowStatistics = doGetBool(theBSTR, n + 4, "AllowStatistics", null); 

			// 2009-07-20 : 所有者属性に対して電話番号管理＆電話関連の設計としての設定を追加
			if (theBSTR.Items.Length > n + 5)
			{
				// The presence of column n + 5 decides the whole block of five phone settings,
				// which are read from n + 5 through n + 9; an empty cell among them reads as
				// false.
				m_AllowPhoneEntry = doGetBool(theBSTR, n + 5, "AllowPhoneEntry", false);
				m_AllowSMS = doGetBool(theBSTR, n + 6, "AllowSMS", false);
				m_AllowCallPhone = doGetBool(theBSTR, n + 7, "AllowCallPhone", false);
				m_AllowCallPhone_Automatic = doGetBool(theBSTR, n + 8, "AllowCallPhone_Automatic", false);
				m_AllowCallPhone_Manual = doGetBool(theBSTR, n + 9, "AllowCallPhone_Manual", false);
			}
			else
			{
				// 項目が無い場合は機能ＯＦＦとみなす。
				m_AllowPhoneEntry = false;
				m_AllowSMS = false;
				m_AllowCallPhone = false;
				m_AllowCallPhone_Automatic = false;
				m_AllowCallPhone_Manual = false;
			}

			// 2010-12-28 : $Watch = TCPPort を追加
			// この if は入れ子にせず、並びにしてください。
			if (theBSTR.Items.Length > n + 10)
			{
				// Each optional group from here on is tested against the column count on its own,
				// so a row may end after any group and every setting past its end stays false.
				m_AllowTCPPortWatch = doGetBool(theBSTR, n + 10, "AllowTCPPortWatch", false);
			}
			else
			{
				m_AllowTCPPortWatch = false;
			}

			// The three UseControl settings share one presence test on column n + 11 and are read
			// from n + 11 to n + 13.
			if (theBSTR.Items.Length > n + 11)
			{
				m_UseControlAgentWatch = doGetBool(theBSTR, n + 11, "UseControlAgentWatch", false);
				m_UseControlEndpointSeparate = doGetBool(theBSTR, n + 12, "UseControlEndpointSeparate", false);
				m_UseControlCallPhoneNode = doGetBool(theBSTR, n + 13, "UseControlCallPhoneNode", false);
			}
			else
			{
				m_UseControlAgentWatch = false;
				m_UseControlEndpointSeparate = false;
				m_UseControlCallPhoneNode = false;
			}

			if (theBSTR.Items.Length > n + 14)
			{
				m_AllowCallPhone_Automatic_PhoneEntry = doGetBool(theBSTR, n + 14, "AllowCallPhone_Automatic_PhoneEntry", false);
			}
			else
			{
				m_AllowCallPhone_Automatic_PhoneEntry = false;
			}

			if (theBSTR.Items.Length > n + 15)
			{
				m_AllowDTS = doGetBool(theBSTR, n + 15, "AllowDTS", false);
			}
			else
			{
				m_AllowDTS = false;
			}

			if (theBSTR.Items.Length > n + 16)
			{
				m_AllowTwoFactorAuth = doGetBool(theBSTR, n + 16, "AllowTwoFactorAuth", false);
			}
			else
			{
				m_AllowTwoFactorAuth = false;
			}

			if (theBSTR.Items.Length > n + 17)
			{
				m_AllowBrowserDownload = doGetBool(theBSTR, n + 17, "AllowBrowserDownload", false);
			}
			else
			{
				m_AllowBrowserDownload = false;
			}

			if (theBSTR.Items.Length > n + 18)
			{
				m_AllowWebHookRelation = doGetBool(theBSTR, n + 18, "AllowWebHookRelation", false);
			}
			else
			{
				m_AllowWebHookRelation = false;
			}

			if (theBSTR.Items.Length > n + 19)
			{
				m_AllowLB4 = doGetBool(theBSTR, n + 19, "AllowLB4", false);
			}
			else
			{
				m_AllowLB4 = false;
			}

			if (theBSTR.Items.Length > n + 20)
			{
				// The library limit is 2048 MB both when the column is missing and when it is
				// empty; a value that is not an integer throws.
				m_LB4_PrivateLIB_MaximumMB = doGetInt(theBSTR, n + 20, "LB4_PrivateLIB_MaximumMB", 2048);
			}
			else
			{
				m_LB4_PrivateLIB_MaximumMB = 2048;
			}
			// The MB value is widened to long before the multiplication so the product is computed
			// in 64 bits; 2048 * 1024 * 1024 = 2,147,483,648 would not fit in an int.
			m_LB4_PrivateLIB_MaximumBytes = m_LB4_PrivateLIB_MaximumMB;
			m_LB4_PrivateLIB_MaximumBytes = m_LB4_PrivateLIB_MaximumBytes * 1024 * 1024;
			
		}

		/// <summary>
		/// Reads one column as a bool. The text is trimmed first. An empty cell yields inDefault,
		/// or throws when inDefault is null. Otherwise bool.TryParse must accept the text, so
		/// "true" or "False" pass while "1" or "0" throw.
		/// </summary>
		private bool doGetBool(CSV inCSV, int inIndex, string inKeyword, Nullable<bool> inDefault)
		{
			var theValueString = inCSV[inIndex].Trim();
			if (string.IsNullOrEmpty(theValueString))
			{
				if (!inDefault.HasValue)
				{
					throw new UserException(string.Format("OwnerAttribute CSV Empty : {0}", inKeyword));
				}
				return inDefault.Value;
			}
			else
			{
				bool theResult;
				if (!bool.TryParse(theValueString, out theResult))
				{
					throw new UserException(string.Format("OwnerAttribute CSV Invalid : {0} Error {1}", inKeyword, theValueString));
				}
				return theResult;
			}
		}

		/// <summary>
		/// Integer counterpart of doGetBool with the same trimming and default handling; the text
		/// must pass int.TryParse, so a value outside int range also throws.
		/// </summary>
		private int doGetInt(CSV inCSV, int inIndex, string inKeyword, Nullable<int> inDefault)
		{
			var theValueString = inCSV[inIndex].Trim();
			if (string.IsNullOrEmpty(theValueString))
			{
				if (!inDefault.HasValue)
				{
					throw new UserException(string.Format("OwnerAttribute CSV Empty : {0}", inKeyword));
				}
				return inDefault.Value;
			}
			else
			{
				int theResult;
				if (!int.TryParse(theValueString, out theResult))
				{
					throw new UserException(string.Format("OwnerAttribute CSV Invalid : {0} Error {1}", inKeyword, theValueString));
				}
				return theResult;
			}
		}

		/// <summary>
		/// Comparison for sorting rows by OwnerAttributeCD without regard to case; for example,
		/// "abc" and "ABC" compare as equal.
		/// </summary>
		public static int Compare(INIOwnerAttribute inX, INIOwnerAttribute inY)
		{
			return string.Compare(inX.OwnerAttributeCD, inY.OwnerAttributeCD, true);
		}

	}

}
