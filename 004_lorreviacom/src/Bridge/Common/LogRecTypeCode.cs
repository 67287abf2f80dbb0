namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ログ記録タイプ（BRGログには数値で保存する。値は EventLogData.EntryTypeCode に揃える）
    /// </summary>
    public enum LogRecTypeCode
    {
        /// <summary>不明</summary>
        Unknown = 0,
        /// <summary>情報</summary>
        Information = 10,
        /// <summary>警告</summary>
        Warning = 20,
        /// <summary>エラー</summary>
        Error = 30,
        /// <summary>デバッグ</summary>
        Debug = 40,
        /// <summary>成功の監査</summary>
        SuccessAudit = 100,
        /// <summary>失敗の監査</summary>
        FailureAudit = 110,
        /// <summary>常に記録</summary>
        LogAlways = 200,
        /// <summary>詳細</summary>
        Verbose = 210,
        /// <summary>重大</summary>
        Critical = 220,
    }
}
