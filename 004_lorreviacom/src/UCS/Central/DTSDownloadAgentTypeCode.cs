namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DTS ダウンロードエージェント種別
    /// </summary>
    public enum DTSDownloadAgentTypeCode
    {
        /// <summary>
        /// Windows コマンド
        /// </summary>
        WindowsCommand = 100
    }
}
