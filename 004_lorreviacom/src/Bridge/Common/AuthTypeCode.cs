namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 画面の認証レベル（INIWebEnvironments には数値で保存する。値は UCS.Json.UserRoleTypeCode に揃える）
    /// </summary>
    public enum AuthTypeCode
    {
        /// <summary>システム管理者</summary>
        FullController = 100,
        /// <summary>エンタープライズ管理者</summary>
        EnterpriseAdmin = 1000,
        /// <summary>ノード管理者</summary>
        NodeAdmin = 1050,
        /// <summary>サービス管理者</summary>
        ServiceAdmin = 1100,
        /// <summary>エンドユーザー</summary>
        User = 1200,
        /// <summary>営業</summary>
        Sales = 2000,
        /// <summary>全ユーザー</summary>
        All = 9000,
    }
}
