namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 課金アプリ種別
    /// </summary>
    public enum BillingAppTypeCode
    {
        /// <summary>
        /// BCL
        /// </summary>
        BCL = 100,

        /// <summary>
        /// 監視
        /// </summary>
        Monitor = 200,

        /// <summary>
        /// 監視 (ノード)
        /// </summary>
        Monitor_Node = 210
    }
}
