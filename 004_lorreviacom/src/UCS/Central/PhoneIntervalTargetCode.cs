namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 発報間隔対象コード
    /// </summary>
    public enum PhoneIntervalTargetCode
    {
        /// <summary>
        /// １監視＋１コールID
        /// </summary>
        SameID = 100,

        /// <summary>
        /// 任意の監視
        /// </summary>
        Any = 900
    }
}
