namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// 履歴ステータスコード
    /// </summary>
    public enum JsonHistoryStatusCode
    {
    }
}
