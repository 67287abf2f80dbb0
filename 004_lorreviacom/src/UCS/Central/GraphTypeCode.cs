namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// グラフ種別 (MNTCustom1.GraphTypeCode と同じ値)
    /// </summary>
    public enum GraphTypeCode
    {
        /// <summary>
        /// 値
        /// </summary>
        Plain = 100,

        /// <summary>
        /// 割合
        /// </summary>
        Rate = 200
    }
}
