namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 共有オーダータイプ
    /// </summary>
    public enum SharedOrderTypeCode
    {
        /// <summary>
        /// 新規共有テーブル
        /// </summary>
        NewTableCreate = 100,

        /// <summary>
        /// 既存共有テーブル
        /// </summary>
        ExistingTableLink = 200
    }
}
