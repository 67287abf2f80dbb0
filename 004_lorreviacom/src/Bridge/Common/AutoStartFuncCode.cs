namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 自動開始実行メソッドコード（Server_Service_AutoStartList の2項目目。名前で保存する）
    /// </summary>
    public enum AutoStartFuncCode
    {
        /// <summary>自動開始する</summary>
        True = 100,
        /// <summary>自動開始しない</summary>
        False = 200,
    }
}
