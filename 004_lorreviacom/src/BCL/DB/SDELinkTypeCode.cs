namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// SDE 連携種別
    /// </summary>
    public enum SDELinkTypeCode
    {
        /// <summary>
        /// SDE 以外
        /// </summary>
        NotSDE = 100
    }
}
