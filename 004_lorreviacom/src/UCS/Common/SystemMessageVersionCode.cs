namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// システムメッセージのバージョンコード
    /// </summary>
    public enum SystemMessageVersionCode
    {
        /// <summary>
        /// v0.11.2.00以前
        /// </summary>
        v011200_Less = 100,

        /// <summary>
        /// v0.11.2.00
        /// </summary>
        v011200 = 200
    }
}
