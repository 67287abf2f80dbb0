namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ログレベル（BRGLogWriter.GetLogLevel / LogWriteCheck）
    /// </summary>
    public enum LogLevelCode
    {
        /// <summary>高（エラー・重大）</summary>
        High = 100,
        /// <summary>中</summary>
        Middle = 200,
        /// <summary>低（デバッグ・不明）</summary>
        Low = 300,
        /// <summary>毎回記録</summary>
        EveryTime = 900,
    }
}
