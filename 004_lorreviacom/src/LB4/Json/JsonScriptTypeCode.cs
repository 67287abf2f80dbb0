namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// スクリプト種別
    /// </summary>
    public enum JsonScriptTypeCode
    {
    }
}
