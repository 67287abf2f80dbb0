namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 請求属性種類（INIBillingAttribute には名前で保存する。値は UCS.Json.BillingTypeCode に揃える）
    /// </summary>
    public enum BillingAttributeTypeCode
    {
        /// <summary>販社</summary>
        Sales = 100,
        /// <summary>Online</summary>
        Online = 200,
        /// <summary>社内利用</summary>
        Internal = 300,
        /// <summary>管理者コントロール</summary>
        Admin = 900,
    }
}
