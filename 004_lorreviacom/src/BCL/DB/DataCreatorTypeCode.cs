namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// データ作成者種別
    /// </summary>
    public enum DataCreatorTypeCode
    {
        /// <summary>
        /// 確定処理
        /// </summary>
        Fixer = 100
    }
}
