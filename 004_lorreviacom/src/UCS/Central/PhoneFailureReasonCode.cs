namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 発信失敗理由
    /// </summary>
    public enum PhoneFailureReasonCode
    {
        /// <summary>
        /// 理由なし（正常終了）
        /// </summary>
        None = 100,

        /// <summary>
        /// リトライ回数超過
        /// </summary>
        RetryOver = 200,

        /// <summary>
        /// 監視員がいなくなった
        /// </summary>
        MemberLost = 300
    }
}
