namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// ライセンス発行モード
    /// </summary>
    public enum BillingTypeCode
    {
        /// <summary>
        /// 販社
        /// </summary>
        Sales = 100,

        /// <summary>
        /// Online(自由契約プラン―決済)
        /// </summary>
        Online = 200,

        /// <summary>
        /// 社内利用
        /// </summary>
        Internal = 300,

        /// <summary>
        /// 管理者コントロール
        /// </summary>
        Admin = 900
    }
}
