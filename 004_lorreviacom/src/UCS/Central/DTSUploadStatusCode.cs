namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DTS アップロード状況
    /// </summary>
    public enum DTSUploadStatusCode
    {
        /// <summary>
        /// アップロード中
        /// </summary>
        Uploading = 100,

        /// <summary>
        /// 完了
        /// </summary>
        Complete = 900
    }
}
