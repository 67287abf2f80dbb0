namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// メモストアの利用種別（TBLMemoStore には数値で保存する）
    /// </summary>
    public enum UseTypeCode
    {
        /// <summary>DIRメモストア</summary>
        DIRMemoStore = 100,
    }
}
