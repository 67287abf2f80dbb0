namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// カウンタ種別
    /// </summary>
    public enum CounterTypeCode
    {
        /// <summary>
        /// リソース
        /// </summary>
        Resource = 100,

        /// <summary>
        /// プロセス・サービス
        /// </summary>
        Process_Service = 110,

        /// <summary>
        /// ログ
        /// </summary>
        Log = 120,

        /// <summary>
        /// コマンド送信
        /// </summary>
        SendCommand = 130,

        /// <summary>
        /// カスタム0
        /// </summary>
        Custom0 = 200,

        /// <summary>
        /// カスタム1
        /// </summary>
        Custom1 = 210,

        /// <summary>
        /// エンドポイント監視
        /// </summary>
        EndpointWatch = 300,

        /// <summary>
        /// API監視
        /// </summary>
        APIWatch = 310,

        /// <summary>
        /// 通知
        /// </summary>
        Notification = 400,

        /// <summary>
        /// メール送信
        /// </summary>
        SendMail = 410,

        /// <summary>
        /// WebHook
        /// </summary>
        WebHook = 420,

        /// <summary>
        /// 電話発信 (日本)
        /// </summary>
        CallPhone_Japan = 500,

        /// <summary>
        /// 電話発信 (日本以外)
        /// </summary>
        CallPhone_Other = 510,

        /// <summary>
        /// 電話発信要求 (自動)
        /// </summary>
        CallPhone_Request_Automatic = 600,

        /// <summary>
        /// 電話発信要求 (手動)
        /// </summary>
        CallPhone_Request_Manual = 610,

        /// <summary>
        /// 電話発信要求 (番号確認)
        /// </summary>
        CallPhone_Request_NumberCheck = 620,

        /// <summary>
        /// APIアクセス
        /// </summary>
        AccessAPI = 700
    }
}
