namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// LB4メッセージコード
    /// </summary>
    public enum JsonLB4MessageCD
    {
        /// <summary>
        /// 公開モジュールダウンロード終了
        /// </summary>
        PublicModuleDownloadEnd = 100,

        /// <summary>
        /// プライベートモジュールダウンロード終了
        /// </summary>
        PrivateModuleDownloadEnd = 200,

        /// <summary>
        /// データダウンロード終了
        /// </summary>
        DataDownloadEnd = 300,

        /// <summary>
        /// データアップロード終了
        /// </summary>
        DataUploadEnd = 400
    }
}
