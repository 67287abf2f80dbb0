namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 集計監視の集計単位
    /// </summary>
    public enum StatisticsSumTypeCode
    {
        /// <summary>
        /// 時間単位
        /// </summary>
        Hour = 100,

        /// <summary>
        /// 日単位
        /// </summary>
        Date = 200
    }
}
