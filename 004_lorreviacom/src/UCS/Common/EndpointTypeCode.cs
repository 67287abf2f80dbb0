namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// エンドポイントテストの種類
    /// </summary>
    public enum EndpointTypeCode
    {
        /// <summary>
        /// Ping
        /// </summary>
        Ping = 100,

        /// <summary>
        /// Http
        /// </summary>
        Http = 200,

        /// <summary>
        /// ポート
        /// </summary>
        TCPPort = 300
    }
}
