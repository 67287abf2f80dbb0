namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// 登録タイプコード(0:通常、1:グローバル変数連携)
    /// </summary>
    public enum JsonEnterTypeCode
    {
    }
}
