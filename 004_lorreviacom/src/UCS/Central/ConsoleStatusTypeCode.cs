namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// コンソール情報の確認状態 (9000 未満が除外されていないもの)
    /// </summary>
    public enum ConsoleStatusTypeCode
    {
        /// <summary>
        /// 確認済みエラー
        /// </summary>
        ConfirmError = 3000,

        /// <summary>
        /// 未確認エラー
        /// </summary>
        UnconfirmError = 1000,

        /// <summary>
        /// 除外メッセージ
        /// </summary>
        ExceptMessage = 9000,

        /// <summary>
        /// 除外確認済み
        /// </summary>
        ExceptConfirm = 9100
    }
}
