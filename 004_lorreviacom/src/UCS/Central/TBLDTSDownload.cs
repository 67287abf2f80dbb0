/*
 * Maps rows of table E03T to TBLDTSDownload objects and writes them back with SQL text built in
 * code. The static readers run a SELECT through GetSQLCommand under either a connection owner or a
 * transaction owner. Each row becomes an object through SetRecord, while Insert, Update and Delete
 * act on one row keyed by DownloadID. Update and Delete match the row on both DownloadID and the
 * E03903 update counter, so a row changed since it was read gives zero affected rows and a
 * SQLNonQueryException. Two YYYYMM columns are derived from the start and end times, and four text
 * properties are packed into the single E03900 column through Information.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// dts download 
    /// </summary>
    public class TBLDTSDownload : TBLBaseOwner
    {
        #region "SQL"

        //U一意検索
        private const string c_UniqueSelect = "Select * From E03T Where E03000 = {0}"; 
        /// <summary>
        /// Same single-row lookup as c_UniqueSelect but with the SQL Server UPDLOCK hint, so the
        /// row stays update-locked until the surrounding transaction ends. Only the
        /// GetTBLDTSDownloadWithLock overloads use it, and both take a transaction owner.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From E03T with (UPDLOCK) Where E03000 = {0}"; 

        #endregion

        #region "Public : TBLDTSDownload Record Read"

        /// <summary>
        /// GetTBLDTSDownloads
        /// </summary>
        /// <param name="inSelect">SQL文字列</param>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <returns></returns>
        public static TBLDTSDownload[] GetTBLDTSDownloads(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // inSelect runs as given, so it must return every column that SetRecord reads by name.
            // A missing column makes the reader indexer throw while the first row is being built.
            return doGetTBLDTSDownloads(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        /// <summary>
        /// GetTBLDTSDownloads
        /// </summary>
        /// <param name="inSelect">SQL文字列</param>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト時間(秒)</param>
        /// <returns></returns>
        public static TBLDTSDownload[] GetTBLDTSDownloads(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // Same as the overload above, but the command timeout in seconds is passed through to
            // GetSQLCommand.
            return doGetTBLDTSDownloads(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        
        /// <summary>
        /// GetTBLDTSDownloads
        /// </summary>
        /// <param name="inSelect">SQL文字列</param>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <returns></returns>
        public static TBLDTSDownload[] GetTBLDTSDownloads(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Runs the same query through a transaction owner instead of a connection owner, for
            // callers reading inside an open transaction.
            return doGetTBLDTSDownloads(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        /// <summary>
        /// GetTBLDTSDownloads
        /// </summary>
        /// <param name="inSelect">SQL文字列</param>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト時間(秒)</param>
        /// <returns></returns>
        public static TBLDTSDownload[] GetTBLDTSDownloads(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLDTSDownloads(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Shared worker for all four GetTBLDTSDownloads overloads. It executes the prepared
        /// command and turns each row into a TBLDTSDownload, keeping the order the SELECT returns.
        /// </summary>
        private static TBLDTSDownload[] doGetTBLDTSDownloads(SqlCommand incmd)
        {
            List<TBLDTSDownload> lst = new List<TBLDTSDownload>();

            // The reader is disposed when the loop ends or when building a row throws, so an error
            // in SetRecord still closes it.
            using (SqlDataReader dr = incmd.ExecuteReader())
            {

                while (dr.Read())
                {
                    TBLDTSDownload rec = new TBLDTSDownload(dr);
                    lst.Add(rec);
                }

            }
            // A query with no rows yields an empty array rather than null.
            return lst.ToArray();
        }

        /// <summary>
        /// GetTBLDTSDownload :
        /// </summary>
        /// <param name="inUCSDBConnectOwner">関連するUCSDBConnectOwner</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <returns></returns>
        public static TBLDTSDownload GetTBLDTSDownload(UCSDBConnectOwner inUCSDBConnectOwner,string inPrimaryKey)
        {
            // The key goes through SetDBString before it fills the {0} slot of c_UniqueSelect,
            // giving a WHERE on E03000. The result is null when no row has that DownloadID.
            return doGetTBLDTSDownload(GetSQLCommand(String.Format(c_UniqueSelect,DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        /// <summary>
        /// GetTBLDTSDownload
        /// </summary>
        /// <param name="inUCSDBConnectOwner">関連するUCSDBConnectOwner</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト時間(秒)</param>
        /// <returns></returns>
        public static TBLDTSDownload GetTBLDTSDownload(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            // Same lookup, with an explicit command timeout in seconds.
            return doGetTBLDTSDownload(GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// GetTBLDTSDownload :
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">関連するUCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <returns></returns>
        public static TBLDTSDownload GetTBLDTSDownload(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            // Same key lookup, run through the caller's transaction owner.
            return doGetTBLDTSDownload(GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        /// <summary>
        /// GetTBLDTSDownload
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">関連するUCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト時間(秒)</param>
        /// <returns></returns>
        public static TBLDTSDownload GetTBLDTSDownload(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLDTSDownload(GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// GetTBLDTSDownloadWithLock :
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">関連するUCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <returns></returns>
        public static TBLDTSDownload GetTBLDTSDownloadWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            // Locking read: another transaction doing the same locked read of this row waits until
            // this transaction commits or rolls back. This keeps a read-then-Update sequence on
            // the row from interleaving with another one.
            return doGetTBLDTSDownload(GetSQLCommand(String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        /// <summary>
        /// GetTBLDTSDownloadWithLock
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">関連するUCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト時間(秒)</param>
        /// <returns></returns>
        public static TBLDTSDownload GetTBLDTSDownloadWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLDTSDownload(GetSQLCommand(String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Shared worker for every single-row reader. It builds an object from the first row only,
        /// and any further rows the command returns are ignored.
        /// </summary>
        private static TBLDTSDownload doGetTBLDTSDownload(SqlCommand incmd)
        {
            using (SqlDataReader dr = incmd.ExecuteReader())
            {
                // An empty result gives null rather than an exception, so callers of the lookups
                // must check for null.
                if (!dr.HasRows) 
                { 
                    return null; 
                }
                // Read moves the reader onto the first row, which the reader constructor needs
                // before it can read any column.
                if (!dr.Read()) 
                { 
                    return null; 
                }
                // The object is built while the reader is still open, and returning from inside
                // the using block disposes the reader afterwards.
                return new TBLDTSDownload(dr);
            }
        }
        #endregion

        #region "Public : TBLDTSDownload Record Manipulate"
        /// <summary>
        /// Uses the class-level CommandTimeout for the insert.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner,CommandTimeout);
        }

        /// <summary>
        /// Insert : レコードの挿入
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">inUCSDBTransactionOwner</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // InsertSQL is evaluated before the command runs and already stamps CreateTime and
            // UpdateTime on this object. Those values stay set even if the insert then fails.
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                Int32 upcount = cmd.ExecuteNonQuery();
                // Exactly one row must be written. Any other count raises SQLNonQueryException
                // carrying the count, for example "Insert Error : UpCount=0".
                if (upcount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString());
                }
            }
        }

        //INSERT
        private string InsertSQL()
        {
	        // Building the SQL has side effects: CreateTime gets the current UTC time, and
	        // UpdateTime's DateTime is overwritten in place with the same value, so both columns
	        // are equal on a new row.
	        CreateTime = UTCDateTime.NowDateTime;
	        UpdateTime.DateTime = CreateTime.DateTime;

            // The column list and the value list must stay in the same order, twenty-one entries
            // each from E03000 to E03903. E03202, E03222 and E03900 come from the private computed
            // properties, not from public setters. UpdateCount is written as it stands, which is 0
            // after the parameterless constructor.
            return "insert into E03T " +
                    "(E03000,E03001,E03002,E03003,E03004,E03005,E03100,E03110,E03200,E03201,E03202,E03210,E03211,E03212,E03220,E03221,E03222,E03900,E03901,E03902,E03903) values (" +
                    DBTableSQLBase.SetDBString(DownloadID) + "," +
                    DBTableSQLBase.SetDBString(DatasetID) + "," +
                    DBTableSQLBase.SetDBString(UploadID) + "," +
                    DBTableSQLBase.SetDBInt((int)DTSDownloadAgentType) + "," +
                    DBTableSQLBase.SetDBInt((int)DTSDatasetType) + "," +
                    DBTableSQLBase.SetDBString(UserID) + "," +
                    DBTableSQLBase.SetDBString(HostID) + "," +
                    DBTableSQLBase.SetDBLong(DownloadLength) + "," +
                    DBTableSQLBase.SetDBInt((int)DTSDownloadStatus) + "," +
                    DBTableSQLBase.SetDBUTCDateTime(DownloadStartTime) + "," +
                    DBTableSQLBase.SetDBString(DownloadStartYYYYMM) + "," +
                    DBTableSQLBase.SetDBUTCDateTime(DownloadBeatTime) + "," +
                    DBTableSQLBase.SetDBUTCDateTime(DownloadTimeoutOccurredTime) + "," +
                    DBTableSQLBase.SetDBUTCDateTime(DownloadTimeoutNextTime) + "," +
                    DBTableSQLBase.SetDBInt(DownloadProgress) + "," +
                    DBTableSQLBase.SetDBUTCDateTime(DownloadEndTime) + "," +
                    DBTableSQLBase.SetDBString_Null(DownloadEndYYYYMM) + "," +
                    DBTableSQLBase.SetDBString(Information) + "," +
                    DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                    DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                    DBTableSQLBase.SetDBInt(UpdateCount) + ")";
        }

        /// <summary>
    /// Update
    /// </summary>
    /// <param name="inUCSDBTransactionOwner"></param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Passes the object's current UpdateCount as the value E03903 must still hold, which
            // fits an object that was just read or inserted.
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="inUCSDBTransactionOwner"></param>
        /// <param name="inUpCount"></param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            // inUpCount lets the caller name the E03903 value the row must still hold, separate
            // from this object's own counter.
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="inUCSDBTransactionOwner"></param>
        /// <param name="inUpCount"></param>
        /// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Snapshot of the concurrency fields, because UpdateSQL increments UpdateCount and
            // restamps UpdateTime before the command runs. The snapshot is put back if the update
            // does not succeed.
            int work_UpdateCount = UpdateCount;
            // A new UTCDateTime is built from the current value instead of keeping the reference,
            // because Insert changes UpdateTime.DateTime in place on the existing object.
            UTCDateTime work_UpdateTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    // Zero rows means no row had both this DownloadID and E03903 equal to
                    // inUpCount. Example: the object was read with UpdateCount 3 and another
                    // writer has moved the row to 4. WHERE E03903 = 3 then matches nothing, the
                    // fields are reset to 3 and the old UpdateTime, and the exception is thrown.
                    Int32 upcount = cmd.ExecuteNonQuery();
                    if (upcount != 1)
                    {
                        UpdateCount = work_UpdateCount;
                        UpdateTime = work_UpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + upcount.ToString());
                    }
                }
            }
            catch
            {
                // Also covers errors from the command itself, such as a timeout, so the object's
                // counter is not left ahead of the database after a failed update. The bare throw
                // keeps the original stack trace.
                UpdateCount = work_UpdateCount;
                UpdateTime = work_UpdateTime;
                throw;
            }
        }

        /// <summary>
        /// Builds the optimistic-concurrency UPDATE: it advances UpdateCount and UpdateTime on this
        /// object and writes them to E03903 and E03902. The old counter, passed in as inUpCount,
        /// stays in the WHERE clause.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            // Example: with UpdateCount 3 and inUpCount 3, the statement sets E03903 = 4 WHERE
            // E03903 = 3. After success the object holds 4, matching the row.
            UpdateCount += 1;
            UpdateTime = UTCDateTime.NowDateTime;
            // E03000 is absent from the SET list because DownloadID is the row key. CreateTime is
            // rewritten with whatever value this object holds.
            return "UPDATE E03T SET " +
            "E03001=" + DBTableSQLBase.SetDBString(DatasetID) + "," +
            "E03002=" + DBTableSQLBase.SetDBString(UploadID) + "," +
            "E03003=" + DBTableSQLBase.SetDBInt((int)DTSDownloadAgentType) + "," +
            "E03004=" + DBTableSQLBase.SetDBInt((int)DTSDatasetType) + "," +
            "E03005=" + DBTableSQLBase.SetDBString(UserID) + "," +
            "E03100=" + DBTableSQLBase.SetDBString(HostID) + "," +
            "E03110=" + DBTableSQLBase.SetDBLong(DownloadLength) + "," +
            "E03200=" + DBTableSQLBase.SetDBInt((int)DTSDownloadStatus) + "," +
            "E03201=" + DBTableSQLBase.SetDBUTCDateTime(DownloadStartTime) + "," +
            "E03202=" + DBTableSQLBase.SetDBString(DownloadStartYYYYMM) + "," +
            "E03210=" + DBTableSQLBase.SetDBUTCDateTime(DownloadBeatTime) + "," +
            "E03211=" + DBTableSQLBase.SetDBUTCDateTime(DownloadTimeoutOccurredTime) + "," +
            "E03212=" + DBTableSQLBase.SetDBUTCDateTime(DownloadTimeoutNextTime) + "," +
            "E03220=" + DBTableSQLBase.SetDBInt(DownloadProgress) + "," +
            "E03221=" + DBTableSQLBase.SetDBUTCDateTime(DownloadEndTime) + "," +
            "E03222=" + DBTableSQLBase.SetDBString_Null(DownloadEndYYYYMM) + "," +
            "E03900=" + DBTableSQLBase.SetDBString(Information) + "," +
            "E03901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
            "E03902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
            "E03903=" + DBTableSQLBase.SetDBInt(UpdateCount) + " " +
            "WHERE E03000 = " + DBTableSQLBase.SetDBString(DownloadID) + " and " +
            "  E03903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="inUCSDBTransactionOwner"></param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the object's current UpdateCount as the expected E03903 value, so a row changed
            // after this object was read is not deleted.
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="inUCSDBTransactionOwner"></param>
        /// <param name="inUpCount"></param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="inUCSDBTransactionOwner"></param>
        /// <param name="inUpCount"></param>
        /// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {

	        // Matches both the key and the update counter, like Update, but changes nothing on
	        // this object. No match means the row is already gone or its counter has moved on.
	        using (SqlCommand cmd = GetSQLCommand("Delete from E03T WHERE "+
	        "E03000 = " + DBTableSQLBase.SetDBString(DownloadID) +
	         " and E03903 = " + DBTableSQLBase.SetDBInt(inUpCount), 
             inUCSDBTransactionOwner, inCommandTimeout))
	        {
		        Int32 upcount = cmd.ExecuteNonQuery();
		        // Anything other than one deleted row throws, including zero rows after a
		        // concurrent update or delete.
		        if (upcount != 1 )
		        {
			        throw new SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString());
		        }
	        }
	
        }

        #endregion

	#region "Constructor"
        /// <summary>
        /// TBLDTSDownload : コンストラクタ
        /// </summary>
        public TBLDTSDownload()
        {
            // Gives a new object a fresh key and default values, ready for Insert. DownloadID has
            // a private setter, so outside code cannot change it afterwards.
            ClearRecord();
        }

        /// <summary>
        /// TBLDTSDownload : コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLDTSDownload(SqlDataReader inSqlReader)
        {
            // Builds the object from the reader's current row, so Read must already have
            // positioned the reader on a row.
            SetRecord(inSqlReader);
        }
	#endregion

        #region "private methods"
        /// <summary>
        /// Defaults for a new record: status Downloading, both timeout times at MaxDateTime, start,
        /// beat and end times at InitialDateTime, and counters at zero.
        /// </summary>
        private void ClearRecord()
        {
            // The key comes from GUID.GetGUID here, and only ClearRecord and SetRecord assign it.
            DownloadID = GUID.GetGUID();
            DatasetID = String.Empty;
            UploadID = String.Empty;
            DTSDownloadAgentType = DTSDownloadAgentTypeCode.WindowsCommand;
            DTSDatasetType = DTSDatasetTypeCode.Standard;
            UserID = String.Empty;
            HostID = String.Empty;
            DownloadLength = 0;
            DTSDownloadStatus = DTSDownloadStatusCode.Downloading;
            DownloadStartTime = UTCDateTime.InitialDateTime;
            DownloadBeatTime = UTCDateTime.InitialDateTime;
            DownloadTimeoutOccurredTime = UTCDateTime.MaxDateTime;
            DownloadTimeoutNextTime = UTCDateTime.MaxDateTime;
            DownloadProgress = 0;
            // Leaving DownloadEndTime at InitialDateTime makes DownloadEndYYYYMM return null,
            // which is what SetDBString_Null receives for E03222 until an end time is set.
            DownloadEndTime = UTCDateTime.InitialDateTime;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
	        // Setting the four detail strings directly gives Information its starting packed
	        // value, since Information has no backing field of its own.
	        HostName = String.Empty;
            AgentComments = String.Empty;
            UserCD = String.Empty;
            UserName = String.Empty;
        }

        /// <summary>
        /// Reads columns by name, so their order in the SELECT does not matter. E03202 and E03222
        /// are not read, because their values are recomputed from the start and end times whenever
        /// SQL is built.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            DownloadID = DBSQLControl.GetDBString(inSqlReader["E03000"]);
            DatasetID = DBSQLControl.GetDBString(inSqlReader["E03001"]);
            UploadID = DBSQLControl.GetDBString(inSqlReader["E03002"]);
            // Integers are cast straight to the enum types. A stored number with no named member
            // still gives an enum holding that number rather than an error.
            DTSDownloadAgentType = (DTSDownloadAgentTypeCode)DBSQLControl.GetDBInt(inSqlReader["E03003"]);
            DTSDatasetType = (DTSDatasetTypeCode)DBSQLControl.GetDBInt(inSqlReader["E03004"]);
            UserID = DBSQLControl.GetDBString(inSqlReader["E03005"]);
            HostID = DBSQLControl.GetDBString(inSqlReader["E03100"]);
            DownloadLength = DBSQLControl.GetDBLong(inSqlReader["E03110"]);
            DTSDownloadStatus = (DTSDownloadStatusCode)DBSQLControl.GetDBInt(inSqlReader["E03200"]);
            DownloadStartTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03201"]);
            DownloadBeatTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03210"]);
            DownloadTimeoutOccurredTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03211"]);
            DownloadTimeoutNextTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03212"]);
            DownloadProgress = DBSQLControl.GetDBInt(inSqlReader["E03220"]);
            DownloadEndTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03221"]);
            // Assigning Information runs its setter, which unpacks E03900 into HostName,
            // AgentComments, UserCD and UserName.
            Information = DBSQLControl.GetDBString(inSqlReader["E03900"]);
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E03902"]);
            // The counter from the row becomes the expected value for the next Update or Delete.
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["E03903"]);
        }
        #endregion

        #region "カラム対応のプロパティ"
        /// <summary>
        /// カラム（DownloadID : 管理番号）
        /// </summary>
        public string DownloadID { get; private set; }
        /// <summary>
        /// カラム（DatasetID : data set 管理番号）
        /// </summary>
        public string DatasetID { get; set; } 
        /// <summary>
        /// カラム（UploadID : upload 管理番号）
        /// </summary>
        public string UploadID { get; set; } 
        /// <summary>
        /// カラム（DTSDownloadAgentType :  Download Agents）
        /// </summary>
        public DTSDownloadAgentTypeCode DTSDownloadAgentType { get; set; } 
        /// <summary>
        /// カラム（DTSDatasetType : data set 種別）
        /// </summary>
        public DTSDatasetTypeCode DTSDatasetType { get; set; } 
        /// <summary>
        /// カラム（UserID : ユーザID）
        /// </summary>
        public string UserID { get; set; } 
        /// <summary>
        /// カラム（HostID : 該当データを利用するホストのMAC・Address）
        /// </summary>
        public string HostID { get; set; } 
        /// <summary>
        /// カラム（DownloadLength : 該当Download サイズ）
        /// </summary>
        public long DownloadLength { get; set; } 
        /// <summary>
        /// カラム（DTSDownloadStatus : ダウンロード状態）
        /// </summary>
        public DTSDownloadStatusCode DTSDownloadStatus { get; set; } 
        /// <summary>
        /// カラム（DownloadStartTime : ダウンロード開始時刻）
        /// </summary>
        public UTCDateTime DownloadStartTime { get; set; }
        /// <summary>
        /// Supplies E03202 from the first six characters of SaveLocalDate. Substring throws
        /// ArgumentOutOfRangeException if that string is shorter than six characters.
        /// </summary>
        private string DownloadStartYYYYMM { get { return DownloadStartTime.SaveLocalDate.Substring(0, 6); } }
        /// <summary>
        /// カラム（DownloadBeatTime）
        /// </summary>
        public UTCDateTime DownloadBeatTime { get; set; }
        /// <summary>
        /// カラム（DownloadTimeoutOccurredTime）
        /// </summary>
        public UTCDateTime DownloadTimeoutOccurredTime { get; set; }
        /// <summary>
        /// カラム（DownloadTimeoutNextTime）
        /// </summary>
        public UTCDateTime DownloadTimeoutNextTime { get; set; }
        /// <summary>
        /// カラム（DownloadProgress : ダウンロード進捗状況（％））
        /// </summary>
        public int DownloadProgress { get; set; }
        /// <summary>
        /// カラム（DownloadEndTime : ダウンロード終了時刻）
        /// </summary>
        public UTCDateTime DownloadEndTime { get; set; }
        /// <summary>
        /// Supplies E03222: null while DownloadEndTime still holds the initial value, otherwise the
        /// first six characters of SaveLocalDate, as for the start time.
        /// </summary>
        private string DownloadEndYYYYMM 
        { 
            get 
            {
                // Compares the DateTime values rather than the UTCDateTime objects, so an end time
                // read back from the database that equals the initial value also counts as unset.
                if (DownloadEndTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
                {
                    return null;
                }
                return DownloadEndTime.SaveLocalDate.Substring(0, 6); 
            } 
        }
        /// <summary>
        /// カラム（UTCDateTime）
        /// </summary>
        public UTCDateTime CreateTime { get; private set; }
        /// <summary>
        /// カラム（UTCDateTime）
        /// </summary>
        public UTCDateTime UpdateTime { get; private set; }
        /// <summary>
        /// カラム（Int）
        /// </summary>
        public int UpdateCount { get; private set; }
        #endregion

        #region "Information"
        /// <summary>
        /// Packs four detail properties into the single E03900 string column and unpacks them on
        /// read. The slot positions must match between getter and setter, or values land in the
        /// wrong property.
        /// </summary>
        private string Information
        {
            get
            {
                //info:詳細情報
                //0:hostname
                //1:agent comments
                //2:userCD
                //3:userName
                BSTRX x = new BSTRX(4);
                x[0] = HostName;
                x[1] = AgentComments;
                x[2] = UserCD;
                x[3] = UserName;
                // Base64Extension is the form stored in E03900, and the setter parses that same
                // style back.
                return x.Base64Extension;
            }
            set
            {
                // Rebuilds the four-slot BSTRX from the stored text, then copies each slot out to
                // its property.
                BSTRX x = new BSTRX(value,BSTRX.StringStyle.Base64Extension);
                HostName = x[0];
                AgentComments = x[1];
                UserCD = x[2];
                UserName = x[3];
            }
        }
        /// <summary>個別情報「ホスト名     」</summary>
        public string HostName { get; set; }
        /// <summary>個別情報「備考         」</summary>
        public string AgentComments { get; set; }
        /// <summary>個別情報「ユーザコード」</summary>
        public string UserCD { get; set; }
        /// <summary>個別情報「ユーザ名     」</summary>
        public string UserName { get; set; }
        #endregion

        #region "ページ対応"

        /// <summary>
        /// ページ対応のGetTBLDTSDownloads。
        /// ※ページ対応できないSELECT文の場合は結果は破壊的。
        /// </summary>
        /// <param name="inSelect">SQL文字列</param>
        /// <param name="inRowNumber">読取り開始行番号(0base)</param>
        /// <param name="inOffset">読取り行数</param>
        /// <param name="inUCSDBConnectOwner">対象DBConnectOwner</param>
        /// <returns>TBLDTSDownload配列</returns>
        public static TBLDTSDownload[] GetTBLDTSDownloadPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Delegates to the overload below with the class-level CommandTimeout.
            return GetTBLDTSDownloadPage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner,CommandTimeout);
        }

        /// <summary>
        /// ページ対応のGetTBLDTSDownloads
        /// </summary>
        /// <param name="inSelect">SQL文字列</param>
        /// <param name="inRowNumber">読取り開始行番号(0base)</param>
        /// <param name="inOffset">読取り行数</param>
        /// <param name="inUCSDBConnectOwner">対象DBConnectOwner</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト時間(秒)</param>
        /// <returns>TBLDTSDownload配列</returns>
        public static TBLDTSDownload[] GetTBLDTSDownloadPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            List<TBLDTSDownload> lst = new List<TBLDTSDownload>();
            // GetPageControlSelectString rewrites inSelect to return inOffset rows, starting at
            // zero-based row inRowNumber. For example, 20 and 10 ask for the 21st through 30th
            // rows, so inOffset is a row count.
            using (SqlCommand cmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader dsr = cmd.ExecuteReader())
                {
                    while (dsr.Read())
                    {
                        lst.Add(new TBLDTSDownload(dsr));
                        // Each FETCH of the page script returns its own one-row result set, so after
                        // reading a row the reader moves to the next result.
                        dsr.NextResult();
                    }
                }
            }

            // If the page holds no rows, the result is an empty array rather than null.
            return lst.ToArray(); 
        }
        #endregion
    }
}
