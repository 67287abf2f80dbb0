/*
 * Maps rows of table C22T, which links a notification record to a user with a sequence position,
 * to and from objects, and builds each SQL statement as text. The static readers run either a
 * caller-supplied select or a primary-key select through TBLBaseOwner.GetSQLCommand, and the
 * reader constructor turns every returned row into an instance. Insert, Update and Delete act on
 * one instance inside a UCSDBTransactionOwner and throw SQLNonQueryException unless exactly one
 * row changes. Update and Delete match the row on both key C22000 and counter C22903, so the
 * caller must pass the counter value it last read. Update moves the counter and update time
 * forward before the command runs.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 電話通知紐付けの情報
    /// </summary>
    public class TBLPhoneNotificationLink : TBLBaseOwner
    {

        /// <summary>
        /// Key lookup text; {0} receives the key after DBTableSQLBase.SetDBString has formatted it,
        /// and C22000 is the column SetRecord reads into PhoneNotificationLinkID.
        /// </summary>
        private const string c_UniqueSelect = "Select * From C22T Where C22000 = {0}";
        /// <summary>
        /// Same lookup with the SQL Server UPDLOCK hint, which holds an update lock on the read row
        /// until the enclosing transaction ends; only the transaction-owner overloads use it.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From C22T with (UPDLOCK) Where C22000 = {0}";

        #region "========== Implement Accessor ==========" 
 
        /// <summary>
        /// 案内番号紐付けID
        /// </summary>
        public string PhoneNotificationLinkID
        {
            // Set only by ClearRecord, which draws a new GUID, or by SetRecord from C22000; it is
            // the key that every Update and Delete targets.
            get;
            private set;
        }
        /// <summary>
        /// 案内番号ID
        /// </summary>
        public string PhoneNotificationID
        {
            get;
            set;
        }
        /// <summary>
        /// ユーザーID
        /// </summary>
        public string UserID
        {
            get;
            set;
        }
        /// <summary>
        /// 案内番号の順番
        /// </summary>
        public int SequenceNumber
        {
            // Stored in C22101; new instances start at 1, and SetRecord reads the value back
            // through int.Parse of the column's string form.
            get;
            set;
        }
        /// <summary>
        /// 生成日時[yyyyMMdd HHmmss.fff UTC]
        /// </summary>
        public UTCDateTime CreateTime
        {
            get;
            private set;
        }
        /// <summary>
        /// 更新日時[yyyyMMdd HHmmss.fff UTC]
        /// </summary>
        public UTCDateTime UpdateTime
        {
            get;
            private set;
        }
        /// <summary>
        /// 更新用カウンタ
        /// </summary>
        public int UpdateCount
        {
            // Optimistic-concurrency counter kept in C22903: it starts at 0, rises by one in each
            // UpdateSQL, and Update and Delete compare it against the row's counter.
            get;
            private set;
        }

        #endregion

        #region ◆ and select ◆

        /// <summary>
        /// Runs inSelect as given, so the caller's statement must return the C22T columns that
        /// SetRecord reads; the other three overloads differ only in the owner and timeout they
        /// pass.
        /// </summary>
        public static TBLPhoneNotificationLink[] GetTBLPhoneNotificationLinks(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLPhoneNotificationLinks(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        public static TBLPhoneNotificationLink[] GetTBLPhoneNotificationLinks(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLPhoneNotificationLinks(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLPhoneNotificationLink[] GetTBLPhoneNotificationLinks(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLPhoneNotificationLinks(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        public static TBLPhoneNotificationLink[] GetTBLPhoneNotificationLinks(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLPhoneNotificationLinks(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Reads every row into a new instance and returns them in reader order; when no rows come
        /// back the result is an empty array, not null.
        /// </summary>
        private static TBLPhoneNotificationLink[] doGetTBLPhoneNotificationLinks(SqlCommand incmd)
        {
            List<TBLPhoneNotificationLink> list = new List<TBLPhoneNotificationLink>();

            using (SqlDataReader sqlreader = incmd.ExecuteReader())
            {
                while (sqlreader.Read())
                {
                    TBLPhoneNotificationLink work = new TBLPhoneNotificationLink(sqlreader);
                    list.Add(work);
                }
            }

            return list.ToArray();
        }

        #endregion

        #region ◆ Unique select ◆

        /// <summary>
        /// 一意検索
        /// </summary>
        /// <param name="inUCSDBConnectOwner"></param>
        /// <param name="inPrimaryKey"></param>
        /// <returns></returns>
        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLink(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            // Formats the key into c_UniqueSelect; the result is null when no row has that key.
            return doGetTBLPhoneNotificationLink(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLink(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLPhoneNotificationLink(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLink(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLPhoneNotificationLink(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLink(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLPhoneNotificationLink(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Same key lookup with c_UniqueSelectLock, so other transactions that request an update
        /// lock on the row wait until this transaction ends; reading this way before Update keeps
        /// the counter check from failing on a concurrent change.
        /// </summary>
        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLinkWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLPhoneNotificationLink(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLinkWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLPhoneNotificationLink(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        private static TBLPhoneNotificationLink doGetTBLPhoneNotificationLink(SqlCommand incmd)
        {
            using (SqlDataReader sqlreader = incmd.ExecuteReader())
            {
                // A key with no row yields null. Read is still checked below, and when the select
                // returns several rows only the first becomes an instance.
                if (!sqlreader.HasRows)
                {
                    return null;
                }

                if (!sqlreader.Read())
                {
                    return null;
                }

                return new TBLPhoneNotificationLink(sqlreader);
            }
        }

        #endregion

        #region ◆ insert ◆
        
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the shared TBLBaseOwner.CommandTimeout.
            Insert(inUCSDBTransactionOwner, TBLBaseOwner.CommandTimeout);
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                // The insert must add exactly one row; any other count raises SQLNonQueryException
                // and puts the count in the message.
                int iupcount = cmd.ExecuteNonQuery();
                if (iupcount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + iupcount.ToString());
                }
            }
        }

        private string InsertSQL()
        {
            //更新情報
            CreateTime = UTCDateTime.NowDateTime;
            // Copies the instant into the existing UpdateTime object instead of replacing it, so
            // both timestamp columns get the same value; both times stay set on the instance even
            // if the insert then throws.
            UpdateTime.DateTime = CreateTime.DateTime;

            // Column order matches SetRecord: key, notification ID, user ID, sequence, create
            // time, update time, counter. UpdateCount is written as it stands, which is 0 for a
            // fresh instance.
            return "insert into C22T (C22000,C22001,C22002,C22101,C22901,C22902,C22903) values (" + 
                DBTableSQLBase.SetDBString(this.PhoneNotificationLinkID) + "," + 
                DBTableSQLBase.SetDBString(this.PhoneNotificationID) + "," + 
                DBTableSQLBase.SetDBString(this.UserID) + "," + 
                DBTableSQLBase.SetDBInt(this.SequenceNumber) + "," + 
                DBTableSQLBase.SetDBUTCDateTime(this.CreateTime) + "," + 
                DBTableSQLBase.SetDBUTCDateTime(this.UpdateTime) + "," + 
                DBTableSQLBase.SetDBInt(this.UpdateCount) + ")";
        }

        #endregion

        #region ◆ Update ◆

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Passes the instance's own counter as the expected value, which holds when the
            // instance was just read or was last written through this class.
            Update(inUCSDBTransactionOwner, this.UpdateCount, TBLBaseOwner.CommandTimeout);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Example: an instance read with UpdateCount 3 calls Update. UpdateSQL raises the count to
        /// 4 and writes C22903=4 WHERE C22903=3. If another writer has already moved the row to 4,
        /// zero rows change, SQLNonQueryException is thrown, and the instance goes back to 3 with
        /// its old update time.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int iupCountBackup = this.UpdateCount;
            // Copies the time into a separate UTCDateTime, so the restore below keeps the old
            // value after UpdateSQL assigns a new one.
            UTCDateTime dtUpdateTimeBackup = new UTCDateTime(this.UpdateTime.DateTime);

            try
            {
                using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int iupcount = cmd.ExecuteNonQuery();
                    if (iupcount != 1)
                    {
                        this.UpdateCount = iupCountBackup;
                        this.UpdateTime = dtUpdateTimeBackup;
                        throw new SQLNonQueryException("Update Error : UpCount=" + iupcount.ToString());
                    }
                }
            }
            catch
            {
                // Restores the counter and update time on any exception, including the one thrown
                // above, so the instance holds its pre-call values and a retry sends the same
                // expected counter.
                this.UpdateCount = iupCountBackup;
                this.UpdateTime = dtUpdateTimeBackup;
                throw;
            }
        }

        /// <summary>
        /// Changes the instance as a side effect: the counter goes up by one and the update time is
        /// refreshed, and Update undoes both when the write fails.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            //更新情報
            this.UpdateCount += 1;
            this.UpdateTime = UTCDateTime.NowDateTime;

            // Rewrites every column except the key, including the unchanged CreateTime; the WHERE
            // clause requires the row's counter to still equal inUpCount.
            return "UPDATE C22T SET C22001=" +
                        DBTableSQLBase.SetDBString(this.PhoneNotificationID) + ",C22002=" +
                        DBTableSQLBase.SetDBString(this.UserID) + ",C22101=" +
                        DBTableSQLBase.SetDBInt(this.SequenceNumber) + ",C22901=" +
                        DBTableSQLBase.SetDBUTCDateTime(this.CreateTime) + ",C22902=" +
                        DBTableSQLBase.SetDBUTCDateTime(this.UpdateTime) + ",C22903=" +
                        DBTableSQLBase.SetDBInt(this.UpdateCount) + 
                        " WHERE C22000 = " + DBTableSQLBase.SetDBString(this.PhoneNotificationLinkID)
                         + " and   C22903 = " + DBTableSQLBase.SetDBInt(inUpCount);
            
        }
        #endregion

        #region ◆ Delete ◆
        
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Deletes only if the row's counter still equals the instance's UpdateCount.
            Delete(inUCSDBTransactionOwner, this.UpdateCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Matches both key and counter, so a row that is already deleted or was changed
            // elsewhere gives a count of 0 and an exception; nothing on the instance changes
            // either way.
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand("Delete from C22T WHERE C22000 = " + DBTableSQLBase.SetDBString(this.PhoneNotificationLinkID)+ " and C22903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int iupcount = cmd.ExecuteNonQuery();
                if (iupcount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + iupcount.ToString());
                }
            }
        }
        #endregion

        #region ◆Constractor◆
        /// <summary>
        /// 新規レコードを生成
        /// </summary>
        public TBLPhoneNotificationLink()
        {
            // A new instance gets a fresh key and default values, ready for Insert.
            ClearRecord();
        }
        /// <summary>
        /// SqlDataReaderからインスタンスを生成
        /// </summary>
        /// <param name="inSqlReader"></param>
        public TBLPhoneNotificationLink(SqlDataReader inSqlReader)
        {
            // The reader must be positioned on a row that holds the C22T columns.
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// レコードの情報をクリアする（ コンストラクタからのみ呼び出し )
        /// </summary>
        private void ClearRecord()
        {

            // Each instance gets a new GUID, so an Insert from a fresh object targets a new key.
            this.PhoneNotificationLinkID = GUID.GetGUID();
            this.PhoneNotificationID = string.Empty;
            this.UserID = string.Empty;
            this.SequenceNumber = 1;
            this.CreateTime = UTCDateTime.InitialDateTime;
            this.UpdateTime = UTCDateTime.InitialDateTime;
            // Counter 0 is the value the first Update after Insert expects.
            this.UpdateCount = 0;
        }
        /// <summary>
        /// SqlDataReaderから各プロパティに値を格納する
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {

            this.PhoneNotificationLinkID = DBSQLControl.GetDBString(inSqlReader["C22000"]);
            this.PhoneNotificationID = DBSQLControl.GetDBString(inSqlReader["C22001"]);
            this.UserID = DBSQLControl.GetDBString(inSqlReader["C22002"]);
            // The value is read as a string and parsed; int.Parse throws FormatException or
            // OverflowException when the stored text is not a 32-bit integer.
            this.SequenceNumber = int.Parse(DBSQLControl.GetDBString(inSqlReader["C22101"]));
            this.CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C22901"]);
            this.UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C22902"]);
            this.UpdateCount = DBSQLControl.GetDBInt(inSqlReader["C22903"]);
        }
        #endregion
    }
}
