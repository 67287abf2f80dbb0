namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// AzureDeploymentスロットの返却値
    /// </summary>
    public enum AzureDeploymentSlotTypeCode
    {
        /// <summary>
        /// 本番環境
        /// </summary>
        Production = 100,

        /// <summary>
        /// ステージング環境
        /// </summary>
        Staging = 200
    }
}
