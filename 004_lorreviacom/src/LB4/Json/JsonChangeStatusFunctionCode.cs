namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// ステータス変更機能(0:再実行で未処理にする、1:終了として処理済にする)
    /// </summary>
    public enum JsonChangeStatusFunctionCode
    {
    }
}
