namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// エージェントノードコード
    /// </summary>
    public enum AgentNodeTypeCode
    {
        /// <summary>
        /// Windows
        /// </summary>
        Windows = 100,

        /// <summary>
        /// Azure
        /// </summary>
        Azure = 101,

        /// <summary>
        /// SQLAzure
        /// </summary>
        SQLAzure = 102,

        /// <summary>
        /// AmazonEC2
        /// </summary>
        WindowsAmazon = 103,

        /// <summary>
        /// Linux
        /// </summary>
        Linux = 110,

        /// <summary>
        /// LinuxAmazon
        /// </summary>
        LinuxAmazon = 111
    }
}
