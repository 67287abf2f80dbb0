namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DTS ストレージのアクセス種別
    /// </summary>
    public enum DTSStorageAccessTypeCode
    {
    }
}
