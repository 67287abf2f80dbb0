/*
 * Central static access point for the Bridge process settings: machine-wide folder locations,
 * values read through a lazily created INIEnvironments instance, computer naming, and the TLS and
 * certificate-check settings that the static constructor applies to ServicePointManager. The root
 * folder path and the INI instance are built on demand inside a WaitMutex scope named by
 * c_RootFolderMutexString. Refresh clears those caches so the next access reads them again. Most
 * setting properties just forward to INIEnvironments, so they reflect whichever instance is
 * current at the time of the call. An instance built with a system code adds per-code subfolders
 * beneath the shared INI, log, access log and temp folders, and creates each one on its first
 * property read.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.DirectoryServices;

namespace lorrevia.com.Bridge.Common
{
	public class BRGEnvironments
	{
		#region EventSource名
		private const string c_AppBridgeEventSource = "AppBridge";
		public static string AppBridgeEventSource
		{
			get { return c_AppBridgeEventSource; }
		}
		#endregion == EventSource名 ==

		#region System側スタックの取得
		private const string c_BridgeSystemCD = "BRIDGECOMMON";
		public static string BridgeSystemCD
		{
			get { return c_BridgeSystemCD; }
		}
		#endregion == System側スタックの取得 ==

		#region システムオーナ情報
		public static string[] SystemOwnerCDs
		{
			get { return INIEnvironments.SystemOwnerCDs; }
		}

		/// <summary>
		/// Compares case-insensitively against every configured owner code; an empty list gives
		/// false.
		/// </summary>
		public static bool CheckSystemOwnerCD(string inOwnerCD)
		{
			foreach (string wOwnerCD in SystemOwnerCDs)
			{
				if (String.Compare(wOwnerCD, inOwnerCD, true) == 0)
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region 除外IPアドレス情報
		private static ExceptIPAddr[] s_ExceptIPAddrs = null;
		/// <summary>
		/// Built once from the INI list on first read; Refresh and doRefresh do not reset it, so
		/// later INI changes do not reach this array.
		/// </summary>
		public static ExceptIPAddr[] ExceptIPAddrs
		{
			get
			{
				if (s_ExceptIPAddrs == null)
				{
					ExceptIPAddr[] wExceptIPAddr = new ExceptIPAddr[INIEnvironments.ExceptIPAddrs.Length];
					for (int i = 0; i < INIEnvironments.ExceptIPAddrs.Length; i++)
					{
						wExceptIPAddr[i] = new ExceptIPAddr(INIEnvironments.ExceptIPAddrs[i]);
					}
					s_ExceptIPAddrs = wExceptIPAddr;
				}
				return s_ExceptIPAddrs;
			}
		}

		public static bool ExceptIPClassD
		{
			get { return INIEnvironments.ExceptIPClassD; }
		}

		public static bool ExceptIPClassE
		{
			get { return INIEnvironments.ExceptIPClassE; }
		}
		#endregion == 除外IPアドレス情報 ==

		#region Mutex
		private const string c_RootFolderMutexString = "lorrevia.com.Bridge.Common.BRGEnvironments.RootFolderPath";
		private const int c_MutexSleepIntervalMilliSeconds = 100;
		#endregion == Mutex ==

		#region INIファイル用のインスタンスを取得
		private static INIEnvironments s_INIEnvironments = null;
		/// <summary>
		/// The null test is repeated inside the mutex scope so that two callers racing past the
		/// first test create only one instance. The instance is given the path
		/// &lt;root&gt;\INIFile\BRIDGECOMMON.
		/// </summary>
		public static INIEnvironments INIEnvironments
		{
			get
			{
				if (s_INIEnvironments == null)
				{
					using (WaitMutex wMutex = new WaitMutex(c_RootFolderMutexString, c_MutexSleepIntervalMilliSeconds))
					{
						if (s_INIEnvironments == null)
						{
							s_INIEnvironments = new INIEnvironments(System.IO.Path.Combine(GetINIFileFolderPath(), c_BridgeSystemCD));
						}
					}
				}
				return s_INIEnvironments;
			}
		}
		#endregion

		#region コンストラクタ、Accept証明書
		/// <summary>
		/// Runs once before the class is first used: it resets the cached settings, hooks the
		/// certificate callback onto ServicePointManager, which applies to the whole process, and
		/// picks the TLS protocols. Any failure is written to the event log with id 900 and
		/// rethrown, so the type fails to initialise and every later access throws
		/// TypeInitializationException.
		/// </summary>
		static BRGEnvironments()
		{
			try
			{
				Refresh();
				ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(
				   OnRemoteCertificateValidationCallback);

				// On the 4.0 framework only Tls is set; otherwise the numeric flags for Tls, Tls
				// 1.1 and Tls 1.2 are OR-ed together, 192 | 768 | 3072 = 4032.
				if (FrameworkVersion.Framework4xVersion == FrameworkVersion.Framework4xVersionType.F400)
				{
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls;
				}
				else
				{
					const int c_Tls = 192;
					const int c_Tls11 = 768;
					const int c_Tls12 = 3072;
					ServicePointManager.SecurityProtocol = (SecurityProtocolType)(c_Tls | c_Tls11 | c_Tls12);
				}
			}
			catch (Exception wException)
			{
				using (EventLogWriter wEventLog = new EventLogWriter(c_AppBridgeEventSource))
				{
					wEventLog.WriteErrorMessage(900, UserException.GetExceptionMessage(wException));
				}
				throw;
			}

		}
		/// <summary>
		/// A certificate with no policy errors is accepted; for any other result the decision falls
		/// to the AcceptUnconfirmedRemoteCertificate INI value, which is read on each call.
		/// </summary>
		private static bool OnRemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
		{
			if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
			{
				return true;
			}
			return AcceptUnconfirmedRemoteCertificate;
		}
		#endregion

		#region 設定値を再取得
		/// <summary>
		/// Inside the mutex scope this clears the root folder path and, through doRefresh, the
		/// folder caches and the INI instance, so the next read of RootFolderPath or
		/// INIEnvironments resolves them again. Computer names, MyComputerSID, SystemUpTime and
		/// ExceptIPAddrs stay cached.
		/// </summary>
		public static void Refresh()
		{
			using (WaitMutex wMutex = new WaitMutex(c_RootFolderMutexString, c_MutexSleepIntervalMilliSeconds))
			{
				s_RootFolderPath = null;
				doRefresh();
			}
		}
		/// <summary>
		/// Leaves s_RootFolderPath alone, which lets SaveRootFolderPath keep the value it has just
		/// stored while still dropping the caches derived from the old root.
		/// </summary>
		private static void doRefresh()
		{
			s_CheckExistsINIFileFolder = false;
			s_INIFileFolderPath = null;
			s_CheckExistsLogFolder = false;
			s_CheckExistsAccessLogFolder = false;
			s_CheckExistsTempFolder = false;

			//[v16.02] INIファイルのインスタンスを再取得
			s_INIEnvironments = null;
		}
		#endregion == 設定値を再取得 ==


		#region コンピュータ名
		private static string s_NetBIOSName = null;
		public static string NetBIOSName
		{
			get
			{
				if (s_NetBIOSName == null)
				{
					s_NetBIOSName = Environment.MachineName;
				}
				return s_NetBIOSName;
			}
		}

		private static string s_DNSFullName = null;
		public static string DNSFullName
		{
			get
			{
				if (s_DNSFullName == null)
				{
					try
					{
						// GetHostEntry with an empty string resolves the local host; an empty
						// result or any exception falls back to the machine name.
						s_DNSFullName = Dns.GetHostEntry(string.Empty).HostName;
						if (String.IsNullOrEmpty(s_DNSFullName)) { s_DNSFullName = Environment.MachineName; }
					}
					catch
					{
						s_DNSFullName = Environment.MachineName;
					}
				}
				return s_DNSFullName;
			}
		}

		private static string s_DNSFullNameWithoutDomain = null;
		public static string DNSFullNameWithoutDomain
		{
			get
			{
				if (s_DNSFullNameWithoutDomain == null)
				{
					// Keeps the text before the first dot, so "pc01.corp.local" gives "pc01"; a
					// name with no dot is kept whole.
					string[] wNames = DNSFullName.Split('.');
					if (wNames.Length == 0)
					{
						s_DNSFullNameWithoutDomain = DNSFullName;
					}
					else
					{
						s_DNSFullNameWithoutDomain = wNames[0];
					}
				}
				return s_DNSFullNameWithoutDomain;
			}
		}

		/// <summary>
		/// Any value other than NETBIOSName and DSNFullNameWithoutDomain, including DNSFullName,
		/// returns the full DNS name.
		/// </summary>
		public static string GetComputerName(ComputerNameTypeCode inComputerNameType)
		{
			if (inComputerNameType == ComputerNameTypeCode.NETBIOSName)
			{
				return NetBIOSName;
			}
			else if (inComputerNameType == ComputerNameTypeCode.DSNFullNameWithoutDomain)
			{
				return DNSFullNameWithoutDomain;
			}
			else
			{
				return DNSFullName;
			}
		}

		/// <summary>
		/// "." counts as this machine. The whole name is first compared case-insensitively with the
		/// three local forms, then only its first dot-separated label is, so "PC01.other.domain"
		/// matches a NetBIOS name of "pc01". A null argument gets past the comparisons and throws
		/// at Split.
		/// </summary>
		public static bool IsMyComputerName(string inComputerName)
		{
			if (inComputerName == ".")
			{
				return true;
			}

			if (String.Compare(inComputerName, NetBIOSName, true) == 0)
			{
				return true;
			}

			if (String.Compare(inComputerName, DNSFullNameWithoutDomain, true) == 0)
			{
				return true;
			}

			if (String.Compare(inComputerName, DNSFullName, true) == 0)
			{
				return true;
			}

			string[] wStrs = inComputerName.Split('.');
			if (wStrs.Length == 0)
			{
				return false;
			}

			if (String.Compare(wStrs[0], NetBIOSName, true) == 0)
			{
				return true;
			}

			if (String.Compare(wStrs[0], DNSFullNameWithoutDomain, true) == 0)
			{
				return true;
			}

			if (String.Compare(wStrs[0], DNSFullName, true) == 0)
			{
				return true;
			}

			return false;
		}
		#endregion == コンピュータ名 ==

		#region MyComputerSID
		//[v21.01 ucs] ドメインフリーのため取得方法変更
		private static string s_MyComputerSID = null;
		/// <summary>
		/// Reads the objectSID of the first child entry of the local computer under the WinNT
		/// provider and keeps only its account domain part. UserException is thrown when the
		/// computer has no child entries. The field is set to empty before the lookup, so after a
		/// failure later reads return the empty string instead of trying again.
		/// </summary>
		public static string MyComputerSID
		{
			get
			{
				if (s_MyComputerSID == null)
				{
					s_MyComputerSID = String.Empty;
					DirectoryEntry wLocalComputerEntry = new DirectoryEntry(String.Format("WinNT://{0},Computer", NetBIOSName));
					DirectoryEntry wLocalAdminSidEntry = wLocalComputerEntry.Children.Cast<DirectoryEntry>().FirstOrDefault();
					if (wLocalAdminSidEntry == null)
					{
						throw new UserException("LocalAdminSidEntry Not Found!!");
					}
					SecurityIdentifier wSID = new SecurityIdentifier((Byte[])wLocalAdminSidEntry.InvokeGet("objectSID"), 0);
					s_MyComputerSID = wSID.AccountDomainSid.Value;
				}
				return s_MyComputerSID;
			}
		}
		#endregion == MyComputerSID ==

		#region RootFolderPath
		private static string s_RootFolderPath = null;

		// DraviriaAgent格納先フォルダ
		public const string c_DraviriaAgentFolderPath = "DraviriaAgentFolderPath";

		// ※互換対応のため、暫定。
		public const string c_AppBridgeFolderPath = "AppBridgeFolderPath";

		// レジストリの項目名
		private const string c_RootFolderPath = "RootFolderPath";

		/// <summary>
		/// The path is resolved once inside the mutex scope, behind a second null check. A resolved
		/// folder that does not exist yet is passed to FileControl.SetEveryoneFullControl2Folder;
		/// an existing folder is left as it is.
		/// </summary>
		public static string RootFolderPath
		{
			get
			{
				if (s_RootFolderPath == null)
				{
					using (WaitMutex wMutex = new WaitMutex(c_RootFolderMutexString, c_MutexSleepIntervalMilliSeconds))
					{
						if (s_RootFolderPath == null)
						{
							doGetRootFolderPath();
							if (!System.IO.Directory.Exists(s_RootFolderPath))
							{
								FileControl.SetEveryoneFullControl2Folder(s_RootFolderPath);
							}
						}
					}
				}
				return s_RootFolderPath;
			}
		}

		public static string GetDraviriaAgentFolderPath()
		{
			//	32bitアプリケーション実行環境の場合でも、本レジストリを参照するため、
			//	EnvironmentクラスのGetEnvironmentVariableプロパティで取得する。
			return Environment.GetEnvironmentVariable(c_DraviriaAgentFolderPath, EnvironmentVariableTarget.Machine);
		}

		/// <summary>
		/// Lookup order is the DraviriaAgentFolderPath machine variable, then the
		/// AppBridgeFolderPath machine variable, then the RootFolderPath registry value under
		/// BRIDGECOMMON, with CommonApplicationData\AppBridge as the default. A value found in the
		/// first variable returns at once without saving. Values from the other two sources are
		/// written back unless the process is 32-bit on a 64-bit OS.
		/// </summary>
		private static void doGetRootFolderPath()
		{
			s_RootFolderPath = GetDraviriaAgentFolderPath();
			if (!System.String.IsNullOrEmpty(s_RootFolderPath))
			{
				return;
			}

			s_RootFolderPath = Environment.GetEnvironmentVariable(c_AppBridgeFolderPath, EnvironmentVariableTarget.Machine);
			if (System.String.IsNullOrEmpty(s_RootFolderPath))
			{
				using (RegReader wReader = new RegReader(RegBase.RegTypeCode.Machine, BridgeSystemCD))
				{
					s_RootFolderPath = wReader.GetString(c_RootFolderPath, GetDefaultRootFolderPath());
				}
			}

			if (!IsWOWMode)
			{
				//	権限が不足している場合は保存しない
				try
				{
					// A SecurityException caused by missing rights is ignored, which leaves the
					// path resolved but unsaved; other exceptions propagate.
					doSaveRootFolderPath();
				}
				catch (System.Security.SecurityException) { }
				catch { throw; }
			}
		}

		private static string GetDefaultRootFolderPath()
		{
			return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), c_AppBridgeEventSource);
		}

		public static bool IsWOWMode
		{
			get
			{
				// True only for a 32-bit process running on a 64-bit OS.
				if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess == false)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Stores the given path and writes it to the machine variables. It then drops the cached
		/// folders and the INI instance so that they are rebuilt under the new root.
		/// </summary>
		public static void SaveRootFolderPath(string inRootFolderPath)
		{
			s_RootFolderPath = inRootFolderPath;
			doSaveRootFolderPath();
			doRefresh();
		}
		/// <summary>
		/// DraviriaAgentFolderPath is always written. AppBridgeFolderPath is overwritten only when
		/// it already holds a non-empty value that differs, so a missing AppBridgeFolderPath
		/// variable is never created.
		/// </summary>
		private static void doSaveRootFolderPath()
		{
			using (WaitMutex wMutex = new WaitMutex(c_RootFolderMutexString, c_MutexSleepIntervalMilliSeconds))
			{
				Environment.SetEnvironmentVariable(c_DraviriaAgentFolderPath, s_RootFolderPath, EnvironmentVariableTarget.Machine);

				// ※互換対応のため、暫定。
				string wRootFolderPath = Environment.GetEnvironmentVariable(c_AppBridgeFolderPath, EnvironmentVariableTarget.Machine);
				if (String.IsNullOrEmpty(wRootFolderPath))
				{
					return;
				}
				if (wRootFolderPath == s_RootFolderPath)
				{
					return;
				}
				Environment.SetEnvironmentVariable(c_AppBridgeFolderPath, s_RootFolderPath, EnvironmentVariableTarget.Machine);
			}
		}
		#endregion == RootFolderPath ==

		#region DefaultLogWriteLevel
		public enum LogWriteLevelCode
		{
			Maximum = 10
		,
			Middle = 20
		,
			Minimum = 30
		,
			NoNeeds = 90
		}
		public static LogWriteLevelCode LogWriteLevel
		{
			get { return INIEnvironments.LogWriteLevel; }
		}
		#endregion == DefaultLogWriteLevel ==

		#region コンピュータ名の表記
		private const string c_ComputerName = "ComputerName";

		public enum ComputerNameTypeCode
		{
			NETBIOSName = 10
		,
			DSNFullNameWithoutDomain = 20
		,
			DNSFullName = 30
		}
		public static ComputerNameTypeCode ComputerNameType
		{
			get { return INIEnvironments.ComputerNameType; }
		}

		public static string ComputerName
		{
			get { return INIEnvironments.ComputerName; }
		}
		#endregion == コンピュータ名の表記 ==

		#region DefaultServiceSleepIntervalMilliSeconds
		public static int DefaultServiceSleepIntervalMilliSeconds
		{
			get { return INIEnvironments.DefaultServiceSleepIntervalMilliSeconds; }
		}
		#endregion == DefaultServiceSleepIntervalMilliSeconds ==

		#region DefaultServiceStartWaitSeconds
		public static int DefaultServiceStartWaitSeconds
		{
			get { return INIEnvironments.DefaultServiceStartWaitSeconds; }
		}
		#endregion == DefaultServiceStartWaitSeconds ==

		#region 生存確認送信間隔のDefaultValue
		public static int DefaultServiceAliveIntervalMinutes
		{
			get { return INIEnvironments.DefaultServiceAliveIntervalMinutes; }
		}
		#endregion == 生存確認送信間隔のDefaultValue ==

		#region GetNTServiceMaximumRetryCount
		public static int GetNTServiceMaximumRetryCount
		{
			get { return INIEnvironments.GetNTServiceMaximumRetryCount; }
		}
		#endregion == GetNTServiceMaximumRetryCount ==

		#region GetNTServiceRetryIntervalMilliseconds
		public static int GetNTServiceRetryIntervalMilliseconds
		{
			get { return INIEnvironments.GetNTServiceRetryIntervalMilliseconds; }
		}
		#endregion == GetNTServiceRetryIntervalMilliseconds ==

		#region DefaultMutexSleepIntervalMilliSeconds
		public static int DefaultMutexSleepIntervalMilliSeconds
		{
			get { return INIEnvironments.DefaultMutexSleepIntervalMilliSeconds; }
		}
		#endregion == DefaultMutexSleepIntervalMilliSeconds ==

		#region UTCDateTimeEffectTime
		internal static string UTCDateTimeEffectTime
		{
			get { return INIEnvironments.UTCDateTimeEffectTime; }
		}
		/// <summary>
		/// Writes the value into the current INI instance and saves it. The call to Refresh then
		/// discards that instance, so the next read builds a new one.
		/// </summary>
		internal static void SaveUTCDateTimeEffectTime(string inUTCDateTimeEffectTime)
		{
			INIEnvironments.UTCDateTimeEffectTime = inUTCDateTimeEffectTime;
			INIEnvironments.Save();
			Refresh();
		}
		#endregion == UTCDateTimeEffectTime ==

		#region AcceptUnconfirmedRemoteCertificate
		public static bool AcceptUnconfirmedRemoteCertificate
		{
			get { return INIEnvironments.AcceptUnconfirmedRemoteCertificate; }
		}
		#endregion == AcceptUnconfirmedRemoteCertificate ==

		#region INIHttp関連
		public static string[] INIHttpFQDNs
		{
			get { return INIEnvironments.INIHttpFQDNs; }
		}
		public static int INIHttpPort
		{
			get { return INIEnvironments.INIHttpPort; }
		}
		public static string INIHttpSiteName
		{
			get { return INIEnvironments.INIHttpSiteName; }
		}
		public static int INIHttpTimeoutMilliseconds_Ping
		{
			get { return INIEnvironments.INIHttpTimeoutMilliseconds_Ping; }
		}
		public static int INIHttpTimeoutMilliseconds_Http
		{
			get { return INIEnvironments.INIHttpTimeoutMilliseconds_Http; }
		}
		public static int INIHttpRetryCount
		{
			get { return INIEnvironments.INIHttpRetryCount; }
		}
		public static int INIHttpRetryIntervalMilliseconds
		{
			get { return INIEnvironments.INIHttpRetryIntervalMilliseconds; }
		}
		#endregion == INIHttp関連 ==

		#region E-mailアドレスのチェック
		public static string EMailAddrErrorChars
		{
			get { return INIEnvironments.EMailAddrErrorChars; }
		}
		public static int EMailAddrMaxLength
		{
			get { return INIEnvironments.EMailAddrMaxLength; }
		}
		#endregion == E-mailアドレスのチェック ==

		#region Set EnvironmentsTempFolder:v16.06 Use of %TEMP% is stopped. 
		#region INIファイル格納フォルダ
		//v16.06 Use of %TEMP% is stopped. 
		private const string c_INIFileFolderName = "INIFile";
		private static bool s_CheckExistsINIFileFolder = false;
		private static string s_INIFileFolderPath = null;
		/// <summary>
		/// The path is combined under RootFolderPath once, and CreateFolder runs only on the first
		/// call after a refresh; doRefresh resets both the path and the flag.
		/// </summary>
		public static string GetINIFileFolderPath()
		{
			if (!s_CheckExistsINIFileFolder)
			{
				if (s_INIFileFolderPath == null)
				{
					s_INIFileFolderPath = System.IO.Path.Combine(RootFolderPath, c_INIFileFolderName);
				}
				FileControl.CreateFolder(s_INIFileFolderPath);
				s_CheckExistsINIFileFolder = true;
			}
			return s_INIFileFolderPath;
		}
		#endregion == INIファイル格納フォルダ ==

		#region Logファイル格納フォルダ
		//v16.06 Use of %TEMP% is stopped. 
		private static bool s_CheckExistsLogFolder = false;
		/// <summary>
		/// The path is read from the INI instance on each call, and CreateFolder runs until the
		/// flag is set. doRefresh clears the flag, so the folder of a newly loaded INI instance is
		/// created again. The access log and temp getters below follow the same pattern.
		/// </summary>
		public static string GetLogFolderPath()
		{
			if (!s_CheckExistsLogFolder)
			{
				FileControl.CreateFolder(INIEnvironments.LogFolderPath);
				s_CheckExistsLogFolder = true;
			}
			return INIEnvironments.LogFolderPath;
		}
		#endregion == Logファイル格納フォルダ ==

		#region 監査ログファイル格納フォルダ
		//v16.06 Use of %TEMP% is stopped. 
		private static bool s_CheckExistsAccessLogFolder = false;
		public static string GetAccessLogFolderPath()
		{
			if (!s_CheckExistsAccessLogFolder)
			{
				FileControl.CreateFolder(INIEnvironments.AccessLogFolderPath);
				s_CheckExistsAccessLogFolder = true;
			}
			return INIEnvironments.AccessLogFolderPath;
		}
		#endregion == 監査ログファイル格納フォルダ ==

		#region Tempフォルダ
		//v16.06 Use of %TEMP% is stopped. 
		private static bool s_CheckExistsTempFolder = false;
		public static string GetTempFolderPath()
		{
			if (!s_CheckExistsTempFolder)
			{
				FileControl.CreateFolder(INIEnvironments.TempFolderPath);
				s_CheckExistsTempFolder = true;
			}
			return INIEnvironments.TempFolderPath;
		}
		#endregion == Tempフォルダ ==
		#endregion == EnvironmentsTempFolder ==

		#region システムスタック別フォルダ
		/// <summary>
		/// Calling the static getters here creates the shared folders right away, while each
		/// per-code subfolder, such as &lt;log folder&gt;\&lt;inSystemCD&gt;, is created only when
		/// its property is first read. The paths are fixed at construction, so a later Refresh or
		/// SaveRootFolderPath does not move an existing instance.
		/// </summary>
		public BRGEnvironments(string inSystemCD)
		{
			m_SystemCD = inSystemCD;

			m_INIFileFolderPath = System.IO.Path.Combine(GetINIFileFolderPath(), inSystemCD);
			m_CheckExistsINIFileFolder = false;

			m_LogFolderPath = System.IO.Path.Combine(GetLogFolderPath(), inSystemCD);
			m_CheckExistsLogFolder = false;

			m_AccessLogFolderPath = System.IO.Path.Combine(GetAccessLogFolderPath(), inSystemCD);
			m_CheckExistsAccessLogFolder = false;

			m_TempFolderPath = System.IO.Path.Combine(GetTempFolderPath(), inSystemCD);
			m_CheckExistsTempFolder = false;
		}

		#region システムスタック取得
		private string m_SystemCD;
		public string SystemCD
		{
			get { return m_SystemCD; }
		}
		#endregion

		#region INIFile関連
		private bool m_CheckExistsINIFileFolder = false;
		private string m_INIFileFolderPath;
		/// <summary>
		/// Creates the folder on the first read for each instance; later reads return the stored
		/// path without checking the disk again.
		/// </summary>
		public string INIFileFolderPath
		{
			get
			{
				if (!m_CheckExistsINIFileFolder)
				{
					FileControl.CreateFolder(m_INIFileFolderPath);
					m_CheckExistsINIFileFolder = true;
				}
				return m_INIFileFolderPath;
			}
		}
		#endregion

		#region Log関連
		private bool m_CheckExistsLogFolder = false;
		private string m_LogFolderPath;
		public string LogFolderPath
		{
			get
			{
				if (!m_CheckExistsLogFolder)
				{
					FileControl.CreateFolder(m_LogFolderPath);
					m_CheckExistsLogFolder = true;
				}
				return m_LogFolderPath;
			}
		}

		private bool m_CheckExistsAccessLogFolder = false;
		private string m_AccessLogFolderPath;
		public string AccessLogFolderPath
		{
			get
			{
				if (!m_CheckExistsAccessLogFolder)
				{
					FileControl.CreateFolder(m_AccessLogFolderPath);
					m_CheckExistsAccessLogFolder = true;
				}
				return m_AccessLogFolderPath;
			}
		}
		#endregion

		#region Temp関連
		private bool m_CheckExistsTempFolder = false;
		private string m_TempFolderPath;
		public string TempFolderPath
		{
			get
			{
				if (!m_CheckExistsTempFolder)
				{
					FileControl.CreateFolder(m_TempFolderPath);
					m_CheckExistsTempFolder = true;
				}
				return m_TempFolderPath;
			}
		}
		#endregion
		#endregion == システムスタック別フォルダ ==

		#region システム起動日時
		private static UTCDateTime s_SystemUpTime = null;
		/// <summary>
		/// The first NextValue is discarded because the first read of a counter can return 0. The
		/// second read gives the seconds since boot, which are subtracted from the current UTC
		/// time; 3600 seconds gives one hour before now. A failure retries after
		/// SystemUpTimeErrorIntervalMilliseconds, up to SystemUpTimeErrorRetryNumber times, so a
		/// setting of 3 allows four attempts before the last exception is rethrown. The result is
		/// cached for the life of the process.
		/// </summary>
		public static UTCDateTime SystemUpTime
		{
			get
			{
				if (s_SystemUpTime == null)
				{
					int wRetryCount = 0;
					while (true)
					{
						try
						{
							using (PerformanceCounter wPerformanceCounter = new PerformanceCounter("System", "System Up Time"))
							{
								wPerformanceCounter.NextValue();
								float wObservedValue = wPerformanceCounter.NextValue();
								s_SystemUpTime = new UTCDateTime(DateTime.UtcNow.AddSeconds(wObservedValue * -1), false);
								break;
							}
						}
						catch (System.Exception)
						{
							if (wRetryCount < BRGEnvironments.INIEnvironments.SystemUpTimeErrorRetryNumber)
							{
								wRetryCount++;
								System.Threading.Thread.Sleep(BRGEnvironments.INIEnvironments.SystemUpTimeErrorIntervalMilliseconds);
								continue;
							}
							throw;
						}
					}
				}
				return s_SystemUpTime;
			}
		}
		#endregion
	}
}
