namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// モジュールタイプコード
    /// </summary>
    public enum JsonModuleTypeCode
    {
        /// <summary>
        /// 公開モジュール
        /// </summary>
        Public = 100,

        /// <summary>
        /// プライベートモジュール
        /// </summary>
        Private = 200
    }
}
