/*
 * Maps rows of table J01T to TBLStatisticsMonitor objects and back, with DB2Object choosing a
 * subclass from the J01102 type code. Rows are grouped by occurred time, node, node instance and
 * type. Each row stores its own monitor ID in J01000 and a list of further IDs encoded into
 * J01201. AppendMonitor locks a group, declines an ID already recorded, adds the ID to the first
 * row not over the limit, and otherwise inserts a new row. Update and Delete match on the expected
 * J01903 count and require exactly one affected row. Sum then passes the record to the hourly J11T
 * and daily J13T summaries through the subclass's AppendSum.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using static lorrevia.com.Bridge.DB.DBTableSQLBase;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central {
    #region "TBLStatisticsMonitor"
    /// <summary>
    /// J01 統計_監視
    /// </summary>
    public abstract class TBLStatisticsMonitor : TBLBaseOwner {
        //============================================
        // メブア定義
        //============================================
        /// <summary>
        /// 監視ID
        /// </summary>
        private string m_MonitorID;
        /// <summary>
        /// ノードID
        /// </summary>
        private string m_NodeID;
        /// <summary>
        /// ノードインスタンスID
        /// </summary>
        private string m_NodeInstanceID;
        /// <summary>
        /// 発生時刻
        /// </summary>
        private UTCDateTime m_OccurredTime;
        /// <summary>
        /// 統計監視種別コード
        /// </summary>
        private StatisticsMonitorTypeCode m_StatisticsMonitorType;
        /// <summary>
        /// 統計データ
        /// </summary>
        private string m_StatisticsData;
        /// <summary>
        /// 登録時刻
        /// </summary>
        private UTCDateTime m_CreateTime;
        /// <summary>
        /// 更新時刻
        /// </summary>
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// 更新カウント
        /// </summary>
        private int m_UpdateCount;
        /// <summary>
        /// 個別情報用
        /// </summary>
        private List<string> m_MonitorIDList;
        //
        //======================================================
        //		SQL文字列定数
        //======================================================
        /// <summary>
        /// 単一データ取得SQL文字列
        /// </summary>
        private const string c_UniqueSelect = @"Select * From J01T Where J01000 = {0}";
        /// <summary>
        /// 単一データ取得SQL文字列
        /// </summary>
        private const string c_UniqueSelectLock = @"Select * From J01T with (UPDLOCK) Where J01000 = {0}";
        //
        //======================================================
        //		データベースアクセスモジュール
        //======================================================
        //------------------------------------------------------
        //		TBLからの情報取得用保存情報配列取得
        //------------------------------------------------------
        public static TBLStatisticsMonitor[] GetTBLStatisticsMonitors(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner) {
            // Runs the caller's complete SELECT text over a plain connection and turns every row
            // into the subclass chosen by DB2Object; the other overloads differ only in taking a
            // transaction or an explicit command timeout.
            return doGetTBLStatisticsMonitors(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLStatisticsMonitor[] GetTBLStatisticsMonitors(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout) {
            return doGetTBLStatisticsMonitors(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        /// <summary>
        /// The transaction overloads let the read join the caller's transaction, which the locking
        /// query in GetTargetTBLStaticticsMonitors relies on.
        /// </summary>
        public static TBLStatisticsMonitor[] GetTBLStatisticsMonitors(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner) {
            return doGetTBLStatisticsMonitors(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLStatisticsMonitor[] GetTBLStatisticsMonitors(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout) {
            return doGetTBLStatisticsMonitors(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// 保存情報配列 取得
        /// </summary>
        private static TBLStatisticsMonitor[] doGetTBLStatisticsMonitors(SqlCommand incmd) {
            // Rows are collected in reader order; a query with no rows gives an empty array, never
            // null, and AppendMonitor tests that through Length.
            List<TBLStatisticsMonitor> saves = new List<TBLStatisticsMonitor>();
            // The reader is disposed when the using block ends, so each row must be converted
            // inside the loop.
            using (SqlDataReader reader = incmd.ExecuteReader()) {
                while (reader.Read()) {
                    TBLStatisticsMonitor save = DB2Object(reader);
                    saves.Add(save);
                }
            }
            return saves.ToArray();
        }
        /// <summary>
        /// DB情報からオブジェクトに変換
        /// </summary>
        /// <param name="inSqlReader">SQLデータリーダー</param>
        /// <returns>保存情報オブジェクトの生成結果</returns>
        private static TBLStatisticsMonitor DB2Object(SqlDataReader inSqlReader) {
            // J01102 holds the numeric StatisticsMonitorTypeCode; it is read first because it
            // decides which subclass constructor reads the rest of the row.
            StatisticsMonitorTypeCode statisticsMonitorType = (StatisticsMonitorTypeCode)DBSQLControl.GetDBInt(inSqlReader["J01102"]);
            if (statisticsMonitorType == StatisticsMonitorTypeCode.Ping) {
                return new TBLStatisticsMonitor_Ping(inSqlReader);
            } else if (statisticsMonitorType == StatisticsMonitorTypeCode.Http) {
                return new TBLStatisticsMonitor_Http(inSqlReader);
            } else if (statisticsMonitorType == StatisticsMonitorTypeCode.TCPPort) {
                return new TBLStatisticsMonitor_TCPPort(inSqlReader);
            } else if (statisticsMonitorType == StatisticsMonitorTypeCode.CPUBusy) {
                return new TBLStatisticsMonitor_CPUBusy(inSqlReader);
            } else if (statisticsMonitorType == StatisticsMonitorTypeCode.DiskBusy) {
                return new TBLStatisticsMonitor_DiskBusy(inSqlReader);
            } else if (statisticsMonitorType == StatisticsMonitorTypeCode.DiskSpace) {
                return new TBLStatisticsMonitor_DiskSpace(inSqlReader);
            } else if (statisticsMonitorType == StatisticsMonitorTypeCode.Network) {
                return new TBLStatisticsMonitor_Network(inSqlReader);
            } else if (statisticsMonitorType == StatisticsMonitorTypeCode.PhysicalMemory) {
                return new TBLStatisticsMonitor_PhysicalMemory(inSqlReader);
            } else if (statisticsMonitorType == StatisticsMonitorTypeCode.VirtualMemory) {
                return new TBLStatisticsMonitor_VirtualMemory(inSqlReader);
            } else if (statisticsMonitorType == StatisticsMonitorTypeCode.DBSpace) {
                return new TBLStatisticsMonitor_DBSpace(inSqlReader);
            } else if (statisticsMonitorType == StatisticsMonitorTypeCode.DBQuery) {
                return new TBLStatisticsMonitor_DBQuery(inSqlReader);
            } else if (statisticsMonitorType == StatisticsMonitorTypeCode.Custom1) {
                return new TBLStatisticsMonitor_Custom1(inSqlReader);
            }
            // Any code not matched above ends here with a DBUserException rather than a null
            // result.
            throw new DBUserException("TBLStatisticsMonitor StatisticsMonitorType Error");
        }

        //
        //------------------------------------------------------
        //		TBLからの情報取得用の情報をカラム指定で取得
        //------------------------------------------------------
        /// <summary>
        /// 単一テーブル情報取得
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <returns>保存情報ＤＢオブジェクト</returns>
        public static TBLStatisticsMonitor GetTBLStatisticsMonitor(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey) {
            // The primary key goes through SetDBString before being formatted into the J01000
            // filter; the result is one object, or null when no row matches.
            return doGetTBLStatisticsMonitor(GetSQLCommand(string.Format(c_UniqueSelect, SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        public static TBLStatisticsMonitor GetTBLStatisticsMonitor(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout) {
            return doGetTBLStatisticsMonitor(GetSQLCommand(string.Format(c_UniqueSelect, SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLStatisticsMonitor GetTBLStatisticsMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey) {
            return doGetTBLStatisticsMonitor(GetSQLCommand(string.Format(c_UniqueSelect, SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLStatisticsMonitor GetTBLStatisticsMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout) {
            return doGetTBLStatisticsMonitor(GetSQLCommand(string.Format(c_UniqueSelect, SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// 単一テーブル情報取得
        /// </summary>
        public static TBLStatisticsMonitor GetTBLStatisticsMonitorWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey) {
            // Uses the UPDLOCK form of the query and accepts only transaction owners, so the row
            // stays locked for a later Update or Delete in the same transaction.
            return doGetTBLStatisticsMonitor(GetSQLCommand(string.Format(c_UniqueSelectLock, SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLStatisticsMonitor GetTBLStatisticsMonitorWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout) {
            return doGetTBLStatisticsMonitor(GetSQLCommand(string.Format(c_UniqueSelectLock, SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// 単一保存情報 取得
        /// </summary>
        /// <param name="incmd">取得用SQLコマンド</param>
        /// <returns>保存情報オブジェクト、該当なしのときはnull</returns>
        private static TBLStatisticsMonitor doGetTBLStatisticsMonitor(SqlCommand incmd) {
            // Only the first row is converted; a false HasRows or a failed Read both yield null,
            // so callers must treat null as not found.
            using (SqlDataReader reader = incmd.ExecuteReader()) {
                if (!reader.HasRows) return null;
                if (!reader.Read()) return null;
                return DB2Object(reader);
            }
        }
        //
        //------------------------------------------------------
        //		SqlDataReader取得
        //------------------------------------------------------
        /// <summary>
        /// SqlDataReader取得
        /// </summary>
        /// <param name="inUCSDBConnectOwner">DB情報</param>
        /// <param name="inSelect">Select文字列</param>
        /// <returns>実行結果</returns>
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect) {
            // Returns the open reader straight from the command without converting rows; the
            // caller owns the reader and must dispose it.
            return GetSQLCommand(inSelect, inUCSDBConnectOwner).ExecuteReader();
        }
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect, int inCommandTimeout) {
            return GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout).ExecuteReader();
        }
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect) {
            return GetSQLCommand(inSelect, inUCSDBTransactionOwner).ExecuteReader();
        }
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect, int inCommandTimeout) {
            return GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout).ExecuteReader();
        }
        //
        //------------------------------------------------------
        //		Insert,Update,Delete
        //------------------------------------------------------
        /// <summary>
        /// 保存情報の挿入登録処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner) {
            // Uses the default CommandTimeout.
            Insert(inUCSDBConnectOwner, CommandTimeout);
        }
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout) {
            // InsertSQL runs as part of this call, so it also refreshes StatisticsData and stamps
            // the create and update times before execution.
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout)) {
                int iUpCount = cmd.ExecuteNonQuery();
                // Exactly one inserted row counts as success; any other count, including zero,
                // becomes an SQLNonQueryException carrying that count.
                if (iUpCount == 1) return;
                throw new SQLNonQueryException("Insert Error : UpCount=" + iUpCount.ToString());
            }
        }
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner) {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout) {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout)) {
                int iUpCount = cmd.ExecuteNonQuery();
                if (iUpCount == 1) return;
                throw new SQLNonQueryException("Insert Error : UpCount=" + iUpCount.ToString());
            }
        }
        /// <summary>
        /// 保存情報の更新登録処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount) {
            // inUpCount is the update count the row is expected to hold now; the SET clause writes
            // the incremented local count.
            Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout) {
            // Count and time are saved before UpdateSQL runs, because building the statement
            // already increments m_UpdateCount and replaces m_UpdateTime.
            int preUpdateCount = m_UpdateCount;
            UTCDateTime preUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout)) {
                    int iUpCount = cmd.ExecuteNonQuery();
                    // Zero rows means the key is gone or J01903 no longer equals inUpCount; for
                    // example, a row loaded with count 3 that another writer already moved to 4
                    // matches nothing, and the local count goes back from 4 to 3.
                    if (iUpCount != 1) {
                        m_UpdateCount = preUpdateCount;
                        m_UpdateTime = preUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + iUpCount.ToString());
                    }
                }
            } catch {
                // Restores the saved values on any exception from building or executing the
                // command, so a failed attempt leaves the object as it was before the call.
                m_UpdateCount = preUpdateCount;
                m_UpdateTime = preUpdateTime;
                throw;
            }
        }
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner) {
            // Passes the loaded m_UpdateCount as the expected value, so the write succeeds only if
            // the row has not been updated since this object read or last wrote it.
            Update(inUCSDBConnectOwner, m_UpdateCount);
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount) {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout) {
            int preUpdateCount = m_UpdateCount;
            UTCDateTime preUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout)) {
                    int iUpCount = cmd.ExecuteNonQuery();
                    if (iUpCount != 1) {
                        m_UpdateCount = preUpdateCount;
                        m_UpdateTime = preUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + iUpCount.ToString());
                    }
                }
            } catch {
                m_UpdateCount = preUpdateCount;
                m_UpdateTime = preUpdateTime;
                throw;
            }
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner) {
            // Same optimistic check as the connection overload, run inside the caller's
            // transaction.
            Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
        }
        /// <summary>
        /// 保存情報の削除登録処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inUpCount">更新カウント</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount) {
            Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout) {
            // Deletes only when both the key and the expected J01903 count match, so a row changed
            // since it was read is left in place and the call throws.
            using (SqlCommand cmd = GetSQLCommand("Delete from J01T where J01000 = " + SetDBString(m_MonitorID) + " and J01903 = " + SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout)) {
                int iUpCount = cmd.ExecuteNonQuery();
                if (iUpCount == 1) return;
                throw new SQLNonQueryException("Delete Error : UpCount=" + iUpCount.ToString());
            }
        }
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner) {
            // Uses the count held in memory as the expected value.
            Delete(inUCSDBConnectOwner, m_UpdateCount);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount) {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout) {
            using (SqlCommand cmd = GetSQLCommand("Delete from J01T where J01000 = " + SetDBString(m_MonitorID) + " and J01903 = " + SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout)) {
                int iUpCount = cmd.ExecuteNonQuery();
                if (iUpCount == 1) return;
                throw new SQLNonQueryException("Delete Error : UpCount=" + iUpCount.ToString());
            }
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner) {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }
        //
        //======================================================
        //		初期化
        //======================================================
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TBLStatisticsMonitor(StatisticsMonitorTypeCode inStatisticsMonitorType, MNTBase inMNTBase) {
            // Builds a record not yet stored from a monitor result; the ID list is not created
            // here, and TBLStatisticsMonitor_CPUBusy creates it with ClearMonitorIDList right
            // after this call.
            ClearRecord(inStatisticsMonitorType, inMNTBase);
        }
        /// <summary>
        /// SqlReaderからのコンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLStatisticsMonitor(SqlDataReader inSqlReader) {
            // Loads every column from the current reader row; J01201 stays encoded until a
            // subclass decodes its ID list from StatisticsData.
            SetRecord(inSqlReader);
        }
        /// <summary>
        /// Insert文字列の作成
        /// </summary>
        private string InsertSQL() {
            // Re-encodes the monitor ID list into StatisticsData so the stored J01201 matches the
            // list at insert time.
            GetStatisticsData();
            m_CreateTime = UTCDateTime.NowDateTime;
            // The update time gets the same instant as the create time, so a fresh row has equal
            // J01901 and J01902.
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            // The column list and the value list must stay in the same order; J01903 is written
            // from m_UpdateCount, which is 0 for records built by ClearRecord.
            return
                "insert into J01T ("

                + "J01000"              // ID
                + ",J01001"             // ノードID
                + ",J01101"             // 発生時刻
                + ",J01102"             // 統計監視種別CD
                + ",J01201"             // 統計データ
                + ",J01901"             // 登録時刻
                + ",J01902"             // 更新時刻
                + ",J01903"             // 更新カウント
                + ",J01801"             // HBノードインスタンスID

                + ") values ("

                + SetDBString(m_MonitorID)
                + "," + SetDBString(m_NodeID)
                + "," + SetDBUTCDateTime(m_OccurredTime)
                + "," + ((int)(m_StatisticsMonitorType)).ToString()
                + "," + SetDBString(m_StatisticsData)
                + "," + SetDBUTCDateTime(m_CreateTime)
                + "," + SetDBUTCDateTime(m_UpdateTime)
                + "," + SetDBInt(m_UpdateCount)
                + "," + UpdateStringNodeInstanceID
                + ")";
        }
        /// <summary>
        /// Update文字列の作成
        /// </summary>
        private string UpdateSQL(int inUpCount) {
            // Re-encodes the ID list so an ID added by AppendMonitorIDList reaches J01201.
            GetStatisticsData();
            // The increment happens while the SQL is built, not after execution; the Update
            // methods undo it on failure.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            // J01000 appears only in the WHERE clause, so the key itself is never changed, and the
            // old count inUpCount guards the write.
            return
                "UPDATE J01T SET "
                + "J01001="
                + SetDBString(m_NodeID)
                + ",J01101="
                + SetDBUTCDateTime(m_OccurredTime)
                + ",J01102="
                + ((int)(m_StatisticsMonitorType)).ToString()
                + ",J01201="
                + SetDBString(m_StatisticsData)
                + ",J01901="
                + SetDBUTCDateTime(m_CreateTime)
                + ",J01902="
                + SetDBUTCDateTime(m_UpdateTime)
                + ",J01903="
                + SetDBInt(m_UpdateCount)
                + ",J01801="
                + UpdateStringNodeInstanceID
                + " WHERE J01000 = " + SetDBString(m_MonitorID)
                + " and   J01903 = " + SetDBInt(inUpCount)
                ;
        }
        /// <summary>
        /// 存在しないデータベースのレコードとしてレコードの入力値を初期化する
        /// </summary>
        private void ClearRecord(StatisticsMonitorTypeCode inStatisticsMonitorType, MNTBase inMNTBase) {
            // The record key is taken from the monitor result's RecID, and ContainsMonitorID later
            // compares against that ID.
            m_MonitorID = inMNTBase.RecID;
            m_NodeID = inMNTBase.NodeID;
            m_NodeInstanceID = inMNTBase.NodeInstanceID;
            // The occurred time is stored already cut by GetStatisticsOccurredTimeHour, so results
            // whose SaveDateTime shares its first 10 characters get the same J01101 value and fall
            // into one AppendMonitor group.
            m_OccurredTime = GetStatisticsOccurredTimeHour(inMNTBase.OccurredTime);
            m_StatisticsMonitorType = inStatisticsMonitorType;
            m_StatisticsData = string.Empty;
            // InitialDateTime stands for times not yet stored; InsertSQL replaces both.
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            // Count 0 is what Insert writes; the first Update then expects 0 and writes 1.
            m_UpdateCount = 0;
        }
        /// <summary>
        /// SqlDataReaderの内容からプロパティに値をセットする
        /// </summary>
        /// <param name="inSqlReader">対象となるSQLDataReader</param>
        private void SetRecord(SqlDataReader inSqlReader) {
            m_MonitorID = DBSQLControl.GetDBString(inSqlReader["J01000"]);
            m_NodeID = DBSQLControl.GetDBString(inSqlReader["J01001"]);
            m_NodeInstanceID = DBSQLControl.GetDBString(inSqlReader["J01801"]);
            m_OccurredTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["J01101"]);
            // When reached through DB2Object, this code has already been matched to a known type.
            m_StatisticsMonitorType = (StatisticsMonitorTypeCode)DBSQLControl.GetDBInt(inSqlReader["J01102"]);
            m_StatisticsData = DBSQLControl.GetDBString(inSqlReader["J01201"]);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["J01901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["J01902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["J01903"]);
        }
        //
        /// <summary>
        /// 監視情報を集計データに追加する
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">トランザクション管理者</param>
        /// <returns>処理結果</returns>
        public virtual bool AppendMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner) {
            // Loads every J01T row with the same occurred time, node, instance and type under an
            // exclusive table lock in the caller's transaction, so concurrent appenders cannot
            // both insert into the group or both extend the same row.
            TBLStatisticsMonitor[] tblStatisticsMonitors = GetTargetTBLStaticticsMonitors(inUCSDBTransactionOwner, this);
            // With no matching row, this object becomes the first row of its group, with its own
            // ID in J01000 and an empty list.
            if (tblStatisticsMonitors.Length == 0) {
                Insert(inUCSDBTransactionOwner);
                return true;
            }
            // The duplicate check runs over all rows before anything is changed, so an ID already
            // recorded anywhere in the group returns false and writes nothing.
            foreach (TBLStatisticsMonitor tblStatisticsMonitor in tblStatisticsMonitors) {
                if (tblStatisticsMonitor.ContainsMonitorID(this)) return false;
            }
            // Rows are tried in reader order; the first one not over the limit takes the ID and is
            // written back with an optimistic Update.
            foreach (TBLStatisticsMonitor tblStatisticsMonitor in tblStatisticsMonitors) {
                if (!tblStatisticsMonitor.OverMonitorID) {
                    tblStatisticsMonitor.AppendMonitorIDList(this);
                    tblStatisticsMonitor.Update(inUCSDBTransactionOwner);
                    return true;
                }
            }
            // Every row is over the limit, so a new row is started for this ID.
            Insert(inUCSDBTransactionOwner);
            return true;
        }
        //
        //======================================================
        //		プロパティ
        //======================================================
        /// <summary>
        /// MonitorIDを取得する
        /// </summary>
        public string MonitorID {
            get { return m_MonitorID; }
        }
        /// <summary>
        /// NodeIDを取得する
        /// </summary>
        public string NodeID {
            get { return m_NodeID; }
        }
        /// <summary>
        /// NodeInstanceIDを取得する
        /// </summary>
        public string NodeInstanceID {
            get { return m_NodeInstanceID; }
        }
        /// <summary>
        /// 抽出検索文字列
        /// </summary>
        public static string GetSelectStringNodeInstanceID(string inInstanceID) {
            // SQL needs IS NULL here because an equality comparison with NULL never matches; this
            // lines up with UpdateStringNodeInstanceID, which stores an empty instance ID as NULL.
            if (inInstanceID.Length == 0) return "J01801 is NULL";
            return "J01801 = " + SetDBString(inInstanceID);
        }
        /// <summary>
        /// 登録用のノードインスタンスID文字列
        /// </summary>
        private string UpdateStringNodeInstanceID {
            get {
                // An empty instance ID is written as SQL NULL rather than an empty string.
                if (m_NodeInstanceID.Length == 0) return "NULL";
                return SetDBString(m_NodeInstanceID);
            }
        }
        /// <summary>
        /// 発生時刻を取得する
        /// </summary>
        public UTCDateTime OccurredTime {
            get { return m_OccurredTime; }
        }
        /// <summary>
        /// 統計監視種別コードを取得する
        /// </summary>
        public StatisticsMonitorTypeCode StatisticsMonitorType {
            get { return m_StatisticsMonitorType; }
            // Changing the type in memory changes the J01102 value written by the next Insert or
            // Update.
            set { m_StatisticsMonitorType = value; }
        }
        /// <summary>
        /// 統計データ文字列を取得・設定する
        /// </summary>
        public string StatisticsData {
            get { return m_StatisticsData; }
            // A value set here is overwritten by GetStatisticsData on the next Insert or Update.
            set { m_StatisticsData = value; }
        }
        /// <summary>
        /// 登録時刻を取得する
        /// </summary>
        public UTCDateTime CreateTime {
            get { return m_CreateTime; }
        }
        /// <summary>
        /// 更新時刻を取得する
        /// </summary>
        public UTCDateTime UpdateTime {
            get { return m_UpdateTime; }
        }
        /// <summary>
        /// 更新カウントを取得する
        /// </summary>
        public int UpdateCount {
            get { return m_UpdateCount; }
        }
        /// <summary>
        /// 監視番号集合が格納上限を超えているかどうか
        /// </summary>
        public bool OverMonitorID {
            get {
                // The test is strict: a row holding 100 IDs still accepts one more, and it stops
                // accepting once it holds 101.
                if (m_MonitorIDList.Count > 100) return true;
                return false;
            }
        }
        /// <summary>
        /// 監視番号集合を空にする
        /// </summary>
        protected void ClearMonitorIDList() {
            // Creates the empty list a new record needs before IDs can be appended or encoded.
            m_MonitorIDList = new List<string>();
        }
        /// <summary>
        /// 監視番号集合を復元する
        /// </summary>
        protected void SetMonitorIDList(string inEncodeString) {
            // Decodes a plain BSTRX string into a list, replacing the list held before.
            m_MonitorIDList = (new BSTRX(inEncodeString, BSTRX.StringStyle.Plain)).ItemList;
        }
        /// <summary>
        /// 監視番号集合に監視番号を追加する
        /// </summary>
        public void AppendMonitorIDList(TBLStatisticsMonitor inTBLStatisticsMonitor) {
            // No duplicate check here; AppendMonitor checks with ContainsMonitorID before calling
            // this.
            m_MonitorIDList.Add(inTBLStatisticsMonitor.MonitorID);
        }
        /// <summary>
        /// 監視番号集合をエンコードして文字列として取得する
        /// </summary>
        protected string GetMonitorListEncodeString() {
            // Produces the plain encoding that SetMonitorIDList reads back.
            return (new BSTRX(m_MonitorIDList)).Plain;
        }
        /// <summary>
        /// 監視番号を含むかどうか
        /// </summary>
        protected bool ContainsMonitorID(TBLStatisticsMonitor inTBLStatisticsMonitor) {
            // A row's own J01000 ID counts as contained, because that ID is kept in J01000 and not
            // in the list.
            if (m_MonitorID == inTBLStatisticsMonitor.MonitorID) return true;
            foreach (string work in m_MonitorIDList) {
                if (work == inTBLStatisticsMonitor.MonitorID) return true;
            }
            return false;
        }
        /// <summary>
        /// 統計データ文字列を作成する
        /// </summary>
        protected void GetStatisticsData() {
            // Wraps the plain-encoded ID list as the single item of a new BSTRX and stores its
            // Base64Extension form, the one-item layout that TBLStatisticsMonitor_CPUBusy reads
            // from index 0.
            BSTRX work = new BSTRX(1);
            work[0] = GetMonitorListEncodeString();
            StatisticsData = work.Base64Extension;
        }
        /// <summary>
        /// 集計対象を取得する
        /// </summary>
        protected TBLStatisticsMonitor[] GetTargetTBLStaticticsMonitors(UCSDBTransactionOwner inUCSDBTransactionOwner, TBLStatisticsMonitor inTBLStatisticsMonitor) {
            // Filters on J01101, J01001, the instance condition from
            // GetSelectStringNodeInstanceID, and J01102; TABLOCKX keeps an exclusive table lock
            // for the rest of the transaction.
            return GetTBLStatisticsMonitors(string.Format("Select * From J01T with (TABLOCKX) Where J01101 = {0} and J01001= {1} and {2} and J01102 = {3}"
                , DBControl.SetDBUTCDateTime(inTBLStatisticsMonitor.OccurredTime), DBControl.SetDBString(inTBLStatisticsMonitor.NodeID), GetSelectStringNodeInstanceID(inTBLStatisticsMonitor.NodeInstanceID), DBControl.SetDBInt((int)(inTBLStatisticsMonitor.StatisticsMonitorType))), inUCSDBTransactionOwner);
        }

        /// <summary>
        /// 集計を追加する
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">トランザクション管理者</param>
        public void Sum(UCSDBTransactionOwner inUCSDBTransactionOwner, int inStatisticsTimeZoneMinutes) {
            // Both summaries are bucketed on the stored time shifted by
            // inStatisticsTimeZoneMinutes; for example, 540 minutes turns 15:00 into 00:00 of the
            // next day before the hour and date cuts are applied.
            DateTime occurredTime = m_OccurredTime.DateTime;
            UTCDateTime occurredLocalTime = new UTCDateTime(occurredTime.AddMinutes(inStatisticsTimeZoneMinutes));
            // Hourly summaries go to J11T and daily ones to J13T; each query matches bucket time,
            // node, instance and type, and each locks its table.
            doAddStatisticsSum("Select * From J11T with (TABLOCKX) Where J11101 = {0} and J11001 = {1} and J11002 = {2} and J11102 = {3}"
                , StatisticsSumTypeCode.Hour, GetStatisticsOccurredTimeHour(occurredLocalTime), inUCSDBTransactionOwner, inStatisticsTimeZoneMinutes);
            doAddStatisticsSum("Select * From J13T with (TABLOCKX) Where J13101 = {0} and J13001 = {1} and J13002 = {2} and J13102 = {3}"
                , StatisticsSumTypeCode.Date, GetStatisticsOccurredTimeDate(occurredLocalTime), inUCSDBTransactionOwner, inStatisticsTimeZoneMinutes);
        }
        /// <summary>
        /// 集計を追加する
        /// </summary>
        private void doAddStatisticsSum(string inSelect, StatisticsSumTypeCode inStatisticsSumType, UTCDateTime inStatisticsOccurredTime, UCSDBTransactionOwner inUCSDBTransactionOwner, int inStatisticsTimeZoneMinutes) {
            // Fills the four placeholders in this order: bucket time, node ID, instance ID,
            // numeric type code.
            string exec = string.Format(inSelect,
                SetDBUTCDateTime(inStatisticsOccurredTime), SetDBString(m_NodeID), SetDBString(m_NodeInstanceID), ((int)m_StatisticsMonitorType).ToString());
            // The sum type tells GetTBLStatisticsSums which summary objects to build; the result,
            // which may be empty, goes to AppendSum.
            TBLStatisticsSum[] tblStatisticsSums = TBLStatisticsSum.GetTBLStatisticsSums(inStatisticsSumType, exec, inUCSDBTransactionOwner);
            AppendSum(inUCSDBTransactionOwner, inStatisticsSumType, tblStatisticsSums, inStatisticsTimeZoneMinutes);
        }
        /// <summary>
        /// Subclasses decide which summary row this record belongs to, and whether to update that
        /// row or insert a new one.
        /// </summary>
        protected abstract void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner, StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsSum[] inTBLStatisticsSums, int inStatisticsTimeZoneMinutes);

        /// <summary>
        /// 統計年月日時時刻を取得する
        /// </summary>
        public static UTCDateTime GetStatisticsOccurredTimeDate(UTCDateTime inOccurredLocalTime) {
            // Keeps the first 8 characters of SaveDateTime and zero-fills the rest; the three
            // helpers all return 17 characters and differ only in keeping 8, 10 or 11 leading
            // characters.
            return new UTCDateTime(inOccurredLocalTime.SaveDateTime.Substring(0, 8) + "000000000");
        }
        public static UTCDateTime GetStatisticsOccurredTimeHour(UTCDateTime inOccurredLocalTime) {
            // Keeps 10 leading characters; ClearRecord uses this cut to set the J01101 grouping
            // time.
            return new UTCDateTime(inOccurredLocalTime.SaveDateTime.Substring(0, 10) + "0000000");
        }
        public static UTCDateTime GetStatisticsOccurredTimeMinute10(UTCDateTime inOccurredLocalTime) {
            // Keeps 11 leading characters, one more than the hour cut.
            return new UTCDateTime(inOccurredLocalTime.SaveDateTime.Substring(0, 11) + "000000");
        }
    }
    #endregion
    #region "TBLStatisticsMonitor"
    /// <summary>
    /// J01 統計_監視
    /// </summary>
    public class TBLStatisticsMonitor_CPUBusy : TBLStatisticsMonitor {
        /// <summary>
        /// Holds the monitor result this record was built from; only the MNTCPUBusy constructor
        /// sets it, and AppendMonitor and AppendSum read it.
        /// </summary>
        public MNTCPUBusy MNTCPUBusy { get; private set; }
        public TBLStatisticsMonitor_CPUBusy(MNTCPUBusy inMNTCPUBusy)
            : base(StatisticsMonitorTypeCode.CPUBusy, inMNTCPUBusy) {
            MNTCPUBusy = inMNTCPUBusy;
            // Starts with an empty ID list so that InsertSQL can encode it.
            ClearMonitorIDList();
        }
        public TBLStatisticsMonitor_CPUBusy(SqlDataReader inSqlReader)
            : base(inSqlReader) {
            BSTRX statisticsData = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            // One item is the layout GetStatisticsData writes; for any other item count, the list
            // is read from index 6.
            if (statisticsData.Items.Length == 1) {
                SetMonitorIDList(statisticsData[0]);
            } else {
                SetMonitorIDList(statisticsData[6]);
            }
        }
        public override bool AppendMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner) {
            // A result with a watch time under one millisecond is not recorded and returns false,
            // the same as a duplicate.
            if (MNTCPUBusy.WatchMilliSeconds < 1d) return false;
            return base.AppendMonitor(inUCSDBTransactionOwner);
        }
        protected override void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner, StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsSum[] inTBLStatisticsSums, int inStatisticsTimeZoneMinutes) {
            // The foreach casts each summary element to TBLStatisticsSum_CPUBusy; the first one
            // with the same CPU name absorbs this record and is updated.
            foreach (TBLStatisticsSum_CPUBusy tblStatisticsSum_CPUBusy in inTBLStatisticsSums) {
                if (tblStatisticsSum_CPUBusy.CPUName == MNTCPUBusy.CPUName) {
                    tblStatisticsSum_CPUBusy.Add(this);
                    tblStatisticsSum_CPUBusy.Update(inUCSDBTransactionOwner);
                    return;
                }
            }
            // No summary exists yet for this CPU in the bucket, so one is built from this record
            // and inserted.
            TBLStatisticsSum_CPUBusy savebase = new TBLStatisticsSum_CPUBusy(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            savebase.Insert(inUCSDBTransactionOwner);
        }
    }
    #endregion
}
