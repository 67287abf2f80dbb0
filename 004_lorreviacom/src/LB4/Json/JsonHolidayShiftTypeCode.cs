namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// 休日シフトタイプコード
    /// </summary>
    public enum JsonHolidayShiftTypeCode
    {
    }
}
