namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// サービスの状態
    /// </summary>
    public enum ServiceStatusCode
    {
        /// <summary>
        /// 実行中
        /// </summary>
        Running = 10,

        /// <summary>
        /// 停止中
        /// </summary>
        Stopped = 20,

        /// <summary>
        /// 一時停止中
        /// </summary>
        Paused = 30,

        /// <summary>
        /// 開始中
        /// </summary>
        StartPending = 110,

        /// <summary>
        /// 継続中
        /// </summary>
        ContinuePending = 120,

        /// <summary>
        /// 停止処理中
        /// </summary>
        StopPending = 210,

        /// <summary>
        /// 一時停止処理中
        /// </summary>
        PausePending = 310,

        /// <summary>
        /// 状態不明
        /// </summary>
        UnknownStatus = 9999
    }
}
