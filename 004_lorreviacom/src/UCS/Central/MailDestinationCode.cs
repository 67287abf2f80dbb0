namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// メールの宛先区分
    /// </summary>
    public enum MailDestinationCode
    {
        /// <summary>
        /// To
        /// </summary>
        To = 100
    }
}
