namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DTS ダウンロード状況
    /// </summary>
    public enum DTSDownloadStatusCode
    {
        /// <summary>
        /// ダウンロード中
        /// </summary>
        Downloading = 100
    }
}
