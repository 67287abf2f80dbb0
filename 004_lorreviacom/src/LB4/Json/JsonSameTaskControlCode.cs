namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// 同一タスク制御コード(0:制御しない、1:AfterDone、2:BeforeInit、3:BeforeTransfer)
    /// </summary>
    public enum JsonSameTaskControlCode
    {
    }
}
