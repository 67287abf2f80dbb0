namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// ノードタイプ (BSTRX の旧スロットに保存される値)
    /// </summary>
    public enum NodeTypeCode
    {
        /// <summary>
        /// Windows エージェント
        /// </summary>
        Agent_Windows = 100,

        /// <summary>
        /// Azure エージェント
        /// </summary>
        Agent_Azure = 101,

        /// <summary>
        /// SQLAzure エージェント
        /// </summary>
        Agent_SQLAzure = 102,

        /// <summary>
        /// Windows (Amazon) エージェント
        /// </summary>
        Agent_WindowsAmazon = 103,

        /// <summary>
        /// Linux エージェント
        /// </summary>
        Agent_Linux = 110,

        /// <summary>
        /// Linux (Amazon) エージェント
        /// </summary>
        Agent_LinuxAmazon = 111,

        /// <summary>
        /// ネットワークデバイス
        /// </summary>
        NetworkDevice = 900
    }
}
