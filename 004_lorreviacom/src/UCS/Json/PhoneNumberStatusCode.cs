namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 電話番号ステータスコード
    /// </summary>
    public enum PhoneNumberStatusCode
    {
        /// <summary>
        /// 未設定
        /// </summary>
        None = 100,

        /// <summary>
        /// 確認中
        /// </summary>
        Confirming = 110,

        /// <summary>
        /// 準備完了
        /// </summary>
        Ready = 200,

        /// <summary>
        /// 拒否
        /// </summary>
        Reject = 500
    }
}
