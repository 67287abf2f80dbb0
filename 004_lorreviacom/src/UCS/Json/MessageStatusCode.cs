namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// メッセージステータス
    /// </summary>
    public enum MessageStatusCode
    {
        /// <summary>
        /// 確認済みエラー
        /// </summary>
        ConfirmError = 100,

        /// <summary>
        /// 未確認エラー
        /// </summary>
        UnconfirmError = 200,

        /// <summary>
        /// 予定メッセージ
        /// </summary>
        ExceptedMessage = 300,

        /// <summary>
        /// 予定確認
        /// </summary>
        ExceptedConfirm = 400
    }
}
