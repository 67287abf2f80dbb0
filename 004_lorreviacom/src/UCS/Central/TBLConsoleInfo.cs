/*
 * Maps rows of table C01T to objects of this class and writes them back with SQL text built by
 * string concatenation. Static readers build a SELECT, get a command from GetSQLCommand on the
 * base class, and turn each row into an object through the SqlDataReader constructor and
 * SetRecord. Instance Insert, Update and Delete go through InsertSQL or UpdateSQL and require
 * exactly one affected row, otherwise they throw SQLNonQueryException. Update and Delete match
 * both the key C01000 and the update count C01903, so a row changed by another writer since it was
 * read is not overwritten. Subject, body and remarks, each with an overflow flag, are packed into
 * one string in C01301, while the separate columns C01101 to C01202 are only read back when C01301
 * is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using OccurrenceReasonCode = lorrevia.com.UCS.Json.OccurrenceReasonCode;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// コンソール情報用テーブルの情報（C01T）
    /// </summary>
    public class TBLConsoleInfo : TBLBaseOwner
    {
        /// <summary>
        /// Single-row lookup by key; {0} receives the key after DBTableSQLBase.SetDBString, and the
        /// result is read by doGetTBLConsoleInfo.
        /// </summary>
        private const string c_UniqueSelect = "Select * From C01T Where C01000 = {0}";
        /// <summary>
        /// Same lookup with the SQL Server UPDLOCK hint, which keeps an update lock on the row
        /// until the surrounding transaction ends; it is used only by the overloads that take a
        /// transaction owner.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From C01T with (UPDLOCK) Where C01000 = {0}";

        /// <summary>
        /// 件名
        /// </summary>
        private string m_Subject;
        /// <summary>
        /// 件名オーバーフロー状態
        /// </summary>
        private Boolean m_IsOverflowSubject;
        /// <summary>
        /// 本文
        /// </summary>
        private string m_Body;
        /// <summary>
        /// 本文オーバーフロー状態
        /// </summary>
        private bool m_IsOverflowBody;
        /// <summary>
        /// 原因・対処
        /// </summary>
        private string m_Remarks;
        /// <summary>
        /// 原因・対処オーバーフロー状態
        /// </summary>
        private bool m_IsOverflowRemarks;

        /// <summary>
        /// Returns at most inUpperLineCount rows, newest C01004 first, filtered by status from the
        /// two flags; for example true/false with a count of 50 produces "Select Top 50 * From C01T
        /// Where C01002 = 1000 ORDER BY C01004 DESC".
        /// </summary>
        public static TBLConsoleInfo[] GetTBLConsoleInfos(Boolean inIncludeUnconfirm, Boolean inIncludeConfirm, Int32 inUpperLineCount, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Holds the C01002 condition picked from the four combinations of the two flags below.
            String vStatusClause;

            if (inIncludeUnconfirm)
            {
                if (inIncludeConfirm)
                {
                    // Both flags set: every status value below 9000 is accepted, so rows at 9000
                    // or above are never returned by this method.
                    vStatusClause = "C01002 < 9000";
                }
                else
                {
                    // Only the first flag set: rows whose status equals exactly 1000.
                    vStatusClause = "C01002 = 1000";
                }
            }
            else
            {
                if (inIncludeConfirm)
                {
                    // Only the second flag set: rows whose status equals exactly 3000.
                    vStatusClause = "C01002 = 3000";
                }
                else
                {
                    // Neither flag set: nothing can match, so an empty array is returned without
                    // running any SQL.
                    return new TBLConsoleInfo[0];
                }
            }

            // The count is inserted as a number, so a value of 0 yields "Top 0" and an empty
            // result; the row order is decided by the database, not by this code.
            return GetTBLConsoleInfos("Select Top " + inUpperLineCount.ToString() + " * From C01T Where " + vStatusClause + " ORDER BY C01004 DESC", inUCSDBConnectOwner);
        }

        /// <summary>
        /// Same status filtering as the overload above, narrowed to rows whose C01004 lies between
        /// the two bounds, both inclusive.
        /// </summary>
        public static TBLConsoleInfo[] GetTBLConsoleInfos(Boolean inIncludeUnconfirm, Boolean inIncludeConfirm, String inFromTime, String inToTime, Int32 inUpperLineCount, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Each bound is quoted and any single quote in it is doubled, so "a'b" becomes 'a''b';
            // a null bound becomes an empty string literal rather than dropping the condition.
            String vTimeInterval = "C01004 >= '" + (inFromTime ?? String.Empty).Replace("'", "''") + "' and C01004 <= '" + (inToTime ?? String.Empty).Replace("'", "''") + "'";
            String vStatusClause;

            if (inIncludeUnconfirm)
            {
                if (inIncludeConfirm)
                {
                    vStatusClause = "C01002 < 9000";
                }
                else
                {
                    vStatusClause = "C01002 = 1000";
                }
            }
            else
            {
                if (inIncludeConfirm)
                {
                    vStatusClause = "C01002 = 3000";
                }
                else
                {
                    return new TBLConsoleInfo[0];
                }
            }

            // The time range and the status clause are joined with "and", so a row must satisfy
            // both to be returned.
            return GetTBLConsoleInfos("Select Top " + inUpperLineCount.ToString() + " * From C01T Where " + vTimeInterval + " and " + vStatusClause + " ORDER BY C01004 DESC", inUCSDBConnectOwner);
        }

        /// <summary>
        /// Runs the caller's SELECT unchanged and maps every returned row; the SELECT must return
        /// the C01T columns that SetRecord reads by name, or reading a row fails.
        /// </summary>
        public static TBLConsoleInfo[] GetTBLConsoleInfos(String inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLConsoleInfos(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        /// <summary>
        /// Same as above with an explicit command timeout passed to GetSQLCommand.
        /// </summary>
        public static TBLConsoleInfo[] GetTBLConsoleInfos(String inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLConsoleInfos(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        /// <summary>
        /// Transaction-owner variant, so the SELECT runs inside the owner's transaction.
        /// </summary>
        public static TBLConsoleInfo[] GetTBLConsoleInfos(String inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLConsoleInfos(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        /// <summary>
        /// Transaction-owner variant with an explicit command timeout.
        /// </summary>
        public static TBLConsoleInfo[] GetTBLConsoleInfos(String inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLConsoleInfos(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Shared body of the multi-row readers: executes the command, builds one object per row in
        /// reader order and returns them as an array.
        /// </summary>
        private static TBLConsoleInfo[] doGetTBLConsoleInfos(SqlCommand incmd)
        {
            List<TBLConsoleInfo> vTBLConsoleInfos = new List<TBLConsoleInfo>();
            // The reader is disposed when the loop ends or when a row fails to map, so an
            // exception from SetRecord leaves no open reader behind.
            using (SqlDataReader vSqlReader = incmd.ExecuteReader())
            {
                while (vSqlReader.Read())
                {
                    TBLConsoleInfo vTBLConsoleInfo = new TBLConsoleInfo(vSqlReader);
                    vTBLConsoleInfos.Add(vTBLConsoleInfo);
                }
            }

            // With no matching rows the result is an empty array, never null.
            return vTBLConsoleInfos.ToArray();
        }

        /// <summary>
        /// Looks up one row by its key; returns null when the key matches nothing.
        /// </summary>
        public static TBLConsoleInfo GetTBLConsoleInfo(UCSDBConnectOwner inUCSDBConnectOwner, String inPrimaryKey)
        {
            return doGetTBLConsoleInfo(GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        public static TBLConsoleInfo GetTBLConsoleInfo(UCSDBConnectOwner inUCSDBConnectOwner, String inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLConsoleInfo(GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLConsoleInfo GetTBLConsoleInfo(UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey)
        {
            return doGetTBLConsoleInfo(GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLConsoleInfo GetTBLConsoleInfo(UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLConsoleInfo(GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Locked lookup: the row stays under an update lock until the caller's transaction commits
        /// or rolls back, so read-then-Update inside that transaction is not interleaved with
        /// another locking reader.
        /// </summary>
        public static TBLConsoleInfo GetTBLConsoleInfoWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey)
        {
            return doGetTBLConsoleInfo(GetSQLCommand(String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLConsoleInfo GetTBLConsoleInfoWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLConsoleInfo(GetSQLCommand(String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Shared body of the single-row readers: returns null for no row, otherwise maps only the
        /// first row and ignores any further rows.
        /// </summary>
        private static TBLConsoleInfo doGetTBLConsoleInfo(SqlCommand incmd)
        {
            using (SqlDataReader vSqlReader = incmd.ExecuteReader())
            {
                // An empty result is answered before Read is called, returning null.
                if (!vSqlReader.HasRows)
                {
                    return null;
                }
                // Read can still return false after HasRows, and that case also yields null.
                if (!vSqlReader.Read())
                {
                    return null;
                }
                // The object is built while the reader is still open, because SetRecord reads the
                // current row by column name.
                return new TBLConsoleInfo(vSqlReader);
            }
        }

        /// <summary>
        /// SQLコマンドを実行し、該当する情報列を返します。（データベース接続オーナー）
        /// </summary>
        /// <param name="inUCSDBConnectOwner">データベース接続オーナー</param>
        /// <param name="inSelect">SQLのSELECT文字列</param>
        /// <returns>SqlDataReaderクラス</returns>
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, String inSelect)
        {
            // The command is built from the caller's SELECT as-is; no C01T mapping is done here.
            SqlCommand vQLcommand = GetSQLCommand(inSelect, inUCSDBConnectOwner);

            // The open reader is handed to the caller, who must read and dispose it; the
            // connection stays busy with it until then.
            return vQLcommand.ExecuteReader();
        }
        /// <summary>
        /// SQLコマンドを実行し、該当する情報列を返します。（データベース接続オーナー）
        /// </summary>
        /// <param name="inUCSDBConnectOwner">データベース接続オーナー</param>
        /// <param name="inSelect">SQLのSELECT文字列</param>
        /// <returns>SqlDataReaderクラス</returns>
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, String inSelect, int inCommandTimeout)
        {
            SqlCommand vQLcommand = GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout);

            return vQLcommand.ExecuteReader();
        }
        /// <summary>
        /// SQLコマンドを実行し、該当する情報列を返します。（データベース取引オーナー）
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">データベース取引オーナー</param>
        /// <param name="inSelect">SQLのSELECT文字列</param>
        /// <returns>SqlDataReaderクラス</returns>
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, String inSelect)
        {
            SqlCommand vQLcommand = GetSQLCommand(inSelect, inUCSDBTransactionOwner);

            return vQLcommand.ExecuteReader();
        }
        /// <summary>
        /// SQLコマンドを実行し、該当する情報列を返します。（データベース取引オーナー）
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">データベース取引オーナー</param>
        /// <param name="inSelect">SQLのSELECT文字列</param>
        /// <returns>SqlDataReaderクラス</returns>
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, String inSelect, int inCommandTimeout)
        {
            SqlCommand vQLcommand = GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout);

            return vQLcommand.ExecuteReader();
        }

        /// <summary>
        /// 情報をデータベースに挿入します（接続オーナー）
        /// </summary>
        /// <param name="inUCSDBConnectOwner">データベース接続オーナー</param>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the CommandTimeout inherited from the base class.
            this.Insert(inUCSDBConnectOwner, CommandTimeout);
        }
        /// <summary>
        /// 情報をデータベースに挿入します（接続オーナー）
        /// </summary>
        /// <param name="inUCSDBConnectOwner">データベース接続オーナー</param>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // InsertSQL stamps CreateTime and UpdateTime on this object before the command runs,
            // so these stay changed even if the insert then fails.
            using (SqlCommand vQLcommand = GetSQLCommand(this.InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                int vUpCount = vQLcommand.ExecuteNonQuery();

                // Success means exactly one inserted row; any other count, including 0, is turned
                // into an SQLNonQueryException that carries the count.
                if (vUpCount == 1)
                {
                    return;
                }
                else
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + vUpCount.ToString());
                }
            }
        }
        /// <summary>
        /// 情報をデータベースに挿入します（取引オーナー）
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">データベース取引オーナー</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            this.Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        /// <summary>
        /// 情報をデータベースに挿入します（取引オーナー）
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">データベース取引オーナー</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // Transaction-owner counterpart of the insert above, with the same exactly-one-row
            // check.
            using (SqlCommand vQLcommand = GetSQLCommand(this.InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int vUpCount = vQLcommand.ExecuteNonQuery();

                if (vUpCount == 1)
                {
                    return;
                }
                else
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + vUpCount.ToString());
                }
            }
        }

        /// <summary>
        /// Changes status and remarks in the table, loading the row only to repack C01301. C01903 is
        /// raised on the server by one, so an object read earlier now holds a stale count and its
        /// later Update or Delete will match no row.
        /// </summary>
        public static void StatusUpdate(UCSDBConnectOwner inUCSDBConnectOwner, string inConsoleID, ConsoleStatusTypeCode inConsoleStatusType, string inRemarks)
        {
            // The row is loaded first so that its packed C01301 content can be rebuilt; a missing
            // key ends in the same exception type as a zero update count.
            TBLConsoleInfo vTBLConsoleInfo = GetTBLConsoleInfo(inUCSDBConnectOwner, inConsoleID);
            if (vTBLConsoleInfo == null)
            {
                throw new SQLNonQueryException("StatusUpdate Error UpdateCount=0");
            }
            // Goes through the Remarks setter, so the text is cut to the 800-byte limit and the
            // overflow flag is set before Information repacks it.
            vTBLConsoleInfo.Remarks = inRemarks;

            // The remarks are written Base64-encoded into C01201 and packed into C01301, and the
            // update time is set to the current UTC time.
            using (SqlCommand vQLcommand = GetSQLCommand(String.Format("UPDATE C01T SET C01002={0}, C01201={1}, C01301={4}, C01902={2}, C01903=C01903+1 WHERE C01000={3}",
                    ((int)inConsoleStatusType).ToString(),
                    DBTableSQLBase.SetDBBase64ExtensionString(inRemarks),
                    DBTableSQLBase.SetDBUTCDateTime(UTCDateTime.NowDateTime),
                    DBTableSQLBase.SetDBString(inConsoleID),
                    DBTableSQLBase.SetDBString(vTBLConsoleInfo.Information)), inUCSDBConnectOwner))
            {
                // Exactly one updated row counts as success; anything else throws with the count
                // in the message.
                int vUpCount = vQLcommand.ExecuteNonQuery();
                if (vUpCount == 1)
                {
                    return;
                }
                else
                {
                    throw new SQLNonQueryException("StatusUpdate Error UpdateCount=" + vUpCount.ToString());
                }
            }
        }

        /// <summary>
        /// 情報をデータベースで更新します（接続オーナー）
        /// </summary>
        /// <param name="inUCSDBConnectOwner">データベース接続オーナー</param>
        /// <param name="inUpCount">前回の更新回数</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            this.Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// 情報をデータベースで更新します（接続オーナー）
        /// </summary>
        /// <param name="inUCSDBConnectOwner">データベース接続オーナー</param>
        /// <param name="inUpCount">前回の更新回数</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // Both values are saved before UpdateSQL raises the count and stamps the time on this
            // object, so they can be put back if the update does not go through.
            int vBeforUpdateCount = UpdateCount;
            // A new UTCDateTime is built from the current value, so the saved time is not affected
            // when UpdateSQL assigns a new time.
            UTCDateTime vBeforeUTCDateTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                // UpdateSQL raises UpdateCount by one and sets UpdateTime to now, then matches the
                // row on C01000 and on inUpCount; for example a row read with count 4 is written
                // with count 5 only where C01903 is still 4.
                using (SqlCommand vQLcommand = GetSQLCommand(this.UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    int vUpCount = vQLcommand.ExecuteNonQuery();
                    // Zero rows means the key is gone or C01903 no longer equals inUpCount because
                    // another writer updated the row first.
                    if (vUpCount != 1)
                    {
                        //ローカルで設定した暫定の値なので元に戻しておく
                        UpdateCount = vBeforUpdateCount;
                        // After this restore the object again holds its earlier count, so a reload
                        // and retry compares against the value that was read.
                        UpdateTime = vBeforeUTCDateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + vUpCount.ToString());
                    }
                }
            }
            catch
            {
                //ローカルで設定した暫定の値なので元に戻しておく
                UpdateCount = vBeforUpdateCount;
                // Any exception from building or running the command also restores the count and
                // time before it is rethrown, keeping the object in step with the unchanged row.
                UpdateTime = vBeforeUTCDateTime;
                throw;
            }
        }
        /// <summary>
        /// 情報をデータベースで更新します（接続オーナー・楽観的排他制御をしない）
        /// </summary>
        /// <param name="inUCSDBConnectOwner">データベース接続オーナー</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Passes this object's own UpdateCount as the expected value, so the statement still
            // matches only while C01903 equals the count this object last held.
            this.Update(inUCSDBConnectOwner, UpdateCount);
        }
        /// <summary>
        /// 情報をデータベースで更新します（取引オーナー）
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">データベース取引オーナー</param>
        /// <param name="inUpCount">前回の更新回数</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            this.Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// 情報をデータベースで更新します（取引オーナー）
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">データベース取引オーナー</param>
        /// <param name="inUpCount">前回の更新回数</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int vBeforUpdateCount = UpdateCount;
            UTCDateTime vBeforeUTCDateTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                using (SqlCommand vQLcommand = GetSQLCommand(this.UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int vUpCount = vQLcommand.ExecuteNonQuery();
                    if (vUpCount != 1)
                    {
                        //ローカルで設定した暫定の値なので元に戻しておく
                        UpdateCount = vBeforUpdateCount;
                        UpdateTime = vBeforeUTCDateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + vUpCount.ToString());
                    }
                }
            }
            catch
            {
                //ローカルで設定した暫定の値なので元に戻しておく
                UpdateCount = vBeforUpdateCount;
                UpdateTime = vBeforeUTCDateTime;
                throw;
            }
        }
        /// <summary>
        /// 情報をデータベースで更新します（取引オーナー・楽観的排他制御をしない）
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">データベース接続オーナー</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Transaction-owner form that also compares against this object's own UpdateCount.
            this.Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// 情報をデータベースから削除します（接続オーナー）
        /// </summary>
        /// <param name="inUCSDBConnectOwner">データベース接続オーナー</param>
        /// <param name="inUpCount">前回の更新回数</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            this.Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// 情報をデータベースから削除します（接続オーナー）
        /// </summary>
        /// <param name="inUCSDBConnectOwner">データベース接続オーナー</param>
        /// <param name="inUpCount">前回の更新回数</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // Deletes only when both the key and the update count match; for example, after a
            // StatusUpdate has raised C01903 from 2 to 3, a delete that expects 2 removes nothing
            // and throws.
            using (SqlCommand vQLcommand = GetSQLCommand(
                        "Delete from C01T "
                + "where C01000 = " + DBTableSQLBase.SetDBString(this.ConsoleID)
                + " and C01903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
            {
                // Exactly one deleted row is success; 0 rows, from a missing key or a changed
                // count, throws SQLNonQueryException.
                int vUpCount = vQLcommand.ExecuteNonQuery();

                if (vUpCount == 1)
                {
                    return;
                }
                else
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + vUpCount.ToString());
                }
            }
        }
        /// <summary>
        /// 情報をデータベースから削除します（接続オーナー）
        /// </summary>
        /// <param name="inUCSDBConnectOwner">データベース接続オーナー</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses this object's own UpdateCount as the expected count.
            this.Delete(inUCSDBConnectOwner, UpdateCount);
        }
        /// <summary>
        /// 情報をデータベースから削除します（取引オーナー）
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">データベース接続オーナー</param>
        /// <param name="inUpCount">前回の更新回数</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            this.Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// 情報をデータベースから削除します（取引オーナー）
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">データベース接続オーナー</param>
        /// <param name="inUpCount">前回の更新回数</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand vQLcommand = GetSQLCommand(
                        "Delete from C01T "
                + "where C01000 = " + DBTableSQLBase.SetDBString(this.ConsoleID)
                + " and C01903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int vUpCount = vQLcommand.ExecuteNonQuery();

                if (vUpCount == 1)
                {
                    return;
                }
                else
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + vUpCount.ToString());
                }
            }
        }
        /// <summary>
        /// 情報をデータベースから削除します（取引オーナー）
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">データベース接続オーナー</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Transaction-owner form that uses this object's own UpdateCount as the expected
            // count.
            this.Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        #region 機種依存部
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TBLConsoleInfo(ConsoleInfoTypeCode inConsoleInfoType)
        {
            // New record: gets a fresh ConsoleID from GUID.GetGUID and default field values, with
            // UpdateCount 0 ready for Insert.
            ClearRecord(inConsoleInfoType);
        }

        public TBLConsoleInfo(SqlDataReader inSqlReader)
        {
            // The caller must already have moved the reader onto a row with Read; the fields are
            // filled from that current row.
            SetRecord(inSqlReader);
        }
        #endregion

        /// <summary>
        /// 情報をデータベースに挿入する際のSQL文を作る
        /// </summary>
        /// <returns>SQL文</returns>
        private String InsertSQL()
        {
            // Insert time and update time are taken from one clock read, so a new row starts with
            // C01901 and C01902 holding the same instant.
            CreateTime = UTCDateTime.NowDateTime;
            // Copies the value into the existing UpdateTime object rather than assigning
            // CreateTime to it.
            UpdateTime.DateTime = CreateTime.DateTime;

            // 22 columns and 22 values in matching order; the legacy subject, body and remarks
            // columns are written as empty text with false flags, and the content goes only into
            // C01301.
            String vInsertSQL =
                "insert into C01T ("
                    + "C01000,"
                    + "C01001,"
                    + "C01002,"
                    + "C01003,"
                    + "C01004,"
                    + "C01005,"
                    + "C01006,"
                    + "C01007,"
                    + "C01100,"
                    + "C01101,"
                    + "C01102,"
                    + "C01111,"
                    + "C01112,"
                    + "C01201,"
                    + "C01202,"
                    + "C01301,"
                    + "C01701,"
                    + "C01702,"
                    + "C01901,"
                    + "C01902,"
                    + "C01903,"
                    + "C01801"
                + ") values ("
                    + DBTableSQLBase.SetDBString(this.ConsoleID) + ","
                    + DBTableSQLBase.SetDBString(this.NodeID) + ","
                    + ((int)this.ConsoleStatusType).ToString() + ","
                    + ((int)this.ConsoleInfoType).ToString() + ","
                    + DBTableSQLBase.SetDBUTCDateTime(this.OccurredTime) + ","
                    + DBTableSQLBase.SetDBInt((int)this.ConsoleMessageType) + ","
                    + DBTableSQLBase.SetDBInt((int)this.OccurrenceReason) + ","
                    + DBTableSQLBase.SetDBString(String.Empty) + "," //拡張のための指定
                    + DBTableSQLBase.SetDBString(this.MessageCD) + ","
                    + DBTableSQLBase.SetDBBase64ExtensionString(String.Empty) + "," //拡張のための指定
                    + DBTableSQLBase.SetDBBoolString(false) + "," //拡張のための指定
                    + DBTableSQLBase.SetDBBase64ExtensionString(String.Empty) + "," //拡張のための指定
                    + DBTableSQLBase.SetDBBoolString(false) + "," //拡張のための指定
                    + DBTableSQLBase.SetDBBase64ExtensionString(String.Empty) + "," //拡張のための指定
                    + DBTableSQLBase.SetDBBoolString(false) + "," //拡張のための指定
                    + DBTableSQLBase.SetDBString(this.Information) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(this.MessageCreateTime) + ","
                    + DBTableSQLBase.SetDBInt(this.MessageCreateSequence) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(this.CreateTime) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(this.UpdateTime) + ","
                    + DBTableSQLBase.SetDBInt(this.UpdateCount) + ","
                    + UpdateStringNodeInstanceID + ")";

            return vInsertSQL;
        }

        /// <summary>
        /// 情報をデータベースで更新する際のSQL文を作る
        /// 更新回数管理ありの場合
        /// </summary>
        /// <param name="inUpCount">更新前の更新回数</param>
        /// <returns>SQL文</returns>
        private String UpdateSQL(int inUpCount)
        {
            // The count is raised on the object before the SQL runs; Update undoes this if the
            // statement fails or matches no row.
            UpdateCount = UpdateCount + 1;
            // Stamps the new update time that is written to C01902.
            UpdateTime = UTCDateTime.NowDateTime;

            // Rewrites every column except the key; the legacy columns C01101 to C01202 are
            // blanked again, so C01201 text written by StatusUpdate does not survive a later
            // Update, while C01301 carries the packed content.
            String vUpdateSQL =
                    "UPDATE C01T SET "
                    + "C01001="+ DBTableSQLBase.SetDBString(this.NodeID)
                    + ",C01002="+ ((int)this.ConsoleStatusType).ToString()
                    + ",C01003="+ ((int)this.ConsoleInfoType).ToString()
                    + ",C01004="+ DBTableSQLBase.SetDBUTCDateTime(this.OccurredTime)
                    + ",C01005="+ DBTableSQLBase.SetDBInt((int)this.ConsoleMessageType)
                    + ",C01006="+ DBTableSQLBase.SetDBInt((int)this.OccurrenceReason)
                    + ",C01007="+ DBTableSQLBase.SetDBString(String.Empty) //拡張のための指定
                    + ",C01100="+ DBTableSQLBase.SetDBString(this.MessageCD)
                    + ",C01101="+ DBTableSQLBase.SetDBBase64ExtensionString(String.Empty) //拡張のための指定
                    + ",C01102="+ DBTableSQLBase.SetDBBoolString(false) //拡張のための指定
                    + ",C01111="+ DBTableSQLBase.SetDBBase64ExtensionString(String.Empty) //拡張のための指定
                    + ",C01112="+ DBTableSQLBase.SetDBBoolString(false) //拡張のための指定
                    + ",C01201="+ DBTableSQLBase.SetDBBase64ExtensionString(String.Empty) //拡張のための指定
                    + ",C01202="+ DBTableSQLBase.SetDBBoolString(false) //拡張のための指定
                    + ",C01301="+ DBTableSQLBase.SetDBString(this.Information)
                    + ",C01701=" + DBTableSQLBase.SetDBUTCDateTime(this.MessageCreateTime)
                    + ",C01702=" + DBTableSQLBase.SetDBInt(this.MessageCreateSequence)
                    + ",C01901="+ DBTableSQLBase.SetDBUTCDateTime(this.CreateTime)
                    + ",C01902="+ DBTableSQLBase.SetDBUTCDateTime(this.UpdateTime)
                    + ",C01903="+ DBTableSQLBase.SetDBInt(this.UpdateCount)
                    + ",C01801="+ UpdateStringNodeInstanceID
                + " WHERE C01000 = " + DBTableSQLBase.SetDBString(this.ConsoleID)
                + " and   C01903 = " + DBTableSQLBase.SetDBInt(inUpCount);

            return vUpdateSQL;
        }

        /// <summary>
        /// 情報レコード変数を初期値に初期化する
        /// </summary>
        private void ClearRecord(ConsoleInfoTypeCode inConsoleInfoType)
        {
            // Every object created with this constructor gets its own new key, so two new objects
            // never share a ConsoleID by construction.
            ConsoleID = GUID.GetGUID();
            NodeID = String.Empty;
            NodeInstanceID = String.Empty;
            // Defaults for a new record before the caller fills in its details.
            ConsoleStatusType = ConsoleStatusTypeCode.UnconfirmError;
            ConsoleInfoType = inConsoleInfoType;
            OccurrenceReason = OccurrenceReasonCode.MessageAccept;
            OccurredTime = UTCDateTime.InitialDateTime;
            ConsoleMessageType = ConsoleMessageTypeCode.Error;
            MessageCD = String.Empty;
            m_Subject = String.Empty;
            m_IsOverflowSubject = false;
            m_Body = String.Empty;
            m_IsOverflowBody = false;
            m_Remarks = String.Empty;
            m_IsOverflowRemarks = false;
            MessageCreateTime = UTCDateTime.InitialDateTime;
            MessageCreateSequence = 0;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
        }

        /// <summary>
        /// データベースから読み込んだ情報を情報レコード変数にセットする
        /// </summary>
        /// <param name="inSqlReader">データベースから読み込んだ情報</param>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            //1.コンソール識別子       ,9.コンソール状態区分       ,10.コンソール情報区分       ,11.発生日時                ,12.メッセージ種別,13.発生理由,14.拡張                        ,15.メッセージ
            //C01T."C01000"            ,C01T."C01002"              ,C01T."C01003"               ,C01T."C01004"              ,C01T."C01005"      ,C01T."C01006"          ,C01T."C01007"              ,C01T."C01100"

            //16.拡張                       ,17.拡張                  ,18.拡張                         ,19.拡張                  ,20.拡張                      ,21.拡張                  ,22.メッセージ詳細
            //C01T."C01101"                 ,C01T."C01102"            ,C01T."C01111"                   ,C01T."C01112"            ,C01T."C01201"                ,C01T."C01202"            ,C01T."C01301"

            //24.メッセージ発生日時        ,25.メッセージ発生順序       ,30.作成日時        ,31.更新日時         ,32.更新回数
            //C01T."C01701"                ,C01T."C01702"               ,C01T."C01901"      ,C01T."C01902"       ,C01T."C01903"

            ConsoleID                = DBSQLControl.GetDBString         (inSqlReader["C01000"]);
            // The fields are read by column name, so the order of columns in the caller's SELECT
            // does not matter, but every column named here must be present.
            NodeID                   = DBSQLControl.GetDBString         (inSqlReader["C01001"]);
            // A NULL C01801 is turned into a string by DBSQLControl.GetDBString; Insert and Update
            // turn an empty NodeInstanceID back into NULL.
            NodeInstanceID           = DBSQLControl.GetDBString         (inSqlReader["C01801"]);

            // The stored integers are cast straight to the enums, so a value with no matching enum
            // member is kept as that number.
            ConsoleStatusType        = (ConsoleStatusTypeCode)DBSQLControl.GetDBInt(inSqlReader["C01002"]);
            ConsoleInfoType          = (ConsoleInfoTypeCode)DBSQLControl.GetDBInt(inSqlReader["C01003"]);
            OccurredTime             = DBSQLControl.GetDBUTCDateTime    (inSqlReader["C01004"]);
            // A NULL C01005 is read as 900 before the cast.
            ConsoleMessageType       = (ConsoleMessageTypeCode)DBSQLControl.GetDBInt_Null(inSqlReader["C01005"], 900);
            // A NULL C01006 is read as 200 before the cast.
            OccurrenceReason         = (OccurrenceReasonCode)DBSQLControl.GetDBInt_Null(inSqlReader["C01006"], 200);
            MessageCD                = DBSQLControl.GetDBString         (inSqlReader["C01100"]);

            // A NULL C01301 is read as an empty string, which the next line sends down the legacy
            // path.
            String vInformation      = DBSQLControl.GetDBString_Null    (inSqlReader["C01301"], String.Empty);
            // When C01301 is empty, the separate legacy columns are read, Base64-decoded, with
            // their overflow flags; these values bypass the byte-length limits of the Subject,
            // Body and Remarks setters.
            if (String.IsNullOrEmpty(vInformation))
            {
                m_Subject                = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["C01101"]);
                m_IsOverflowSubject      = DBSQLControl.GetDBBoolString(inSqlReader["C01102"]);
                m_Body                   = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["C01111"]);
                m_IsOverflowBody         = DBSQLControl.GetDBBoolString(inSqlReader["C01112"]);
                m_Remarks                = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["C01201"]);
                m_IsOverflowRemarks      = DBSQLControl.GetDBBoolString(inSqlReader["C01202"]);
            }
            else
            {
                // Otherwise the packed string is unpacked by the Information setter into the six
                // subject, body and remarks fields, and the legacy columns are ignored.
                Information              = vInformation;
            }

            // CreateTime is read before MessageCreateTime because it serves as that column's
            // fallback below.
            CreateTime               = DBSQLControl.GetDBUTCDateTime    (inSqlReader["C01901"]);
            UpdateTime               = DBSQLControl.GetDBUTCDateTime    (inSqlReader["C01902"]);
            UpdateCount              = DBSQLControl.GetDBInt            (inSqlReader["C01903"]);
            // A NULL C01701 falls back to the creation time's SaveDateTimeWithMillisec value.
            MessageCreateTime        = DBSQLControl.GetDBUTCDateTime_Null(inSqlReader["C01701"]   , this.CreateTime.SaveDateTimeWithMillisec);
            // A NULL C01702 becomes 0.
            MessageCreateSequence    = DBSQLControl.GetDBInt_Null       (inSqlReader["C01702"]   , 0);
        }

        #region 情報変数
        /// <summary>
        /// ID
        /// </summary>
        public string ConsoleID { get; private set; }

        /// <summary>
        /// ノードID
        /// </summary>
        public String NodeID { get; set; }
        /// <summary>
        /// ノード実体ID
        /// </summary>
        public String NodeInstanceID { get; set; }
        /// <summary>
        /// IDによるSelect文に使用する—-ID指定部分の文字列を取得する
        /// </summary>
        /// <param name="inInstanceID">実体ID</param>
        /// <returns></returns>
        public static String GetSelectStringNodeInstanceID(String inInstanceID)
        {
            // An empty id produces an IS NULL test, matching UpdateStringNodeInstanceID, which
            // stores an empty NodeInstanceID as NULL; a null argument throws at the Length check.
            if (inInstanceID.Length == 0)
            {
                return "C01801 is NULL";
            }
            else
            {
                // Returns a condition fragment only; the caller combines it into a WHERE clause.
                return "C01801 = " + DBTableSQLBase.SetDBString(inInstanceID);
            }
        }
        /// <summary>
        /// 更新時に使用する実体IDを取得する
        /// </summary>
        private String UpdateStringNodeInstanceID
        {
            get
            {
                // Gives the SQL literal used in the C01801 slot of Insert and Update.
                if (NodeInstanceID.Length == 0)
                {
                    // Unquoted NULL, so an empty id is stored as a database NULL, not as an empty
                    // string.
                    return "NULL";
                }
                else
                {
                    // A non-empty id goes through SetDBString like the other text columns.
                    return DBTableSQLBase.SetDBString(NodeInstanceID);
                }
            }
        }

        /// <summary>
        /// コンソール状態区分
        /// </summary>
        public ConsoleStatusTypeCode ConsoleStatusType { get; set; }

        /// <summary>
        /// コンソール情報区分
        /// </summary>
        public ConsoleInfoTypeCode ConsoleInfoType { get; private set; }

        /// <summary>
        /// 発生時刻
        /// </summary>
        public UTCDateTime OccurredTime { get; set; }
        /// <summary>
        /// 発生時刻を編集する
        /// <returns>ローカル時刻かつミリ秒付き文字列</returns>
        /// </summary>
        public String EditOccurredTime()
        {
            // A value still equal to the initial time set by ClearRecord is shown as "not
            // occurred" instead of a timestamp.
            if (this.OccurredTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
            {
                return "not occurred";
            }
            else
            {
                // Otherwise the UTC value is shown in local time with milliseconds.
                return this.OccurredTime.ToDisplayLocalDateTime();
            }
        }


        /// <summary>
        /// メッセージ種別区分
        /// </summary>
        public ConsoleMessageTypeCode ConsoleMessageType { get; set; }

        /// <summary>
        /// 発生理由区分
        /// </summary>
        public OccurrenceReasonCode OccurrenceReason { get; set; }

        /// <summary>
        /// メッセージＣＤ
        /// 指定されたＣＤ、あるいはＣＤが無い場合はメッセージ種別コードを整数値の文字列に変換したものをメッセージＣＤとしている
        /// </summary>
        public String MessageCD { get; set; }

        /// <summary>
        /// メッセージ作成順番
        /// </summary>
        public Int32 MessageCreateSequence { get; set; }

        /// <summary>
        /// 作成日時
        /// </summary>
        public UTCDateTime CreateTime { get; private set; }

        /// <summary>
        /// 更新日時
        /// </summary>
        public UTCDateTime UpdateTime { get; private set; }

        /// <summary>
        /// コンソール情報を更新した回数
        /// こちら側で作成した直後は0
        /// (主に排他制御に使用する)
        /// </summary>
        public int UpdateCount { get; private set; }
        #endregion


        #region 拡張情報Accessor
        /// <summary>
        /// 拡張情報付きの件名・本文・原因・対処
        /// </summary>
        private string Information
        {
            get
            {
                // Builds a 15-slot BSTRX; slots 0 to 5 hold subject, body and remarks, each
                // followed by its flag as "True" or "False", and the other slots are filled with
                // fixed values.
                BSTRX vBSTR = new BSTRX(15);
                vBSTR[0] = m_Subject;
                vBSTR[1] = m_IsOverflowSubject.ToString();
                vBSTR[2] = m_Body;
                vBSTR[3] = m_IsOverflowBody.ToString();
                vBSTR[4] = m_Remarks;
                vBSTR[5] = m_IsOverflowRemarks.ToString();
                vBSTR[6] = String.Empty;
                vBSTR[7] = String.Empty;
                vBSTR[8] = String.Empty;
                vBSTR[9] = String.Empty;
                vBSTR[10] = Boolean.FalseString;
                vBSTR[11] = String.Empty;
                vBSTR[12] = String.Empty;
                // Slot 13 always holds the text "100", and slot 10 always holds "False".
                vBSTR[13] = 100.ToString();
                vBSTR[14] = String.Empty;
                // The packed Base64Extension form is what Insert, Update and StatusUpdate write
                // into C01301.
                return vBSTR.Base64Extension;
            }
            set
            {
                // Parses the packed string and uses only slots 0 to 5; the text is taken as
                // stored, without the byte-length limits of the public setters.
                BSTRX vBSTR = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                m_Subject = vBSTR[0];
                // Boolean.Parse accepts "True" or "False" in any letter case and throws
                // FormatException for anything else, so a flag slot holding other text fails the
                // whole read.
                m_IsOverflowSubject = Boolean.Parse(vBSTR[1]);
                m_Body = vBSTR[2];
                m_IsOverflowBody = Boolean.Parse(vBSTR[3]);
                m_Remarks = vBSTR[4];
                m_IsOverflowRemarks = Boolean.Parse(vBSTR[5]);

            }
        }
        #endregion
        /// <summary>
        /// 件名
        /// 200Byte以上は切り捨て
        /// </summary>
        public String Subject
        {
            get
            {
                return m_Subject;
            }
            set
            {
                // Cuts the value to the 200-byte limit through
                // ConvertMethod.ShrinkTextUseByteLength, which also writes the overflow flag
                // straight into m_IsOverflowSubject.
                m_Subject = ConvertMethod.ShrinkTextUseByteLength(value, String.Empty, 200, out m_IsOverflowSubject);
            }
        }
        /// <summary>
        /// 件名を編集する
        /// <returns>編集済みの件名</returns>
        /// </summary>
        public String EditedSubject
        {
            get
            {
                // Truncated subjects get a marker so a display can show that text is missing; for
                // example "Disk full" with the flag set becomes "Disk full …".
                if (m_IsOverflowSubject)
                {
                    return m_Subject + " …";
                }
                else
                {
                    return m_Subject;
                }
            }
        }
        /// <summary>
        /// 件名が切り捨てられたかどうか
        /// <returns>YES：切捨てられた場合、NO：切捨てられなかった場合</returns>
        /// </summary>
        public Boolean IsOverflowSubject
        {
            get
            {
                return this.m_IsOverflowSubject;
            }
        }

        /// <summary>
        /// 本文
        /// 4000Byte以上は切り捨て
        /// </summary>
        public String Body
        {
            get
            {
                return m_Body;
            }
            set
            {
                // Same truncation as Subject with a 4000-byte limit; the flag lands in
                // m_IsOverflowBody.
                m_Body = ConvertMethod.ShrinkTextUseByteLength(value, String.Empty, 4000, out m_IsOverflowBody);
            }
        }
        /// <summary>
        /// 本文を編集する
        /// <returns>編集済みの本文</returns>
        /// </summary>
        public String EditedBody
        {
            get
            {
                // Adds " …" only when the setter or the stored flag reports truncation.
                if (m_IsOverflowBody)
                {
                    return m_Body + " …";
                }
                else
                {
                    return m_Body;
                }
            }
        }
        /// <summary>
        /// 本文が切り捨てられたかどうか
        /// <returns>YES：切捨てられた場合、NO：切捨てられなかった場合</returns>
        /// </summary>
        public Boolean IsOverflowBody
        {
            get
            {
                return this.m_IsOverflowBody;
            }
        }

        /// <summary>
        /// メッセージ作成時刻
        /// </summary>
        public UTCDateTime MessageCreateTime { get; set; }
        /// <summary>
        /// メッセージ作成時刻を編集する
        /// <returns>ローカル時刻かつミリ秒付き文字列</returns>
        /// </summary>
        public String EditMessageCreateTime()
        {
            // No check for the initial time here, unlike EditOccurredTime, so an unset value is
            // shown as a date.
            return this.MessageCreateTime.ToDisplayLocalDateTime();
        }

        /// <summary>
        /// 原因・対処
        /// 800Byte以上は切り捨て
        /// </summary>
        public String Remarks
        {
            get
            {
                return m_Remarks;
            }
            set
            {
                // Same truncation with an 800-byte limit; StatusUpdate relies on this setter
                // before repacking Information.
                m_Remarks = ConvertMethod.ShrinkTextUseByteLength(value, String.Empty, 800, out m_IsOverflowRemarks);
            }
        }
        /// <summary>
        /// 原因・対処を編集する
        /// <returns>編集済みの原因・対処</returns>
        /// </summary>
        public String EditedRemarks
        {
            get
            {
                // Adds " …" only when the remarks were cut or the stored flag says so.
                if (m_IsOverflowRemarks)
                {
                    return m_Remarks + " …";
                }
                else
                {
                    return m_Remarks;
                }
            }
        }
        /// <summary>
        /// 原因・対症が切り捨てられたかどうか
        /// <returns>YES：切捨てられた場合、NO：切捨てられなかった場合</returns>
        /// </summary>
        public Boolean IsOverflowRemarks
        {
            get
            {
                return this.m_IsOverflowRemarks;
            }
        }
        #region メッセージ検索ページング用
        //サーバ側で一度に大量のデータの取得時のメモリ使用率が大きすぎる問題を回避したい

        #region SELECT文でデータベースからページング指定で結果を取得する
        /// <summary>
        /// SELECT文でデータベースからページング指定で結果を取得する
        /// </summary>
        /// <param name="inSelect"></param>
        /// <param name="inRowNumber"></param>
        /// <param name="inOffset"></param>
        /// <param name="inUCSDBConnectOwner"></param>
        /// <returns></returns>
        public static TBLConsoleInfo[] GetTBLConsoleInfoPage(String inSelect,
                                                            int inRowNumber,
                                                            int inOffset,
                                                            UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the base class CommandTimeout.
            return GetTBLConsoleInfoPage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
        }
        #endregion
        #region SELECT文でデータベースからページング指定で結果を取得する（切り捨て無し、コマンドタイムアウト付き）
        /// <summary>
        /// SELECT文でデータベースからページング指定で結果を取得する（切り捨て無し、コマンドタイムアウト付き）
        /// </summary>
        /// <param name="inSelect"></param>
        /// <param name="inRowNumber"></param>
        /// <param name="inOffset"></param>
        /// <param name="inUCSDBConnectOwner"></param>
        /// <param name="inCommandTimeout"></param>
        /// <returns></returns>
        public static TBLConsoleInfo[] GetTBLConsoleInfoPage(String inSelect,
                                                            int inRowNumber,
                                                            int inOffset,
                                                            UCSDBConnectOwner inUCSDBConnectOwner,
                                                            int inCommandTimeout)
        {
            List<TBLConsoleInfo> vTBLUserInfos = new List<TBLConsoleInfo>();

            // PageControl.GetPageControlSelectString wraps the caller's SELECT with the row count
            // and offset, and the command is disposed after the rows are read.
            using (SqlCommand vQLcommand = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader vSqlReader = vQLcommand.ExecuteReader())
                {
                    // Each row is mapped through SetRecord, so the wrapped query must still return
                    // the C01T columns by name.
                    while (vSqlReader.Read())
                    {
                        vTBLUserInfos.Add(new TBLConsoleInfo(vSqlReader));

                        // NextResult is called after every row, so each Read after the first reads
                        // from the next result set, not from the next row of the same set.
                        vSqlReader.NextResult();
                    }
                }
            }

            // Returns an empty array when nothing is read.
            return vTBLUserInfos.ToArray();
        }
        #endregion
        #endregion
    }
}
