namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// アプリ種別
    /// </summary>
    public enum AppTypeCode
    {
        /// <summary>
        /// 監視
        /// </summary>
        Monitor = 200
    }
}
