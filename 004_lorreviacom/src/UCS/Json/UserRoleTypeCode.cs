namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// ユーザーロールタイプコード
    /// </summary>
    public enum UserRoleTypeCode
    {
        /// <summary>
        /// システム管理者
        /// </summary>
        FullController = 100,

        /// <summary>
        /// 管制官
        /// </summary>
        Controller = 200,

        /// <summary>
        /// エンタープライズ管理者
        /// </summary>
        EnterpriseAdmin = 1000,

        /// <summary>
        /// ノード管理者
        /// </summary>
        NodeAdmin = 1050,

        /// <summary>
        /// サービス管理者
        /// </summary>
        ServiceAdmin = 1100,

        /// <summary>
        /// エンドユーザー
        /// </summary>
        User = 1200,

        /// <summary>
        /// 営業
        /// </summary>
        Sales = 2000
    }
}
