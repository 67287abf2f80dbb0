/*
 * Maps one row of table Z31T to an object and back. The row holds how to reach a shared database:
 * code, FQDN, port, DB name, user, password and a new-owner flag. Static lookups build a command
 * through TBLBaseCommon.GetSQLCommand, run it on a connection or inside a transaction, and turn
 * each row into an instance through SetRecord. Insert, Update and Delete write an instance back.
 * Update and Delete check the update count in Z31903 and require exactly one affected row,
 * otherwise throwing SQLNonQueryException, so an instance is normally loaded first and then
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 共有DBからアクセスされるDBの管理
    /// </summary>
    public class TBLSharedDB : TBLBaseCommon
    {
        /// <summary>
        /// The {0} slot receives the output of DBTableSQLBase.SetDBString(key) unchanged, so
        /// callers pass the raw ID.
        /// </summary>
        private const string c_UniqueSelect   = "Select * From Z31T Where Z31000 = {0}";
        /// <summary>
        /// Same lookup with the SQL Server UPDLOCK hint, which keeps an update lock on the row
        /// until the surrounding transaction ends; only the transaction-bound
        /// GetTBLSharedDBWithLock overloads use it, so other sessions wanting to update the row
        /// wait until that transaction finishes.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From Z31T with (UPDLOCK) Where Z31000 = {0}";

        // カラムに対応する変数
        private string m_SharedID;
        private string m_SharedCD;
        private string m_FQDN;
        /// <summary>
        /// ClearRecord sets this to 1433, the default SQL Server port, for a new record.
        /// </summary>
        private int m_Port;
        private string m_DBName;
        private string m_UserCD;
        private string m_Password;
        private bool m_IsEnableNewOwner;
        /// <summary>
        /// Set by InsertSQL when the row is first written; UpdateSQL only writes the held value
        /// back unchanged.
        /// </summary>
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// Row version for optimistic concurrency: UpdateSQL increments it, and Update and Delete
        /// require Z31903 to equal the count passed in (this field by default), so a stale copy
        /// matches no row and throws.
        /// </summary>
        private int m_UpdateCount;

        #region STATIC

        // 検索機能群
        /// <summary>
        /// データベースからSelect文をもとに取得します。
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        /// <returns></returns>
        public static TBLSharedDB[] GetTBLSharedDBs(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // The caller's statement must return the Z31T column names, because SetRecord reads
            // each column by name; the four overloads differ only in connection or transaction and
            // in an optional timeout in seconds.
            return TBLSharedDB.doGetTBLSharedDBs(TBLBaseCommon.GetSQLCommand(inSelect, inUCSDBConnectCommon));
        }
        /// <summary>
        /// データベースからSelect文をもとに取得します。
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        /// <param name="inCommandTimeout">コマンド実行のタイムアウト（秒）</param>
        /// <returns></returns>
        public static TBLSharedDB[] GetTBLSharedDBs(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            return TBLSharedDB.doGetTBLSharedDBs(TBLBaseCommon.GetSQLCommand(inSelect, inUCSDBConnectCommon, inCommandTimeout));
        }
        /// <summary>
        /// データベースからSelect文をもとに取得します。
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <returns></returns>
        public static TBLSharedDB[] GetTBLSharedDBs(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            return TBLSharedDB.doGetTBLSharedDBs(TBLBaseCommon.GetSQLCommand(inSelect, inUCSDBTransactionCommon));
        }
        /// <summary>
        /// データベースからSelect文をもとに取得します。
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <param name="inCommandTimeout">コマンド実行のタイムアウト（秒）</param>
        /// <returns></returns>
        public static TBLSharedDB[] GetTBLSharedDBs(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            return TBLSharedDB.doGetTBLSharedDBs(TBLBaseCommon.GetSQLCommand(inSelect, inUCSDBTransactionCommon, inCommandTimeout));
        }

        /// <summary>
        /// データベースからSelectした結果を取得する処理
        /// </summary>
        /// <param name="incmd">実行するコマンド</param>
        /// <returns></returns>
        private static TBLSharedDB[] doGetTBLSharedDBs(SqlCommand incmd)
        {
            // Rows are collected in reader order; a query with no rows yields an empty array, not
            // null.
            List<TBLSharedDB> strRecs = new List<TBLSharedDB>();
            // The using block closes the reader even if mapping a row throws.
            using (SqlDataReader rtn = incmd.ExecuteReader())
            {
                while (rtn.Read() == true)
                {
                    TBLSharedDB strRec = new TBLSharedDB(rtn);
                    strRecs.Add(strRec);
                }
            }
            return strRecs.ToArray();
        }

        // Unique検索群
        /// <summary>
        /// データベースからPrimaryKeyをもとに取得します。
        /// </summary>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        /// <param name="inPrimaryKey">検索するPrimaryKey</param>
        /// <returns></returns>
        public static TBLSharedDB GetTBLSharedDB(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey)
        {
            // A key with no matching row makes this return null rather than throw.
            return TBLSharedDB.doGetTBLSharedDB(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectCommon));
        }
        /// <summary>
        /// データベースからPrimaryKeyをもとに取得します。
        /// </summary>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        /// <param name="inPrimaryKey">検索するPrimaryKey</param>
        /// <param name="inCommandTimeout">コマンド実行のタイムアウト（秒）</param>
        /// <returns></returns>
        public static TBLSharedDB GetTBLSharedDB(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey, int inCommandTimeout)
        {
            return TBLSharedDB.doGetTBLSharedDB(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectCommon, inCommandTimeout));
        }
        /// <summary>
        /// データベースからPrimaryKeyをもとに取得します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <param name="inPrimaryKey">検索するPrimaryKey</param>
        /// <returns></returns>
        public static TBLSharedDB GetTBLSharedDB(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
        {
            return TBLSharedDB.doGetTBLSharedDB(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon));
        }
        /// <summary>
        /// データベースからPrimaryKeyをもとに取得します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <param name="inPrimaryKey">検索するPrimaryKey</param>
        /// <param name="inCommandTimeout">コマンド実行のタイムアウト（秒）</param>
        /// <returns></returns>
        public static TBLSharedDB GetTBLSharedDB(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout)
        {
            return TBLSharedDB.doGetTBLSharedDB(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon, inCommandTimeout));
        }

        /// <summary>
        /// データベースからPrimaryKeyをもとに取得します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <param name="inPrimaryKey">検索するPrimaryKey</param>
        /// <returns></returns>
        public static TBLSharedDB GetTBLSharedDBWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
        {
            // Meant to be followed by Update or Delete in the same transaction while the update
            // lock is held.
            return TBLSharedDB.doGetTBLSharedDB(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon));
        }
        /// <summary>
        /// データベースからPrimaryKeyをもとに取得します。
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <param name="inPrimaryKey">検索するPrimaryKey</param>
        /// <param name="inCommandTimeout">コマンド実行のタイムアウト（秒）</param>
        /// <returns></returns>
        public static TBLSharedDB GetTBLSharedDBWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout)
        {
            return TBLSharedDB.doGetTBLSharedDB(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon, inCommandTimeout));
        }

        /// <summary>
        /// データベースからSelectした結果を取得する処理
        /// </summary>
        /// <param name="incmd">実行するコマンド</param>
        /// <returns></returns>
        private static TBLSharedDB doGetTBLSharedDB(SqlCommand incmd)
        {
            using (SqlDataReader rtn = incmd.ExecuteReader())
            {
                // No matching row returns null; if several rows came back, only the first is
                // mapped.
                if (rtn.HasRows != true)
                {
                    return null;
                }
                if (rtn.Read() != true)
                {
                    return null;
                }
                TBLSharedDB strRec = new TBLSharedDB(rtn);
                return strRec;
            }
        }
        #endregion

        #region DML操作群

        /// <summary>
        /// データベースにInsertを実行する
        /// </summary>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        public void Insert(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // CommandTimeout comes from TBLBaseCommon and is the timeout for every overload that
            // does not take one.
            this.Insert(inUCSDBConnectCommon, CommandTimeout);
        }
        /// <summary>
        /// データベースにInsertを実行する
        /// </summary>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        /// <param name="inCommandTimeout">コマンド実行のタイムアウト（秒）</param>
        public void Insert(UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            // InsertSQL stamps the creation and update times on this object while building the
            // statement, so those fields change before ExecuteNonQuery runs.
            using (SqlCommand cmd = TBLBaseCommon.GetSQLCommand(this.InsertSQL(), inUCSDBConnectCommon, inCommandTimeout))
            {
                int irtn = cmd.ExecuteNonQuery();
                // Exactly one row must be inserted; any other count throws SQLNonQueryException
                // carrying that count.
                if (irtn != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + irtn.ToString());
                }
            }
        }
        /// <summary>
        /// データベースにInsertを実行する
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            this.Insert(inUCSDBTransactionCommon, CommandTimeout);
        }
        /// <summary>
        /// データベースにInsertを実行する
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <param name="inCommandTimeout">コマンド実行のタイムアウト（秒）</param>
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            using (SqlCommand cmd = TBLBaseCommon.GetSQLCommand(this.InsertSQL(), inUCSDBTransactionCommon, inCommandTimeout))
            {
                int irtn = cmd.ExecuteNonQuery();
                if (irtn != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + irtn.ToString());
                }
            }
        }

        /// <summary>
        /// データベースにUpdateを実行する
        /// </summary>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        /// <param name="inUpCount">更新完了前のUpdateCount</param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
        {
            this.Update(inUCSDBConnectCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// データベースにUpdateを実行する
        /// </summary>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        /// <param name="inUpCount">更新完了前のUpdateCount</param>
        /// <param name="inCommandTimeout">コマンド実行のタイムアウト（秒）</param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
        {
            // エラー時には元に戻す
            int org_m_UpCount = this.m_UpdateCount;
            // The saved time is a new UTCDateTime built from the current value, so the snapshot is
            // a separate object from the one held in m_UpdateTime.
            UTCDateTime org_m_UpTime = new UTCDateTime(this.m_UpdateTime.DateTime);
            try
            {
                // UpdateSQL increments m_UpdateCount and resets m_UpdateTime before the statement
                // runs, while the WHERE clause compares against inUpCount. Example: a row loaded
                // with count 4 sends SET Z31903=5 WHERE Z31903=4; if another writer already moved
                // it to 5, nothing matches and irtn is 0.
                using (SqlCommand cmd = TBLBaseCommon.GetSQLCommand(this.UpdateSQL(inUpCount), inUCSDBConnectCommon, inCommandTimeout))
                {
                    int irtn = cmd.ExecuteNonQuery();
                    // Zero rows means the ID is gone or the count no longer matches; count and
                    // time are put back so the object again matches what was last read.
                    if (irtn != 1)
                    {
                        this.m_UpdateCount = org_m_UpCount;
                        this.m_UpdateTime = org_m_UpTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + irtn.ToString());
                    }
                }
            }
            catch
            {
                // Any exception, whether thrown just above or coming from GetSQLCommand or
                // ExecuteNonQuery, restores the snapshot too; the bare throw rethrows the original
                // exception with its stack trace.
                this.m_UpdateCount = org_m_UpCount;
                this.m_UpdateTime = org_m_UpTime;
                throw;
            }
        }
        /// <summary>
        /// データベースにUpdateを実行する
        /// </summary>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Uses the count this object holds, meaning the one read from the row or left by the
            // last successful Update, as the expected database value.
            this.Update(inUCSDBConnectCommon, this.m_UpdateCount);
        }
        /// <summary>
        /// データベースにUpdateを実行する
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <param name="inUpCount">更新完了前のUpdateCount</param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            this.Update(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// データベースにUpdateを実行する
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <param name="inUpCount">更新完了前のUpdateCount</param>
        /// <param name="inCommandTimeout">コマンド実行のタイムアウト（秒）</param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            // エラー時には元に戻す
            int org_m_UpCount = this.m_UpdateCount;
            UTCDateTime org_m_UpTime = new UTCDateTime(this.m_UpdateTime.DateTime);
            try
            {
                // Same snapshot-and-restore steps as the connection overload, but the statement
                // runs inside the caller's transaction.
                using (SqlCommand cmd = TBLBaseCommon.GetSQLCommand(this.UpdateSQL(inUpCount), inUCSDBTransactionCommon, inCommandTimeout))
                {
                    int irtn = cmd.ExecuteNonQuery();
                    if (irtn != 1)
                    {
                        this.m_UpdateCount = org_m_UpCount;
                        this.m_UpdateTime = org_m_UpTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + irtn.ToString());
                    }
                }
            }
            catch
            {
                this.m_UpdateCount = org_m_UpCount;
                this.m_UpdateTime = org_m_UpTime;
                throw;
            }
        }
        /// <summary>
        /// データベースにUpdateを実行する
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            this.Update(inUCSDBTransactionCommon, this.m_UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// データベースにDeleteを実行
        /// </summary>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        /// <param name="inUpCount">更新完了前のUpdateCount</param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
        {
            this.Delete(inUCSDBConnectCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// データベースにDeleteを実行
        /// </summary>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        /// <param name="inUpCount">更新完了前のUpdateCount</param>
        /// <param name="inCommandTimeout">コマンド実行のタイムアウト（秒）</param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
        {
            // Deletes only when both ID and update count match; no field of this object changes,
            // so after success it still holds the deleted row's values.
            using (SqlCommand cmd = TBLBaseCommon.GetSQLCommand("Delete from Z31T where Z31000 = " + DBTableSQLBase.SetDBString(this.m_SharedID) + " and Z31903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectCommon, inCommandTimeout))
            {
                int irtn = cmd.ExecuteNonQuery();
                if (irtn != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + irtn.ToString());
                }
            }
        }
        /// <summary>
        /// データベースにDeleteを実行
        /// </summary>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Uses the in-memory count, so a copy that is stale against the database deletes
            // nothing and throws.
            this.Delete(inUCSDBConnectCommon, this.m_UpdateCount);
        }
        /// <summary>
        /// データベースにDeleteを実行
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <param name="inUpCount">更新完了前のUpdateCount</param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            this.Delete(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// データベースにDeleteを実行
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <param name="inUpCount">更新完了前のUpdateCount</param>
        /// <param name="inCommandTimeout">コマンド実行のタイムアウト（秒）</param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand cmd = TBLBaseCommon.GetSQLCommand("Delete from Z31T where Z31000 = " + DBTableSQLBase.SetDBString(this.m_SharedID) + " and Z31903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionCommon, inCommandTimeout))
            {
                int irtn = cmd.ExecuteNonQuery();
                if (irtn != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + irtn.ToString());
                }
            }
        }
        /// <summary>
        /// データベースにDeleteを実行
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            this.Delete(inUCSDBTransactionCommon, this.m_UpdateCount);
        }

        #endregion

        #region Construct
        /// <summary>
        /// コンストラクト
        /// </summary>
        public TBLSharedDB()
        {
            // A new record gets a fresh GUID as SharedID, which cannot be changed afterwards
            // because SharedID has no setter.
            this.ClearRecord();
        }
        /// <summary>
        /// コンストラクト
        /// </summary>
        /// <param name="inSqlReader">SQLレードから行を展開する</param>
        public TBLSharedDB(SqlDataReader inSqlReader)
        {
            // The reader must already be positioned on a row, after Read returned true, and must
            // contain every Z31T column that SetRecord reads by name.
            this.SetRecord(inSqlReader);
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Insert文を作成し、投げる
        /// </summary>
        /// <returns></returns>
        private string InsertSQL()
        {
            // Creation and update times both take the same current UTC instant each time an insert
            // statement is built.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            // The column list and the values list must line up one for one; Z31401 gets
            // Information and Z31903 the current count, which is 0 for a freshly cleared record.
            return "insert into Z31T (Z31000,Z31001,Z31101,Z31102,Z31201,Z31202,Z31203,Z31301,Z31401,Z31901,Z31902,Z31903)" +
                    " values (" +
                        DBTableSQLBase.SetDBString(m_SharedID) + "," +
                        DBTableSQLBase.SetDBString(m_SharedCD) + "," +
                        DBTableSQLBase.SetDBBase64ExtensionString(m_FQDN) + "," +
                        DBTableSQLBase.SetDBInt(m_Port) + "," +
                        DBTableSQLBase.SetDBString(m_DBName) + "," +
                        DBTableSQLBase.SetDBString(m_UserCD) + "," +
                        DBTableSQLBase.SetDBString(m_Password) + "," +
                        DBTableSQLBase.SetDBBoolString(m_IsEnableNewOwner) + "," +
                        DBTableSQLBase.SetDBString(Information) + "," +
                        DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                        DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                        DBTableSQLBase.SetDBInt(m_UpdateCount) +
                    ")";
        }
        /// <summary>
        /// Update文を作成し、投げる
        /// </summary>
        /// <param name="inUpCount">更新完了前のUpdateCount</param>
        /// <returns></returns>
        private string UpdateSQL(int inUpCount)
        {
            // The increment comes before the SQL is built so the new count is written to Z31903,
            // while inUpCount guards the WHERE clause; Update restores this field if the statement
            // does not affect exactly one row.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            // Every column except the key Z31000 is rewritten, including Z31901, which receives
            // the creation time the object already holds.
            return "UPDATE Z31T SET " +
                    "Z31001=" + DBTableSQLBase.SetDBString(m_SharedCD) + "," +
                    "Z31101=" + DBTableSQLBase.SetDBBase64ExtensionString(m_FQDN) + "," +
                    "Z31102=" + DBTableSQLBase.SetDBInt(m_Port) + "," +
                    "Z31201=" + DBTableSQLBase.SetDBString(m_DBName) + "," +
                    "Z31202=" + DBTableSQLBase.SetDBString(m_UserCD) + "," +
                    "Z31203=" + DBTableSQLBase.SetDBString(m_Password) + "," +
                    "Z31301=" + DBTableSQLBase.SetDBBoolString(m_IsEnableNewOwner) + "," +
                    "Z31401=" + DBTableSQLBase.SetDBString(Information) + "," +
                    "Z31901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                    "Z31902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                    "Z31903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
                    " WHERE Z31000 = " + DBTableSQLBase.SetDBString(m_SharedID) +
                    " and   Z31903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        /// <summary>
        /// クリア
        /// </summary>
        private void ClearRecord()
        {
            // Defaults for a record not read from the table: fresh GUID, empty strings, flag off,
            // both times at UTCDateTime.InitialDateTime, count 0.
            m_SharedID = GUID.GetGUID();
            m_SharedCD = string.Empty;
            m_FQDN = string.Empty;
            m_Port = 1433;
            m_DBName = string.Empty;
            m_UserCD = string.Empty;
            m_Password = string.Empty;
            m_IsEnableNewOwner = false;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }
        /// <summary>
        /// SqlReaderから行を内部の変数へ展開
        /// </summary>
        /// <param name="inSqlReader">SQLレードから行</param>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // These column names must agree with InsertSQL and UpdateSQL; FQDN uses the
            // Base64Extension reader that pairs with SetDBBase64ExtensionString on the write side.
            m_SharedID = DBSQLControl.GetDBString(inSqlReader["Z31000"]);
            m_SharedCD = DBSQLControl.GetDBString(inSqlReader["Z31001"]);
            m_FQDN = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["Z31101"]);
            m_Port = DBSQLControl.GetDBInt(inSqlReader["Z31102"]);
            m_DBName = DBSQLControl.GetDBString(inSqlReader["Z31201"]);
            m_UserCD = DBSQLControl.GetDBString(inSqlReader["Z31202"]);
            m_Password = DBSQLControl.GetDBString(inSqlReader["Z31203"]);
            m_IsEnableNewOwner = DBSQLControl.GetDBBoolString(inSqlReader["Z31301"]);
            // The Information setter does nothing, so the Z31401 value read here, with
            // string.Empty given as the fallback, is discarded.
            this.Information = DBSQLControl.GetDBString_Null(inSqlReader["Z31401"], string.Empty);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z31901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z31902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["Z31903"]);
        }
        #endregion

        #region Public プロパティ
        /// <summary>
        /// カラム「共有DBID」へのアクセスを行います。
        /// </summary>
        public string SharedID
        {
            get { return m_SharedID; }
        }
        /// <summary>
        /// カラム「共有DBコード」へのアクセスを行います。
        /// </summary>
        public string SharedCD
        {
            get { return m_SharedCD; }
            set { m_SharedCD = value; }
        }
        public string AnotherCD1st
        {
            // Derived from SharedCD and not stored in Z31T: for code S1 this returns [AUTO]S1_010,
            // and AnotherCD2nd returns [AUTO]S1_020.
            get { return "[AUTO]" + m_SharedCD + "_010"; }
        }
        public string AnotherCD2nd
        {
            get { return "[AUTO]" + m_SharedCD + "_020"; }
        }
        /// <summary>
        /// カラム「FQDN」へのアクセスを行います。
        /// </summary>
        public string FQDN
        {
            get { return m_FQDN; }
            set { m_FQDN = value; }
        }
        /// <summary>
        /// カラム「Port」へのアクセスを行います。
        /// </summary>
        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }
        /// <summary>
        /// カラム「DB名」へのアクセスを行います。
        /// </summary>
        public string DBName
        {
            get { return m_DBName; }
            set { m_DBName = value; }
        }
        /// <summary>
        /// カラム「UserCD」へのアクセスを行います。
        /// </summary>
        public string UserCD
        {
            get { return m_UserCD; }
            set { m_UserCD = value; }
        }
        /// <summary>
        /// カラム「Password」へのアクセスを行います。
        /// </summary>
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }
        /// <summary>
        /// カラム「NewOwner入替対象区分」へのアクセスを行います。
        /// </summary>
        public bool IsEnableNewOwner
        {
            get { return m_IsEnableNewOwner; }
            set { m_IsEnableNewOwner = value; }
        }
        /// <summary>
        /// カラム「追加日時」へのアクセスを行います。
        /// </summary>
        public UTCDateTime CreateTime
        {
            get { return m_CreateTime; }
        }
        /// <summary>
        /// カラム「更新日時」へのアクセスを行います。
        /// </summary>
        public UTCDateTime UpdateTime
        {
            get { return m_UpdateTime; }
        }
        /// <summary>
        /// カラム「更新回数」へのアクセスを行います。
        /// </summary>
        public int UpdateCount
        {
            get { return m_UpdateCount; }
        }
        private string Information
        {
            get
            {
                // Produces the Base64Extension form of an empty BSTRX on every call, so every
                // Insert and Update writes that same value to Z31401.
                BSTRX bRtnInfo = new BSTRX(0);
                // 将来の拡張用
                return bRtnInfo.Base64Extension;
            }
            set
            {
                // 将来の拡張用
            }
        }

        #endregion

        #region Public メソッド

        /// <summary>
        /// DBMSのOwner数を取得
        /// </summary>
        /// <param name="inUCSDBConnectCommon">DB接続共有情報</param>
        /// <returns></returns>
        public int GetOwnerCount(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Loads every row of Z01T through TBLOwner.GetTBLOwners and counts in memory, so the
            // work grows with the size of the owner table.
            return doGetOwnerCount(TBLOwner.GetTBLOwners("Select * From Z01T", inUCSDBConnectCommon));
        }
        /// <summary>
        /// DBMSのOwner数を取得
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">DBTransaction共有情報</param>
        /// <returns></returns>
        public int GetOwnerCount(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            return doGetOwnerCount(TBLOwner.GetTBLOwners("Select * From Z01T", inUCSDBTransactionCommon));
        }
        /// <summary>
        /// DBMSのOwner数を取得
        /// </summary>
        /// <param name="inTBLOwners"></param>
        /// <returns></returns>
        private int doGetOwnerCount(TBLOwner[] inTBLOwners)
        {
            int iOwnerCount = 0;
            foreach (TBLOwner temp in inTBLOwners)
            {
                // Exact, case-sensitive string comparison with this record's DBName; owners on
                // databases A, A and B give a count of 2 for DBName A.
                if (temp.OwnerDB_DBName == this.DBName)
                {
                    iOwnerCount++;
                }
            }
            return iOwnerCount;
        }
        #endregion
    }
}
