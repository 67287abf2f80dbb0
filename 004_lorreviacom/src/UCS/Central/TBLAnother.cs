/*
 * Maps rows of table Z21T to objects and back: each instance holds one row's ID, code, FQDN, port,
 * creation and update times and update count. The static getters build a SqlCommand through
 * TBLBaseCommon.GetSQLCommand on either a connection or a transaction, then turn the reader's rows
 * into instances through the SqlDataReader constructor. The instance methods Insert, Update and
 * Delete build SQL text from the fields and require exactly one affected row, otherwise they throw
 * SQLNonQueryException. Update and Delete match on both Z21000 and the update count Z21903, so a
 * row whose Z21903 no longer equals the expected count is left untouched and the call fails. The
 * usual order is: read a row (with the lock variant inside a transaction if needed), change
 * AnotherCD, FQDN or Port, then call Update or Delete without an explicit count so the count that
 * was read is used.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 間接管理ヘッダー(Z21T)Tableクラス
    /// </summary>
    public class TBLAnother : TBLBaseCommon
    {
        /// <summary>
        /// Uniqueキー検索 SQL文
        /// </summary>
        private const string c_UniqueSelect = 
"Select * From Z21T Where Z21000 = {0}";
        /// <summary>
        /// Uniqueキー検索 Lock用 SQL文
        /// </summary>
        private const string c_UniqueSelectLock = 
"Select * From Z21T with (UPDLOCK) Where Z21000 = {0}";
        /// <summary>
        /// ディフォルトポート値
        /// </summary>
        private const int c_OldDefaultPortNumber = 2468;
        /// <summary>
        /// ディフォルトポート値
        /// </summary>
        private const int c_CurrentDefaultPortNumber = 80;
        /// <summary>
        /// 間接管理ＩＤプロパティ
        /// </summary>
        private string m_AnotherID;
        /// <summary>
        /// 間接管理コードプロパティ
        /// </summary>
        private string m_AnotherCD;
        /// <summary>
        /// ＦＱＤＮプロパティ
        /// </summary>
        private string m_FQDN;
        /// <summary>
        /// ポートプロパティ
        /// </summary>
        private int m_Port;
        /// <summary>
        /// レコード作成日時プロパティ
        /// </summary>
        private UTCDateTime m_CreateTime;
        /// <summary>
        /// レコード変更日時プロパティ
        /// </summary>
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// レコード変更回数プロパティ
        /// </summary>
        private int m_UpdateCount;
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す静的メソッド
        /// </summary>
        /// <param name="inSelect">検索条件</param>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        /// <returns>間接管理クラスの配列</returns>
        public static TBLAnother[] GetTBLAnothers(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // inSelect goes to GetSQLCommand the same way the full Select statements of the key
            // lookups do, so it must be a whole query; it must also return Z21T's columns, because
            // SetRecord reads them by name.
            return doGetTBLAnothers(TBLBaseCommon.GetSQLCommand(inSelect, inUCSDBConnectCommon));
        }
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す静的メソッド
        /// </summary>
        /// <param name="inSelect">検索条件</param>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        /// <param name="inCommandTimeout">コネクトコマンドのタイムアウト値</param>
        /// <returns>間接管理クラスの配列</returns>
        public static TBLAnother[] GetTBLAnothers(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            // Same as the overload above, but passes an explicit command timeout through to
            // GetSQLCommand.
            return doGetTBLAnothers(TBLBaseCommon.GetSQLCommand(inSelect, inUCSDBConnectCommon, inCommandTimeout));
        }
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す静的メソッド
        /// </summary>
        /// <param name="inSelect">検索条件</param>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        /// <returns>間接管理クラスの配列</returns>
        public static TBLAnother[] GetTBLAnothers(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            // Transaction overload, so the query runs inside the caller's transaction.
            return doGetTBLAnothers(TBLBaseCommon.GetSQLCommand(inSelect, inUCSDBTransactionCommon));
        }
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す静的メソッド
        /// </summary>
        /// <param name="inSelect">検索条件</param>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        /// <param name="inCommandTimeout">コネクトコマンドのタイムアウト値</param>
        /// <returns>間接管理クラスの配列</returns>
        public static TBLAnother[] GetTBLAnothers(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            return doGetTBLAnothers(TBLBaseCommon.GetSQLCommand(inSelect, inUCSDBTransactionCommon, inCommandTimeout));
        }
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す内部共通メソッド
        /// </summary>
        /// <param name="incmd">メソッドで生成したコマンドクラス</param>
        /// <returns>間接管理クラスの配列</returns>
        private static TBLAnother[] doGetTBLAnothers(SqlCommand incmd)
        {
            // Rows are collected in a list because their number is known only when the reader is
            // exhausted; a query with no rows yields an empty array, not null.
            var AnotherList = new List<TBLAnother>();
            // The reader is disposed when the loop ends, so each instance must be fully populated
            // by its constructor before the next Read.
            using (SqlDataReader dr = incmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    // The SqlDataReader constructor copies the current row's columns into the
                    // fields through SetRecord.
                    TBLAnother Another = new TBLAnother(dr);
                    AnotherList.Add(Another);
                }
            }
            return AnotherList.ToArray();
        }
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す静的メソッド
        /// </summary>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        /// <param name="inPrimaryKey">間接管理ＩＤ</param>
        /// <returns>間接管理クラスを返す</returns>
        public static TBLAnother GetTBLAnother(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey)
        {
            // The key is rendered with DBTableSQLBase.SetDBString and substituted for {0} in
            // c_UniqueSelect; the result is null when no row matches.
            return doGetTBLAnother(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelect,
                DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectCommon));
        }
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す静的メソッド
        /// </summary>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        /// <param name="inPrimaryKey">間接管理ＩＤ</param>
        /// <param name="inCommandTimeout">コネクトコマンドのタイムアウト値</param>
        /// <returns>間接管理クラスを返す</returns>
        public static TBLAnother GetTBLAnother(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey, int inCommandTimeout)
        {
            // Same key lookup with an explicit command timeout.
            return doGetTBLAnother(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelect,
                DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectCommon, inCommandTimeout));
        }
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す静的メソッド
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        /// <param name="inPrimaryKey">間接管理ＩＤ</param>
        /// <returns>間接管理クラスを返す</returns>
        public static TBLAnother GetTBLAnother(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
        {
            // Key lookup run inside the caller's transaction.
            return doGetTBLAnother(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelect,
                DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon));
        }
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す静的メソッド
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        /// <param name="inPrimaryKey">間接管理ＩＤ</param>
        /// <param name="inCommandTimeout">コネクトコマンドのタイムアウト値</param>
        /// <returns>間接管理クラスを返す</returns>
        public static TBLAnother GetTBLAnother(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLAnother(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelect,
                DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon, inCommandTimeout));
        }
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す静的メソッド(ロック付き)
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        /// <param name="inPrimaryKey">間接管理ＩＤ</param>
        /// <returns>間接管理クラスを返す</returns>
        public static TBLAnother GetTBLAnotherWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
        {
            // c_UniqueSelectLock adds the SQL Server UPDLOCK hint, which holds an update lock on
            // the row read until the transaction ends, which is why the lock variants take only a
            // transaction. Reading and then calling Update on the same transaction keeps other
            // writers from changing the row between the two steps.
            return doGetTBLAnother(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelectLock,
                DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon));
        }
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す静的メソッド(ロック付き)
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        /// <param name="inPrimaryKey">間接管理ＩＤ</param>
        /// <param name="inCommandTimeout">コネクトコマンドのタイムアウト値</param>
        /// <returns>間接管理クラスを返す</returns>
        public static TBLAnother GetTBLAnotherWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLAnother(TBLBaseCommon.GetSQLCommand(string.Format(c_UniqueSelectLock,
                DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionCommon, inCommandTimeout));
        }
        /// <summary>
        /// 間接管理分割テーブル(Z21T)を検索して返す静的メソッド
        /// </summary>
        /// <param name="incmd">メソッドで生成したコマンドクラス</param>
        /// <returns>間接管理クラスを返す</returns>
        private static TBLAnother doGetTBLAnother(SqlCommand incmd)
        {
            // Returns null when the result set is empty or Read fails; only the first row becomes
            // an instance and any further rows are left unread.
            using (SqlDataReader dr = incmd.ExecuteReader())
            {
                if (!dr.HasRows)
                    return null;
                else
                {
                    if (!dr.Read())
                        return null;
                    else
                    {
                        TBLAnother Another = new TBLAnother(dr);
                        return Another;
                    }
                }
            }
        }
        /// <summary>
        /// レコードを挿入するメソッド
        /// </summary>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        public void Insert(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Uses the base class's CommandTimeout as the default timeout.
            Insert(inUCSDBConnectCommon, CommandTimeout);
        }
        /// <summary>
        /// レコードを挿入するメソッド
        /// </summary>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        /// <param name="inCommandTimeout">コネクトコマンドのタイムアウト値</param>
        public void Insert(UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            // InsertSQL is evaluated first and sets m_CreateTime and m_UpdateTime to the current
            // time before the statement is sent.
            using (SqlCommand incmd = TBLBaseCommon.GetSQLCommand(InsertSQL(), inUCSDBConnectCommon, inCommandTimeout))
            {
                int UpCount = incmd.ExecuteNonQuery();
                // ExecuteNonQuery returns the number of affected rows; any value other than
                // exactly one is reported as SQLNonQueryException, with the count in the message.
                if (UpCount == 1)
                    return;
                throw new SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
            }
        }
        /// <summary>
        /// レコードを挿入するメソッド
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            Insert(inUCSDBTransactionCommon, CommandTimeout);
        }
        /// <summary>
        /// レコードを挿入するメソッド
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        /// <param name="inCommandTimeout">コネクトコマンドのタイムアウト値</param>
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            // Transaction version with the same exactly-one-row rule.
            using (SqlCommand incmd = TBLBaseCommon.GetSQLCommand(InsertSQL(), inUCSDBTransactionCommon, inCommandTimeout))
            {
                int UpCount = incmd.ExecuteNonQuery();
                if (UpCount == 1)
                    return;
                throw new SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
            }
        }
        /// <summary>
        /// In内のレコード変更回数をセットして、m_UpdateCountのレコードを変
        /// 更するメソッド
        /// </summary>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        /// <param name="inUpCount">In内のレコード変更回数</param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
        {
            // inUpCount is the Z21903 value the row is expected to hold in the database; the
            // default timeout is CommandTimeout.
            Update(inUCSDBConnectCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// In内のレコード変更回数をセットして、m_UpdateCountのレコードを変更するメソッド
        /// </summary>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        /// <param name="inUpCount">In内のレコード変更回数</param>
        /// <param name="inCommandTimeout">コネクトコマンドのタイムアウト値</param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
        {
            // The count and update time are saved before UpdateSQL changes them, so they can be
            // put back if the statement fails.
            int KeepUpdateCount = m_UpdateCount;
            UTCDateTime KeepUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                // UpdateSQL increments m_UpdateCount and stamps m_UpdateTime before the command
                // runs. Example: for a row read with Z21903 = 3 and updated with inUpCount 3, the
                // statement sends SET Z21903=4 ... WHERE Z21000 = id and Z21903 = 3, and
                // m_UpdateCount is 4 after success.
                using (SqlCommand incmd = TBLBaseCommon.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectCommon, inCommandTimeout))
                {
                    int UpCount = incmd.ExecuteNonQuery();
                    // Zero rows means no row with this ID still has count inUpCount, because it
                    // was deleted or updated elsewhere; the fields are restored and the error is
                    // raised.
                    if (UpCount != 1)
                    {
                        m_UpdateCount = KeepUpdateCount;
                        m_UpdateTime = KeepUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
            }
            catch
            {
                // Any exception, whether thrown just above or raised by the database, restores the
                // saved count and time before rethrowing. The object therefore keeps its pre-call
                // count and can be retried with the same expected value.
                m_UpdateCount = KeepUpdateCount;
                m_UpdateTime = KeepUpdateTime;
                throw;
            }
        }
        /// <summary>
        /// m_UpdateCountのレコードを変更するメソッド
        /// </summary>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Uses the count currently held: the value read from the row, or the value left by the
            // last successful Update.
            Update(inUCSDBConnectCommon, m_UpdateCount); ;
        }
        /// <summary>
        /// In内のレコード変更回数をセットして、m_UpdateCountのレコードを変更するメソッド
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        /// <param name="inUpCount">In内のレコード変更回数</param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            // Transaction overload with the default timeout.
            Update(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// In内のレコード変更回数をセットして、m_UpdateCountのレコードを変更するメソッド
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        /// <param name="inUpCount">In内のレコード変更回数</param>
        /// <param name="inCommandTimeout">コネクトコマンドのタイムアウト値</param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            // Same save, increment and restore sequence as the connection version above.
            int KeepUpdateCount = m_UpdateCount;
            UTCDateTime KeepUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand incmd = TBLBaseCommon.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionCommon, inCommandTimeout))
                {
                    int UpCount = incmd.ExecuteNonQuery();
                    if (UpCount != 1)
                    {
                        m_UpdateCount = KeepUpdateCount;
                        m_UpdateTime = KeepUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = KeepUpdateCount;
                m_UpdateTime = KeepUpdateTime;
                throw;
            }
        }
        /// <summary>
        /// m_UpdateCountのレコードを変更するメソッド
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            // Passes the held count, like the connection overload without a count.
            Update(inUCSDBTransactionCommon, m_UpdateCount, CommandTimeout);
        }
        /// <summary>
        /// m_UpdateCountのレコードを削除するメソッド
        /// </summary>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        /// <param name="inUpCount">In内のレコード変更回数</param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
        {
            // Delete changes no field; like Update, it matches both Z21000 and Z21903 = inUpCount,
            // so the row is removed only while its count is unchanged.
            Delete(inUCSDBConnectCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// m_UpdateCountのレコードを削除するメソッド
        /// </summary>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        /// <param name="inUpCount">In内のレコード変更回数</param>
        /// <param name="inCommandTimeout">コネクトコマンドのタイムアウト値</param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
        {
            // With the overloads that take no count, inUpCount is m_UpdateCount, the value read or
            // left by the last Update.
            using (SqlCommand incmd = TBLBaseCommon.GetSQLCommand("Delete from Z21T where Z21000 = "
                + DBTableSQLBase.SetDBString(m_AnotherID) + " and Z21903 = " + DBTableSQLBase.SetDBInt(inUpCount),
                inUCSDBConnectCommon, inCommandTimeout))
            {
                int UpCount = incmd.ExecuteNonQuery();
                // Zero rows, because the row was already deleted or its count changed, raises
                // SQLNonQueryException.
                if (UpCount == 1)
                    return;
                throw new SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
            }
        }
        /// <summary>
        /// m_UpdateCountのレコードを削除するメソッド
        /// </summary>
        /// <param name="inUCSDBConnectCommon">コネクトクラス</param>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Deletes using the held count as the expected Z21903.
            Delete(inUCSDBConnectCommon, m_UpdateCount);
        }
        /// <summary>
        /// m_UpdateCountのレコードを削除するメソッド
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        /// <param name="inUpCount">In内のレコード変更回数</param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            Delete(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// m_UpdateCountのレコードを削除するメソッド
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        /// <param name="inUpCount">In内のレコード変更回数</param>
        /// <param name="inCommandTimeout">コネクトコマンドのタイムアウト値</param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            // Transaction version of the same conditional delete.
            using (SqlCommand incmd = TBLBaseCommon.GetSQLCommand("Delete from Z21T where Z21000 = "
                + DBTableSQLBase.SetDBString(m_AnotherID) + " and Z21903 = " + DBTableSQLBase.SetDBInt(inUpCount),
                inUCSDBTransactionCommon, inCommandTimeout))
            {
                int UpCount = incmd.ExecuteNonQuery();
                if (UpCount == 1)
                    return;
                throw new SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
            }
        }
        /// <summary>
        /// m_UpdateCountのレコードを削除するメソッド
        /// </summary>
        /// <param name="inUCSDBTransactionCommon">トランザクションクラス</param>
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            Delete(inUCSDBTransactionCommon, m_UpdateCount);
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TBLAnother()
            : base()
        {
            // A new instance gets an ID from GUID.GetGUID, an empty code and FQDN, port 80 and
            // count 0, ready for Insert.
            ClearRecord();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">sql文を実行するクラス</param>
        public TBLAnother(SqlDataReader inSqlReader)
            : base()
        {
            // Fills the fields from the reader's current row, so the caller must already have
            // called Read.
            SetRecord(inSqlReader);
        }
        /// <summary>
        /// insert文を作成するメソッド
        /// </summary>
        /// <returns>insert文の文字列</returns>
        private string InsertSQL()
        {
            // The creation time is set to now on every call and the update time is copied from it,
            // so a newly inserted row starts with equal creation and update times.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            // Columns in order: Z21000 ID, Z21001 code, Z21101 FQDN via
            // SetDBBase64ExtensionString, Z21102 port, Z21901 and Z21902 times, Z21903 count.
            // SetRecord reads the same columns back, so the two must stay in step.
            return "insert into Z21T (Z21000,Z21001,Z21101,Z21102,Z21901,Z21902,Z21903) values ("
                + DBTableSQLBase.SetDBString(m_AnotherID) + "," + DBTableSQLBase.SetDBString(m_AnotherCD) + ","
                + DBTableSQLBase.SetDBBase64ExtensionString(m_FQDN) + "," + DBTableSQLBase.SetDBInt(m_Port) + ","
                + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime)
                + "," + DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
        }
        /// <summary>
        /// update文を作成するメソッド
        /// </summary>
        /// <param name="inUpCount">In内のレコード変更回数</param>
        /// <returns>update文を返す</returns>
        private string UpdateSQL(int inUpCount)
        {
            // The count and time are changed here, not in Update, so the new values go into the
            // SET clause while the WHERE clause still uses inUpCount, the expected old value.
            // Z21000 itself is never changed by an update.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return "UPDATE Z21T SET Z21001=" + DBTableSQLBase.SetDBString(m_AnotherCD) + ",Z21101="
                + DBTableSQLBase.SetDBBase64ExtensionString(m_FQDN) + ",Z21102=" + DBTableSQLBase.SetDBInt(m_Port) + ",Z21901="
                + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ",Z21902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime)
                + ",Z21903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) + " WHERE Z21000 = " + DBTableSQLBase.SetDBString(m_AnotherID)
                + " and   Z21903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }
        /// <summary>
        /// フィールドを消すメソッド
        /// </summary>
        private void ClearRecord()
        {
            // The ID is set only here or in SetRecord; AnotherID has no setter.
            m_AnotherID = GUID.GetGUID();
            m_AnotherCD = string.Empty;
            m_FQDN = string.Empty;
            // New records default to port 80.
            m_Port = c_CurrentDefaultPortNumber;
            // Both times hold UTCDateTime.InitialDateTime until InsertSQL stamps them.
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }
        /// <summary>
        /// sql文を実行するクラス、結果をクラス変数置くメソッド
        /// </summary>
        /// <param name="inSqlReader">sql文を実行するクラス</param>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // The column names must match those written by InsertSQL and UpdateSQL; FQDN is read
            // with the Base64-extension getter that pairs with the setter used on write.
            m_AnotherID = DBSQLControl.GetDBString(inSqlReader["Z21000"]);
            m_AnotherCD = DBSQLControl.GetDBString(inSqlReader["Z21001"]);
            m_FQDN = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["Z21101"]);
            m_Port = DBSQLControl.GetDBInt(inSqlReader["Z21102"]);
            // A stored port of 2468 is replaced by 80 on load, so callers see 80 and the next
            // Update writes 80 back; other values pass through unchanged.
            if (m_Port == c_OldDefaultPortNumber)
            {
                m_Port = c_CurrentDefaultPortNumber;
            }
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z21901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z21902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["Z21903"]);
        }
        /// <summary>
        /// 間接管理ＩＤプロパティ
        /// </summary>
        public string AnotherID
        {
            // Read-only: the ID is the key that Update and Delete use in their WHERE clause.
            get { return m_AnotherID; }
        }
        /// <summary>
        /// 間接管理コードプロパティ
        /// </summary>
        public string AnotherCD
        {
            // Setters change only the in-memory value; nothing reaches the table until Insert or
            // Update.
            set { m_AnotherCD = value; }
            get { return m_AnotherCD; }
        }
        /// <summary>
        /// ＦＱＤＮプロパティ
        /// </summary>
        public string FQDN
        {
            set { m_FQDN = value; }
            get { return m_FQDN; }
        }
        /// <summary>
        /// ポートプロパティ
        /// </summary>
        public int Port
        {
            set { m_Port = value; }
            get { return m_Port; }
        }
        /// <summary>
        /// レコード作成日時プロパティ
        /// </summary>
        public UTCDateTime CreateTime
        {
            // Set by InsertSQL or loaded from the row; callers can only read it.
            get { return m_CreateTime; }
        }
        /// <summary>
        /// レコード変更日時プロパティ
        /// </summary>
        public UTCDateTime UpdateTime
        {
            get { return m_UpdateTime; }
        }
        /// <summary>
        /// レコード変更回数プロパティ
        /// </summary>
        public int UpdateCount
        {
            // The value that Update and Delete use by default as the expected Z21903.
            get { return m_UpdateCount; }
        }
    }
}
