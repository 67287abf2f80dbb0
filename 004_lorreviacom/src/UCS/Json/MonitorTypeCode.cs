namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 監視タイプ
    /// </summary>
    public enum MonitorTypeCode
    {
        /// <summary>
        /// CPU使用率
        /// </summary>
        CPUBusy = 1000,

        /// <summary>
        /// ディスク負荷
        /// </summary>
        DiskBusy = 1100,

        /// <summary>
        /// ディスク残容量
        /// </summary>
        DiskSpace = 1110,

        /// <summary>
        /// 物理メモリ
        /// </summary>
        PhysicalMemory = 1200,

        /// <summary>
        /// 仮想メモリ
        /// </summary>
        VirtualMemory = 1210,

        /// <summary>
        /// サービス
        /// </summary>
        Service = 1300,

        /// <summary>
        /// プロセス
        /// </summary>
        Process = 1400,

        /// <summary>
        /// ネットワーク送信
        /// </summary>
        Network_Sent = 1900,

        /// <summary>
        /// ネットワーク受信
        /// </summary>
        Network_Receved = 1910,

        /// <summary>
        /// ネットワーク使用率
        /// </summary>
        Network = 1990,

        /// <summary>
        /// Pingテスト
        /// </summary>
        EndPoint_Ping = 2000,

        /// <summary>
        /// Http Ping テスト
        /// </summary>
        EndPoint_HTTP = 2100,

        /// <summary>
        /// ポート接続
        /// </summary>
        EndPoint_TCPPort = 2200,

        /// <summary>
        /// AmazonAPI
        /// </summary>
        API_AmazonEC2 = 3000,

        /// <summary>
        /// AzureIaaSAPI
        /// </summary>
        API_AzureIaaS = 3100,

        /// <summary>
        /// AzurePaaSAPI
        /// </summary>
        API_AzurePaaS = 3200,

        /// <summary>
        /// データベーススペース
        /// </summary>
        DBSpace = 5000,

        /// <summary>
        /// データベースクエリ
        /// </summary>
        DBQuery = 5010,

        /// <summary>
        /// イベントログ
        /// </summary>
        EventLog = 8000,

        /// <summary>
        /// テキストログ
        /// </summary>
        TextLog = 8100,

        /// <summary>
        /// システムメッセージ
        /// </summary>
        Message = 8900,

        /// <summary>
        /// カスタム
        /// </summary>
        Custom = 9010
    }
}
