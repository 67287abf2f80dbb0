namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// 仮想マシンスケジューラステータスコード
    /// </summary>
    public enum VMWatchStatusCode
    {
        /// <summary>
        /// 準備完了
        /// </summary>
        Ready = 100,

        /// <summary>
        /// 警告
        /// </summary>
        Warning = 200,

        /// <summary>
        /// エラー
        /// </summary>
        Error = 300
    }
}
