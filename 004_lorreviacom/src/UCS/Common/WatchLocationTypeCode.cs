namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// WatchLocationTypeCode
    /// </summary>
    public enum WatchLocationTypeCode
    {
        /// <summary>
        /// Internet
        /// </summary>
        Internet = 100,

        /// <summary>
        /// Intranet1
        /// </summary>
        Intranet1 = 1001,

        /// <summary>
        /// Intranet2
        /// </summary>
        Intranet2 = 1002,

        /// <summary>
        /// Intranet3
        /// </summary>
        Intranet3 = 1003,

        /// <summary>
        /// Intranet4
        /// </summary>
        Intranet4 = 1004,

        /// <summary>
        /// Intranet5
        /// </summary>
        Intranet5 = 1005
    }
}
