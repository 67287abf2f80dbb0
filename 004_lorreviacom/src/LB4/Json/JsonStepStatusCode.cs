namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// ステップステータスコード
    /// </summary>
    public enum JsonStepStatusCode
    {
        /// <summary>
        /// 時刻待ち
        /// </summary>
        WaitingForTime = 100,

        /// <summary>
        /// ステップ待ち
        /// </summary>
        WaitingForStep = 200,

        /// <summary>
        /// 実行中
        /// </summary>
        Running = 300,

        /// <summary>
        /// キャンセル中
        /// </summary>
        Canceling = 400,

        /// <summary>
        /// 無効
        /// </summary>
        Disabled = 900
    }
}
