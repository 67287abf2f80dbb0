namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// LB4メッセージタイプコード
    /// </summary>
    public enum JsonLB4MessageTypeCode
    {
    }
}
