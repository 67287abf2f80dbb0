namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// インシデント発生理由
    /// </summary>
    public enum PhoneIncidentReasonCode
    {
        /// <summary>
        /// 通知
        /// </summary>
        Notification = 100,

        /// <summary>
        /// 電話対応
        /// </summary>
        PhoneEntry = 200
    }
}
