namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// メッセージタイプコード
    /// </summary>
    public enum MessageTypeCode
    {
        /// <summary>
        /// インフォメーション
        /// </summary>
        Information = 100,

        /// <summary>
        /// 警告
        /// </summary>
        Warning = 200,

        /// <summary>
        /// エラー
        /// </summary>
        Error = 900
    }
}
