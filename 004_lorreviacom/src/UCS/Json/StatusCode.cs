namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// ステータスコード
    /// </summary>
    public enum StatusCode
    {
        /// <summary>
        /// 良好
        /// </summary>
        Good = 100,

        /// <summary>
        /// 警告
        /// </summary>
        Warning = 200,

        /// <summary>
        /// エラー
        /// </summary>
        Error = 500,

        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 900
    }
}
