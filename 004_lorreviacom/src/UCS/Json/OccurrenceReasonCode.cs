namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 発生理由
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
        /// エラー復旧
        /// </summary>
        ErrorRecovery = 210,

        /// <summary>
        /// 注意発生
        /// </summary>
        WarningOccurred = 300,

        /// <summary>
        /// 注意復旧
        /// </summary>
        WarningRecovery = 310,

        /// <summary>
        /// システムメッセージ
        /// </summary>
        SystemMessage = 900
    }
}
