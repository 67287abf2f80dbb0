namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// イベントログ種類コード
    /// </summary>
    public enum EventLogTypeCode
    {
        /// <summary>
        /// Information
        /// </summary>
        Information = 10,

        /// <summary>
        /// Warning
        /// </summary>
        Warning = 20,

        /// <summary>
        /// Error
        /// </summary>
        Error = 30,

        /// <summary>
        /// SuccessAudit
        /// </summary>
        SuccessAudit = 100,

        /// <summary>
        /// FailureAudit
        /// </summary>
        FailureAudit = 110,

        /// <summary>
        /// LogAlways
        /// </summary>
        LogAlways = 200,

        /// <summary>
        /// Verbose
        /// </summary>
        Verbose = 210,

        /// <summary>
        /// Critical
        /// </summary>
        Critical = 220
    }
}
