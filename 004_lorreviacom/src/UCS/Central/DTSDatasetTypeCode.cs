namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DTS データセット種別
    /// </summary>
    public enum DTSDatasetTypeCode
    {
        /// <summary>
        /// 標準
        /// </summary>
        Standard = 100
    }
}
