namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 監視項目の状態
    /// </summary>
    public enum MonitorStatusTypeCode
    {
        /// <summary>
        /// 正常
        /// </summary>
        Good = 100,

        /// <summary>
        /// 注意
        /// </summary>
        Attention = 200,

        /// <summary>
        /// 障害
        /// </summary>
        Trouble = 500,

        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 900
    }
}
