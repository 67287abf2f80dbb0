namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// タスクステータスコード
    /// </summary>
    public enum JsonTaskStatusCode
    {
        /// <summary>
        /// 待機中
        /// </summary>
        Waiting = 100,

        /// <summary>
        /// 実行中
        /// </summary>
        Running = 200
    }
}
