namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 販売ノードタイプ (許可リスト用、SalesNodeTypeCode にクラウド種別を加えたもの)
    /// </summary>
    public enum AllowSalesNodeTypeCode
    {
        /// <summary>
        /// Windows
        /// </summary>
        Windows = 100,

        /// <summary>
        /// Windows (Azure Role)
        /// </summary>
        WindowsOnAzureRole = 110,

        /// <summary>
        /// Windows (Azure VM)
        /// </summary>
        WindowsOnAzureVM = 120,

        /// <summary>
        /// Windows (Amazon)
        /// </summary>
        WindowsOnAmazon = 130,

        /// <summary>
        /// Windows (Hitachi Cloud)
        /// </summary>
        WindowsOnHitachiCloud = 140,

        /// <summary>
        /// Linux
        /// </summary>
        Linux = 200,

        /// <summary>
        /// Linux (Azure VM)
        /// </summary>
        LinuxOnAzureVM = 220,

        /// <summary>
        /// Linux (Amazon)
        /// </summary>
        LinuxOnAmazon = 230,

        /// <summary>
        /// Linux (Hitachi Cloud)
        /// </summary>
        LinuxOnHitachiCloud = 240,

        /// <summary>
        /// SQLAzure
        /// </summary>
        SQLAzure = 300,

        /// <summary>
        /// ネットワークデバイス
        /// </summary>
        NetworkDevice = 400
    }
}
