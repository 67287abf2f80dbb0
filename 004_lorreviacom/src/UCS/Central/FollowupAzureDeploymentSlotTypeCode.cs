namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// Azure デプロイメントスロットの追従
    /// </summary>
    public enum FollowupAzureDeploymentSlotTypeCode
    {
        /// <summary>
        /// 追従しない
        /// </summary>
        NoFollowup = 100
    }
}
