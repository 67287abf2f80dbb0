namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 営業ノードタイプコード
    /// </summary>
    public enum SalesNodeTypeCode
    {
        /// <summary>
        /// Windows
        /// </summary>
        Windows = 100,

        /// <summary>
        /// Azure PaaS Cloud Service
        /// </summary>
        WindowsOnAzureRole = 110,

        /// <summary>
        /// Azure IaaS VM
        /// </summary>
        WindowsOnAzureVM = 120,

        /// <summary>
        /// Amazon
        /// </summary>
        WindowsOnAmazon = 130,

        /// <summary>
        /// Linux
        /// </summary>
        Linux = 200,

        /// <summary>
        /// Linux on Azure
        /// </summary>
        LinuxOnAzureVM = 220,

        /// <summary>
        /// Linux on Amazon
        /// </summary>
        LinuxOnAmazon = 230,

        /// <summary>
        /// SQL Azure
        /// </summary>
        SQLAzure = 300,

        /// <summary>
        /// ネットワークデバイス
        /// </summary>
        NetworkDevice = 400
    }
}
