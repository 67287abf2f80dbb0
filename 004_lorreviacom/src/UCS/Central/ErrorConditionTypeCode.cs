namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// エラー条件の種別
    /// </summary>
    public enum ErrorConditionTypeCode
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
        /// プロセス
        /// </summary>
        Process = 1400,

        /// <summary>
        /// Ping
        /// </summary>
        Ping = 2000,

        /// <summary>
        /// Http
        /// </summary>
        Http = 2100,

        /// <summary>
        /// TCPポート
        /// </summary>
        TCPPort = 2200,

        /// <summary>
        /// データベーススペース
        /// </summary>
        DBSpace = 5000,

        /// <summary>
        /// イベントログ
        /// </summary>
        EventLog = 8000,

        /// <summary>
        /// テキストログ
        /// </summary>
        TextLog = 8100,

        /// <summary>
        /// カスタム
        /// </summary>
        Custom = 9010
    }
}
