namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// 実行ノードタイプコード
    /// </summary>
    public enum JsonRunNodeTypeCode
    {
        /// <summary>
        /// センターノード
        /// </summary>
        CenterNode = 100,

        /// <summary>
        /// オーナーノード
        /// </summary>
        OwnerNode = 200
    }
}
