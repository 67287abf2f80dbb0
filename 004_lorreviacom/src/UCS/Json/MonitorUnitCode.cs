namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 単位コード
    /// </summary>
    public enum MonitorUnitCode
    {
        /// <summary>
        /// パーセント
        /// </summary>
        Percent = 100,

        /// <summary>
        /// 整数型
        /// </summary>
        Int = 200,

        /// <summary>
        /// ロングタイプ
        /// </summary>
        Long = 300,

        /// <summary>
        /// 浮動小数点数
        /// </summary>
        Float = 400,

        /// <summary>
        /// データなし
        /// </summary>
        NoData = 900
    }
}
