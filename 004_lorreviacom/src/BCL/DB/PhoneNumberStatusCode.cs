namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 電話番号の状態
    /// </summary>
    public enum PhoneNumberStatusCode
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 100,

        /// <summary>
        /// 確認中
        /// </summary>
        Confirming = 110,

        /// <summary>
        /// 利用可能
        /// </summary>
        Ready = 200,

        /// <summary>
        /// 拒否
        /// </summary>
        Reject = 500
    }
}
