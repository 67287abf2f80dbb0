namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 条件の比較演算子
    /// </summary>
    public enum ConditionalOperatorCode
    {
        /// <summary>
        /// =
        /// </summary>
        Equal = 100,

        /// <summary>
        /// >
        /// </summary>
        Greater = 200,

        /// <summary>
        /// >=
        /// </summary>
        GreaterEqual = 210,

        /// <summary>
        /// <
        /// </summary>
        Less = 300,

        /// <summary>
        /// <=
        /// </summary>
        LessEqual = 310
    }
}
