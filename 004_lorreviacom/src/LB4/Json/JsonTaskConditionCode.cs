namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// タスク状態コード
    /// </summary>
    public enum JsonTaskConditionCode
    {
    }
}
