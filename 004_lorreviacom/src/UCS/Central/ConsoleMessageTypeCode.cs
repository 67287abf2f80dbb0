namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// コンソールメッセージの種別 (列が空の旧データは 900 = Error)
    /// </summary>
    public enum ConsoleMessageTypeCode
    {
        /// <summary>
        /// 情報
        /// </summary>
        Information = 100,

        /// <summary>
        /// エラー
        /// </summary>
        Error = 900
    }
}
