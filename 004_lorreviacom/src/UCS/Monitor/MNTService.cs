/*
 * Records the name, display name and state of one OS service. The state comes from a
 * ServiceController or its status value and is mapped onto ServiceStatusCode. In the record it is
 * stored as an integer code at BaseItemCount+2, after the name and display name. The static
 * helpers check a name against the agent service names held in UCSEnvironments, case-insensitively
 * for Windows and exactly for Linux. IsUCSAgentService picks between the two by watcher type.
 */
using System;
using System.ServiceProcess;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;


namespace lorrevia.com.UCS.Monitor
{
  public class MNTService : MNTBase
  {
    #region メンバー変数
    private String m_ServiceName;
    private String m_ServiceDisplayName;
    private ServiceStatusCode m_ServiceStatus;
    #endregion


    public static Boolean IsUCSAgentService_Windows(String inServiceName)
    {
      // Compares ignoring case against four Windows service names; any other name returns false.
      if (String.Compare(inServiceName, UCSEnvironments.LeadingServiceName, true) == 0)
      { return (true); }
      else if (String.Compare(inServiceName, UCSEnvironments.WatchServiceName, true) == 0)
      { return (true); }
      else if (String.Compare(inServiceName, UCSEnvironments.AgentServiceName, true) == 0)
      { return (true); }
      else if (String.Compare(inServiceName, UCSEnvironments.ConditionServiceName, true) == 0)
      { return (true); }

      return (false);
    }

    public static Boolean IsUCSAgentService_Linux(String inServiceName)
    {
      // Uses ==, so matching is ordinal and case-sensitive, against three Linux names.
      if (inServiceName == UCSEnvironments.WatchServiceName_Linux)
      { return (true); }
      else if (inServiceName == UCSEnvironments.AgentServiceName_Linux)
      { return (true); }
      else if (inServiceName == UCSEnvironments.ConditionServiceName_Linux)
      { return (true); }

      return (false);
    }

    #region プロパティ
    public String ServiceName
    {
      get { return m_ServiceName; }
    }

    public Boolean IsUCSAgentService
    {
      get
      {
        // Every watcher type other than UCSWindowsWatcher is checked against the Linux names.
        if (this.WatcherType == WatcherTypeCode.UCSWindowsWatcher)
        { return (IsUCSAgentService_Windows(this.ServiceName)); }
        else
        { return (IsUCSAgentService_Linux(this.ServiceName)); }
      }
    }

    public String ServiceDisplayName
    {
      get { return m_ServiceDisplayName; }
    }

    public ServiceStatusCode ServiceStatus
    {
      get { return m_ServiceStatus; }
    }
    #endregion

    #region コンストラクタ
    public MNTService(WatcherTypeCode inWatcherType, ServiceController inServiceController)
      : this(inWatcherType, inServiceController.ServiceName, inServiceController.DisplayName, inServiceController.Status)
    {
    }
    public MNTService(WatcherTypeCode inWatcherType, String inServiceName, String inServiceDisplayName, ServiceControllerStatus inServiceControllerStatus)
      : base(MonitorRecTypeCode.NTService, inWatcherType, NewestVersionBaseItemCount + 3, null, null, null, null)
    {
      this.m_ServiceName = inServiceName;
      this.m_ServiceDisplayName = inServiceDisplayName;
      // Each listed status maps to its own code and returns at once; any value matching none of
      // the six checks falls through to PausePending.
      if (inServiceControllerStatus == ServiceControllerStatus.Running) { this.m_ServiceStatus = ServiceStatusCode.Running; return; }
      if (inServiceControllerStatus == ServiceControllerStatus.Stopped) { this.m_ServiceStatus = ServiceStatusCode.Stopped; return; }
      if (inServiceControllerStatus == ServiceControllerStatus.Paused) { this.m_ServiceStatus = ServiceStatusCode.Paused; return; }
      if (inServiceControllerStatus == ServiceControllerStatus.StartPending) { this.m_ServiceStatus = ServiceStatusCode.StartPending; return; }
      if (inServiceControllerStatus == ServiceControllerStatus.ContinuePending) { this.m_ServiceStatus = ServiceStatusCode.ContinuePending; return; }
      if (inServiceControllerStatus == ServiceControllerStatus.StopPending) { this.m_ServiceStatus = ServiceStatusCode.StopPending; return; }
      this.m_ServiceStatus = ServiceStatusCode.PausePending;
    }

    public MNTService(BSTRX inBSTRX)
      : base(inBSTRX)
    {
      this.m_ServiceName = BSTRX[this.BaseItemCount];
      this.m_ServiceDisplayName = BSTRX[this.BaseItemCount + 1];
      // The integer is cast without a range check, so a number with no named member still yields a
      // ServiceStatusCode value.
      this.m_ServiceStatus = (ServiceStatusCode)Int32.Parse(BSTRX[this.BaseItemCount + 2]);
    }

    public override void SetItem()
    {
      this.BSTRX[this.BaseItemCount] = m_ServiceName;
      this.BSTRX[this.BaseItemCount + 1] = m_ServiceDisplayName;
      // Stored as the integer code so the BSTRX constructor can cast it back.
      this.BSTRX[this.BaseItemCount + 2] = ((Int32)m_ServiceStatus).ToString();
    }
    #endregion

    #region メソッド(AlterString関連)
    /// <summary>
    /// このレポートタイプに対応したメッセージコード(クリエイトメール、日間サマリースイッチON)を取得
    /// </summary>
    public override String MessageCD_A
    {
      get
      {
        // The four message codes are fixed and do not depend on the service state.
        return ("0030-010-A");
      }
    }

    /// <summary>
    /// このレポートタイプに対応したメッセージコード(クリエイトメール、日間サマリースイッチOFF)を取得
    /// </summary>
    public override String MessageCD_B
    {
      get
      {
        return ("0030-010-B");
      }
    }

    /// <summary>
    /// このレポートタイプに対応したメッセージコード(サイドメール、日間サマリースイッチON)を取得
    /// </summary>
    public override String MessageCD_C
    {
      get
      {
        return ("0030-010-C");
      }
    }

    /// <summary>
    /// このレポートタイプに対応したメッセージコード(サイドメール、日間サマリースイッチOFF)を取得
    /// </summary>
    public override String MessageCD_D
    {
      get
      {
        return ("0030-010-D");
      }
    }

    public override AlterString[] GetAlterStrings()
    {
      return new AlterString[] 
            {
              new AlterString(@"%ServiceName%",this.ServiceName),
              new AlterString(@"%ServiceDisplayName%",this.ServiceDisplayName),
              new AlterString(@"%ServiceStatus%",this.ServiceStatus.ToString())
            };
    }
    #endregion

    public override void CleanupData()
    {
      base.CleanupData();
      this.m_ServiceName = ConvertMethod.CleanupString(this.m_ServiceName);
      this.m_ServiceDisplayName = ConvertMethod.CleanupString(this.m_ServiceDisplayName);
    }
  }
}
