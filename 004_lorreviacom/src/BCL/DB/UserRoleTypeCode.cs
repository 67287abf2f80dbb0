namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// ユーザーの役割
    /// </summary>
    public enum UserRoleTypeCode
    {
        /// <summary>
        /// フルコントローラ
        /// </summary>
        FullController = 100,

        /// <summary>
        /// コントローラ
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
        /// ユーザー
        /// </summary>
        User = 1200,

        /// <summary>
        /// 販売
        /// </summary>
        Sales = 2000
    }
}
