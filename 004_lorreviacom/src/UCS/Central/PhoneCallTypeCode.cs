namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 発信種類
    /// </summary>
    public enum PhoneCallTypeCode
    {
        /// <summary>
        /// 自動発報
        /// </summary>
        Automatic = 100,

        /// <summary>
        /// 手動発報
        /// </summary>
        Manual = 900
    }
}
