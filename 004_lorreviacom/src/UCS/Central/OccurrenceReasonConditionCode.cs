namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 通知する発生理由の条件
    /// </summary>
    public enum OccurrenceReasonConditionCode
    {
        /// <summary>
        /// すべての発生理由
        /// </summary>
        Any = 100
    }
}
