namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// ノードタイプコード
    /// </summary>
    public enum NodeTypeCode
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
