namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// インシデントステータス
    /// </summary>
    public enum PhoneIncidentStatusCode
    {
        /// <summary>
        /// 対応中
        /// </summary>
        InProgress = 100,

        /// <summary>
        /// 完了
        /// </summary>
        Complete = 500,

        /// <summary>
        /// 失敗
        /// </summary>
        Failure = 900,

        /// <summary>
        /// キャンセル
        /// </summary>
        Cancel = 999
    }
}
