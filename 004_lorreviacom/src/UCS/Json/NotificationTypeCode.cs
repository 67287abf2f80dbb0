namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 通知種別
    /// </summary>
    public enum NotificationTypeCode
    {
        /// <summary>
        /// インフォメーション
        /// </summary>
        Information = 100,

        /// <summary>
        /// ワーニング
        /// </summary>
        Warning = 200,

        /// <summary>
        /// エラー
        /// </summary>
        Error = 300
    }
}
