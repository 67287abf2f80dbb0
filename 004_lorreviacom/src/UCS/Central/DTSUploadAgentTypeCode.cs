namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DTS アップロードエージェント種別
    /// </summary>
    public enum DTSUploadAgentTypeCode
    {
        /// <summary>
        /// Windows コマンド
        /// </summary>
        WindowsCommand = 100
    }
}
