namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DTS データ削除要求
    /// </summary>
    public enum DTSRemoveRequestCode
    {
        /// <summary>
        /// 要求なし
        /// </summary>
        NoRequest = 100
    }
}
