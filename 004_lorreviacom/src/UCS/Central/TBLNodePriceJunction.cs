/*
 * Wraps one row of table S21T and runs its reads and writes as SQL text built from literals. The
 * static getters turn a query into a SqlCommand through TBLBaseOwner.GetSQLCommand and build one
 * instance per returned row with SetRecord. Insert, Update and Delete build their SQL from the
 * instance fields and throw SQLNonQueryException unless exactly one row changes. Update and Delete
 * also match on the row's S21903 update count, so an object must carry the current count, from a
 * read or an insert, before it can be written back. Ten settings have no column of their own and
 * are stored packed together in column S21003 through the Information property.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    // -------------------------------
    //	テーブル中間クラス
    // -------------------------------
    public class TBLNodePriceJunction : TBLBaseOwner
    {

        // -------------------------------
        //  定数
        // -------------------------------

        //	検索系
        private const string c_UniqueSelect = "Select * From S21T Where S21000 = {0}";
        /// <summary>
        /// Only the WithLock getters use this, and they take a transaction owner; the SQL Server
        /// UPDLOCK hint keeps the matched row update-locked until that transaction ends, so a read,
        /// change and Update inside it is not interleaved with other updaters.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From S21T with (UPDLOCK) Where S21000 = {0}";

        // -------------------------------
        //  メンバー変数
        // -------------------------------
        #region メンバー変数

        //-----  中間用  ------

        private string m_NodePriceJunctionID = null;							//	ノード価格ID
        /// <summary>
        /// Written to column S21001.
        /// </summary>
        private string m_NodeID = null;											//	ノードID
        /// <summary>
        /// These three values, like the auto-properties further down, are not columns: the
        /// Information getter packs them into S21003 and its setter unpacks them.
        /// </summary>
        private int m_StatisticsLimitDays = 0;										//	統計影響日数
        private int m_EndpointWatchMaxNumber = 0;									//	端末監視有効最大数
        private bool m_AllowAPIWatch = false;									//	API監視許可
        /// <summary>
        /// Written to S21101 and S21102; a new instance starts with the widest window, from
        /// MinDateTime to MaxDateTime.
        /// </summary>
        private UTCDateTime m_ServiceStartTime = null;							//	サービス開始日時
        private UTCDateTime m_ServiceEndTime = null;							//	サービス終了日時
        /// <summary>
        /// Set to the current time by InsertSQL and stored in S21901; UpdateSQL writes it back
        /// unchanged.
        /// </summary>
        private UTCDateTime m_CreateTime = null;									//	登録日時
        /// <summary>
        /// Replaced with the current time each time UpdateSQL builds a statement; Update puts the
        /// previous value back if the statement fails.
        /// </summary>
        private UTCDateTime m_UpdateTime = null;									//	更新日時
        /// <summary>
        /// Mirrors S21903 and acts as the row version: Update and Delete only touch the row whose
        /// S21903 still equals the count passed in, and a successful Update raises it by one.
        /// </summary>
        private int m_UpdateCount = 0;											//	更新回数

        #endregion




        // --------------------------------------------
        //  DB処理メソッド (データ取得) - BEGIN
        // --------------------------------------------

        //  一般検索
        //		出力	：　TBLNodePriceJunction[]
        //		引数	：	BaseSQL（Select部）
        //				：	UCSDBConnectOwner
        //	------------------------------------------
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctions(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The caller supplies the whole SELECT text, and its result must include every S21
            // column that SetRecord reads by name; a missing column makes the SqlDataReader
            // indexer throw while instances are built.
            return doGetTBLNodePriceJunctions(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        //  一般検索
        //		出力	：　TBLNodePriceJunction[]
        //		引数	：	BaseSQL（Select部）
        //				：	UCSDBConnectOwner
        //				：	CommandTimeout（sec）
        //	------------------------------------------
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctions(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // Same as the overload above, with the command timeout in seconds passed on to
            // GetSQLCommand.
            return doGetTBLNodePriceJunctions(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        //  一般検索
        //		出力	：　TBLNodePriceJunction[]
        //		引数	：	BaseSQL（Select部）
        //				：	UCSDBTransactionOwner
        //	------------------------------------------
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctions(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Runs the query through the transaction owner instead of a plain connection owner.
            return doGetTBLNodePriceJunctions(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        //  一般検索
        //		出力	：　TBLNodePriceJunction[]
        //		引数	：	BaseSQL（Select部）
        //				：	UCSDBTransactionOwner
        //				：	CommandTimeout（sec）
        //	------------------------------------------
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctions(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLNodePriceJunctions(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        //  一般検索部
        //		出力	：　TBLNodePriceJunction[]
        //		引数	：　SqlCommand
        //	------------------------------------------
        private static TBLNodePriceJunction[] doGetTBLNodePriceJunctions(SqlCommand incmd)
        {
            List<TBLNodePriceJunction> buflist = new List<TBLNodePriceJunction>();
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                // Each row becomes its own instance through the SqlDataReader constructor; a query
                // with no rows yields an empty array, not null.
                while (reader.Read())
                {
                    TBLNodePriceJunction buf = new TBLNodePriceJunction(reader);
                    buflist.Add(buf);
                }
            }
            return buflist.ToArray();
        }

        //  プライマリー検索
        //		出力	：　TBLNodePriceJunction
        //		引数	：	UCSDBConnectOwner
        //				：	PrimaryKey
        //	------------------------------------------
        public static TBLNodePriceJunction GetTBLNodePriceJunction(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            // DBControl.SetDBString converts the key, and string.Format places it in
            // c_UniqueSelect, so the lookup matches on S21000 alone.
            return doGetTBLNodePriceJunction(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        //  プライマリー検索
        //		出力	：　TBLNodePriceJunction
        //		引数	：	UCSDBConnectOwner
        //				：	PrimaryKey
        //				：	CommandTimeout（sec）
        //	------------------------------------------
        public static TBLNodePriceJunction GetTBLNodePriceJunction(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNodePriceJunction(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        //  プライマリー検索
        //		出力	：　TBLNodePriceJunction
        //		引数	：	UCSDBTransactionOwner
        //				：	PrimaryKey
        //	------------------------------------------
        public static TBLNodePriceJunction GetTBLNodePriceJunction(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLNodePriceJunction(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        //  プライマリー検索
        //		出力	：　TBLNodePriceJunction
        //		引数	：	UCSDBTransactionOwner
        //				：	PrimaryKey
        //				：	CommandTimeout（sec）
        //	------------------------------------------
        public static TBLNodePriceJunction GetTBLNodePriceJunction(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNodePriceJunction(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        //  プライマリー検索
        //		出力	：　TBLNodePriceJunction
        //		引数	：	UCSDBTransactionOwner
        //				：	PrimaryKey
        //	------------------------------------------
        public static TBLNodePriceJunction GetTBLNodePriceJunctionWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            // Same lookup through c_UniqueSelectLock; this variant exists only with a transaction
            // owner, because the lock lasts as long as that transaction.
            return doGetTBLNodePriceJunction(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        //  プライマリー検索
        //		出力	：　TBLNodePriceJunction
        //		引数	：	UCSDBTransactionOwner
        //				：	PrimaryKey
        //				：	CommandTimeout（sec）
        //	------------------------------------------
        public static TBLNodePriceJunction GetTBLNodePriceJunctionWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNodePriceJunction(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        //  プライマリー検索部
        //		出力	：　TBLNodePriceJunction
        //		引数	：　SqlCommand
        //	------------------------------------------
        private static TBLNodePriceJunction doGetTBLNodePriceJunction(SqlCommand incmd)
        {
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                // Returns null rather than throwing when the key matches nothing, so callers must
                // check for null.
                if (!reader.HasRows) { return null; }
                if (!reader.Read()) { return null; }

                // Only the first row is read; any further row is ignored.
                return new TBLNodePriceJunction(reader);
            }
        }

        // --------------------------------------------
        //  DB処理メソッド (データ取得) - END
        // --------------------------------------------




        // --------------------------------------------
        //  DB処理メソッド (新規登録) - BEGIN
        // --------------------------------------------

        //	登録
        //		引数	：　UCSDBConnectOwner
        //	------------------------------------------
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the shared default timeout TBLBaseOwner.CommandTimeout.
            Insert(inUCSDBConnectOwner, TBLBaseOwner.CommandTimeout);
        }

        //	登録
        //		引数	：　UCSDBConnectOwner
        //				：　CommandTimeout（sec）
        //	------------------------------------------
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // InsertSQL is called here, so building the command also stamps m_CreateTime and
            // m_UpdateTime with the current time.
            using (SqlCommand upcmd = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                int upcount = upcmd.ExecuteNonQuery();
                // Any count other than exactly one inserted row is reported as
                // SQLNonQueryException, with the count in the message.
                if (upcount != 1) { throw (new SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString())); }
            }
        }

        //	登録
        //		引数	：　UCSDBTransactionOwner
        //	------------------------------------------
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, TBLBaseOwner.CommandTimeout);
        }

        //	登録
        //		引数	：　UCSDBTransactionOwner
        //				：　CommandTimeout（sec）
        //	------------------------------------------
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // Same as the connection overload, but run through the transaction owner.
            using (SqlCommand upcmd = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upcount = upcmd.ExecuteNonQuery();
                if (upcount != 1) { throw (new SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString())); }
            }
        }

        // --------------------------------------------
        //  DB処理メソッド (新規登録) - END
        // --------------------------------------------




        // --------------------------------------------
        //  DB処理メソッド (データ更新) - BEGIN
        // --------------------------------------------

        //	更新
        //		引数	：　UCSDBConnectOwner
        //				：　UpCount
        //	------------------------------------------
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            Update(inUCSDBConnectOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        //	更新
        //		引数	：　UCSDBConnectOwner
        //				：　UpCount
        //				：　CommandTimeout（sec）
        //	------------------------------------------
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // Snapshot taken before UpdateSQL changes the count and the time. The time is copied
            // into a new UTCDateTime so that the restored value does not share the object held in
            // m_UpdateTime.
            int bfCount = m_UpdateCount;
            UTCDateTime bfTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                // UpdateSQL runs before the command executes, so m_UpdateCount is already one
                // higher when the SQL is sent. For example, a row read with count 3 is written
                // with S21903=4 WHERE S21903=3.
                using (SqlCommand upcmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    int upcount = upcmd.ExecuteNonQuery();
                    // Zero rows means the ID no longer exists or another writer has moved S21903
                    // past inUpCount. The count and time are put back, so the object again holds
                    // the version it read.
                    if (upcount != 1)
                    {
                        m_UpdateCount = bfCount;
                        m_UpdateTime = bfTime;
                        throw (new SQLNonQueryException("Update Error : UpCount=" + upcount.ToString()));
                    }
                }
            }
            catch
            {
                // This is also reached by the exception thrown just above and by any database
                // error inside the try, so a failed update leaves m_UpdateCount and m_UpdateTime
                // as they were before the call.
                m_UpdateCount = bfCount;
                m_UpdateTime = bfTime;
                throw;
            }
        }

        //	更新
        //		引数	：　UCSDBConnectOwner
        //	------------------------------------------
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // m_UpdateCount is read here, before UpdateSQL increments it, so it serves as the
            // version expected in the database.
            Update(inUCSDBConnectOwner, m_UpdateCount);
        }

        //	更新
        //		引数	：　UCSDBTransactionOwner
        //				：　UpCount
        //	------------------------------------------
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        //	更新
        //		引数	：　UCSDBTransactionOwner
        //				：　UpCount
        //				：　CommandTimeout（sec）
        //	------------------------------------------
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Transaction version of the update above, with the same snapshot and restore of the
            // version fields.
            int bfCount = m_UpdateCount;
            UTCDateTime bfTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand upcmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int upcount = upcmd.ExecuteNonQuery();
                    if (upcount != 1)
                    {
                        m_UpdateCount = bfCount;
                        m_UpdateTime = bfTime;
                        throw (new SQLNonQueryException("Update Error : UpCount=" + upcount.ToString()));
                    }
                }
            }
            catch
            {
                m_UpdateCount = bfCount;
                m_UpdateTime = bfTime;
                throw;
            }
        }

        //	更新
        //		引数	：　UCSDBTransactionOwner
        //	------------------------------------------
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the object's own pre-increment count as the expected version, with the default
            // timeout.
            Update(inUCSDBTransactionOwner, m_UpdateCount, TBLBaseOwner.CommandTimeout);
        }


        // --------------------------------------------
        //  DB処理メソッド (データ更新) - END
        // --------------------------------------------




        // --------------------------------------------
        //  DB処理メソッド (データ削除) - BEGIN
        // --------------------------------------------

        //	削除
        //		引数	：　UCSDBConnectOwner
        //				：　UpCount
        //	------------------------------------------
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            // Uses the default timeout TBLBaseOwner.CommandTimeout.
            Delete(inUCSDBConnectOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        //	削除
        //		引数	：　UCSDBConnectOwner
        //				：　UpCount
        //				：　CommandTimeout（sec）
        //	------------------------------------------
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // Deletes only when both the ID and the version count match. Unlike Update, no field
            // of the object changes, so nothing needs restoring on failure.
            using (SqlCommand upcmd = TBLBaseOwner.GetSQLCommand("Delete from S21T " +
                                                                 "where S21000 = " + DBControl.SetDBString(m_NodePriceJunctionID) + " and " +
                                                                 "S21903 = " + DBControl.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
            {
                int upcount = upcmd.ExecuteNonQuery();
                // Zero rows means the row is gone, or it was updated after the given count was
                // read.
                if (upcount != 1) { throw (new SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString())); }
            }
        }

        //	削除
        //		引数	：　UCSDBConnectOwner
        //	------------------------------------------
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the object's own count as the expected version.
            Delete(inUCSDBConnectOwner, m_UpdateCount);
        }

        //	削除
        //		引数	：　UCSDBTransactionOwner
        //				：　UpCount
        //	------------------------------------------
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        //	削除
        //		引数	：　UCSDBTransactionOwner
        //				：　UpCount
        //				：　CommandTimeout（sec）
        //	------------------------------------------
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Transaction version of the versioned delete above.
            using (SqlCommand upcmd = TBLBaseOwner.GetSQLCommand("Delete from S21T " +
                "where S21000 = " + DBControl.SetDBString(m_NodePriceJunctionID) + " and " +
                "S21903 = " + DBControl.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upcount = upcmd.ExecuteNonQuery();
                if (upcount != 1) { throw (new SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString())); }
            }
        }

        //	削除
        //		引数	：　UCSDBTransactionOwner
        //	------------------------------------------
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the object's own count as the expected version, inside the transaction.
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }


        // --------------------------------------------
        //  DB処理メソッド (データ削除) - END
        // --------------------------------------------






        // --------------------------------------------
        //  コンストラクタ メソッド - BEGIN
        // --------------------------------------------

        //	コンストラクタ
        //	------------------------------------------
        public TBLNodePriceJunction()
        {
            // A new object gets a fresh ID from GUID.GetGUID and default settings, ready for
            // Insert with update count 0.
            ClearRecord();
        }

        //	コンストラクタ
        //		引数	：　SqlDataReader
        //	------------------------------------------
        public TBLNodePriceJunction(SqlDataReader inSqlReader)
        {
            // Fills every field from the reader's current row, so the reader must already have
            // been advanced with Read.
            SetRecord(inSqlReader);
        }

        // --------------------------------------------
        //  コンストラクタ メソッド - END
        // --------------------------------------------





        // --------------------------------------------
        //  RecordSet メソッド - BEGIN
        // --------------------------------------------


        //  SQL作成部
        //	------------------------------------------
        private string InsertSQL()
        {
            // The creation time is taken now, so every call restamps it. The update time gets the
            // same instant, which makes a fresh row's S21901 and S21902 equal.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            // S21003 receives the packed Information string. The update count is written as it is,
            // which is 0 for an object from the parameterless constructor.
            return "insert into S21T " +
                   "(S21000,S21001,S21003,S21101,S21102,S21901,S21902,S21903) " +
                   "values (" + DBControl.SetDBString(m_NodePriceJunctionID) + "," +
                         DBControl.SetDBString(m_NodeID) + "," +
                         DBControl.SetDBString(Information) + "," +
                         DBControl.SetDBUTCDateTime(m_ServiceStartTime) + "," +
                         DBControl.SetDBUTCDateTime(m_ServiceEndTime) + "," +
                         DBControl.SetDBUTCDateTime(m_CreateTime) + "," +
                         DBControl.SetDBUTCDateTime(m_UpdateTime) + "," +
                         DBControl.SetDBInt(m_UpdateCount) + ")";
        }

        //  SQL作成部
        //	------------------------------------------
        private string UpdateSQL(int inUpCount)
        {
            // The side effects happen here, not in Update: the count goes up by one and the time
            // is replaced before the text is built, which is why Update snapshots both first.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            // All non-key columns are rewritten, including S21901 from m_CreateTime. The WHERE
            // clause compares S21903 with inUpCount, the version expected in the database, not
            // with the new m_UpdateCount.
            return "UPDATE S21T SET S21001=" + DBControl.SetDBString(m_NodeID) + "," +
                                  "S21003=" + DBControl.SetDBString(Information) + "," +
                                  "S21101=" + DBControl.SetDBUTCDateTime(m_ServiceStartTime) + "," +
                                  "S21102=" + DBControl.SetDBUTCDateTime(m_ServiceEndTime) + "," +
                                  "S21901=" + DBControl.SetDBUTCDateTime(m_CreateTime) + "," +
                                  "S21902=" + DBControl.SetDBUTCDateTime(m_UpdateTime) + "," +
                                  "S21903=" + DBControl.SetDBInt(m_UpdateCount) +
                                  " WHERE S21000 = " + DBControl.SetDBString(m_NodePriceJunctionID) + " and " +
                                  "  S21903 = " + DBControl.SetDBInt(inUpCount);
        }

        //  明細初期化
        //	------------------------------------------
        private void ClearRecord()
        {
            m_NodePriceJunctionID = GUID.GetGUID();
            m_NodeID = string.Empty;
            m_StatisticsLimitDays = 0;
            m_EndpointWatchMaxNumber = 0;
            m_AllowAPIWatch = false;
            AllowAgentResource = true;
            AllowAgentProcess = true;
            AllowAgentLog = true;
            // These three defaults copy EndpointWatchMaxNumber, so they must stay after
            // m_EndpointWatchMaxNumber is reset; here they all end up as 0.
            PingWatchMaxNumber = EndpointWatchMaxNumber;
            HttpWatchMaxNumber = EndpointWatchMaxNumber;
            TCPPortWatchMaxNumber = m_EndpointWatchMaxNumber;
            AllowPhoneCall = true;
            // An open service window that runs from MinDateTime to MaxDateTime.
            m_ServiceStartTime = UTCDateTime.MinDateTime;
            m_ServiceEndTime = UTCDateTime.MaxDateTime;
            // Placeholder times until InsertSQL or SetRecord sets real ones.
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }

        //  明細展開
        //		引数	：　SqlDataReader
        //	------------------------------------------
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // The column names are fixed, and the reader must return all eight of them.
            m_NodePriceJunctionID = DBControl.GetDBString(inSqlReader["S21000"]);
            m_NodeID = DBControl.GetDBString(inSqlReader["S21001"]);
            // Assigning Information unpacks S21003 into the ten settings. A malformed packed item
            // throws from int.Parse or bool.Parse, and the whole read fails.
            Information = DBControl.GetDBString(inSqlReader["S21003"]);
            m_ServiceStartTime = DBControl.GetDBUTCDateTime(inSqlReader["S21101"]);
            m_ServiceEndTime = DBControl.GetDBUTCDateTime(inSqlReader["S21102"]);
            m_CreateTime = DBControl.GetDBUTCDateTime(inSqlReader["S21901"]);
            m_UpdateTime = DBControl.GetDBUTCDateTime(inSqlReader["S21902"]);
            // This count becomes the expected version for the next Update or Delete.
            m_UpdateCount = DBControl.GetDBInt(inSqlReader["S21903"]);
        }

        // --------------------------------------------
        //  RecordSet メソッド - END
        // --------------------------------------------






        # region プロパティ
        /* **************************************
         * 
         * プロパティ
         * 
         ***************************************/

        //  ノード価格ID
        public string NodePriceJunctionID { get { return m_NodePriceJunctionID; } }

        //  ノードID
        public string NodeID
        {
            get { return m_NodeID; }
            set { m_NodeID = value; }
        }

        //  付加情報
        private string Information
        {
            get
            {
                // Item 0 is always written empty, and the setter never reads it. Items 1 to 10
                // hold the settings as text, with booleans written as True or False, which
                // bool.Parse reads back.
                BSTRX bx = new BSTRX(11);
                bx[0] = string.Empty;
                bx[1] = m_StatisticsLimitDays.ToString();
                bx[2] = m_EndpointWatchMaxNumber.ToString();
                bx[3] = m_AllowAPIWatch.ToString();
                bx[4] = this.AllowAgentResource.ToString();
                bx[5] = this.AllowAgentProcess.ToString();
                bx[6] = this.AllowAgentLog.ToString();
                bx[7] = this.PingWatchMaxNumber.ToString();
                bx[8] = this.HttpWatchMaxNumber.ToString();
                bx[9] = this.TCPPortWatchMaxNumber.ToString();
                bx[10] = this.AllowPhoneCall.ToString();
                // The Base64Extension text of the item list is the form stored in S21003.
                return bx.Base64Extension;
            }
            set
            {
                // An empty stored value gives the same defaults as ClearRecord, with the three
                // watch limits copied from the endpoint limit that was just reset to 0.
                if (value.Length == 0)
                {
                    m_StatisticsLimitDays = 0;
                    m_EndpointWatchMaxNumber = 0;
                    m_AllowAPIWatch = false;
                    this.AllowAgentResource = true;
                    this.AllowAgentProcess = true;
                    this.AllowAgentLog = true;
                    this.PingWatchMaxNumber = EndpointWatchMaxNumber;
                    this.HttpWatchMaxNumber = EndpointWatchMaxNumber;
                    this.TCPPortWatchMaxNumber = m_EndpointWatchMaxNumber;
                    this.AllowPhoneCall = true;
                    return;
                }
                // Items 1 to 3 are required in any non-empty value; int.Parse and bool.Parse throw
                // on text they cannot read.
                BSTRX bx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                m_StatisticsLimitDays = int.Parse(bx[1]);
                m_EndpointWatchMaxNumber = int.Parse(bx[2]);
                m_AllowAPIWatch = bool.Parse(bx[3]);
                // A value with only the first four items carries no agent, per-protocol or phone
                // settings, so those get defaults. For example, items empty, 30, 5, True give
                // StatisticsLimitDays 30, EndpointWatchMaxNumber 5, AllowAPIWatch true, the three
                // watch limits at 5 each, and every allow flag true.
                if (bx.Items.Length > 4)
                {
                    this.AllowAgentResource = bool.Parse(bx[4]);
                    this.AllowAgentProcess = bool.Parse(bx[5]);
                    this.AllowAgentLog = bool.Parse(bx[6]);
                    this.PingWatchMaxNumber = int.Parse(bx[7]);
                    this.HttpWatchMaxNumber = int.Parse(bx[8]);
                    this.TCPPortWatchMaxNumber = int.Parse(bx[9]);
                    this.AllowPhoneCall = bool.Parse(bx[10]);
                }
                else
                {
                    this.AllowAgentResource = true;
                    this.AllowAgentProcess = true;
                    this.AllowAgentLog = true;
                    // Takes the endpoint limit parsed just above, not 0.
                    this.PingWatchMaxNumber = EndpointWatchMaxNumber;
                    this.HttpWatchMaxNumber = EndpointWatchMaxNumber;
                    this.TCPPortWatchMaxNumber = m_EndpointWatchMaxNumber;
                    this.AllowPhoneCall = true;
                }
            }
        }

        //  統計影響日数
        public int StatisticsLimitDays { get { return m_StatisticsLimitDays; } set { m_StatisticsLimitDays = value; } }

        //  端末監視有効最大数
        public int EndpointWatchMaxNumber { get { return m_EndpointWatchMaxNumber; } set { m_EndpointWatchMaxNumber = value; } }

        //  API監視許可
        public bool AllowAPIWatch { get { return m_AllowAPIWatch; } set { m_AllowAPIWatch = value; } }
        /// <summary>
        /// These seven settings have no field or column of their own; they are saved and loaded
        /// only through items 4 to 10 of the Information string.
        /// </summary>
        public bool AllowAgentResource { set; get; }
        public bool AllowAgentProcess { set; get; }
        public bool AllowAgentLog { set; get; }
        public int PingWatchMaxNumber { set; get; }
        public int HttpWatchMaxNumber { set; get; }
        public int TCPPortWatchMaxNumber { set; get; }
        public bool AllowPhoneCall { set; get; }
        //  サービス開始日
        public UTCDateTime ServiceStartTime { get { return m_ServiceStartTime; } set { m_ServiceStartTime = value; } }

        //  サービス終了日
        public UTCDateTime ServiceEndTime { get { return m_ServiceEndTime; } set { m_ServiceEndTime = value; } }

        //  登録日時
        public UTCDateTime CreateTime { get { return m_CreateTime; } }

        //  更新日時
        public UTCDateTime UpdateTime { get { return m_UpdateTime; } }

        //  更新回数
        public int UpdateCount { get { return m_UpdateCount; } }
        #endregion




        // --------------------------------------------
        //  DB処理メソッド (データ取得) - BEGIN
        // --------------------------------------------

        //  ページャーサーチ(DataUpdate無し)
        //		出力	：　TBLNodePriceJunction[]
        //		引数	：	文字列
        //              ：  int 
        //	------------------------------------------
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctionPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the default timeout TBLBaseOwner.CommandTimeout.
            return GetTBLNodePriceJunctionPage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, TBLBaseOwner.CommandTimeout);
        }

        //  ページャーサーチ(DataUpdate無し)
        //		出力	：　TBLNodePriceJunction[]
        //		引数	：	文字列
        //              ：  int 
        //              ：  int 
        //              ：  UCSDBConnectOwner
        //	------------------------------------------
        public static TBLNodePriceJunction[] GetTBLNodePriceJunctionPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            List<TBLNodePriceJunction> buflist = new List<TBLNodePriceJunction>();
            // PageControl.GetPageControlSelectString turns the caller's SELECT into a paged query
            // from inRowNumber and inOffset. The result must still include every S21 column that
            // SetRecord reads.
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        buflist.Add(new TBLNodePriceJunction(reader));
                        reader.NextResult();
                    }
                }
            }
            // A page with no rows gives an empty array.
            return buflist.ToArray();
        }

        // --------------------------------------------
        //  DB処理メソッド (データ取得) - END
        // --------------------------------------------
    }
}
