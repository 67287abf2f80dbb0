namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// コンソール出力エンコーディングコード
    /// </summary>
    public enum JsonConsoleEncodingCode
    {
        /// <summary>
        /// 既定
        /// </summary>
        Default = 0
    }
}
