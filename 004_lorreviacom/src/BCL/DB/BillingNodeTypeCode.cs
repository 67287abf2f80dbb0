namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 課金ノード種別
    /// </summary>
    public enum BillingNodeTypeCode
    {
        /// <summary>
        /// エージェント
        /// </summary>
        Agent = 100,

        /// <summary>
        /// カスタム0
        /// </summary>
        Custom0 = 200,

        /// <summary>
        /// カスタム1
        /// </summary>
        Custom1 = 210,

        /// <summary>
        /// エンドポイント監視
        /// </summary>
        EndpointWatch = 300,

        /// <summary>
        /// API監視
        /// </summary>
        APIWatch = 310
    }
}
