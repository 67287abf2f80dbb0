namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// インスタンスの追加情報種別
    /// </summary>
    public enum NodeInstanceAdditionalTypeCode
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 100,

        /// <summary>
        /// Azure
        /// </summary>
        Azure = 200,

        /// <summary>
        /// Amazon
        /// </summary>
        Amazon = 300
    }
}
