namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 課金種別 (9900/9910/9920 は無償の Sales/SDE/Internal として読まれる)
    /// </summary>
    public enum BillingTypeCode
    {
        /// <summary>
        /// 販売
        /// </summary>
        Sales = 100,

        /// <summary>
        /// SDE
        /// </summary>
        SDE = 200,

        /// <summary>
        /// 社内
        /// </summary>
        Internal = 300,

        /// <summary>
        /// 管理
        /// </summary>
        Admin = 900
    }
}
