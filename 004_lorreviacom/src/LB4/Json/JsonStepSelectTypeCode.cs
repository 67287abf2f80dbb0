namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// ステップ選択タイプコード
    /// </summary>
    public enum JsonStepSelectTypeCode
    {
        /// <summary>
        /// ノード
        /// </summary>
        Node = 100
    }
}
