namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// スケジュールタイプコード
    /// </summary>
    public enum JsonScheduleTypeCode
    {
    }
}
