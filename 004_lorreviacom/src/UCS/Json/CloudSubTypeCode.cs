namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 運用環境
    /// </summary>
    public enum CloudSubTypeCode
    {
        /// <summary>
        /// 非クラウド
        /// </summary>
        NotUse = 0,

        /// <summary>
        /// オンプレミス
        /// </summary>
        OnPremises = 100,

        /// <summary>
        /// Hitachi Cloud
        /// </summary>
        HitachiCloud = 200
    }
}
