namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// ウォッチャタイプ
    /// </summary>
    public enum WatcherTypeCode
    {
        /// <summary>
        /// UCSWindowsWatcher
        /// </summary>
        UCSWindowsWatcher = 100,

        /// <summary>
        /// UCSLinuxWatch
        /// </summary>
        UCSLinuxWatch = 110,

        /// <summary>
        /// UCSInterop
        /// </summary>
        UCSInterop = 180,

        /// <summary>
        /// UCSCommand
        /// </summary>
        UCSCommand = 181,

        /// <summary>
        /// UCSDBMonitor
        /// </summary>
        UCSDBMonitor = 190,

        /// <summary>
        /// UCSDBCleaner
        /// </summary>
        UCSDBCleaner = 191,

        /// <summary>
        /// UCSWebHookWorker
        /// </summary>
        UCSWebHookWorker = 192,

        /// <summary>
        /// UCSPhoneMonitor
        /// </summary>
        UCSPhoneMonitor = 197,

        /// <summary>
        /// UCSTransportMonitor
        /// </summary>
        UCSTransportMonitor = 198,

        /// <summary>
        /// UCSPingWatcher
        /// </summary>
        UCSPingWatcher = 200,

        /// <summary>
        /// UCSHttpWatcher
        /// </summary>
        UCSHttpWatcher = 210,

        /// <summary>
        /// UCSTCPPortWatcher
        /// </summary>
        UCSTCPPortWatcher = 211,

        /// <summary>
        /// Azureインスタンスウォッチャー
        /// </summary>
        UCSAzureInstanceWatcher = 220,

        /// <summary>
        /// UCSAPIWatch
        /// </summary>
        UCSAPIWatch = 230,

        /// <summary>
        /// 仮想マシン監視
        /// </summary>
        UCSVMScheduler = 240,

        /// <summary>
        /// UCSWebGate
        /// </summary>
        UCSWebGate = 900,

        /// <summary>
        /// UCSWebPublish
        /// </summary>
        UCSWebPublish = 910,

        /// <summary>
        /// 集計アプリ
        /// </summary>
        UCSIntelligence = 920,

        /// <summary>
        /// UCSAPI
        /// </summary>
        UCSAPI = 930
    }
}
