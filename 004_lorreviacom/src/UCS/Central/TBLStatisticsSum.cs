/*
 * Abstract base for rows of a statistics sum table, whose table and column names come from a
 * JxxConst chosen by the sum type. Static readers run a select and map each row to a concrete
 * subclass chosen by its monitor-type column. They return either an array, a page, or a single
 * row, optionally read under UPDLOCK. Instances are built either from a monitor record, which
 * gives a new GUID, a time-zone-shifted bucket time and count 0, or from a reader row. They are
 * then written with Insert, Update or Delete. Update and Delete match on the update-count column
 * as an optimistic concurrency check. Subclasses supply the aggregated values through
 * GetStatisticsData and the GetJxx4xx hooks, which run while the SQL text is built.
 */
using lorrevia.com.Bridge.DB;
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// TBLStatisticsSumのBaseクラス
    /// </summary>
    public abstract class TBLStatisticsSum : TBLBaseOwner
    {
        /// <summary>
        /// Static, so it affects every row read anywhere in the process from the moment it is set.
        /// SetRecord reads it to decide whether to fill BeforeConvert.
        /// </summary>
        public static bool UseBeforeConvert { get; set; } = false;
        /// <summary>
        /// Set only by SetRecord while UseBeforeConvert is true. Records built from a monitor, or
        /// read while the flag is off, keep false.
        /// </summary>
        public bool BeforeConvert { get; private set; }

        /// <summary>
        /// Table and column names for this row's sum type. Both constructors set it, and every
        /// Insert, Update and Delete statement is built from it.
        /// </summary>
        private JxxConst m_JxxConst = null;

        /// <summary>
        /// Primary key: a new GUID for a record built from a monitor, or the Jxx000 column for a
        /// loaded row.
        /// </summary>
        private string m_MonitorSumID;
        private string m_NodeID;
        private string m_NodeInstanceID;
        /// <summary>
        /// The bucket time computed in ClearRecord from the shifted monitor time, or the stored
        /// Jxx101 value.
        /// </summary>
        private UTCDateTime m_OccurredTime;
        private StatisticsMonitorTypeCode m_StatisticsMonitorType;
        private string m_StatisticsData;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// Mirrors the Jxx903 column. UpdateSQL increments it, and the Update methods restore it
        /// when the write fails.
        /// </summary>
        private int m_UpdateCount;

        #region 現在の値で集計データを作成する

        /// <summary>
        /// 現在のデータで集計データを作成する
        /// </summary>
        protected abstract void GetStatisticsData();

        /// <summary>
        /// 現在のデータで集計データを作成する
        /// </summary>
        public abstract int GetJxx401();

        #endregion 現在の値で集計データを作成する

        #region データ取

        /// <summary>
        /// TBLStatisticsMonitor[]を取得する
        /// </summary>
        /// <param name="inStatisticsSumType">集計データの区分</param>
        /// <param name="inSelect">コマンド文字</param>
        /// <returns>TBLStatisticsMonitor[]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSums(StatisticsSumTypeCode inStatisticsSumType, string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The four overloads differ only in connection versus transaction owner and in an
            // explicit timeout. All of them funnel into doGetTBLStatisticsSums.
            return doGetTBLStatisticsSums
                (
                 inStatisticsSumType,
                 GetSQLCommand(inSelect, inUCSDBConnectOwner)
                );
        }

        /// <summary>
        /// TBLStatisticsMonitor[]を取得する
        /// </summary>
        /// <param name="inStatisticsSumType">集計データの区分</param>
        /// <param name="inSelect">コマンド文字</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        /// <returns>TBLStatisticsMonitor[]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSums(StatisticsSumTypeCode inStatisticsSumType, string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLStatisticsSums
                (
                 inStatisticsSumType,
                 GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout)
                );
        }

        /// <summary>
        /// TBLStatisticsMonitor[]を取得する
        /// </summary>
        /// <param name="inStatisticsSumType">集計データの区分</param>
        /// <param name="inSelect">コマンド文字</param>
        /// <returns>TBLStatisticsMonitor[]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSums(StatisticsSumTypeCode inStatisticsSumType, string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLStatisticsSums
                (
                 inStatisticsSumType,
                 GetSQLCommand(inSelect, inUCSDBTransactionOwner)
                );
        }

        /// <summary>
        /// TBLStatisticsMonitor[]を取得する
        /// </summary>
        /// <param name="inStatisticsSumType">集計データの区分</param>
        /// <param name="inSelect">コマンド文字</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        /// <returns>TBLStatisticsMonitor[]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSums(StatisticsSumTypeCode inStatisticsSumType, string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLStatisticsSums
                (
                 inStatisticsSumType,
                 GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout)
                );
        }

        /// <summary>
        /// Materialises every row of the command's result into subclass objects. A result with no
        /// rows gives an empty array, not null.
        /// </summary>
        private static TBLStatisticsSum[] doGetTBLStatisticsSums(StatisticsSumTypeCode inStatisticsSumType, SqlCommand incmd)
        {

            // Built once per call and shared by all rows, so every row of one read is mapped with
            // the same table's column names.
            JxxConst JC = new JxxConst(inStatisticsSumType);
            List<TBLStatisticsSum> oTBLStatisticsSum = new List<TBLStatisticsSum>();
            using (SqlDataReader SDR = incmd.ExecuteReader())
            {
                while (SDR.Read())
                {
                    // If any row has an unknown monitor type, DB2Object throws, the whole read
                    // aborts, and rows already collected are dropped.
                    TBLStatisticsSum oSum = DB2Object(JC, SDR);
                    oTBLStatisticsSum.Add(oSum);
                }
            }
            return oTBLStatisticsSum.ToArray();
        }

        /// <summary>
        /// Dispatches on the integer in the Jxx102 column. Each recognised
        /// StatisticsMonitorTypeCode gets its own subclass, constructed from the reader positioned
        /// on the current row. A new monitor type needs a branch here, or rows of that type cannot
        /// be read.
        /// </summary>
        private static TBLStatisticsSum DB2Object(JxxConst inJxxConst, SqlDataReader inSqlReader)
        {
            StatisticsMonitorTypeCode monitortype = (StatisticsMonitorTypeCode)DBSQLControl.GetDBInt(inSqlReader[inJxxConst.Jxx102]);
            if (monitortype == StatisticsMonitorTypeCode.Ping)
            {
                return new TBLStatisticsSum_Ping(inJxxConst, inSqlReader);
            }
            else if (monitortype == StatisticsMonitorTypeCode.Http)
            {
                return new TBLStatisticsSum_Http(inJxxConst, inSqlReader);
            }
            else if (monitortype == StatisticsMonitorTypeCode.TCPPort)
            {
                return new TBLStatisticsSum_TCPPort(inJxxConst, inSqlReader);
            }
            else if (monitortype == StatisticsMonitorTypeCode.CPUBusy)
            {
                return new TBLStatisticsSum_CPUBusy(inJxxConst, inSqlReader);
            }
            else if (monitortype == StatisticsMonitorTypeCode.DiskBusy)
            {
                return new TBLStatisticsSum_DiskBusy(inJxxConst, inSqlReader);
            }
            else if (monitortype == StatisticsMonitorTypeCode.DiskSpace)
            {
                return new TBLStatisticsSum_DiskSpace(inJxxConst, inSqlReader);
            }
            else if (monitortype == StatisticsMonitorTypeCode.Network)
            {
                return new TBLStatisticsSum_Network(inJxxConst, inSqlReader);
            }
            else if (monitortype == StatisticsMonitorTypeCode.PhysicalMemory)
            {
                return new TBLStatisticsSum_PhysicalMemory(inJxxConst, inSqlReader);
            }
            else if (monitortype == StatisticsMonitorTypeCode.VirtualMemory)
            {
                return new TBLStatisticsSum_VirtualMemory(inJxxConst, inSqlReader);
            }
            else if (monitortype == StatisticsMonitorTypeCode.DBSpace)
            {
                return new TBLStatisticsSum_DBSpace(inJxxConst, inSqlReader);
            }
            else if (monitortype == StatisticsMonitorTypeCode.DBQuery)
            {
                return new TBLStatisticsSum_DBQuery(inJxxConst, inSqlReader);
            }
            else if (monitortype == StatisticsMonitorTypeCode.Custom1)
            {
                return new TBLStatisticsSum_Custom1(inJxxConst, inSqlReader);
            }
            // Reached for any value not matched above. This includes integers outside the enum,
            // since the cast does not validate them.
            throw new DBUserException("TBLStatisticsSum StatisticsMonitorType Error");
        }

        #endregion データ取

        #region １Row TBLStatisticsMonitorを取得する

        /// <summary>
        /// Template for a primary-key lookup; callers fill the {0} placeholder with string.Format.
        /// For example, with table name T and key column K it yields "Select * From T Where K =
        /// {0}".
        /// </summary>
        private static string GetUniqueSelect(StatisticsSumTypeCode inStatisticsSumType)
        {
            JxxConst JC = new JxxConst(inStatisticsSumType);
            return "Select * From " + JC.JxxT + " Where " + JC.Jxx000 + " = {0}";
        }

        /// <summary>
        /// TBLStatisticsMonitorを取得する
        /// </summary>
        /// <param name="inStatisticsSumType">集計データの区分</param>
        /// <param name="inPrimaryKey">LogMonitorID</param>
        /// <returns>TBLStatisticsMonitor</returns>
        public static TBLStatisticsSum GetTBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            // The key goes through DBTableSQLBase.SetDBString before being formatted into the
            // template. Every single-row overload follows the same pattern.
            return doGetTBLStatisticsSum
                (
                 inStatisticsSumType,
                 GetSQLCommand
                 (
                  string.Format(GetUniqueSelect(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)),
                  inUCSDBConnectOwner
                 )
                );
        }

        /// <summary>
        /// TBLStatisticsMonitorを取得する
        /// </summary>
        /// <param name="inStatisticsSumType">集計データの区分</param>
        /// <param name="inPrimaryKey">LogMonitorID</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        /// <returns>TBLStatisticsMonitor</returns>
        public static TBLStatisticsSum GetTBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLStatisticsSum
                (
                 inStatisticsSumType,
                 GetSQLCommand
                 (
                  string.Format(GetUniqueSelect(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)),
                  inUCSDBConnectOwner,
                  inCommandTimeout
                 )
                );
        }

        /// <summary>
        /// TBLStatisticsMonitorを取得する
        /// </summary>
        /// <param name="inStatisticsSumType">集計データの区分</param>
        /// <param name="inPrimaryKey">LogMonitorID</param>
        /// <returns>TBLStatisticsMonitor</returns>
        public static TBLStatisticsSum GetTBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLStatisticsSum
                (
                 inStatisticsSumType,
                 GetSQLCommand
                 (
                  string.Format(GetUniqueSelect(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)),
                  inUCSDBTransactionOwner
                 )
                );
        }

        /// <summary>
        /// TBLStatisticsMonitorを取得する
        /// </summary>
        /// <param name="inStatisticsSumType">集計データの区分</param>
        /// <param name="inPrimaryKey">LogMonitorID</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        /// <returns>TBLStatisticsMonitor</returns>
        public static TBLStatisticsSum GetTBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLStatisticsSum
                (
                 inStatisticsSumType,
                 GetSQLCommand
                 (
                  string.Format(GetUniqueSelect(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)),
                  inUCSDBTransactionOwner,
                  inCommandTimeout
                 )
                );
        }

        /// <summary>
        /// Same lookup as GetUniqueSelect plus the SQL Server UPDLOCK hint. The row stays
        /// update-locked until the surrounding transaction ends, which is why only transaction
        /// overloads use it.
        /// </summary>
        private static string GetUniqueSelectLock(StatisticsSumTypeCode inStatisticsSumType)
        {
            JxxConst JC = new JxxConst(inStatisticsSumType);
            return "Select * From " + JC.JxxT + " with (UPDLOCK) Where " + JC.Jxx000 + " = {0}";
        }

        /// <summary>
        /// TBLStatisticsMonitorを取得する
        /// </summary>
        /// <param name="inPrimaryKey">LogMonitorID</param>
        /// <returns>TBLStatisticsMonitor</returns>
        public static TBLStatisticsSum GetTBLStatisticsSumWithLock(StatisticsSumTypeCode inStatisticsSumType, UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            // Intended for a read-modify-write inside one transaction. Lock the row here, change
            // it, then call Update on the same transaction owner.
            return doGetTBLStatisticsSum
                (
                 inStatisticsSumType,
                 GetSQLCommand
                 (
                  string.Format(GetUniqueSelectLock(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)),
                  inUCSDBTransactionOwner
                 )
                );
        }

        /// <summary>
        /// TBLStatisticsMonitorを取得する
        /// </summary>
        /// <param name="inPrimaryKey">LogMonitorID</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        /// <returns>TBLStatisticsMonitor</returns>
        public static TBLStatisticsSum GetTBLStatisticsSumWithLock(StatisticsSumTypeCode inStatisticsSumType, UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLStatisticsSum
                (
                 inStatisticsSumType,
                 GetSQLCommand
                 (
                  string.Format(GetUniqueSelectLock(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)),
                  inUCSDBTransactionOwner,
                  inCommandTimeout
                 )
                );
        }

        /// <summary>
        /// Returns null when no row matches. Otherwise it maps only the first row and ignores any
        /// others.
        /// </summary>
        private static TBLStatisticsSum doGetTBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, SqlCommand incmd)
        {
            JxxConst JC = new JxxConst(inStatisticsSumType);
            using (SqlDataReader SDR = incmd.ExecuteReader())
            {
                if (!SDR.HasRows)
                    return null;

                //HasRowsはサーバ接続の場合に0件でもSQL実行するとTrueになるのでReadを確認する。
                if (!SDR.Read())
                    return null;

                // Mapped while the reader is still open. The base SetRecord has already stored the
                // column values in fields before the reader closes.
                return DB2Object(JC, SDR);
            }
        }

        #endregion １Row TBLStatisticsMonitorを取得する

        #region SqlDataReader

        /// <summary>
        /// SqlDataReaderを取得する
        /// </summary>
        /// <param name="inSelect">コマンド文字</param>
        /// <returns>SqlDataReader</returns>
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect)
        {
            // The reader is returned open. The caller must close or dispose it to release the
            // connection for other commands.
            return GetSQLCommand(inSelect, inUCSDBConnectOwner).ExecuteReader();
        }

        /// <summary>
        /// SqlDataReaderを取得する
        /// </summary>
        /// <param name="inSelect">コマンド文字</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        /// <returns>SqlDataReader</returns>
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect, int inCommandTimeout)
        {
            return GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout).ExecuteReader();
        }

        /// <summary>
        /// SqlDataReaderを取得する
        /// </summary>
        /// <param name="inSelect">コマンド文字</param>
        /// <returns>SqlDataReader</returns>
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect)
        {
            return GetSQLCommand(inSelect, inUCSDBTransactionOwner).ExecuteReader();
        }

        /// <summary>
        /// SqlDataReaderを取得する
        /// </summary>
        /// <param name="inSelect">コマンド文字</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        /// <returns>SqlDataReader</returns>
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect, int inCommandTimeout)
        {
            return GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout).ExecuteReader();
        }

        #endregion SqlDataReader

        #region Insert

        /// <summary>
        /// TBLStatisticsMonitorをInsertする
        /// </summary>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // CommandTimeout is the inherited default timeout. Every overload without a timeout
            // argument uses it.
            Insert(inUCSDBConnectOwner, CommandTimeout);
        }

        /// <summary>
        /// TBLStatisticsMonitorをInsertする
        /// </summary>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // InsertSQL runs first and has side effects. It calls GetStatisticsData and stamps the
            // create and update times on this object, even if the insert then fails.
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                int cnt = cmd.ExecuteNonQuery();
                // Exactly one affected row is success. Any other count throws SQLNonQueryException
                // carrying the count. Errors raised by the server itself surface from
                // ExecuteNonQuery instead.
                if (cnt == 1)
                    return;
                throw new SQLNonQueryException("Insert Error : UpCount=" + cnt.ToString());
            }
        }

        /// <summary>
        /// TBLStatisticsMonitorをInsertする
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        /// <summary>
        /// TBLStatisticsMonitorをInsertする
        /// </summary>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // Same steps as the connection overload, but the command comes from the transaction
            // owner.
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int cnt = cmd.ExecuteNonQuery();
                if (cnt == 1)
                    return;
                throw new SQLNonQueryException("Insert Error : UpCount=" + cnt.ToString());
            }
        }

        #endregion Insert

        #region Update

        /// <summary>
        /// TBLStatisticsMonitorをUpdateする。
        /// </summary>
        /// <param name="inUpCount">アップデート前のUPDATECOUNT値</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// TBLStatisticsMonitorをUpdateする。
        /// </summary>
        /// <param name="inUpCount">アップデート前のUPDATECOUNT値</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // Snapshot taken before UpdateSQL mutates the counter and time, so a failed write
            // leaves the object as it was and it can be retried. The time is copied into a new
            // UTCDateTime so an in-place change to the current object cannot alter the saved
            // value.
            int curUpdateCount = m_UpdateCount;
            UTCDateTime curUpdateTime = new UTCDateTime(this.m_UpdateTime.DateTime);
            try
            {
                // UpdateSQL increments m_UpdateCount and sets a new m_UpdateTime while building
                // the text. Its WHERE clause uses inUpCount. Example: the row was loaded with
                // count 3, so SQL sets Jxx903 = 4 where Jxx903 = 3. If another writer already
                // moved it to 4, zero rows match.
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    int upcnt = cmd.ExecuteNonQuery();
                    // Zero rows means the key is missing or the stored count no longer equals
                    // inUpCount. The fields are restored before throwing, and the catch below also
                    // restores them for exceptions from ExecuteNonQuery.
                    if (upcnt != 1)
                    {
                        m_UpdateCount = curUpdateCount;
                        m_UpdateTime = curUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + upcnt.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = curUpdateCount;
                m_UpdateTime = curUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// TBLStatisticsMonitorをUpdateする
        /// </summary>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Passes the in-memory count, so the write succeeds only if the row still holds the
            // count this object last read or wrote.
            Update(inUCSDBConnectOwner, m_UpdateCount);
        }

        /// <summary>
        /// TBLStatisticsMonitorをUpdateする。
        /// </summary>
        /// <param name="inUpCount">アップデート前のUPDATECOUNT値</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// TBLStatisticsMonitorをUpdateする。
        /// </summary>
        /// <param name="inUpCount">アップデート前のUPDATECOUNT値</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Same snapshot and restore as the connection overload. Its failure message also
            // carries the primary key.
            int curUpdateCount = m_UpdateCount;
            UTCDateTime curUpdateTime = new UTCDateTime(this.m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int upcnt = cmd.ExecuteNonQuery();
                    if (upcnt != 1)
                    {
                        m_UpdateCount = curUpdateCount;
                        m_UpdateTime = curUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + upcnt.ToString() + " ID=" + m_MonitorSumID);
                    }
                }
            }
            catch
            {
                m_UpdateCount = curUpdateCount;
                m_UpdateTime = curUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// TBLStatisticsMonitorをUpdateする
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Calls the timeout overload directly with the default timeout and the current
            // in-memory count.
            Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
        }

        #endregion Update

        #region Delete

        /// <summary>
        /// TBLStatisticsMonitorをDeleteする。
        /// </summary>
        /// <param name="inUpCount">アップデート前のUPDATECOUNT値</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// TBLStatisticsMonitorをDeleteする。
        /// </summary>
        /// <param name="inUpCount">アップデート前のUPDATECOUNT値</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // Deletes only when both the key and the update count match. A stale count or missing
            // row affects zero rows and throws. No fields of this object are changed.
            using (
                SqlCommand cmd = GetSQLCommand(
                     "Delete from " + m_JxxConst.JxxT +
                     " where " + m_JxxConst.Jxx000 + " = " + DBTableSQLBase.SetDBString(m_MonitorSumID) +
                       " and " + m_JxxConst.Jxx903 + "  = " + DBTableSQLBase.SetDBInt(inUpCount)
                   , inUCSDBConnectOwner
                   , inCommandTimeout
                ))
            {
                int upcnt = cmd.ExecuteNonQuery();
                if (upcnt == 1)
                    return;
                throw new SQLNonQueryException("Delete Error : UpCount=" + upcnt.ToString());
            }
        }

        /// <summary>
        /// TBLStatisticsMonitorをDeleteする
        /// </summary>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the in-memory count, so the delete fails if the row was updated elsewhere since
            // this object last read or wrote it.
            Delete(inUCSDBConnectOwner, m_UpdateCount);
        }

        /// <summary>
        /// TBLStatisticsMonitorをDeleteする。
        /// </summary>
        /// <param name="inUpCount">アップデート前のUPDATECOUNT値</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// TBLStatisticsMonitorをDeleteする。
        /// </summary>
        /// <param name="inUpCount">アップデート前のUPDATECOUNT値</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Same key-plus-count delete, built on the transaction owner's command.
            using (
                SqlCommand cmd = GetSQLCommand(
                     "Delete from " + m_JxxConst.JxxT +
                     " where " + m_JxxConst.Jxx000 + " = " + DBTableSQLBase.SetDBString(m_MonitorSumID) +
                       " and " + m_JxxConst.Jxx903 + " = " + DBTableSQLBase.SetDBInt(inUpCount)
                   , inUCSDBTransactionOwner
                   , inCommandTimeout
                ))
            {
                int upcnt = cmd.ExecuteNonQuery();
                if (upcnt == 1)
                    return;
                throw new SQLNonQueryException("Delete Error : UpCount=" + upcnt.ToString());
            }
        }

        /// <summary>
        /// TBLStatisticsMonitorをDeleteする
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }

        #endregion Delete

        #region Create Insert Update SQL


        /// <summary>
        /// Dataconstをセットする
        /// </summary>
        /// <param name="inStatisticsTimeZoneMinutes">タイムゾーンの分単位(OfSet)</param>
        public TBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor inTBLStatisticsMonitor, int inStatisticsTimeZoneMinutes)
        {
            // Creates an unsaved record that exists only in memory until Insert. Its count starts
            // at 0, and Insert writes that as the first Jxx903 value.
            ClearRecord(inStatisticsSumType, inTBLStatisticsMonitor, inStatisticsTimeZoneMinutes);
        }

        /// <summary>
        /// Dataconstをセットする。 
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLStatisticsSum(JxxConst inJxxConst, SqlDataReader inSqlReader)
        {
            // Row constructor used by the subclass constructors that DB2Object calls. The reader
            // must already be positioned on a row.
            SetRecord(inJxxConst, inSqlReader);
        }


        /// <summary>
        /// Calls the subclass GetStatisticsData first so m_StatisticsData and the GetJxx4xx values
        /// reflect current totals. The create and update times are then stamped with one instant.
        /// The count is written as is (0 for a new record); unlike UpdateSQL, this does not
        /// increment it.
        /// </summary>
        private string InsertSQL()
        {
            //更新前に集計データを作成する
            GetStatisticsData();
            //現在時間を取得する
            m_CreateTime = UTCDateTime.NowDateTime;
            // Writes into the existing m_UpdateTime object rather than replacing it, so both
            // timestamp columns receive the same instant.
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            // Column list and value list are positional. A new column needs an entry at the same
            // position in both, and in UpdateSQL and SetRecord as well.
            return
                  "insert into " + m_JxxConst.JxxT + " (" +
                   m_JxxConst.Jxx000 + "," +
                   m_JxxConst.Jxx001 + "," +
                   m_JxxConst.Jxx002 + "," +
                   m_JxxConst.Jxx101 + "," +
                   m_JxxConst.Jxx102 + "," +
                   m_JxxConst.Jxx201 + "," +
                   m_JxxConst.Jxx401 + "," +
                   m_JxxConst.Jxx402 + "," +
                   m_JxxConst.Jxx403 + "," +
                   m_JxxConst.Jxx404 + "," +
                   m_JxxConst.Jxx405 + "," +
                   m_JxxConst.Jxx901 + "," +
                   m_JxxConst.Jxx902 + "," +
                   m_JxxConst.Jxx903 + ")" +
                  " values (" +
                       DBTableSQLBase.SetDBString(m_MonitorSumID) +
                 "," + DBTableSQLBase.SetDBString(m_NodeID) +
                 "," + DBTableSQLBase.SetDBString(m_NodeInstanceID) +
                 "," + DBTableSQLBase.SetDBUTCDateTime(m_OccurredTime) +
                 "," + ((int)m_StatisticsMonitorType).ToString() +
                 "," + DBTableSQLBase.SetDBString(m_StatisticsData) +
                 "," + DBTableSQLBase.SetDBInt(GetJxx401()) +
                 "," + DBTableSQLBase.SetDBString_Null(GetJxx402()) +
                 "," + DBTableSQLBase.SetDBString_Null(GetJxx403()) +
                 "," + DBTableSQLBase.SetDBString_Null(GetJxx404()) +
                 "," + DBTableSQLBase.SetDBString(GetJxx405()) +
                 "," + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
                 "," + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
                 "," + DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
        }

        /// <summary>
        /// 集計データのメモを作成する。
        /// 集計データのメモとは、数値化できない、別のなにかを保存することができるデータベース領域
        /// <pre>
        /// Webサービス集計データの時に、Webの例外メッセージを保存する。
        /// </pre>
        /// </summary>
        public virtual string GetJxx402()
        {
            // The base returns null, and InsertSQL and UpdateSQL write it through
            // SetDBString_Null. A subclass that does not override this writes that column through
            // the null-aware path.
            return null;
        }

        /// <summary>
        /// 集計データのメモを作成する。
        /// 集計データのメモとは、数値化できない、別のなにかを保存することができるデータベース領域
        /// <pre>
        /// Webサービス集計データの時に、Webの例外メッセージを保存する。
        /// </pre>
        /// </summary>
        public virtual string GetJxx403()
        {
            // Same default as GetJxx402 for the Jxx403 column. Override it in a subclass to store
            // a value.
            return null;
        }

        /// <summary>
        /// 集計データのメモを作成する。
        /// 集計データのメモとは、数値化できない、別のなにかを保存することができるデータベース領域
        /// <pre>
        /// Webサービス集計データの時に、Webの例外メッセージを保存する。
        /// </pre>
        /// </summary>
        public virtual string GetJxx404()
        {
            // Same default as GetJxx402 for the Jxx404 column. Override it in a subclass to store
            // a value.
            return null;
        }

        /// <summary>
        /// Unlike the three memo hooks, this returns an empty string and is written through
        /// SetDBString, not the _Null variant.
        /// </summary>
        public virtual string GetJxx405()
        {
            return string.Empty;
        }

        /// <summary>
        /// 更新SQL文
        /// </summary>
        /// <param name="inUpCount">更新前のカウント数</param>
        /// <returns>更新用のSQL文</returns>
        private string UpdateSQL(int inUpCount)
        {
            //更新前に集計データを作成する
            GetStatisticsData();
            //UpdateCountを１つ進める
            m_UpdateCount++;
            //更新日時の更新時間を取得
            m_UpdateTime = UTCDateTime.NowDateTime;
            // Every column except the key is rewritten, including the create time set at insert or
            // read from the row. The key and the old count form the WHERE clause. Example: a
            // record at count 5 produces SET Jxx903 = 6 ... WHERE Jxx903 = 5. Each call advances
            // the counter even if the SQL is never run, so only the Update methods restore it.
            return
              "UPDATE " + m_JxxConst.JxxT + " SET " +
               m_JxxConst.Jxx001 + "=" + DBTableSQLBase.SetDBString(m_NodeID) + "," +
               m_JxxConst.Jxx002 + "=" + DBTableSQLBase.SetDBString(m_NodeInstanceID) + "," +
               m_JxxConst.Jxx101 + "=" + DBTableSQLBase.SetDBUTCDateTime(m_OccurredTime) + "," +
               m_JxxConst.Jxx102 + "=" + ((int)m_StatisticsMonitorType).ToString() + "," +
               m_JxxConst.Jxx201 + "=" + DBTableSQLBase.SetDBString(m_StatisticsData) + "," +
               m_JxxConst.Jxx401 + "=" + DBTableSQLBase.SetDBInt(GetJxx401()) + "," +
               m_JxxConst.Jxx402 + "=" + DBTableSQLBase.SetDBString_Null(GetJxx402()) + "," +
               m_JxxConst.Jxx403 + "=" + DBTableSQLBase.SetDBString_Null(GetJxx403()) + "," +
               m_JxxConst.Jxx404 + "=" + DBTableSQLBase.SetDBString_Null(GetJxx404()) + "," +
               m_JxxConst.Jxx405 + "=" + DBTableSQLBase.SetDBString(GetJxx405()) + "," +
               m_JxxConst.Jxx901 + "=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
               m_JxxConst.Jxx902 + "=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
               m_JxxConst.Jxx903 + "=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
              " WHERE " + m_JxxConst.Jxx000 + " = " + DBTableSQLBase.SetDBString(m_MonitorSumID) +
                " and   " + m_JxxConst.Jxx903 + " = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        #endregion Create Insert Update SQL

        #region レコードの空チェック・代入・取得

        /// <summary>
        /// newされた時の初期値をセットする
        /// </summary>
        private void ClearRecord(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor inTBLStatisticsMonitor, int inStatisticsTimeZoneMinutes)
        {
            // Fixes the target table for this record. Insert, Update and Delete all build their
            // SQL from it.
            m_JxxConst = new JxxConst(inStatisticsSumType);
            // A fresh key on every construction, so two records built from the same monitor record
            // have different IDs.
            m_MonitorSumID = Bridge.Common.GUID.GetGUID();
            m_NodeID = inTBLStatisticsMonitor.NodeID;
            m_NodeInstanceID = inTBLStatisticsMonitor.NodeInstanceID;

            DateTime dt = inTBLStatisticsMonitor.OccurredTime.DateTime;
            // The monitor time is shifted by the time-zone offset before bucketing, so hour and
            // day boundaries follow that offset. Example: 23:30 with an offset of 60 becomes 00:30
            // of the next day before it reaches the bucketing helper. The Date sum type uses the
            // date helper; every other sum type uses the hour helper.
            UTCDateTime ut = new UTCDateTime(dt.AddMinutes(inStatisticsTimeZoneMinutes));
            //集計時点の時間を取得
            if (inStatisticsSumType == StatisticsSumTypeCode.Date)
                m_OccurredTime = TBLStatisticsMonitor.GetStatisticsOccurredTimeDate(ut);
            else
                m_OccurredTime = TBLStatisticsMonitor.GetStatisticsOccurredTimeHour(ut);
            m_StatisticsMonitorType = inTBLStatisticsMonitor.StatisticsMonitorType;
            // Left empty here; GetStatisticsData runs before each insert or update to produce the
            // values written.
            m_StatisticsData = string.Empty;

            // Placeholder times until InsertSQL stamps the real create and update instants.
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }

        /// <summary>
        /// レコードに値をセットする
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        private void SetRecord(JxxConst inJxxConst, SqlDataReader inSqlReader)
        {
            // Reads the base columns by the names in JxxConst. The Jxx401 to Jxx405 columns are
            // not stored in base fields; Jxx401 is only examined for BeforeConvert.
            m_JxxConst = inJxxConst;
            m_MonitorSumID = DBSQLControl.GetDBString(inSqlReader[m_JxxConst.Jxx000]);
            m_NodeID = DBSQLControl.GetDBString(inSqlReader[m_JxxConst.Jxx001]);
            m_NodeInstanceID = DBSQLControl.GetDBString(inSqlReader[m_JxxConst.Jxx002]);
            m_OccurredTime = DBSQLControl.GetDBUTCDateTime(inSqlReader[m_JxxConst.Jxx101]);
            m_StatisticsMonitorType = (StatisticsMonitorTypeCode)DBSQLControl.GetDBInt(inSqlReader[m_JxxConst.Jxx102]);
            m_StatisticsData = DBSQLControl.GetDBString(inSqlReader[m_JxxConst.Jxx201]);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader[m_JxxConst.Jxx901]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader[m_JxxConst.Jxx902]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader[m_JxxConst.Jxx903]);
            if (UseBeforeConvert)
            {
                // A Jxx401 value of -1, which is also the default passed for a null column, sets
                // BeforeConvert true. Any other value, including 0, sets it false.
                if (DBSQLControl.GetDBInt_Null(inSqlReader[m_JxxConst.Jxx401], -1) == -1)
                {
                    BeforeConvert = true;
                }
                else
                {
                    BeforeConvert = false;
                }
            }
        }

        #endregion レコードの空チェック・代入・取得

        #region Instance

        /// <summary>
        /// MonitorSum_ID
        /// </summary>
        public string MonitorSumID
        {
            get { return m_MonitorSumID; }
        }

        /// <summary>
        /// Node_ID
        /// </summary>
        public string NodeID
        {
            get { return m_NodeID; }
        }

        /// <summary>
        /// SVCNodeInstance_ID
        /// </summary>
        public string NodeInstanceID
        {
            get { return m_NodeInstanceID; }
        }

        /// <summary>
        /// 集計対象の日時とする
        /// </summary>
        public UTCDateTime OccurredTime
        {
            get { return m_OccurredTime; }
        }

        /// <summary>
        /// 集計データの区分を表す
        /// </summary>
        public StatisticsMonitorTypeCode StatisticsMonitorType
        {
            get { return m_StatisticsMonitorType; }
            // Public setter: the changed value is what Insert and Update write to Jxx102, and
            // DB2Object uses that column to pick the subclass on the next read.
            set { m_StatisticsMonitorType = value; }
        }

        /// <summary>
        /// 監視時の値をカンマ","で区切り、文字列型に変換しストリング化したもの。 カンマ","で区切るので、それぞれのテーブルに変換できる。
        /// </summary>
        public string StatisticsData
        {
            get { return m_StatisticsData; }
            set { m_StatisticsData = value; }
        }

        /// <summary>
        /// 作成日時
        /// </summary>
        public UTCDateTime CreateTime
        {
            get { return m_CreateTime; }
        }

        /// <summary>
        /// 更新日時
        /// </summary>
        public UTCDateTime UpdateTime
        {
            get { return m_UpdateTime; }
        }

        /// <summary>
        /// 更新されたカウント数
        /// </summary>
        public int UpdateCount
        {
            get { return m_UpdateCount; }
        }
        #endregion Instance

        #region ページ対応

        /// <summary>
        /// TBLStatisticsMonitor[]を取得する
        /// </summary>
        /// <param name="inStatisticsSumType">集計データの区分</param>
        /// <param name="inSelect">コマンド文字</param>
        /// <param name="inRowNumber">current Rows</param>
        /// <param name="inOffset">Offset</param>
        /// <returns>TBLStatisticsMonitor[]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSumPage
           (
            StatisticsSumTypeCode inStatisticsSumType,
            string inSelect,
            int inRowNumber,
            int inOffset,
            UCSDBConnectOwner inUCSDBConnectOwner
            )
        {
            // Forwards with the inherited default timeout.
            return GetTBLStatisticsSumPage(inStatisticsSumType, inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
        }

        /// <summary>
        /// TBLStatisticsMonitor[]を取得する
        /// </summary>
        /// <param name="inStatisticsSumType">集計データの区分</param>
        /// <param name="inSelect">コマンド文字</param>
        /// <param name="inRowNumber">current Rows</param>
        /// <param name="inOffset">Offset</param>
        /// <param name="inCommandTimeout">Commandのタイムアウト時間</param>
        /// <returns>TBLStatisticsMonitor[]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSumPage
           (
            StatisticsSumTypeCode inStatisticsSumType,
            string inSelect,
            int inRowNumber,
            int inOffset,
            UCSDBConnectOwner inUCSDBConnectOwner,
            int inCommandTimeout
            )
        {
            // One JxxConst for the whole page, so all rows are mapped with the same table's column
            // names.
            JxxConst JC = new JxxConst(inStatisticsSumType);
            List<TBLStatisticsSum> oTBLStatisticsSum = new List<TBLStatisticsSum>();
            // PageControl turns the select into a paging script from the row number and offset.
            // Its output is read as a series of result sets.
            using (SqlCommand cmd = GetSQLCommand
                                       (
                                        PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset)
                                       , inUCSDBConnectOwner
                                       , inCommandTimeout
                                       )
                  )
            {
                using (SqlDataReader SDR = cmd.ExecuteReader())
                {
                    // The loop ends when Read finds no row, either because NextResult found no
                    // further result set or because the next one is empty.
                    while (SDR.Read())
                    {
                        oTBLStatisticsSum.Add(DB2Object(JC, SDR));
                        // Each FETCH of the page script returns its own one-row result set, so after
                        // reading a row the reader moves to the next result.
                        SDR.NextResult();
                    }
                }
            }
            // A page with no rows gives an empty array. Any row with an unknown monitor type makes
            // DB2Object throw and discards the page.
            return oTBLStatisticsSum.ToArray();
        }

        #endregion ページ対応
    }
}
