namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// レコードタイプ
    /// </summary>
    public enum MonitorRecTypeCode
    {
        /// <summary>
        /// Ping監視
        /// </summary>
        Ping = 100,

        /// <summary>
        /// Http監視
        /// </summary>
        Http = 110,

        /// <summary>
        /// TCPポート監視
        /// </summary>
        TCPPort = 120,

        /// <summary>
        /// Azureインスタンス状態
        /// </summary>
        AzureInstance = 190,

        /// <summary>
        /// VMScheduler_Azure
        /// </summary>
        VMWatch_Azure = 195,

        /// <summary>
        /// VMScheduler_Amazon
        /// </summary>
        VMWatch_Amazon = 196,

        /// <summary>
        /// Windowsイベントログ監視
        /// </summary>
        EventLog = 200,

        /// <summary>
        /// NTサービス監視
        /// </summary>
        NTService = 300,

        /// <summary>
        /// プロセス監視
        /// </summary>
        Process = 310,

        /// <summary>
        /// ディスクスペース
        /// </summary>
        DiskSpace = 400,

        /// <summary>
        /// ディスクビジー
        /// </summary>
        DiskBusy = 410,

        /// <summary>
        /// CPU使用率
        /// </summary>
        CPUBusy = 500,

        /// <summary>
        /// 物理メモリ
        /// </summary>
        PhysicalMemory = 600,

        /// <summary>
        /// 仮想メモリ
        /// </summary>
        VirtualMemory = 610,

        /// <summary>
        /// ネットワーク通信
        /// </summary>
        Network = 700,

        /// <summary>
        /// テキストログ監視
        /// </summary>
        TextLog = 800,

        /// <summary>
        /// システムメッセージ
        /// </summary>
        ErrorMessage = 900,

        /// <summary>
        /// WarningMessage
        /// </summary>
        WarningMessage = 901,

        /// <summary>
        /// InformationMessage
        /// </summary>
        InformationMessage = 902,

        /// <summary>
        /// データベーススペース
        /// </summary>
        DBSpace = 1000,

        /// <summary>
        /// データベースクエリ
        /// </summary>
        DBQuery = 1010,

        /// <summary>
        /// オペレーション
        /// </summary>
        Operation = 2001,

        /// <summary>
        /// カスタム監視
        /// </summary>
        Custom0 = 3000,

        /// <summary>
        /// 監視レコードタイプカスタム
        /// </summary>
        Custom1 = 3010,

        /// <summary>
        /// ダミー
        /// </summary>
        Dummy = 9999
    }
}
