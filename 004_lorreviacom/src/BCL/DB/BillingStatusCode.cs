namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 請求状態
    /// </summary>
    public enum BillingStatusCode
    {
        /// <summary>
        /// 未確定
        /// </summary>
        NotConfirmed = 100
    }
}
