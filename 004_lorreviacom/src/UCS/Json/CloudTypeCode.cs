namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// クラウドプロバイダの種別を定義する列挙型です。
    /// </summary>
    public enum CloudTypeCode
    {
        /// <summary>
        /// 未指定
        /// </summary>
        Default = 0,

        /// <summary>
        /// Amazon Web Services
        /// </summary>
        AmazonEC2 = 100,

        /// <summary>
        /// Microsoft Azure PaaS
        /// </summary>
        AzurePaaS = 200,

        /// <summary>
        /// Microsoft Azure IaaS
        /// </summary>
        AzureIaaS = 300
    }
}
