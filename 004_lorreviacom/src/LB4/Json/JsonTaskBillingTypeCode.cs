namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// タスク課金区分
    /// </summary>
    public enum JsonTaskBillingTypeCode
    {
        /// <summary>
        /// Type1
        /// </summary>
        Type1 = 1
    }
}
