/*
 * Maps rows of table C99T to objects and back; each row holds a message code, an enable flag, and
 * a subject and body keyed by a GUID string. Static methods run SELECT text and turn each row into
 * an instance through the SqlDataReader constructor. Insert, Update and Delete write an instance
 * out through GetSQLCommand, over either a connection owner or a transaction owner. Subject and
 * Body share column C99301 as one Base64Extension string. Update and Delete use C99903 as an
 * optimistic concurrency counter and throw SQLNonQueryException unless exactly one row changed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Security.Cryptography;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    #region Generated
    #region Entry

    /// <summary>
    /// TMessageCustomize
    /// </summary>
    public class TBLMessageCustomize : TBLBaseOwner
    {
        #region Constant

        /// <summary>
        /// ](C99000)でのUnique検索のSQL文 {0}
        /// </summary>
        private const String c_UniqueSelect = "Select * From C99T Where C99000 = {0}";
        /// <summary>
        /// ](C99000)でのUnique検索のSQL文（ロック付き）{0}
        /// </summary>
        private const String c_UniqueSelectLock = "Select * From C99T with (UPDLOCK) Where C99000 = {0}";

        #endregion

        #region GetTable
        #region GetTable with SQL Command

        /// <summary>
        /// C99T一覧を取得
        /// </summary>
        /// <param name="inSelect">
        /// Select文V(where句含む)
        /// </param>
        /// <param name="inUCSDBConnectOwner">
        /// Select実行用DB
        /// </param>
        /// <returns>
        /// 実行結果 該当データなしの場合 要素数0の配列を返却
        /// </returns>
        public static TBLMessageCustomize[] GetTBLMessageCustomizes(String inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // inSelect is run as given, so it must return every C99T column SetRecord reads. The
            // four list overloads differ only in owner type and timeout.
            return doGetTBLMessageCustomizes(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        /// <summary>
        /// C99T一覧を取得
        /// </summary>
        /// <param name="inSelect">
        /// Select文V(where句含む)
        /// </param>
        /// <param name="inUCSDBConnectOwner">
        /// Select実行用DB
        /// </param>
        /// <param name="inCommandTimeout">
        /// CommandTimeoutのセット時間
        /// </param>
        /// <returns>
        /// 実行結果 該当データなしの場合 要素数0の配列を返却
        /// </returns>
        public static TBLMessageCustomize[] GetTBLMessageCustomizes(String inSelect, UCSDBConnectOwner inUCSDBConnectOwner, Int32 inCommandTimeout)
        {
            // Timeout variant; the timeout is applied to the command built by GetSQLCommand.
            return doGetTBLMessageCustomizes(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// C99T一覧を取得
        /// </summary>
        /// <param name="inSelect">
        /// Select文V(where句含む)
        /// </param>
        /// <param name="inUCSDBTransactionOwner">
        /// Select実行用DB
        /// </param>
        /// <returns>
        /// 実行結果 該当データなしの場合 要素数0の配列を返却
        /// </returns>
        public static TBLMessageCustomize[] GetTBLMessageCustomizes(String inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Same as the connection overload, except that the command is built from the
            // transaction owner.
            return doGetTBLMessageCustomizes(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        /// <summary>
        /// C99T一覧を取得
        /// </summary>
        /// <param name="inSelect">
        /// Select文V(where句含む)
        /// </param>
        /// <param name="inUCSDBTransactionOwner">
        /// Select実行用DB
        /// </param>
        /// <param name="inCommandTimeout">
        /// CommandTimeoutのセット時間
        /// </param>
        /// <returns>
        /// 実行結果 該当データなしの場合 要素数0の配列を返却
        /// </returns>
        public static TBLMessageCustomize[] GetTBLMessageCustomizes(String inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inCommandTimeout)
        {
            return doGetTBLMessageCustomizes(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// C99T一覧取得の実処理
        /// </summary>
        /// <param name="incmd">実行するSqlCommand</param>
        /// <returns>取得したC99Tの行の配列</returns>
        private static TBLMessageCustomize[] doGetTBLMessageCustomizes(SqlCommand incmd)
        {
            // Every row becomes an instance through the reader constructor, and the reader is
            // disposed when the loop ends. No rows gives a zero-length array, never null.
            List<TBLMessageCustomize> cols = new List<TBLMessageCustomize>();
            using (SqlDataReader selectSqlReader = incmd.ExecuteReader())
            {
                while (selectSqlReader.Read())
                {
                    TBLMessageCustomize Record = new TBLMessageCustomize(selectSqlReader);
                    cols.Add(Record);
                }
            }
            return cols.ToArray();
        }


        #endregion
        #region GetTable One

        /// <summary>
        /// C99Tを一行取得
        /// </summary>
        /// <param name="inUCSDBConnectOwner"></param>
        /// <param name="inPrimaryKey">](C99000)の値</param>
        /// <returns>取得したC99Tの行,該当データなしの場合 null</returns>
        public static TBLMessageCustomize GetTBLMessageCustomize(UCSDBConnectOwner inUCSDBConnectOwner, String inPrimaryKey)
        {
            // Looks up one row by C99000 and returns it, or null when no row has that key.
            return doGetTBLMessageCustomize(GetSQLCommand(String.Format(c_UniqueSelect,
                                                                        DBTableSQLBase.SetDBString(inPrimaryKey)),
                                                          inUCSDBConnectOwner));
        }

        /// <summary>
        /// C99Tを一行取得
        /// </summary>
        /// <param name="inUCSDBConnectOwner"></param>
        /// <param name="inPrimaryKey">](C99000)の値</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        /// <returns>取得したC99Tの行,該当データなしの場合 null</returns>
        public static TBLMessageCustomize GetTBLMessageCustomize(UCSDBConnectOwner inUCSDBConnectOwner, String inPrimaryKey, Int32 inCommandTimeout)
        {
            // Timeout variant of the lookup; the key is formatted with SetDBString as in every
            // other single-row query.
            return doGetTBLMessageCustomize(GetSQLCommand(String.Format(c_UniqueSelect,
                                                                        DBTableSQLBase.SetDBString(inPrimaryKey)),
                                                          inUCSDBConnectOwner,
                                                          inCommandTimeout));
        }

        /// <summary>
        /// C99Tを一行取得
        /// </summary>
        /// <param name="inUCSDBTransactionOwner"></param>
        /// <param name="inPrimaryKey">](C99000)の値</param>
        /// <returns>取得したC99Tの行,該当データなしの場合 null</returns>
        public static TBLMessageCustomize GetTBLMessageCustomize(UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey)
        {
            return doGetTBLMessageCustomize(GetSQLCommand(String.Format(c_UniqueSelect,
                                                                        DBTableSQLBase.SetDBString(inPrimaryKey)),
                                                          inUCSDBTransactionOwner));
        }

        /// <summary>
        /// C99Tを一行取得
        /// </summary>
        /// <param name="inUCSDBTransactionOwner"></param>
        /// <param name="inPrimaryKey">](C99000)の値</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        /// <returns>取得したC99Tの行,該当データなしの場合 null</returns>
        public static TBLMessageCustomize GetTBLMessageCustomize(UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey, Int32 inCommandTimeout)
        {
            return doGetTBLMessageCustomize(GetSQLCommand(String.Format(c_UniqueSelect,
                                                                              DBTableSQLBase.SetDBString(inPrimaryKey)),
                                                                inUCSDBTransactionOwner,
                                                                inCommandTimeout));
        }

        /// <summary>
        /// C99Tを一行取得(ロック付き)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner"></param>
        /// <param name="inPrimaryKey">](C99000)の値</param>
        /// <returns>取得したC99Tの行,該当データなしの場合 null</returns>
        public static TBLMessageCustomize GetTBLMessageCustomizeWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey)
        {
            // Same lookup, but the row stays update-locked for the rest of the caller's
            // transaction. Another caller using this method on the same key waits for that
            // transaction to end, rather than reading alongside it.
            return doGetTBLMessageCustomize(GetSQLCommand(String.Format(c_UniqueSelectLock,
                                                                        DBTableSQLBase.SetDBString(inPrimaryKey)),
                                                          inUCSDBTransactionOwner));
        }

        /// <summary>
        /// C99Tを一行取得(ロック付き)
        /// </summary>
        /// <param name="inUCSDBTransactionOwner"></param>
        /// <param name="inPrimaryKey">](C99000)の値</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        /// <returns>取得したC99Tの行,該当データなしの場合 null</returns>
        public static TBLMessageCustomize GetTBLMessageCustomizeWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey, Int32 inCommandTimeout)
        {
            // Timeout variant of the locked lookup.
            return doGetTBLMessageCustomize(GetSQLCommand(String.Format(c_UniqueSelectLock,
                                                                              DBTableSQLBase.SetDBString(inPrimaryKey)),
                                                                inUCSDBTransactionOwner,
                                                                inCommandTimeout));
        }


        /// <summary>
        /// C99Tを一行取得の実処理
        /// </summary>
        /// <param name="incmd">実行するSqlCommand</param>
        /// <returns>取得したC99Tの行,該当データなしの場合 null</returns>
        private static TBLMessageCustomize doGetTBLMessageCustomize(SqlCommand incmd)
        {
            using (SqlDataReader selectSqlReader = incmd.ExecuteReader())
            {
                // Both checks return null: HasRows covers an empty result, and a failing Read
                // covers a reader that cannot advance. Only the first row is turned into an
                // instance; any further rows are not read.
                if (selectSqlReader.HasRows == false)
                {
                    return null;
                }
                if (selectSqlReader.Read() == false)
                {
                    return null;
                }
                return new TBLMessageCustomize(selectSqlReader);
            }
        }


        #endregion
        #region GetDataReader
        /// <summary>
        /// SELECT文を発行し、C99Tから情報記録データベースを取得
        /// </summary>
        /// <param name="inUCSDBConnectOwner">Select用DB</param>
        /// <param name="inSelect">Select文</param>
        /// <returns>C99Tテーブル直接参照用のDataReader</returns>
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, String inSelect)
        {
            // The caller owns the returned open reader and must close or dispose it, since it
            // keeps the connection busy until then.
            return GetSQLCommand(inSelect, inUCSDBConnectOwner).ExecuteReader();
        }

        /// <summary>
        /// SELECT文を発行し、C99Tから情報記録データベースを取得
        /// </summary>
        /// <param name="inUCSDBConnectOwner">Select用DB</param>
        /// <param name="inSelect">Select文</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        /// <returns>C99Tテーブル直接参照用のDataReader</returns>
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, String inSelect, Int32 inCommandTimeout)
        {
            // Timeout variant; the returned reader is likewise the caller's to close.
            return GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout).ExecuteReader();
        }

        /// <summary>
        /// SELECT文を発行し、C99Tから情報記録データベースを取得
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">Select用DB</param>
        /// <param name="inSelect">Select文</param>
        /// <returns>C99Tテーブル直接参照用のDataReader</returns>
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, String inSelect)
        {
            // Transaction-owner variant; as above, the open reader is returned to the caller.
            return GetSQLCommand(inSelect, inUCSDBTransactionOwner).ExecuteReader();
        }

        /// <summary>
        /// SELECT文を発行し、C99Tから情報記録データベースを取得
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">Select用DB</param>
        /// <param name="inSelect">Select文</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        /// <returns>C99Tテーブル直接参照用のDataReader</returns>
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, String inSelect, Int32 inCommandTimeout)
        {
            return GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout).ExecuteReader();
        }

        #endregion
        #endregion

        #region Insert
        /// <summary>
        /// C99Tにこのクラス内のデータを格納する
        /// </summary>
        /// <param name="inUCSDBConnectOwner">DB</param>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the default CommandTimeout. UpdateCount is inserted as currently held, which is
            // 0 for an instance built by the default constructor.
            Insert(inUCSDBConnectOwner, CommandTimeout);
        }
        /// <summary>
        /// C99Tにこのクラス内のデータを格納する
        /// </summary>
        /// <param name="inUCSDBConnectOwner">DB</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inCommandTimeout)
        {
            // InsertSQL stamps CreateTime and UpdateTime before the command runs, so the instance
            // keeps those times even if the insert then fails. Any result other than exactly one
            // affected row becomes SQLNonQueryException.
            using (SqlCommand insertSqlCmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                Int32 effectRowCount = insertSqlCmd.ExecuteNonQuery();
                if (effectRowCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + effectRowCount.ToString());
                }
            }
        }

        /// <summary>
        /// C99Tにこのクラス内のデータを格納する
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">DB</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        /// <summary>
        /// C99Tにこのクラス内のデータを格納する
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">DB</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inCommandTimeout)
        {
            // Same steps as the connection-owner Insert: the times are stamped first, and any
            // count other than one throws.
            using (SqlCommand insertSqlCmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                Int32 effectRowCount = insertSqlCmd.ExecuteNonQuery();
                if (effectRowCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + effectRowCount.ToString());
                }
            }
        }


        /// <summary>
        /// [コンソール配布状況表示ContollerからのContoller対応:TBLMessageCustomize]
        /// C99002(配信状況)、C99201(処理メッセージ)、C99902(UpdateDateTime)、C99903(UpdateCount)を更新する
        /// </summary>
        /// <param name="inUCSDBConnectOwner"></param>
        /// <param name="inMessageCustomizeID">C99000</param>
        /// <param name="inConsoleStatusType">配信状況</param>
        /// <param name="inRemarks">処理メッセージ</param>
        public static void StatusUpdate(UCSDBConnectOwner inUCSDBConnectOwner, String inMessageCustomizeID,
                                        ConsoleStatusTypeCode inConsoleStatusType, String inRemarks)
        {
            // Updates the row by ID alone, without the C99903 check used by Update, and increments
            // C99903 in SQL; the remarks are stored Base64Extension-encoded. Instances loaded
            // earlier then hold an outdated UpdateCount, so their later Update or Delete with that
            // count affects no row and throws.
            using (SqlCommand updateSqlCmd = GetSQLCommand(String.Format(
                "UPDATE C99T SET C99002={0}, C99201={1}, C99902={2}, C99903=C99903+1 WHERE C99000={3}",
                ((Int32)inConsoleStatusType).ToString(),
                DBTableSQLBase.SetDBBase64ExtensionString(inRemarks),
                DBTableSQLBase.SetDBUTCDateTime(UTCDateTime.NowDateTime),
                DBTableSQLBase.SetDBString(inMessageCustomizeID)), inUCSDBConnectOwner))
            {
                Int32 effectRowCount = updateSqlCmd.ExecuteNonQuery();
                if (effectRowCount != 1)
                {
                    throw new SQLNonQueryException("StatusUpdate Error UpdateCount=" + effectRowCount.ToString());
                }
            }
        }

        #endregion
        #region Update
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ更新する
        /// </summary>
        /// <param name="inUCSDBConnectOwner">DB</param>
        /// <param name="inUpCount">同一か否かをチェックする為の検索時の更新回数</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount)
        {
            // Default-timeout overload; inUpCount is the C99903 value the caller expects the row
            // still to have.
            Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ更新する
        /// </summary>
        /// <param name="inUCSDBConnectOwner">DB</param>
        /// <param name="inUpCount">同一か否かをチェックする為の検索時の更新回数</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            // UpdateSQL increments UpdateCount and replaces UpdateTime before the command runs, so
            // the old values are saved here and put back on every failure path. Example: an
            // instance loaded with count 3 writes 4 where C99903 = 3. If another writer has
            // already made it 4, no row matches, the count goes back to 3 and the call throws.
            Int32 OldUpCount = UpdateCount;
            // The old time is copied into a separate UTCDateTime, so the restored value does not
            // share an object with whatever UpdateTime holds later.
            UTCDateTime OldUpTime = new UTCDateTime(UpdateTime.DateTime);
            try
            {
                using (SqlCommand updateSqlCmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    // Zero rows means the key is gone or C99903 no longer equals inUpCount; either
                    // way the call fails instead of overwriting the other change.
                    Int32 effectRowCount = updateSqlCmd.ExecuteNonQuery();
                    if (effectRowCount != 1)
                    {
                        UpdateCount = OldUpCount;
                        UpdateTime = OldUpTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + effectRowCount.ToString());
                    }
                }
            }
            catch
            {
                UpdateCount = OldUpCount;
                UpdateTime = OldUpTime;
                throw;
            }
        }
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ更新する
        /// </summary>
        /// <param name="inUCSDBConnectOwner">DB</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Passes the instance's own UpdateCount as the expected count: the value read from
            // C99T or left by the last successful Update.
            Update(inUCSDBConnectOwner, UpdateCount);
        }
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ更新する
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">DB</param>
        /// <param name="inUpCount">同一か否かをチェックする為の検索時の更新回数</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ更新する
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">DB</param>
        /// <param name="inUpCount">同一か否かをチェックする為の検索時の更新回数</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            // Same sequence as the connection-owner Update. If the owner's transaction is rolled
            // back after a successful call, the instance still holds the incremented count and new
            // time.
            Int32 OldUpCount = UpdateCount;
            UTCDateTime OldUpTime = new UTCDateTime(UpdateTime.DateTime);
            try
            {
                using (SqlCommand updateSqlCmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    Int32 effectRowCount = updateSqlCmd.ExecuteNonQuery();
                    if (effectRowCount != 1)
                    {
                        UpdateCount = OldUpCount;
                        UpdateTime = OldUpTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + effectRowCount.ToString());
                    }
                }
            }
            catch
            {
                UpdateCount = OldUpCount;
                UpdateTime = OldUpTime;
                throw;
            }
        }
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ更新する
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">DB</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }


        #endregion
        #region Delete
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ削除する
        /// </summary>
        /// <param name="inUCSDBConnectOwner">DB</param>
        /// <param name="inUpCount">同一か否かをチェックする為の検索時の更新回数</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount)
        {
            // Default-timeout overload of the checked delete.
            Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ削除する
        /// </summary>
        /// <param name="inUCSDBConnectOwner">DB</param>
        /// <param name="inUpCount">同一か否かをチェックする為の検索時の更新回数</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            // Deletes only when both the ID and the expected update count match. The in-memory
            // instance is left untouched, and zero affected rows throws SQLNonQueryException.
            using (SqlCommand deleteSqlCmd = GetSQLCommand("Delete from C99T where C99000 = " + DBTableSQLBase.SetDBString(MessageCustomizeID) + " and C99903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
            {
                Int32 effectRowCount = deleteSqlCmd.ExecuteNonQuery();
                if (effectRowCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + effectRowCount.ToString());
                }
            }
        }
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ削除する
        /// </summary>
        /// <param name="inUCSDBConnectOwner">DB</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the held UpdateCount, so an instance whose row another writer has changed since
            // it was read cannot delete that row.
            Delete(inUCSDBConnectOwner, UpdateCount);
        }
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ削除する
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">DB</param>
        /// <param name="inUpCount">同一か否かをチェックする為の検索時の更新回数</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ削除する
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">DB</param>
        /// <param name="inUpCount">同一か否かをチェックする為の検索時の更新回数</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            // Transaction-owner form of the checked delete, with the same ID and count conditions.
            using (SqlCommand deleteSqlCmd = GetSQLCommand("Delete from C99T where C99000 = " + DBTableSQLBase.SetDBString(MessageCustomizeID) + " and C99903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                Int32 effectRowCount = deleteSqlCmd.ExecuteNonQuery();
                if (effectRowCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + effectRowCount.ToString());
                }
            }
        }
        /// <summary>
        /// C99Tから取得したデータをこのクラスに格納する前提で、検索時のデータと現在のデータが同じである場合のみ削除する
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">DB</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Goes through the two-argument overload, which adds the default CommandTimeout.
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        #endregion

        #region constracta
        /// <summary>
        /// このクラスのインスタンスを初期化する
        /// </summary>
        public TBLMessageCustomize()
        {
            // A fresh instance gets a new GUID as its key, plus empty texts, the enabled state,
            // initial times and count 0.
            ClearRecord();
        }
        /// <summary>
        /// C99Tから得たデータでメモリを埋める
        /// </summary>
        /// <param name="inSqlReader">C99T検索値を持つSqlDataReader</param>
        public TBLMessageCustomize(SqlDataReader inSqlReader)
        {
            // Fills every property from the current row, so the reader must already be positioned
            // on a row by Read.
            SetRecord(inSqlReader);
        }
        #endregion

        #region 主な処理のSQL Command 作成
        /// <summary>
        /// C99Tに挿入するSQL文を作成
        /// </summary>
        private String InsertSQL()
        {
            // Creation and update times are set to the same moment; UpdateTime is changed in place
            // through its DateTime property rather than replaced. The column list and value list
            // must stay in the same order.
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;
            return "insert into C99T (C99000,C99001,C99002,C99301,C99901,C99902,C99903) values ("
                    + DBTableSQLBase.SetDBString(MessageCustomizeID) + ","
                    + DBTableSQLBase.SetDBString(MessageCD) + ","
                    + DBTableSQLBase.SetDBBoolString(IsEnable) + ","
                    + DBTableSQLBase.SetDBString(Information) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + ","
                    + DBTableSQLBase.SetDBInt(UpdateCount)
                    + ")";
        }


        /// <summary>
        /// C99Tを更新するSQL文を作成
        /// </summary>
        private String UpdateSQL(Int32 inUpCount)
        {
            // The new count and time go into the SET list, while inUpCount, the expected old
            // count, goes into the WHERE clause. Update restores both fields if the row is not
            // changed.
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;
            return "UPDATE C99T SET " +
                    "C99001=" + DBTableSQLBase.SetDBString(MessageCD) + "," +
                    "C99002=" + DBTableSQLBase.SetDBBoolString(IsEnable) + "," +
                    "C99301=" + DBTableSQLBase.SetDBString(Information) + "," +
                    "C99901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                    "C99902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                    "C99903=" + DBTableSQLBase.SetDBInt(UpdateCount) +
                    " WHERE " +
                    "C99000 = " + DBTableSQLBase.SetDBString(MessageCustomizeID) + " and   " +
                    "C99903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }
        #endregion

        #region DBTable Set get
        /// <summary>
        /// このクラスが持つデータを初期化 !!コールは、新規作成時のみ!!
        /// </summary>
        private void ClearRecord()
        {
            // MessageCustomizeID has only a private setter, so the GUID chosen here, or the key
            // read in SetRecord, stays the instance's key for its lifetime.
            MessageCustomizeID = GUID.GetGUID();
            MessageCD = String.Empty;
            IsEnable = true;
            Subject = String.Empty;
            Body = String.Empty;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
        }
        /// <summary>
        /// C99Tより得た検索結果でクラスのDBTableを埋める
        /// </summary>
        /// <param name="inSqlReader">RDBから検索した結果</param>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // Column names must match those used in InsertSQL and UpdateSQL. Assigning Information
            // splits C99301 into Subject and Body.
            MessageCustomizeID = DBSQLControl.GetDBString(inSqlReader["C99000"]);
            MessageCD = DBSQLControl.GetDBString(inSqlReader["C99001"]);
            IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["C99002"]);
            Information = DBSQLControl.GetDBString(inSqlReader["C99301"]);
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C99901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C99902"]);
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["C99903"]);
        }

        /// <summary>
        /// メッセージCustomizeのID(C99000)
        /// </summary>
        public String MessageCustomizeID { get; private set; }
        /// <summary>
        /// メッセージCD(C99001)
        /// </summary>
        public String MessageCD { get; set; }
        /// <summary>
        /// 有効無効(C99002)
        /// </summary>
        public Boolean IsEnable { get; set; }
        /// <summary>
        /// 登録日時(C99901)
        /// </summary>
        public UTCDateTime CreateTime { get; private set; }
        /// <summary>
        /// 更新日時(C99902)
        /// </summary>
        public UTCDateTime UpdateTime { get; private set; }
        /// <summary>
        /// 更新回数(C99903)
        /// </summary>
        public Int32 UpdateCount { get; private set; }




        /// <summary>
        /// Base64Extension形式の、件名と本文のデータ(C99301)
        /// </summary>
        private String Information
        {
            get
            {
                // Packs Subject and Body as items 0 and 1 of a Base64Extension BSTRX; the setter
                // reads the same positions back.
                BSTRX encodeStrx = new BSTRX(2);
                encodeStrx[0] = this.Subject;
                encodeStrx[1] = this.Body;
                return encodeStrx.Base64Extension;
            }
            set
            {
                // Null or empty column text clears both fields instead of decoding, so a row with
                // no C99301 data still loads.
                if (String.IsNullOrEmpty(value))
                {
                    // 空の場合 !
                    this.Subject = String.Empty;
                    this.Body = String.Empty;
                }
                else
                {
                    BSTRX deCodeStrx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                    this.Subject = deCodeStrx[0];
                    this.Body = deCodeStrx[1];
                }
            }
        }
        /// <summary>
        /// 件名
        /// </summary>
        public String Subject { get; set; }
        /// <summary>
        /// 本文
        /// </summary>
        public String Body { get; set; }





        #endregion

        #region GetPage GetRow

        /// <summary>
        /// C99T一覧ページを取得
        /// </summary>
        /// <param name="inSelect">Select文V(where句含む)</param>
        /// <param name="inRowNumber">表示数</param>
        /// <param name="inOffset">ページ番号</param>
        /// <param name="inUCSDBConnectOwner">Select実行用DB</param>
        /// <returns>実行結果 該当データなしの場合 要素数0の配列を返却</returns>
        public static TBLMessageCustomize[] GetTBLMessageCustomizePage(String inSelect, Int32 inRowNumber, Int32 inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Delegates with the default CommandTimeout.
            return GetTBLMessageCustomizePage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
        }

        /// <summary>
        /// C99T一覧ページを取得
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inRowNumber">表示数</param>
        /// <param name="inOffset">ページ番号</param>
        /// <param name="inUCSDBConnectOwner">Select実行用DB</param>
        /// <param name="inCommandTimeout">CommandTimeoutのセット時間</param>
        /// <returns>実行結果 該当データなしの場合 要素数0の配列を返却</returns>
        public static TBLMessageCustomize[] GetTBLMessageCustomizePage(String inSelect, Int32 inRowNumber, Int32 inOffset, UCSDBConnectOwner inUCSDBConnectOwner, Int32 inCommandTimeout)
        {
            List<TBLMessageCustomize> cols = new List<TBLMessageCustomize>();

            // PageControl.GetPageControlSelectString turns inSelect into the query for the page
            // given by inRowNumber and inOffset. Both the command and the reader are disposed
            // before the array is returned.
            using (SqlCommand cmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader selectSqlReader = cmd.ExecuteReader())
                {
                    while (selectSqlReader.Read())
                    {
                        cols.Add(new TBLMessageCustomize(selectSqlReader));
                        selectSqlReader.NextResult();
                    }
                }
            }
            // A page with no rows yields a zero-length array.
            return cols.ToArray();
        }


        #endregion
    }
    #endregion Entry

    #endregion Generated
}
