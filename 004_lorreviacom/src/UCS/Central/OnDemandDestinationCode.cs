namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// オンデマンド通知の宛先区分
    /// </summary>
    public enum OnDemandDestinationCode
    {
        /// <summary>
        /// To
        /// </summary>
        To = 100
    }
}
