namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 電話番号アクションコード
    /// </summary>
    public enum PhoneNumberActionCode
    {
        /// <summary>
        /// 承認
        /// </summary>
        SetReady = 100,

        /// <summary>
        /// 拒否
        /// </summary>
        SetReject = 200,

        /// <summary>
        /// 認証コード送信
        /// </summary>
        SendEmail = 500,

        /// <summary>
        /// 通話テスト
        /// </summary>
        CallPhone = 600
    }
}
