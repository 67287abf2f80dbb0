namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// 業務使用範囲コード(役務内でのみ:0、グループ内共有:1)
    /// </summary>
    public enum JsonOpenRangeCode
    {
        /// <summary>
        /// 役務内でのみ
        /// </summary>
        Private = 0,

        /// <summary>
        /// グループ内共有
        /// </summary>
        Limited = 1,

        /// <summary>
        /// 全体
        /// </summary>
        ALL = 2
    }
}
