namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// エラー除外の種別
    /// </summary>
    public enum ErrorExceptTypeCode
    {
        /// <summary>
        /// イベントログ
        /// </summary>
        EventLog = 8000,

        /// <summary>
        /// テキストログ
        /// </summary>
        TextLog = 8100
    }
}
