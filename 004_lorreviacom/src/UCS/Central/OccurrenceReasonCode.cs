namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 発生理由 (列が空の旧データは 200 = ErrorOccurred)
    /// </summary>
    public enum OccurrenceReasonCode
    {
        /// <summary>
        /// メッセージ受付
        /// </summary>
        MessageAccept = 100,

        /// <summary>
        /// エラー発生
        /// </summary>
        ErrorOccurred = 200,

        /// <summary>
        /// エラー回復
        /// </summary>
        ErrorRecovery = 210,

        /// <summary>
        /// 警告発生
        /// </summary>
        WarningOccurred = 300,

        /// <summary>
        /// 警告回復
        /// </summary>
        WarningRecovery = 310,

        /// <summary>
        /// システムメッセージ
        /// </summary>
        SystemMessage = 900
    }
}
