namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// コンソール情報の確認状態
    /// </summary>
    public enum ConsoleStatusTypeCode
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
        /// 除外メッセージ
        /// </summary>
        ExceptMessage = 300,

        /// <summary>
        /// 除外確認済み
        /// </summary>
        ExceptConfirm = 400
    }
}
