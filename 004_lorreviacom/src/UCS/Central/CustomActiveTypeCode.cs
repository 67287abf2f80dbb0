namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// カスタム稼働の種別 (列が空の旧データは 200 = Watching)
    /// </summary>
    public enum CustomActiveTypeCode
    {
        /// <summary>
        /// 処理
        /// </summary>
        Processing = 100,

        /// <summary>
        /// 監視
        /// </summary>
        Watching = 200
    }
}
