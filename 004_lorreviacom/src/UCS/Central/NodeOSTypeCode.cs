namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// ノードのOS種別
    /// </summary>
    public enum NodeOSTypeCode
    {
        /// <summary>
        /// Windows
        /// </summary>
        Windows = 100,

        /// <summary>
        /// Linux
        /// </summary>
        Linux = 200,

        /// <summary>
        /// SQLAzure
        /// </summary>
        SQLAzure = 800,

        /// <summary>
        /// ネットワークデバイス
        /// </summary>
        NetworkDevice = 900
    }
}
