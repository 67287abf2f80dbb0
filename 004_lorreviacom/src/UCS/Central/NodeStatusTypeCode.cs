namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// ノードの状態
    /// </summary>
    public enum NodeStatusTypeCode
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
