namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DTS ストレージ種別
    /// </summary>
    public enum DTSStorageTypeCode
    {
        /// <summary>
        /// 標準
        /// </summary>
        Standard = 100
    }
}
