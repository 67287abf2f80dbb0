namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 発信ステータス
    /// </summary>
    public enum PhoneCallStatusCode
    {
        /// <summary>
        /// 待機中
        /// </summary>
        Waiting = 100,

        /// <summary>
        /// キュー投入
        /// </summary>
        Queued = 110,

        /// <summary>
        /// 呼出中
        /// </summary>
        Ringing = 200,

        /// <summary>
        /// 通話中
        /// </summary>
        InProgress = 210,

        /// <summary>
        /// 完了
        /// </summary>
        Completed = 500,

        /// <summary>
        /// キャンセル
        /// </summary>
        Canceled = 900,

        /// <summary>
        /// 失敗
        /// </summary>
        Failed = 910,

        /// <summary>
        /// 話中
        /// </summary>
        Busy = 920,

        /// <summary>
        /// 応答なし
        /// </summary>
        NoAnswer = 930
    }
}
