/*
 * Wraps one Windows service controller so callers can read a service's state and start, stop,
 * pause or resume it, each time first waiting for the service to settle. Every control method
 * calls Wait to poll until Running, Stopped or Paused, acts only when that state allows it, then
 * either waits again or refreshes once. Dependency wrappers are built lazily and cached; Refresh
 * and disposal cascade into them, and the two chain methods walk them recursively to stop
 * dependents first or start prerequisites first. Startup settings and logon account come from a
 * single WMI Win32_Service query, cached on first read. Static helpers enumerate services with
 * retries and find one by name.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using System.Management;


namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Windows サービスを扱うクラス
	/// </summary>
	public class NTService : DisposeBase
	{
		/// <summary>
		/// サービスの状態
		/// </summary>
		public enum NTServiceStatus : int
		{
			/// <summary>
			/// 動作中
			/// </summary>
			Running = 0,
			/// <summary>
			/// 停止中
			/// </summary>
			Stopped = 1,
			/// <summary>
			/// 一時停止中
			/// </summary>
			Paused = 2,
			/// <summary>
			/// サービス開始保留中
			/// </summary>
			StartPending = 3,
			/// <summary>
			/// サービス停止保留中
			/// </summary>
			StopPending = 4,
			/// <summary>
			/// サービス一時停止保留中
			/// </summary>
			PausePending = 5,
			/// <summary>
			/// サービス再開保留中
			/// </summary>
			ContinuePending = 6,
		}

		/// <summary>
		/// Timeout in seconds for the parameterless Wait, which every control method uses; copied
		/// from the static default when the object is built, and 0 means no deadline.
		/// </summary>
		private int m_WaitSeconds;
		private ServiceController m_Controller;

		/// <summary>
		/// Cached wrappers for the services this one needs and for the services that need it; each
		/// stays null until its property is first read, and Refresh and doRelease touch only arrays
		/// that have been built.
		/// </summary>
		private NTService[] m_ServiceDependedOn = null;
		private NTService[] m_DependentServices = null;

		/// <summary>
		/// サービスの開始コールバック
		/// </summary>
		/// <param name="inBaseNTService">基準サービス</param>
		/// <param name="inTargetNTService">影響を受けるサービス</param>
		/// <returns>true:処理続行, false:処理終了</returns>
		public delegate bool ServiceStartCallBack(NTService inBaseNTService, NTService inTargetNTService);

		/// <summary>
		/// サービスの停止コールバック
		/// </summary>
		/// <param name="inBaseNTService">基準サービス</param>
		/// <param name="inTargetNTService">影響を受けるサービス</param>
		/// <returns>true:処理続行, false:処理終了</returns>
		public delegate bool ServiceStopCallBack(NTService inBaseNTService, NTService inTargetNTService);

		#region "Win32関連"

		/// <summary>
		/// サービスの起動タイミング
		/// </summary>
		public enum StartupTypeCode : int
		{
			/// <summary>
			/// 自動起動
			/// </summary>
			Auto = 100,
			/// <summary>
			/// 手動起動
			/// </summary>
			Manual = 200,
			/// <summary>
			/// サービス無効
			/// </summary>
			Disabled = 300,
			/// <summary>
			/// その他(Boot/System等)
			/// </summary>
			Other = 900,
		}

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inServiceName">サービス名</param>
		public NTService(string inServiceName)
		{
			// Hands doRelease to the base class's AddRelease, and copies the current static
			// default, so a later change to DefaultWaitSeconds affects only objects created after
			// it.
			AddRelease(new ReleaseMethod(doRelease));
			m_WaitSeconds = s_DefaultWaitSeconds;
			m_Controller = new ServiceController(inServiceName);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inServiceName">サービス名</param>
		/// <param name="inMachineName">コンピュータ名</param>
		public NTService(string inServiceName, string inMachineName)
		{
			AddRelease(new ReleaseMethod(doRelease));
			m_WaitSeconds = s_DefaultWaitSeconds;
			m_Controller = new ServiceController(inServiceName, inMachineName);
		}

		/// <summary>
		/// コンストラクタ
		/// System.ServiceProcess.ServiceControllerは自動生成出来ない為
		/// ServiceControllerを受け取りオブジェクトを生成する
		/// </summary>
		/// <param name="inServiceController"></param>
		public NTService(ServiceController inServiceController)
		{
			AddRelease(new ReleaseMethod(doRelease));
			m_WaitSeconds = s_DefaultWaitSeconds;
			// The passed controller is adopted rather than copied: Close and doRelease close it,
			// so the caller should not keep using or closing it separately.
			m_Controller = inServiceController;
		}

		/// <summary>
		/// インスタンスの破棄
		/// </summary>
		private void doRelease()
		{
			// Closes this controller first, then disposes every cached dependency wrapper;
			// wrappers never read stay null and are skipped.
			Close();

			if (m_ServiceDependedOn != null)
			{
				foreach (NTService allItem in m_ServiceDependedOn)
				{
					allItem.Dispose();
				}
			}
			if (m_DependentServices != null)
			{
				foreach (NTService allItem in m_DependentServices)
				{
					allItem.Dispose();
				}
			}
		}

		/// <summary>
		/// NTServiceを閉じる
		/// </summary>
		public void Close()
		{
			if (m_Controller != null)
			{
				m_Controller.Close();
				// Clearing the field makes a second Close do nothing; after it, members that read
				// m_Controller can no longer be used.
				m_Controller = null;
			}
		}

		#region 共通

		/// <summary>
		/// コンピュータ名
		/// </summary>
		public string MachineName
		{
			get
			{
				return m_Controller.MachineName;
			}
		}

		/// <summary>
		/// サービスの表示名
		/// </summary>
		public string ServiceName
		{
			get
			{
				// Unlike its name suggests, this returns the display name; ServiceName_Simple
				// returns the short service name. doStartServiceWithDependedOn compares this
				// display name against a configured value.
				return m_Controller.DisplayName.Trim();
			}
		}

		/// <summary>
		/// サービスの簡易名
		/// </summary>
		public string ServiceName_Simple
		{
			get
			{
				return m_Controller.ServiceName.Trim();
			}
		}

		/// <summary>
		/// WaitSeconds
		/// </summary>
		public int WaitSeconds
		{
			get { return m_WaitSeconds; }
			set { m_WaitSeconds = value; }
		}

		/// <summary>
		/// サービスの現在状態
		/// </summary>
		public NTServiceStatus Status
		{
			get
			{
				// Any controller state not matched by the six checks below falls through to
				// ContinuePending.
				if (m_Controller.Status == ServiceControllerStatus.Running)
				{
					return NTServiceStatus.Running;
				}
				else if (m_Controller.Status == ServiceControllerStatus.Paused)
				{
					return NTServiceStatus.Paused;
				}
				else if (m_Controller.Status == ServiceControllerStatus.Stopped)
				{
					return NTServiceStatus.Stopped;
				}
				else if (m_Controller.Status == ServiceControllerStatus.StartPending)
				{
					return NTServiceStatus.StartPending;
				}
				else if (m_Controller.Status == ServiceControllerStatus.StopPending)
				{
					return NTServiceStatus.StopPending;
				}
				else if (m_Controller.Status == ServiceControllerStatus.PausePending)
				{
					return NTServiceStatus.PausePending;
				}
				else
				{
					return NTServiceStatus.ContinuePending;
				}
			}
		}

		/// <summary>
		/// サービスの状態更新
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Refresh()
		{
			// Refreshes dependency wrappers only if their arrays were already built, then
			// refreshes this controller, so the returned Status reflects a fresh read.
			if (m_ServiceDependedOn != null)
			{
				foreach (NTService allItem in m_ServiceDependedOn)
				{
					allItem.Refresh();
				}
			}
			if (m_DependentServices != null)
			{
				foreach (NTService allItem in m_DependentServices)
				{
					allItem.Refresh();
				}
			}

			m_Controller.Refresh();
			return Status;
		}

		/// <summary>
		/// 状態毎の待機
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Wait()
		{
			return Wait(m_WaitSeconds);
		}

		/// <summary>
		/// 状態毎の待機
		/// </summary>
		/// <param name="inWaitSeconds">待機するときの最大秒</param>
		/// <returns></returns>
		public NTServiceStatus Wait(int inWaitSeconds)
		{
			UTCDateTime iStartUTCDateTime;
			// A zero timeout uses the maximum date as the deadline, so the loop polls until the
			// service reaches Running, Stopped or Paused, however long that takes.
			if (inWaitSeconds == 0)
			{
				iStartUTCDateTime = UTCDateTime.MaxDateTime;
			}
			else
			{
				iStartUTCDateTime = UTCDateTime.NowDateTime;
				iStartUTCDateTime.AddSeconds(inWaitSeconds);
			}

			while (true)
			{
				// Each pass re-reads the service state; the three settled states return at once,
				// while pending states keep polling until the deadline has passed, when a
				// UserException naming the service and its last state is thrown.
				m_Controller.Refresh();
				NTServiceStatus iNTServiceStatus = Status;
				if (iNTServiceStatus == NTServiceStatus.Running)
				{
					return iNTServiceStatus;
				}
				if (iNTServiceStatus == NTServiceStatus.Stopped)
				{
					return iNTServiceStatus;
				}
				if (iNTServiceStatus == NTServiceStatus.Paused)
				{
					return iNTServiceStatus;
				}
				if (iStartUTCDateTime.DateTime < UTCDateTime.NowDateTime.DateTime)
				{
					throw new UserException("Waiting Error on Windows Service(" + ServiceName + ") --- " + "Status: " + iNTServiceStatus.ToString());
				}
				Thread.Sleep(BRGEnvironments.DefaultServiceSleepIntervalMilliSeconds);
			}
		}

		/// <summary>
		/// サービスを起動する (待機処理あり)
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Start()
		{
			string[] iArgs = { };
			return doStart(iArgs, true);
		}

		/// <summary>
		/// サービスを起動する (待機処理なし)
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Start_NoWait()
		{
			string[] iArgs = { };
			return doStart(iArgs, false);
		}

		/// <summary>
		/// サービスを起動する (待機処理あり)
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Start(string[] inArgs)
		{
			return doStart(inArgs, true);
		}

		/// <summary>
		/// サービスを起動する (待機処理なし)
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Start_NoWait(string[] inArgs)
		{
			return doStart(inArgs, false);
		}

		/// <summary>
		/// サービスを起動する
		/// </summary>
		/// <param name="inWait"></param>
		/// <returns></returns>
		private NTServiceStatus doStart(string[] inArgs, bool inWait)
		{
			// Lets any pending transition finish first; only a Stopped service is started, so a
			// Running or Paused service returns its state unchanged and no second start is issued.
			NTServiceStatus iRetStatus = Wait();
			if (iRetStatus != NTServiceStatus.Stopped)
			{
				return iRetStatus;
			}
			m_Controller.Start(inArgs);

			if (inWait)
			{
				// With waiting, the result is the settled state; without it, Refresh returns
				// whatever state the service is in now, often StartPending.
				return Wait();
			}
			else
			{
				return Refresh();
			}
		}

		/// <summary>
		/// サービスを停止する (待機処理あり)
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Stop()
		{
			return doStop(true);
		}

		/// <summary>
		/// サービスを停止する (待機処理なし)
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Stop_NoWait()
		{
			return doStop(false);
		}

		/// <summary>
		/// サービスを停止する
		/// </summary>
		/// <param name="inWait"></param>
		/// <returns></returns>
		private NTServiceStatus doStop(bool inWait)
		{
			// Only Running or Paused services receive Stop; a service already Stopped returns
			// Stopped without any control request.
			NTServiceStatus iRetStatus = Wait();
			switch (iRetStatus)
			{
				case NTServiceStatus.Running:
				case NTServiceStatus.Paused:
					m_Controller.Stop();

					if (inWait)
					{
						return Wait();
					}
					else
					{
						return Refresh();
					}
			}
			return iRetStatus;
		}

		/// <summary>
		/// サービスを再開する(待機処理あり)
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Continue()
		{
			return doContinue(true);
		}

		/// <summary>
		/// サービスを再開する(待機処理なし)
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Continue_NoWait()
		{
			return doContinue(false);
		}

		/// <summary>
		/// サービスを再開する
		/// </summary>
		/// <param name="inWait"></param>
		/// <returns></returns>
		private NTServiceStatus doContinue(bool inWait)
		{
			// Continue is sent only to a Paused service; any other settled state is returned as
			// is.
			NTServiceStatus iRetStatus = Wait();
			if (iRetStatus != NTServiceStatus.Paused)
			{
				return iRetStatus;
			}
			m_Controller.Continue();

			if (inWait)
			{
				return Wait();
			}
			else
			{
				return Refresh();
			}
		}

		/// <summary>
		/// サービスを一時停止する (待機処理あり)
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Pause()
		{
			return doPause(true);
		}

		/// <summary>
		/// サービスを一時停止する (待機処理なし)
		/// </summary>
		/// <returns></returns>
		public NTServiceStatus Pause_NoWait()
		{
			return doPause(false);
		}

		/// <summary>
		/// サービスを一時停止する
		/// </summary>
		/// <param name="inWait"></param>
		/// <returns></returns>
		private NTServiceStatus doPause(bool inWait)
		{
			// Pause is sent only to a Running service; Stopped or Paused services return their
			// state unchanged.
			NTServiceStatus iRetStatus = Wait();
			if (iRetStatus != NTServiceStatus.Running)
			{
				return iRetStatus;
			}
			m_Controller.Pause();

			if (inWait)
			{
				return Wait();
			}
			else
			{
				return Refresh();
			}
		}

		/// <summary>
		/// 依存するサービス.取得
		/// </summary>
		public NTService[] ServiceDependedOn
		{
			get
			{
				if (m_ServiceDependedOn == null)
				{
					// Builds one wrapper per prerequisite on first read and caches the array;
					// these wrappers are disposed with this object in doRelease.
					m_ServiceDependedOn = new NTService[m_Controller.ServicesDependedOn.Length];
					for (int i = 0; i < m_Controller.ServicesDependedOn.Length; i++)
					{
						m_ServiceDependedOn[i] = new NTService(m_Controller.ServicesDependedOn[i]);
					}
				}

				return m_ServiceDependedOn;
			}
		}

		/// <summary>
		/// 依存サービス.取得
		/// </summary>
		/// <returns></returns>
		public NTService[] DependentServices
		{
			get
			{
				if (m_DependentServices == null)
				{
					// Same lazy build for the services that depend on this one; an empty array is
					// cached when there are none.
					m_DependentServices = new NTService[m_Controller.DependentServices.Length];
					for (int i = 0; i < m_Controller.DependentServices.Length; i++)
					{
						m_DependentServices[i] = new NTService(m_Controller.DependentServices[i]);
					}
				}

				return m_DependentServices;
			}
		}

		/// <summary>
		/// 停止が可能か
		/// </summary>
		public bool CanStop
		{
			get
			{
				return m_Controller.CanStop;
			}
		}

		/// <summary>
		/// 自分を含む影響範囲のサービスを停止する
		/// </summary>
		/// <returns></returns>
		public bool StopServiceWithDependentServices()
		{
			// Passes this object as both base and target, so the recursion starts from this
			// service and reports it as the base to any callback.
			return doStopServiceWithDependentServices(this, this, null);
		}

		/// <summary>
		/// 自分を含む影響範囲のサービスを停止する
		/// </summary>
		/// <returns></returns>
		public bool StopServiceWithDependentServices(ServiceStopCallBack inServiceStopCallBack)
		{
			return doStopServiceWithDependentServices(this, this, inServiceStopCallBack);
		}

		/// <summary>
		/// サービスを停止する (依存する側->される側へ依存元を停止)
		/// </summary>
		/// <param name="inBaseNTService">基準</param>
		/// <param name="inTargetNTService">対象</param> 
		/// <param name="inServiceStopCallBack">コールバック</param> 
		private bool doStopServiceWithDependentServices(NTService inBaseNTService, NTService inTargetNTService, ServiceStopCallBack inServiceStopCallBack)
		{
			// Depth first: every dependent, and its own dependents, is handled before the target.
			// For A whose dependent is B, and B whose dependent is C, the stop order is C, then B,
			// then A.
			foreach (NTService allItem in inTargetNTService.DependentServices)
			{
				if (doStopServiceWithDependentServices(inBaseNTService, allItem, inServiceStopCallBack) == false)
				{
					// A false from any deeper level aborts the whole walk immediately; services
					// already stopped stay stopped.
					return false;
				}
			}

			// A target that settles as Stopped counts as success and the callback is not called
			// for it.
			if (inTargetNTService.Wait() == NTServiceStatus.Stopped)
			{
				return true;
			}

			// Stop waits for the service to settle and its returned state is not checked here; the
			// callback runs after each actual stop, and returning false ends the walk.
			inTargetNTService.Stop();
			if (inServiceStopCallBack != null)
			{
				if (inServiceStopCallBack(inBaseNTService, inTargetNTService) == false)
				{
					return false;
				}
			}

			return true;
		}
		/// <summary>
		/// サービスの起動 (被依存元をチェックして起動する)
		/// </summary>
		/// <returns></returns>
		public bool StartServiceWithDependedOn()
		{
			return doStartServiceWithDependedOn(this, this, null);
		}

		/// <summary>
		/// サービスの起動 (被依存元をチェックして起動する)
		/// </summary>
		/// <returns></returns>
		public bool StartServiceWithDependedOn(ServiceStartCallBack inServiceStartCallBack)
		{
			return doStartServiceWithDependedOn(this, this, inServiceStartCallBack);
		}

		/// <summary>
		/// サービスを起動する (依存元チェック)
		/// </summary>
		/// <param name="inBaseNTService">基準</param>
		/// <param name="inTargetNTService">対象</param> 
		/// <param name="inServiceStartCallBack">コールバック</param> 
		private bool doStartServiceWithDependedOn(NTService inBaseNTService, NTService inTargetNTService, ServiceStartCallBack inServiceStartCallBack)
		{
			// A target already Running, after waiting for any transition, succeeds at once without
			// touching its prerequisites or calling the callback.
			if (inTargetNTService.Wait() == NTServiceStatus.Running)
			{
				return true;
			}

			foreach (NTService allItem in inTargetNTService.ServiceDependedOn)
			{
				// Only prerequisites whose startup type is Auto are started recursively; Manual,
				// Disabled and Other prerequisites are left as they are.
				if (allItem.StartupType == StartupTypeCode.Auto)
				{
					if (doStartServiceWithDependedOn(inBaseNTService, allItem, inServiceStartCallBack) == false)
					{
						return false;
					}
				}
			}

			// The display name is compared with a configured service name; when it matches, that
			// service is started with the quick-start argument, and every other service starts
			// without arguments.
			if (inTargetNTService.ServiceName == BRGEnvironments_Service.UCSLeadingSRV)
			{
				string[] iArgs = { BRGEnvironments_Service.Argument_QuickStart };
				inTargetNTService.Start(iArgs);
			}
			else
			{
				inTargetNTService.Start();
			}

			// The callback runs after each target's start attempt, with the start's returned state
			// unchecked; returning false aborts the remaining chain.
			if (inServiceStartCallBack != null)
			{
				if (inServiceStartCallBack(inBaseNTService, inTargetNTService) == false)
				{
					return false;
				}
			}

			return true;
		}

		#endregion

		#region Win32

		/// <summary>
		/// リフレッシュを行わずにシステムよりWin32_Serviceの情報を取得する
		/// </summary>
		public StartupTypeCode StartupType
		{
			get
			{
				// The first read of any Win32 property runs one WMI query that fills all the
				// cached fields together; later reads use the cache without a refresh.
				if (m_StartupType.HasValue == false)
				{
					doGetWin32(ServiceName_Simple);
				}
				return m_StartupType.Value;
			}
		}

		/// <summary>
		/// リフレッシュを行わずにシステムよりWin32_Serviceの情報を取得する
		/// </summary>
		public bool DelayedAutoStart
		{
			get
			{
				if (m_DelayedAutoStart.HasValue == false)
				{
					doGetWin32(ServiceName_Simple);
				}
				return m_DelayedAutoStart.Value;
			}
		}

		/// <summary>
		/// リフレッシュを行わずにシステムよりWin32_Serviceの情報を取得する
		/// </summary>
		public string ServicePath
		{
			get
			{
				if (m_ServicePath == null)
				{
					// The string properties test for null rather than for empty, so once a query
					// has run, an empty value is treated as loaded and is not queried again.
					doGetWin32(ServiceName_Simple);
				}
				return m_ServicePath;
			}
		}

		/// <summary>
		/// リフレッシュを行わずにシステムよりWin32_Serviceの情報を取得する
		/// </summary>
		public string StartName
		{
			get
			{
				if (m_StartName == null)
				{
					doGetWin32(ServiceName_Simple);
				}
				return m_StartName;
			}
		}

		/// <summary>
		/// リフレッシュを行わずにシステムよりWin32_Serviceの情報を取得する
		/// </summary>
		public string ServiceLogon_UserName
		{
			get
			{
				if (m_ServiceLogon_UserName == null)
				{
					// The two logon fields are set only when the query returns a row; if none is
					// found or an error occurs, they stay null and each read queries again.
					doGetWin32(ServiceName_Simple);
				}
				return m_ServiceLogon_UserName;
			}
		}

		/// <summary>
		/// リフレッシュを行わずにシステムよりWin32_Serviceの情報を取得する
		/// </summary>
		public string ServiceLogonDomain
		{
			get
			{
				if (m_ServiceLogon_Domain == null)
				{
					doGetWin32(ServiceName_Simple);
				}
				return m_ServiceLogon_Domain;
			}
		}

		/// <summary>
		/// LocalSystemか
		/// </summary>
		public bool UseLocalSystem
		{
			get
			{
				// Compares the lowercased StartName, so "LocalSystem" and "localsystem" both give
				// true; an empty StartName gives false.
				if (StartName.ToLower() == "localsystem")
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Cache for the WMI values; a null or missing value means "not loaded yet" to the
		/// properties above.
		/// </summary>
		private StartupTypeCode? m_StartupType;
		private bool? m_DelayedAutoStart;
		private string m_ServicePath;
		private string m_StartName;
		private string m_ServiceLogon_UserName;
		private string m_ServiceLogon_Domain;

		/// <summary>
		/// Win32_Serviceを取得する
		/// </summary>
		/// <param name="inServiceName"></param>
		private void doGetWin32(string inServiceName)
		{
			// バッファ初期化
			m_StartupType = StartupTypeCode.Other;
			// Defaults are written before the query, so when no row is found or an error is
			// caught, readers get Other, empty strings and false instead of unloaded values.
			m_ServicePath = string.Empty;
			m_DelayedAutoStart = false;
			m_StartName = string.Empty;

			// Escapes backslashes and single quotes for the WQL string literal, so a name a'b is
			// sent as a\'b; a null name becomes an empty string.
			string iEscapedServiceName = (inServiceName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
			ManagementObjectSearcher iManagementObjectSearcher = new ManagementObjectSearcher(string.Format("SELECT * FROM Win32_Service WHERE Name = '{0}'", iEscapedServiceName));
			if (iManagementObjectSearcher == null)
			{
				return;
			}

			try
			{
				// Only the first returned row is used; the break below stops the loop after it.
				foreach (ManagementObject allItem in iManagementObjectSearcher.Get())
				{
					m_StartupType = doGetStartupType(allItem);
					m_ServicePath = doGetServicePath(allItem);
					m_DelayedAutoStart = doGetDelayedAutoStart(allItem);
					m_StartName = doGetStartName(allItem);

					m_ServiceLogon_UserName = string.Empty;
					m_ServiceLogon_Domain = string.Empty;
					if (!string.IsNullOrEmpty(m_StartName))
					{
						// Splits on the backslash: "NT AUTHORITY\LocalService" gives domain "NT
						// AUTHORITY" and user "LocalService"; ".\svcuser" gives an empty domain
						// because "." is cleared; "LocalSystem" gives an empty domain and that
						// user; three or more parts leave both empty.
						string[] iArray = m_StartName.Split('\\');
						if (iArray.Length == 2)
						{
							m_ServiceLogon_Domain = iArray[0];
							m_ServiceLogon_UserName = iArray[1];
							if (m_ServiceLogon_Domain == ".")
							{
								m_ServiceLogon_Domain = string.Empty;
							}
						}
						else if (iArray.Length == 1)
						{
							m_ServiceLogon_Domain = string.Empty;
							m_ServiceLogon_UserName = iArray[0];
						}
					}

					break;
				}
			}
			catch (Exception iEx)
			{
				// Errors are written to the console and swallowed, so fields set before the
				// failure keep their values and the rest keep the defaults.
				System.Console.WriteLine(iEx.Message);
			}
		}

		/// <summary>
		/// BaseService(Win32_BaseService)の特定の値をStringで返す
		/// </summary>
		/// <param name="inManagementObject"></param>
		/// <param name="inPropertyName"></param>                                                                 
		private string doGetProperty(ManagementObject inManagementObject, string inPropertyName)
		{
			try
			{
				// A null property value becomes an empty string so callers can call string methods
				// without null checks.
				object iRetValue = inManagementObject.GetPropertyValue(inPropertyName);
				if (iRetValue == null)
				{
					return string.Empty;
				}
				return iRetValue.ToString();
			}
			catch (ManagementException iManagementException)
			{
				// A NotFound error, meaning the object lacks that property, is treated as an empty
				// value; every other WMI error is rethrown.
				if (iManagementException.ErrorCode != ManagementStatus.NotFound)
				{
					throw;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// 起動方法
		/// </summary>
		/// <param name="inManagementObject"></param>
		/// <returns></returns>
		private StartupTypeCode doGetStartupType(ManagementObject inManagementObject)
		{
			// Lowercased before comparison, so "Auto" and "Automatic" both map to Auto; empty or
			// unlisted modes such as "Boot" or "System" map to Other.
			string iStartupType = doGetProperty(inManagementObject, "StartMode").ToLower();
			if (iStartupType == "manual")
			{
				return StartupTypeCode.Manual;
			}
			else if (iStartupType == "auto")
			{
				return StartupTypeCode.Auto;
			}
			else if (iStartupType == "automatic")
			{
				return StartupTypeCode.Auto;
			}
			else if (iStartupType == "disabled")
			{
				return StartupTypeCode.Disabled;
			}
			else
			{
				return StartupTypeCode.Other;
			}
		}

		/// <summary>
		/// 遅延自動起動
		/// </summary>
		/// <param name="inManagementObject"></param>
		/// <returns></returns>
		private bool doGetDelayedAutoStart(ManagementObject inManagementObject)
		{
			string iDelayedAutoStart = doGetProperty(inManagementObject, "DelayedAutoStart");
			if (string.IsNullOrEmpty(iDelayedAutoStart))
			{
				return false;
			}

			bool iRetValue;
			// The value's text is parsed as a boolean, so "True" gives true; empty or unparsable
			// text gives false.
			if (bool.TryParse(iDelayedAutoStart, out iRetValue))
			{
				return iRetValue;
			}

			return false;
		}

		/// <summary>
		/// 起動ユーザ
		/// </summary>
		/// <param name="inManagementObject"></param>
		/// <returns></returns>
		private string doGetStartName(ManagementObject inManagementObject)
		{
			string iStartName = doGetProperty(inManagementObject, "StartName");
			if (string.IsNullOrEmpty(iStartName))
			{
				return string.Empty;
			}

			return iStartName;
		}

		/// <summary>
		/// サービス実パスを取得する
		/// </summary>
		/// <returns></returns>
		private string doGetServicePath(ManagementObject inManagementObject)
		{
			string iPathName = doGetProperty(inManagementObject, "PathName");
			if (string.IsNullOrEmpty(iPathName))
			{
				return string.Empty;
			}

			// Strips one pair of surrounding quotes only when the whole value is quoted; a value
			// like "C:\a.exe" -x keeps its quotes because it does not end with one.
			if (iPathName.StartsWith("\"") && iPathName.EndsWith("\""))
			{
				return iPathName.Substring(1, iPathName.Length - 2);
			}
			return iPathName;
		}

		#endregion Win32

		#region ServiceControler関連
		/// <summary>
		/// ServiceController配列の取得
		/// </summary>
		public static ServiceController[] GetServiceControllers()
		{
			// 最大リトライ回数分retryが起きるとは考えにくいがWin10移行時に名称が一時的に切り替えられないエラー発生あり。
			int iNumberOfRetry = 0;
			while (true)
			{
				try
				{
					// Any exception triggers a retry after a pause, so up to the maximum retry
					// count plus one attempts are made; with a maximum of 3 that is 4 calls, and
					// the last failure is rethrown.
					return ServiceController.GetServices();
				}
				catch
				{
					if (iNumberOfRetry < BRGEnvironments.GetNTServiceMaximumRetryCount)
					{
						iNumberOfRetry++;
						Thread.Sleep(BRGEnvironments.GetNTServiceRetryIntervalMilliseconds);
						continue;
					}
					throw;
				}
			}
		}

		/// <summary>
		/// ServiceController配列の取得
		/// </summary>
		/// <param name="inMachineName"></param>
		public static ServiceController[] GetServiceControllers(string inMachineName)
		{
			// 最大リトライ回数分retryが起きるとは考えにくいがWin10移行時に名称が一時的に切り替えられないエラー発生あり。
			int iNumberOfRetry = 0;
			while (true)
			{
				try
				{
					// Same retry rule as the local overload, applied to the given machine.
					return ServiceController.GetServices(inMachineName);
				}
				catch
				{
					if (iNumberOfRetry < BRGEnvironments.GetNTServiceMaximumRetryCount)
					{
						iNumberOfRetry++;
						Thread.Sleep(BRGEnvironments.GetNTServiceRetryIntervalMilliseconds);
						continue;
					}
					throw;
				}
			}
		}

		/// <summary>
		/// ServiceControllerの取得
		/// </summary>
		/// <param name="inServiceName"></param>
		/// <returns></returns>
		public static ServiceController GetServiceController(ServiceController[] inServiceControllers, string inServiceName)
		{
			// Only the input is lowercased, not trimmed, so " Foo" with a leading space matches
			// nothing, while listed names are trimmed before comparison.
			string iLowerServiceName = inServiceName.ToLower();
			foreach (ServiceController allItem in inServiceControllers)
			{
				// For each controller in array order, the display name is tested before the short
				// name, and the first match wins; null means no match.
				if (allItem.DisplayName.Trim().ToLower() == iLowerServiceName)
				{
					return allItem;
				}
				if (allItem.ServiceName.Trim().ToLower() == iLowerServiceName)
				{
					return allItem;
				}
			}
			return null;
		}

		/// <summary>
		/// ServiceControllerの取得
		/// </summary>
		/// <param name="inServiceName"></param>
		/// <returns></returns>
		public static ServiceController GetServiceController(string inServiceName)
		{
			return GetServiceController(GetServiceControllers(), inServiceName);
		}

		/// <summary>
		/// ServiceControllerの取得
		/// </summary>
		/// <param name="inServiceName"></param>
		/// <returns></returns>
		public static ServiceController GetServiceController(string inServiceName, string inMachineName)
		{
			return GetServiceController(GetServiceControllers(inMachineName), inServiceName);
		}

		/// <summary>
		/// NTServiceの取得
		/// </summary>
		/// <param name="inServiceName"></param>
		/// <returns></returns>
		public static NTService GetNTService(string inServiceName)
		{
			ServiceController iServiceController = GetServiceController(inServiceName);
			if (iServiceController == null)
			{
				return null;
			}

			// Returns null when no service matches; otherwise the new wrapper owns the matched
			// controller and closes it on Close or disposal.
			return new NTService(iServiceController);
		}

		/// <summary>
		/// NTServiceの取得
		/// </summary>
		/// <param name="inServiceName"></param>
		/// <returns></returns>
		public static NTService GetNTService(string inServiceName, string inMachineName)
		{
			ServiceController iServiceController = GetServiceController(inServiceName, inMachineName);
			if (iServiceController == null)
			{
				return null;
			}

			return new NTService(iServiceController);
		}
		#endregion

		/// <summary>
		/// サービスの待機時間(秒)
		/// サービスの起動から起動完了までの必要時間をセットする
		/// 待機時間内に起動完了しない場合は例外エラー
		/// </summary>
		private static int s_DefaultWaitSeconds = 30;
		/// <summary>
		/// Changing this affects only NTService objects created afterwards, since each constructor
		/// copies the value once; 0 makes Wait poll with no deadline.
		/// </summary>
		public static int DefaultWaitSeconds
		{
			get { return s_DefaultWaitSeconds; }
			set { s_DefaultWaitSeconds = value; }
		}

	}
}
