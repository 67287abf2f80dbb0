namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// 実行エージェントタイプコード(1:Windows、2:Linux、3:Windows/Linux)
    /// </summary>
    public enum JsonAgentTypeCode
    {
        /// <summary>
        /// Windows
        /// </summary>
        WindowsAgent = 1
    }
}
