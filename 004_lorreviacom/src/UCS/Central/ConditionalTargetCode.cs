namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 条件の対象値
    /// </summary>
    public enum ConditionalTargetCode
    {
        /// <summary>
        /// 平均
        /// </summary>
        Average = 100,

        /// <summary>
        /// 最小
        /// </summary>
        Minimum = 200
    }
}
