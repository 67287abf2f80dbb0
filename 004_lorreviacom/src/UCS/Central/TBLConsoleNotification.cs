/*
 * Maps rows of table C02T to objects and back. Each instance holds one row's columns as
 * properties. Static methods run a caller's select or a key lookup and turn each reader row into
 * an instance. Instance methods write the object back with insert, update or delete. Each
 * operation has variants for a connection owner or a transaction owner, with or without an
 * explicit command timeout. Updates and deletes treat column C02903 as a version counter: the
 * WHERE clause names the count the caller expects, and any affected-row count other than one
 * raises SQLNonQueryException.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using static lorrevia.com.Bridge.DB.DBTableSQLBase;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// One instance stands for one C02T row keyed by C02000. A new instance gets a fresh key and
    /// default values from ClearRecord. An instance built from a reader takes every value from the
    /// reader's current row through SetRecord.
    /// </summary>
    public class TBLConsoleNotification : TBLBaseOwner
    {

        /// <summary>
        /// ユニークキーでデータ検索
        /// </summary>
        private const string c_UniqueSelect =
            "Select * From C02T Where C02000 = {0}";

        /// <summary>
        /// ユニークキーでデータ検索(UPDLOCK句有り)
        /// </summary>
        private const string c_UniqueSelectLock =
            "Select * From C02T with (UPDLOCK) Where C02000 = {0}";

        #region 複数データ取得系

        /// <summary>
        /// 複数データ取得(DB)
        /// </summary>
        /// <param name="inSelect">SQL文(Select項必須)</param>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <returns></returns>
        public static TBLConsoleNotification[] GetTBLConsoleNotifications(
            string                  inSelect,
            UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The caller's text runs as given, so it must return every column SetRecord reads
            // (C02000 through C02903). If a column is missing, the reader's name lookup fails
            // while the first row is being mapped.
            return doGetTBLConsoleNotifications(
                GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        /// <summary>
        /// 複数データ取得(DB)
        /// </summary>
        /// <param name="inSelect">SQL文(Select項必須)</param>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns></returns>
        public static TBLConsoleNotification[] GetTBLConsoleNotifications(
            string                  inSelect,
            UCSDBConnectOwner inUCSDBConnectOwner,
            int                     inCommandTimeout)
        {
            // Same as the overload above, except that inCommandTimeout is handed to GetSQLCommand
            // for this one command.
            return doGetTBLConsoleNotifications(
                GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// 複数データ取得(DBTransaction)
        /// </summary>
        /// <param name="inSelect">SQL文(Select項必須)</param>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <returns></returns>
        public static TBLConsoleNotification[] GetTBLConsoleNotifications(
            string                    inSelect, 
            UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Transaction variant: the command comes from GetSQLCommand with the transaction owner
            // instead of the connection owner. Mapping is the same as in the connection variant.
            return doGetTBLConsoleNotifications(
                GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        /// <summary>
        /// 複数データ取得(DBTransaction)
        /// </summary>
        /// <param name="inSelect">SQL文(Select項必須)</param>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns></returns>
        public static TBLConsoleNotification[] GetTBLConsoleNotifications(
            string                    inSelect, 
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            int                       inCommandTimeout)
        {
            // Transaction variant with an explicit command timeout. It is otherwise identical to
            // the overload above.
            return doGetTBLConsoleNotifications(
                GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// 複数データ取得
        /// </summary>
        /// <param name="incmd">SqlCommand</param>
        /// <returns></returns>
        private static TBLConsoleNotification[] doGetTBLConsoleNotifications(
            SqlCommand incmd)
        {
            // Rows are collected in a list because their number is not known until the reader is
            // exhausted. The list becomes an array at the end.
            List<TBLConsoleNotification> tblRecords;
            TBLConsoleNotification wTBLRecord;

            tblRecords = new List<TBLConsoleNotification>();
            // The using block disposes the reader when the loop ends or when a row fails to map,
            // so no open reader is left on the connection.
            using (SqlDataReader cSqlReader = incmd.ExecuteReader())
            {
                while (cSqlReader.Read())
                {
                    // Each row is mapped by column name in SetRecord while the reader is
                    // positioned on it.
                    wTBLRecord = new TBLConsoleNotification(cSqlReader);
                    tblRecords.Add(wTBLRecord);
                }
            }
            // A select that matches nothing yields an empty array, not null.
            return tblRecords.ToArray();
        }

        #endregion 複数データ取得系

        #region ユニークデータ取得系

        /// <summary>
        /// ユニークデータ取得(DB)
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inPrimaryKey">情報通知情報管理ID</param>
        /// <returns></returns>
        public static TBLConsoleNotification GetTBLConsoleNotification(
            UCSDBConnectOwner         inUCSDBConnectOwner, 
            string             inPrimaryKey)
        {
            // The key passes through SetDBString and is formatted into c_UniqueSelect's
            // placeholder, so the WHERE clause compares C02000 with the converted key text. The
            // result is null when no row matches.
            return doGetTBLConsoleNotification(
                GetSQLCommand(string.Format(
                    c_UniqueSelect,SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        /// <summary>
        /// ユニークデータ取得(DB)
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inPrimaryKey">情報通知情報管理ID</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns></returns>
        public static TBLConsoleNotification GetTBLConsoleNotification(
            UCSDBConnectOwner         inUCSDBConnectOwner, 
            string             inPrimaryKey,
            int                       inCommandTimeout)
        {
            // Same key lookup as above, with inCommandTimeout passed to GetSQLCommand.
            return doGetTBLConsoleNotification(
                GetSQLCommand(string.Format(
                    c_UniqueSelect, SetDBString(inPrimaryKey)), 
                                        inUCSDBConnectOwner,
                                        inCommandTimeout));
        }

        /// <summary>
        /// ユニークデータ取得(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">情報通知情報管理ID</param>
        /// <returns></returns>
        public static TBLConsoleNotification GetTBLConsoleNotification(
            UCSDBTransactionOwner     inUCSDBTransactionOwner, 
            string             inPrimaryKey)
        {
            // Transaction variant of the key lookup, without a row lock.
            return doGetTBLConsoleNotification(
                GetSQLCommand(
                    string.Format(
                        c_UniqueSelect,
                        SetDBString(inPrimaryKey)),
                    inUCSDBTransactionOwner));
        }

        /// <summary>
        /// ユニークデータ取得(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">情報通知情報管理ID</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns></returns>
        public static TBLConsoleNotification GetTBLConsoleNotification(
            UCSDBTransactionOwner     inUCSDBTransactionOwner, 
            string             inPrimaryKey,
            int                       inCommandTimeout)
        {
            // Transaction variant of the key lookup, with an explicit timeout and without a row
            // lock.
            return doGetTBLConsoleNotification(
                GetSQLCommand(
                    string.Format(
                        c_UniqueSelect,
                        SetDBString(inPrimaryKey)),
                    inUCSDBTransactionOwner,
                    inCommandTimeout));
        }
 
        /// <summary>
        /// ユニークデータ取得(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">情報通知情報管理ID</param>
        /// <returns></returns>
        public static TBLConsoleNotification GetTBLConsoleNotificationWithLock(
            UCSDBTransactionOwner     inUCSDBTransactionOwner,
            string             inPrimaryKey)
        {
            // Uses c_UniqueSelectLock. Its UPDLOCK hint makes SQL Server take an update lock on
            // the matched row and hold it until the transaction ends. The lock variants take only
            // a transaction owner, so a read followed by Update in the same transaction keeps
            // other updaters from changing C02903 in between.
            return doGetTBLConsoleNotification(
                GetSQLCommand(
                    string.Format(
                        c_UniqueSelectLock, 
                        SetDBString(inPrimaryKey)), 
                    inUCSDBTransactionOwner));
        }

        /// <summary>
        /// ユニークデータ取得(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">情報通知情報管理ID</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns></returns>
        public static TBLConsoleNotification GetTBLConsoleNotificationWithLock(
            UCSDBTransactionOwner     inUCSDBTransactionOwner,
            string             inPrimaryKey,
            int                       inCommandTimeout)
        {
            // Locking lookup with an explicit timeout; the lock lasts the same as in the overload
            // above.
            return doGetTBLConsoleNotification(
                GetSQLCommand(
                    string.Format(
                        c_UniqueSelectLock, 
                        SetDBString(inPrimaryKey)), 
                    inUCSDBTransactionOwner,
                    inCommandTimeout));
        }
 
        /// <summary>
        /// ユニークデータ取得
        /// </summary>
        /// <param name="incmd">SqlCommand</param>
        /// <returns></returns>
        private static TBLConsoleNotification doGetTBLConsoleNotification(
            SqlCommand incmd)
        {
            // Only the first row is mapped. Any further rows with the same C02000 value are never
            // read.
            using (SqlDataReader sqlReader = incmd.ExecuteReader())
            {
                // No match gives null rather than an empty object, so callers must test the result
                // before using it.
                if (!sqlReader.HasRows)
                {
                    return null;
                }
                // Read moves to the first row. A false result is also treated as not found.
                if (! sqlReader.Read())
                {
                    return null;
                }
                // The instance is built while the reader is still open, before the using block
                // disposes it.
                return new TBLConsoleNotification(sqlReader);
            }
        }

        #endregion ユニークデータ取得系

        #region SqlDataReaderGet

        /// <summary>
        /// SqlDataReader取得
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inSelect">SQL文（Select項必須）</param>
        /// <returns></returns>
        public static SqlDataReader GetDataReader(
            UCSDBConnectOwner inUCSDBConnectOwner, 
            string inSelect)
        {
            // Returns an open reader without mapping it. The caller owns the reader and must
            // dispose it, and the connection stays busy with it until then.
            return GetSQLCommand(inSelect,
                      inUCSDBConnectOwner).ExecuteReader();
        }

        /// <summary>
        /// SqlDataReader取得
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inSelect">SQL文（Select項必須）</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns></returns>
        public static SqlDataReader GetDataReader(
            UCSDBConnectOwner inUCSDBConnectOwner, 
            string inSelect,
            int inCommandTimeout)
        {
            // Same as above, with inCommandTimeout applied to the command that produces the
            // reader.
            return GetSQLCommand(inSelect, 
                    inUCSDBConnectOwner, 
                    inCommandTimeout).ExecuteReader();
        }

        /// <summary>
        /// SqlDataReader取得
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inSelect">SQL文（Select項必須）</param>
        /// <returns></returns>
        public static SqlDataReader GetDataReader(
            UCSDBTransactionOwner   inUCSDBTransactionOwner, 
            string                  inSelect)
        {
            // Transaction variant. The returned reader must still be disposed by the caller before
            // the transaction owner runs another command on it.
            return GetSQLCommand(inSelect,
                    inUCSDBTransactionOwner).ExecuteReader();
        }

        /// <summary>
        /// SqlDataReader取得
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inSelect">SQL文（Select項必須）</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns></returns>
        public static SqlDataReader GetDataReader(
            UCSDBTransactionOwner inUCSDBTransactionOwner, 
            string                inSelect,
            int                   inCommandTimeout)
        {
            // Transaction variant with an explicit timeout. It returns an open reader that the
            // caller owns.
            return GetSQLCommand(inSelect, 
                    inUCSDBTransactionOwner, 
                    inCommandTimeout).ExecuteReader();
        }
        #endregion SqlDataReaderGet

        #region Insert

        /// <summary>
        /// Insert(DBConnection)
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Fills in the default timeout from TBLBaseOwner.CommandTimeout.
            Insert(inUCSDBConnectOwner, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Insert(DBConnection)
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            int UpCount;
            SqlCommand cmd;

            // InsertSQL runs while the command is being built. It stamps CreateTime and UpdateTime
            // with the current time before the statement executes.
            using (cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                // Server errors from ExecuteNonQuery propagate unchanged. The count check below
                // applies only when the statement itself completes.
                UpCount = cmd.ExecuteNonQuery();

                // Exactly one inserted row counts as success. Any other count raises
                // SQLNonQueryException, with the count in the message.
                if (UpCount == 1)
                {
                    return;
                }
                throw new SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
            }
        }

        /// <summary>
        /// Insert(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Fills in the default timeout from TBLBaseOwner.CommandTimeout for the transaction
            // variant.
            Insert(inUCSDBTransactionOwner, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Insert(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            int UpCount;
            SqlCommand cmd;

            // Same as the connection insert, but the command runs under the transaction owner. The
            // time stamps set by InsertSQL stay on the object whether or not the insert succeeds.
            using (cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                UpCount = cmd.ExecuteNonQuery();

                if (UpCount == 1)
                {
                    return;
                }
                throw new SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
            }
        }

        #endregion Insert

        #region Update
        /// <summary>
        /// Update(DBConnection)
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inUpCount">更新前レコードの更新回数</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            // inUpCount is the C02903 value the row must still hold. The one-argument Update uses
            // the object's own UpdateCount instead.
            Update(inUCSDBConnectOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Update(DBConnection)
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inUpCount">更新前レコードの更新回数</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            int UpCount;
            SqlCommand cmd;

            int WK_UpdateCount;
            UTCDateTime WK_UpdateTime;

            // Takes a snapshot of the version fields. UpdateSQL changes UpdateCount and UpdateTime
            // before the statement runs, and they must be put back if it fails.
            WK_UpdateCount = UpdateCount;
            // A new UTCDateTime built from the current value, so the snapshot does not refer to
            // the same instance as UpdateTime.
            WK_UpdateTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                // UpdateSQL raises UpdateCount by one and stamps UpdateTime with now. Example: an
                // object read with C02903 = 3 calls Update(owner), which passes 3. The statement
                // sets C02903 = 4 WHERE C02000 = its key AND C02903 = 3, and on success the object
                // holds 4.
                using (cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    UpCount = cmd.ExecuteNonQuery();

                    // Zero rows means the row was deleted or another writer already moved C02903
                    // past inUpCount. The fields are restored so the object again holds the count
                    // it had before the call.
                    if (UpCount != 1)
                    {
                        UpdateCount = WK_UpdateCount;
                        UpdateTime = WK_UpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
            }
            catch
            {
                // Also catches errors from GetSQLCommand and ExecuteNonQuery. The version fields
                // go back to the snapshot, and the bare throw rethrows the original exception with
                // its stack trace.
                UpdateCount = WK_UpdateCount;
                UpdateTime = WK_UpdateTime;
                throw;
            }

        }

        /// <summary>
        /// Update(DBConnection)
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the object's own UpdateCount as the expected version. That is the value last
            // read from C02T, or last written by a successful Update.
            Update(inUCSDBConnectOwner, UpdateCount);
        }

        /// <summary>
        /// Update(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">更新前レコードの更新回数</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            // Fills in the default timeout from TBLBaseOwner.CommandTimeout for the transaction
            // variant.
            Update(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Update(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">更新前レコードの更新回数</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int UpCount;
            SqlCommand cmd;

            int WK_UpdateCount;
            UTCDateTime WK_UpdateTime;

            WK_UpdateCount = UpdateCount;
            // Snapshot taken for the same reason as in the connection variant: UpdateSQL changes
            // both fields before execution.
            WK_UpdateTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                // Same optimistic version check as the connection overload. The WHERE clause
                // matches inUpCount, while the SET writes the UpdateCount that UpdateSQL has just
                // raised by one.
                using (cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    UpCount = cmd.ExecuteNonQuery();

                    // A count other than one leaves the object with the version it had before the
                    // call, so it matches the row it was read from.
                    if (UpCount != 1)
                    {
                        UpdateCount = WK_UpdateCount;
                        UpdateTime = WK_UpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
            }
            catch
            {
                // Restores on any failure, so the object still carries the version it started with
                // after an exception.
                UpdateCount = WK_UpdateCount;
                UpdateTime = WK_UpdateTime;
                throw;
            }

        }

        /// <summary>
        /// Update(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Passes the default timeout directly to the three-argument overload, together with
            // the object's own UpdateCount.
            Update(inUCSDBTransactionOwner, UpdateCount, TBLBaseOwner.CommandTimeout);
        }

        #endregion Update

        #region Delete

        /// <summary>
        /// Delete(DBConnection)
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inUpCount">更新前レコードの更新回数</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            // Fills in the default timeout from TBLBaseOwner.CommandTimeout.
            Delete(inUCSDBConnectOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Delete(DBConnection)
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inUpCount">更新前レコードの更新回数</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            int UpCount;
            SqlCommand cmd;
            
            // Deletes by key and version together. If inUpCount differs from the stored C02903, no
            // row matches and the call raises instead of removing a row that another writer has
            // changed. No fields are altered first, so unlike Update there is nothing to restore.
            using (cmd = GetSQLCommand("Delete from C02T where C02000 = " + SetDBString(ConsoleNotificaionID) + " and C02903 = " + SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
            {
                UpCount = cmd.ExecuteNonQuery();

                // Zero rows means the row is already gone or its version has moved on. Either case
                // raises SQLNonQueryException.
                if (UpCount == 1)
                {
                    return;
                }
                throw new SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
            }

        }

        /// <summary>
        /// Delete(DBConnection)
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the object's current UpdateCount as the expected version.
            Delete(inUCSDBConnectOwner, UpdateCount);
        }

        /// <summary>
        /// Delete(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">更新前レコードの更新回数</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            // Fills in the default timeout from TBLBaseOwner.CommandTimeout for the transaction
            // variant.
            Delete(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Delete(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">更新前レコードの更新回数</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int UpCount;
            SqlCommand cmd;

            // Same key-and-version delete as the connection variant, run under the transaction
            // owner.
            using (cmd = GetSQLCommand("Delete from C02T where C02000 = " + SetDBString(ConsoleNotificaionID) + " and C02903 = " + SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                UpCount = cmd.ExecuteNonQuery();

                if (UpCount == 1)
                {
                    return;
                }
                throw new SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
            }

        }

        /// <summary>
        /// Delete(DBTransaction)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the object's current UpdateCount as the expected version for the transaction
            // delete.
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TBLConsoleNotification()
        {
            // A new object gets a fresh key and empty or default values, ready to be filled and
            // passed to Insert.
            ClearRecord();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLConsoleNotification(SqlDataReader inSqlReader)
        {
            // Fills every property from the reader's current row. The reader must already have
            // been advanced with Read.
            SetRecord(inSqlReader);
        }
        #endregion コンストラクタ

        #region 基本メソッド

        /// <summary>
        /// SQL(Insert)作成
        /// </summary>
        /// <returns></returns>
        private string InsertSQL()
        {
            // CreateTime gets the current time, and UpdateTime's DateTime is set in place to the
            // same moment, so a newly inserted row has equal create and update stamps.
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;

            // The column list and the value list must stay in the same order. C02903 is written
            // from UpdateCount, which is 0 for an object from the default constructor.
            return "INSERT INTO C02T (" +
            "C02000," +
            "C02001," +
            "C02002," +
            "C02003," +
            "C02100," +
            "C02101," +
            "C02200," +
            "C02201," +
            "C02202," +
            "C02300," +
            "C02301," +
            "C02302," +
            "C02303," +
            "C02800," +
            "C02901," +
            "C02902," +
            "C02903) " +
            "VALUES (" +
            SetDBString(ConsoleNotificaionID) + "," +
            SetDBString(NodeID) + "," +
            SetDBString(NodeInstanceID) + "," +
            SetDBString(ConsoleID) + "," +
            SetDBString(NotificationRouteID) + "," +
            SetDBString(NotificationRouteCD) + "," +
            SetDBString(MailNotificationID) + "," +
            SetDBString(MailNotificationCD) + "," +
            SetDBBoolString(MailNotification) + "," +
            SetDBString(PhoneNotificationID) + "," +
            SetDBString(PhoneNotificationCD) + "," +
            SetDBInt((int)PhoneNotificationType) + "," + 
            SetDBString(PhoneIncidentID) + "," + 
            SetDBString(Information) + "," +
            SetDBUTCDateTime(CreateTime) + "," +
            SetDBUTCDateTime(UpdateTime) + "," +
            SetDBInt(UpdateCount) + ")";
        }

        /// <summary>
        /// SQL(Update)作成
        /// </summary>
        /// <param name="inUpCount">更新前レコードの更新回数</param>
        /// <returns></returns>
        private string UpdateSQL(int inUpCount)
        {
            // Raised before the SQL text is built, so the SET writes the new count while the WHERE
            // still names inUpCount. Update restores both fields if the statement does not change
            // exactly one row.
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;

            // C02000 is left out of the SET list because it is the key the WHERE clause matches
            // on. CreateTime is rewritten with the value the object already holds.
            return "UPDATE C02T SET " +
            "C02001=" + SetDBString(NodeID) + "," +
            "C02002=" + SetDBString(NodeInstanceID) + "," +
            "C02003=" + SetDBString(ConsoleID) + "," +
            "C02100=" + SetDBString(NotificationRouteID) + "," +
            "C02101=" + SetDBString(NotificationRouteCD) + "," +
            "C02200=" + SetDBString(MailNotificationID) + "," +
            "C02201=" + SetDBString(MailNotificationCD) + "," +
            "C02202=" + SetDBBoolString(MailNotification) + "," +
            "C02300=" + SetDBString(PhoneNotificationID) + "," +
            "C02301=" + SetDBString(PhoneNotificationCD) + "," +
            "C02302=" + SetDBInt((int)PhoneNotificationType) + "," + 
            "C02303=" + SetDBString(PhoneIncidentID) + "," + 
            "C02800=" + SetDBString(Information) + "," +
            "C02901=" + SetDBUTCDateTime(CreateTime) + "," +
            "C02902=" + SetDBUTCDateTime(UpdateTime) + "," +
            "C02903=" + SetDBInt(UpdateCount) +
            " WHERE C02000 = " + SetDBString(ConsoleNotificaionID) +
            " AND C02903 = " + SetDBInt(inUpCount);
        }

        /// <summary>
        /// レコードクリア
        /// </summary>
        private void ClearRecord()
        {
            // Each cleared record gets a new key from GUID.GetGUID. Insert writes this key to
            // C02000, and Update and Delete match on it.
            ConsoleNotificaionID = GUID.GetGUID();
            NodeID = string.Empty;
            NodeInstanceID = string.Empty;
            ConsoleID = string.Empty;
            NotificationRouteID = string.Empty;
            NotificationRouteCD = string.Empty;
            MailNotificationID = string.Empty;
            MailNotificationCD = string.Empty;
            // Mail notification starts switched on, while the string fields start empty.
            MailNotification = true;
            PhoneNotificationID = string.Empty;
            PhoneNotificationCD = string.Empty;
            // The phone notification type starts at None.
            PhoneNotificationType = PhoneNotificationTypeCode.None;
            PhoneIncidentID = string.Empty;
            Information = string.Empty;
            // Both time stamps start at InitialDateTime. InsertSQL replaces them when the row is
            // written.
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            // Version 0 is what Insert stores in C02903 for a new row.
            UpdateCount = 0;
        }

        /// <summary>
        /// レコードセット
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // The column names here must match those used in InsertSQL and UpdateSQL. Each raw
            // reader value passes through a DBSQLControl getter that converts it to the property's
            // type.
            ConsoleNotificaionID = DBSQLControl.GetDBString(inSqlReader["C02000"]);
            NodeID = DBSQLControl.GetDBString(inSqlReader["C02001"]);
            NodeInstanceID = DBSQLControl.GetDBString(inSqlReader["C02002"]);
            ConsoleID = DBSQLControl.GetDBString(inSqlReader["C02003"]);
            NotificationRouteID = DBSQLControl.GetDBString(inSqlReader["C02100"]);
            NotificationRouteCD = DBSQLControl.GetDBString(inSqlReader["C02101"]);
            MailNotificationID = DBSQLControl.GetDBString(inSqlReader["C02200"]);
            MailNotificationCD = DBSQLControl.GetDBString(inSqlReader["C02201"]);
            // C02202 is read with the bool-string getter, which pairs with SetDBBoolString on
            // write.
            MailNotification = DBSQLControl.GetDBBoolString(inSqlReader["C02202"]);
            PhoneNotificationID = DBSQLControl.GetDBString(inSqlReader["C02300"]);
            PhoneNotificationCD = DBSQLControl.GetDBString(inSqlReader["C02301"]);
            // The stored integer is cast to PhoneNotificationTypeCode without a range check, so a
            // number with no named member becomes an unnamed enum value.
            PhoneNotificationType = (PhoneNotificationTypeCode)DBSQLControl.GetDBInt(inSqlReader["C02302"]);
            PhoneIncidentID = DBSQLControl.GetDBString(inSqlReader["C02303"]);
            Information = DBSQLControl.GetDBString(inSqlReader["C02800"]);
            // Both time stamps come from the row, so a later Update rewrites C02901 with the value
            // read here.
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C02901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C02902"]);
            // The UpdateCount read from C02903 becomes the expected version for later Update or
            // Delete calls that omit inUpCount.
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["C02903"]);
        }

        #endregion 基本メソッド

        #region プロパティー

        #region 公開プロパティー
        /// <summary>情報通知情報管理ID(Read Only)</summary>
        public string ConsoleNotificaionID { get; protected set; }

        /// <summary>ホストID</summary>
        public string NodeID { get; set; }

        /// <summary>ホストインスタンスID</summary>
        public string NodeInstanceID { get; set; }

        /// <summary>コンソールID</summary>
        public string ConsoleID { get; set; }

        /// <summary>振り分け先ID</summary>
        public string NotificationRouteID { get; set; }

        /// <summary>振り分け先コード</summary>
        public string NotificationRouteCD { get; set; }

        /// <summary>メール通知ID</summary>
        public string MailNotificationID { get; set; }

        /// <summary>メール通知コード</summary>
        public string MailNotificationCD { get; set; }

        /// <summary>メール通知有無</summary>
        public bool MailNotification { get; set; }

        /// <summary>電話通知ID</summary>
        public string PhoneNotificationID { get; set; }

        /// <summary>電話通知コード</summary>
        public string PhoneNotificationCD { get; set; }

        /// <summary>電話通知区分</summary>
        public PhoneNotificationTypeCode PhoneNotificationType { get; set; }

        /// <summary>支店通知インシデント管理ID</summary>
        public string PhoneIncidentID { get; set; }

        /// <summary>情報</summary>
        private string Information { get; set; }

        /// <summary>作成日時（Read Only）</summary>
        public UTCDateTime CreateTime { get; private set; }

        /// <summary>更新日時（Read Only）</summary>
        public UTCDateTime UpdateTime { get; private set; }

        /// <summary>更新回数（Read Only）</summary>
        public int UpdateCount { get; private set; }

        #endregion 公開プロパティー
        #endregion プロパティー

        #region 拡張メソッド
        /// <summary>
        /// 複数データ取得(ページい)
        /// </summary>
        /// <param name="inSelect">SQL文(Select項必須)</param>
        /// <param name="inRowNumber">取得行数</param>
        /// <param name="inOffset">読込開始行</param>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <returns></returns>
        public static TBLConsoleNotification[] GetTBLConsoleNotificationPage(
            string inSelect, int inRowNumber, int inOffset,
            UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Fills in the default timeout from TBLBaseOwner.CommandTimeout.
            return GetTBLConsoleNotificationPage(inSelect, inRowNumber, inOffset, 
                inUCSDBConnectOwner, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// 複数データ取得(ページい)
        /// </summary>
        /// <param name="inSelect">SQL文(Select項必須)</param>
        /// <param name="inRowNumber">取得行数</param>
        /// <param name="inOffset">読込開始行</param>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns></returns>
        public static TBLConsoleNotification[] GetTBLConsoleNotificationPage(
            string inSelect, int inRowNumber, int inOffset,
            UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            List<TBLConsoleNotification> tblRecords = new List<TBLConsoleNotification>();

            // PageControl.GetPageControlSelectString builds the paged select from inSelect,
            // inRowNumber and inOffset. The caller's text must still return every column SetRecord
            // reads.
            using (SqlCommand cmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), 
                inUCSDBConnectOwner, inCommandTimeout))
            {
                // The command and the reader are both disposed when the page has been read or an
                // exception escapes.
                using (SqlDataReader cSqlReader = cmd.ExecuteReader())
                {
                    while (cSqlReader.Read())
                    {
                        // Rows map through the same constructor as full reads, so each page entry
                        // is a complete record with its own UpdateCount.
                        tblRecords.Add(new TBLConsoleNotification(cSqlReader));
                        cSqlReader.NextResult();
                    }
                }
            }
            // A page that matches no rows yields an empty array.
            return tblRecords.ToArray();
        }

        #endregion 拡張メソッド
    }
}
