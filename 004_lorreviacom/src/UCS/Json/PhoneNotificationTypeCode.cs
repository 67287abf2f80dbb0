namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 発報区分
    /// </summary>
    public enum PhoneNotificationTypeCode
    {
        /// <summary>
        /// 発報なし
        /// </summary>
        None = 100,

        /// <summary>
        /// 発報なし＝監視員なし
        /// </summary>
        Skip_NoMember = 110,

        /// <summary>
        /// 発報なし＝間隔スキップ
        /// </summary>
        Skip_Interval = 120,

        /// <summary>
        /// 自動発報
        /// </summary>
        Automatic = 200,

        /// <summary>
        /// 手動発報
        /// </summary>
        Manual = 900
    }
}
