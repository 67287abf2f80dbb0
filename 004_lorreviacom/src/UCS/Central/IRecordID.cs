namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// A record identified by its RecordID (拡張データのレコード)
    /// </summary>
    public interface IRecordID
    {
        /// <summary>
        /// レコードID
        /// </summary>
        string RecordID { get; }
    }
}
