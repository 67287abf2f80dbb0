namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// 曜日タイプコード
    /// </summary>
    public enum JsonWeekTypeCode
    {
    }
}
