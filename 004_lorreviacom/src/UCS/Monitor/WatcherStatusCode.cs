namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// ウォッチャーステータスコード
    /// </summary>
    public enum WatcherStatusCode
    {
        /// <summary>
        /// GOOD
        /// </summary>
        Good = 100,

        /// <summary>
        /// Error
        /// </summary>
        Error = 500,

        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 900
    }
}
