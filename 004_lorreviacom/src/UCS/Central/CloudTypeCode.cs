namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// ノードのクラウド種別
    /// </summary>
    public enum CloudTypeCode
    {
        /// <summary>
        /// クラウド以外
        /// </summary>
        Other = 0,

        /// <summary>
        /// Amazon
        /// </summary>
        Amazon = 100,

        /// <summary>
        /// Azure Role
        /// </summary>
        AzureRole = 200,

        /// <summary>
        /// Azure VM
        /// </summary>
        AzureVM = 300
    }
}
