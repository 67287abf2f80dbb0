/*
 * Maps rows of table E04T, keyed by dataset ID (E04001) and user ID (E04002), to objects holding
 * upload and download flags, an encoded information column, timestamps and an update counter
 * (E04903). The static readers build SQL text, get a SqlCommand from GetSQLCommand through either
 * a connection owner or a transaction owner (optionally with a timeout), and turn each reader row
 * into an instance through SetRecord. Insert, Update and Delete run inside the caller's
 * transaction and throw SQLNonQueryException unless exactly one row is affected. Update and Delete
 * also require E04903 to equal an expected count, which gives optimistic concurrency. UserCD and
 * UserName are stored together in E04900 as one BSTRX Base64 string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;										// 2013/09/22

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;                                // add Get/Set Methods 2015/12/10

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// データセットの連動ユーザを管理するテーブル
    /// </summary>
    public class TBLDTSLinkUser : TBLBaseOwner
    {
        /// <summary>
        /// {0} and {1} are filled with SetDBString-formatted dataset and user IDs, so together they
        /// match at most the single row for that key pair.
        /// </summary>
        private const string c_UniqueSelect = "Select * From E04T Where E04001 = {0} and E04002 = {1}";  // 2016/01/06
        /// <summary>
        /// TABLOCKX is the SQL Server hint for an exclusive table lock held until the transaction
        /// ends, so only the transaction-owner overloads use this form.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From E04T with (TABLOCKX) Where E04001 = {0} and E04002 = {1}"; // 2015/10/29

        /// <summary>
        /// where句で指定したデータを取得する
        /// </summary>
        /// <param name="inSelect">where以後の条件文</param>
        /// <param name="inUCSDBConnectOwner">DB接続クラス</param>
        /// <returns>TBLDTSLinkUserの配列</returns>
        /// <remarks>2016/08/22 変更削除論理追加</remarks>
        public static TBLDTSLinkUser[] GetTBLDTSLinkUsers(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // All four list overloads delegate to doGetTBLDTSLinkUsers. They differ only in the
            // owner kind passed to GetSQLCommand and whether a timeout is given.
            return doGetTBLDTSLinkUsers(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        /// <summary>
        /// where句で指定したデータを取得する
        /// </summary>
        /// <param name="inSelect">where以後の条件文</param>
        /// <param name="inUCSDBConnectOwner">DB接続クラス</param>
        /// <param name="inCommandTimeout">command timeout 秒数</param>
        /// <returns>TBLDTSLinkUserの配列</returns>
        public static TBLDTSLinkUser[] GetTBLDTSLinkUsers(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLDTSLinkUsers(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        /// <summary>
        /// where句で指定したデータを取得する
        /// </summary>
        /// <param name="inSelect">where以後の条件文</param>
        /// <param name="inUCSDBTransactionOwner">DBトランザクションクラス</param>
        /// <returns>TBLDTSLinkUserの配列</returns>
        public static TBLDTSLinkUser[] GetTBLDTSLinkUsers(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLDTSLinkUsers(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        /// <summary>
        /// where句で指定したデータを取得する
        /// </summary>
        /// <param name="inSelect">where以後の条件文</param>
        /// <param name="inUCSDBTransactionOwner">DBトランザクションクラス</param>
        /// <param name="inCommandTimeout">command timeout 秒数</param>
        /// <returns>TBLDTSLinkUserの配列</returns>
        public static TBLDTSLinkUser[] GetTBLDTSLinkUsers(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLDTSLinkUsers(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// TBLDTSLinkUser配列の取得
        /// </summary>
        /// <param name="incmd">SQLコマンド</param>
        /// <returns>TBLDTSLinkUser配列</returns>
        private static TBLDTSLinkUser[] doGetTBLDTSLinkUsers(SqlCommand incmd)
        {
            // When the query returns no rows, the result is an empty array, never null.
            List<TBLDTSLinkUser> list = new List<TBLDTSLinkUser>();
            // The reader is disposed before the array is returned, so callers get fully built
            // objects and no open reader.
            using (SqlDataReader dr = incmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    TBLDTSLinkUser record = new TBLDTSLinkUser(dr);
                    list.Add(record);
                }
            }
            return list.ToArray();
        }

        /// <summary>ユーザIDから該当レポートの取得</summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwnerクラス</param>
        /// <param name="inDatasetID">データセットID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <returns>0件の時は、null が返される</returns>
        /// <remarks>2016/08/22 変更削除論理追加</remarks>
        public static TBLDTSLinkUser GetTBLDTSLinkUser(UCSDBConnectOwner inUCSDBConnectOwner, String inDatasetID, String inUserID)
        {
            // Both IDs go through SetDBString before being formatted into c_UniqueSelect, for
            // every overload of this lookup.
            return doGetTBLDTSLinkUser(GetSQLCommand(String.Format(c_UniqueSelect,
                                                                   DBTableSQLBase.SetDBString(inDatasetID),
                                                                   DBTableSQLBase.SetDBString(inUserID)), inUCSDBConnectOwner));
        }
        /// <summary>ユーザIDから該当レポートの取得</summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwnerクラス</param>
        /// <param name="inDatasetID">データセットID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <param name="inCommandTimeout">command timeout 秒数</param>
        /// <returns>0件の時は、null が返される</returns>
        public static TBLDTSLinkUser GetTBLDTSLinkUser(UCSDBConnectOwner inUCSDBConnectOwner, String inDatasetID, String inUserID, int inCommandTimeout)
        {
            return doGetTBLDTSLinkUser(GetSQLCommand(String.Format(c_UniqueSelect,
                                                                   DBTableSQLBase.SetDBString(inDatasetID),
                                                                   DBTableSQLBase.SetDBString(inUserID)), inUCSDBConnectOwner, inCommandTimeout));
        }
        /// <summary>ユーザIDから該当レポートの取得</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        /// <param name="inDatasetID">データセットID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <returns>0件の時は、null が返される</returns>
        public static TBLDTSLinkUser GetTBLDTSLinkUser(UCSDBTransactionOwner inUCSDBTransactionOwner, String inDatasetID, String inUserID)
        {
            return doGetTBLDTSLinkUser(GetSQLCommand(String.Format(c_UniqueSelect,
                                                                   DBTableSQLBase.SetDBString(inDatasetID),
                                                                   DBTableSQLBase.SetDBString(inUserID)), inUCSDBTransactionOwner));
        }
        /// <summary>ユーザIDから該当レポートの取得</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        /// <param name="inDatasetID">データセットID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <param name="inCommandTimeout">command timeout 秒数</param>
        /// <returns>0件の時は、null が返される</returns>
        public static TBLDTSLinkUser GetTBLDTSLinkUser(UCSDBTransactionOwner inUCSDBTransactionOwner, String inDatasetID, String inUserID, int inCommandTimeout)
        {
            return doGetTBLDTSLinkUser(GetSQLCommand(String.Format(c_UniqueSelect,
                                                                   DBTableSQLBase.SetDBString(inDatasetID),
                                                                   DBTableSQLBase.SetDBString(inUserID)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>ユーザIDから該当レポートの取得</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        /// <param name="inDatasetID">データセットID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <returns>0件の時は、null が返される</returns>
        public static TBLDTSLinkUser GetTBLDTSLinkUserWithTabLockX(UCSDBTransactionOwner inUCSDBTransactionOwner, String inDatasetID, String inUserID) // 2015/10/29
        {
            // This is the same lookup as GetTBLDTSLinkUser, but it locks E04T exclusively for the
            // rest of the caller's transaction, so other sessions wait on the table until commit
            // or rollback.
            return doGetTBLDTSLinkUser(GetSQLCommand(String.Format(c_UniqueSelectLock,
                                                                   DBTableSQLBase.SetDBString(inDatasetID),
                                                                   DBTableSQLBase.SetDBString(inUserID)), inUCSDBTransactionOwner));
        }
        /// <summary>ユーザIDから該当レポートの取得</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        /// <param name="inDatasetID">データセットID</param>
        /// <param name="inUserID">ユーザID</param>
        /// <param name="inCommandTimeout">command timeout 秒数</param>
        /// <returns>0件の時は、null が返される</returns>
        public static TBLDTSLinkUser GetTBLDTSLinkUserWithTabLockX(UCSDBTransactionOwner inUCSDBTransactionOwner, String inDatasetID, String inUserID, int inCommandTimeout) // 2015/10/29
        {
            return doGetTBLDTSLinkUser(GetSQLCommand(String.Format(c_UniqueSelectLock,
                                                                   DBTableSQLBase.SetDBString(inDatasetID),
                                                                   DBTableSQLBase.SetDBString(inUserID)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// TBLDTSLinkUserの取得
        /// </summary>
        /// <param name="incmd">SQLコマンド</param>
        /// <returns>TBLDTSLinkUser クラス</returns>
        private static TBLDTSLinkUser doGetTBLDTSLinkUser(SqlCommand incmd)
        {
            // The method returns null for zero rows. When more than one row comes back, only the
            // first is used.
            using (SqlDataReader dr = incmd.ExecuteReader())
            {
                // An empty result returns null here, before Read is called at all.
                if (dr.HasRows == false) return null;				// 2016/01/27
                if (dr.Read() == false) return null;
                return new TBLDTSLinkUser(dr);
            }
        }

        #region Instance

        /// <summary>insert処理（独自トランザクションなし）</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // CommandTimeout is the class's default timeout, used by every instance overload that
            // takes no timeout argument.
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        /// <summary>insert処理（独自トランザクションなし）</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // InsertSQL is called while the command is built, so the timestamps are set before the
            // statement runs.
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int no = cmd.ExecuteNonQuery();
                // Any count other than 1 is reported, with the count in the message.
                if (no != 1) throw new SQLNonQueryException("Insert Error : UpCount=" + no.ToString());
            }
        }
        /// <summary>Insert時のSQLクエリ取得</summary>
        /// <returns>Insert SQLクエリ</returns>
        private String InsertSQL()
        {
            // As a side effect, CreateTime and UpdateTime are both set to the current time. The
            // instance then shows the stored timestamps after a successful insert; the values are
            // set even if the insert later fails.
            CreateTime = UTCDateTime.NowDateTime;
            // The time is copied into the existing UpdateTime object's DateTime rather than
            // assigning a new object.
            UpdateTime.DateTime = CreateTime.DateTime;
            // The column order must match the value order below. UpdateCount is inserted as-is,
            // which is 0 for an instance built with the parameterless constructor.
            return "insert into E04T (E04001,E04002,E04100,E04110,E04900,E04901,E04902,E04903) values (" +
                    DBTableSQLBase.SetDBString(DatasetID) + "," +
                    DBTableSQLBase.SetDBString(UserID) + "," +
                    DBTableSQLBase.SetDBBoolString(AllowUpload) + "," +
                    DBTableSQLBase.SetDBBoolString(AllowDownload) + "," +
                    DBTableSQLBase.SetDBString(Information) + "," +
                    DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                    DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                    DBTableSQLBase.SetDBInt(UpdateCount) + ")";
        }

        /// <summary>Update処理（独自トランザクションなし）</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // The instance's current UpdateCount is used as the expected row count, so it must
            // still match what was read from the database.
            Update(inUCSDBTransactionOwner, this.UpdateCount, CommandTimeout);
        }
        /// <summary>Update処理（独自トランザクションなし）</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        /// <summary>Update処理（独自トランザクションなし）</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // The count and a copy of the time are saved because UpdateSQL changes both before the
            // statement runs; they are restored on failure so the instance matches the unchanged
            // row.
            int orgupcount = this.UpdateCount;							// コード追加 9/22
            UTCDateTime orgupdatetime = new UTCDateTime(this.UpdateTime.DateTime);  // 2016/01/27
            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int no = cmd.ExecuteNonQuery();
                    // Zero rows means either the key is gone or E04903 no longer equals inUpCount.
                    if (no != 1)
                    {
                        // State is restored before throwing. The catch below restores it again
                        // with the same values when this exception passes through, which has no
                        // further effect.
                        UpdateCount = orgupcount;                           // 2016/01/27
                        UpdateTime = orgupdatetime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + no.ToString());
                    }
                }
            }
            catch
            {
                // This covers any exception, including one thrown by ExecuteNonQuery or by command
                // creation, and then rethrows it unchanged.
                UpdateCount = orgupcount;                           // 2016/01/27
                UpdateTime = orgupdatetime;
                throw;
            }
        }
        /// <summary>Update時のSQLクエリ取得</summary>
        /// <param name="inUpCount">楽観的排他制御のUpCount</param>
        /// <returns>Update SQLクエリ</returns>
        private String UpdateSQL(int inUpCount)
        {
            // The WHERE clause is built before the count is incremented, so it matches the old
            // value. For example, with inUpCount 3 and UpdateCount 3, the row must hold 3 and is
            // set to 4.
            string whereSql = "WHERE E04001 = " + DBTableSQLBase.SetDBString(DatasetID) +
                              " and   E04002 = " + DBTableSQLBase.SetDBString(UserID) +
                              " and   E04903 = " + DBTableSQLBase.SetDBInt(inUpCount);

            // The new count is this.UpdateCount plus 1, not inUpCount plus 1, so passing a
            // different inUpCount does not change the stored result.
            UpdateCount += 1;
            UpdateTime = UTCDateTime.NowDateTime;

            // CreateTime is written back with its current value, so the stored creation time
            // follows whatever the instance holds.
            return "UPDATE E04T SET " +
                            "E04100=" + DBTableSQLBase.SetDBBoolString(AllowUpload) + "," +
                            "E04110=" + DBTableSQLBase.SetDBBoolString(AllowDownload) + "," +
                            "E04900=" + DBTableSQLBase.SetDBString(Information) + "," +
                            "E04901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
							"E04902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                            "E04903=" + DBTableSQLBase.SetDBInt(UpdateCount) + " " + whereSql;
        }

        /// <summary>Delete処理（独自トランザクションなし）</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Delete without a count uses the instance's UpdateCount, so the row is removed only
            // if nobody has updated it since it was read.
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }
        /// <summary>Delete処理（独自トランザクションなし）</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        /// <summary>Delete処理（独自トランザクションなし）</summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwnerクラス</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // The key and the expected count must all match, so a row changed since reading is
            // left in place and the call throws.
            string whereSql = "WHERE E04001 = " + DBTableSQLBase.SetDBString(DatasetID) +
                              " and E04002 = " + DBTableSQLBase.SetDBString(UserID) +
                              " and E04903 = " + DBTableSQLBase.SetDBInt(inUpCount);
            using (SqlCommand cmd = GetSQLCommand("Delete from E04T " + whereSql, inUCSDBTransactionOwner, inCommandTimeout))
            {
                int no = cmd.ExecuteNonQuery();
                // Unlike Update, Delete changes no instance state, so there is nothing to restore
                // before throwing.
                if (no != 1) throw new SQLNonQueryException("Delete Error : UpCount=" + no.ToString());
            }
        }

        #endregion

        #region constructor・initialize

        /// <summary>コンストラクタ</summary>
        public TBLDTSLinkUser()
        {
            // This leaves a blank record ready for Insert, with UpdateCount 0.
            ClearRecord();
        }
        /// <summary>コンストラクタ</summary>
        /// <param name="inSqlReader">SqlDataReaderクラス</param>
        public TBLDTSLinkUser(SqlDataReader inSqlReader)
        {
            // The reader must already be positioned on a row that has the E04 columns read by
            // SetRecord.
            SetRecord(inSqlReader);
        }
        /// <summary>プロパティ値の初期化</summary>
        private void ClearRecord()
        {
            // Information is not assigned here; clearing UserCD and UserName is enough, because
            // the Information getter is built from those two values.
            DatasetID = String.Empty;
            UserID = String.Empty;
            AllowUpload = false;                                // 2016/08/16 名称変更  AllowAnonymous > AllowUpload
            AllowDownload = false;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
            UserCD = String.Empty;
            UserName = String.Empty;
        }
        /// <summary>プロパティ値の設定</summary>
        /// <param name="inSqlReader">SqlDataReaderクラス</param>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            DatasetID = DBSQLControl.GetDBString(inSqlReader["E04001"]);
            UserID = DBSQLControl.GetDBString(inSqlReader["E04002"]);
            AllowUpload = DBSQLControl.GetDBBoolString(inSqlReader["E04100"]);
            AllowDownload = DBSQLControl.GetDBBoolString(inSqlReader["E04110"]);
            // Assigning Information decodes the Base64 column and splits it into UserCD and
            // UserName.
            Information = DBSQLControl.GetDBString(inSqlReader["E04900"]);
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E04901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E04902"]);
            // The loaded count is the value Update and Delete later expect to find in E04903.
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["E04903"]);
        }

        #endregion

        #region property

        /// <summary> データセットID</summary>
        public String DatasetID
        {
            get;
            set;
        }
        /// <summary> ログインID</summary>
        public String UserID
        {
            get;
            set;
        }
        /// <summary> アップロードを許可</summary> /* AllowAnonymous > AllowUpload 2016/08/16 修正 */
        public bool AllowUpload
        {
            get;
            set;
        }
        /// <summary> ダウンロードを許可</summary>
        public bool AllowDownload
        {
            get;
            set;
        }
        /// <summary> 登録日時</summary>
        public UTCDateTime CreateTime
        {
            // Only record loading, InsertSQL, UpdateSQL and Update's failure restore change this
            // value; callers cannot set it.
            get;
            private set;
        }
        /// <summary> 更新日時</summary>
        public UTCDateTime UpdateTime
        {
            get;
            private set;
        }
        /// <summary> 楽観的排他制御用更新回数</summary>
        public int UpdateCount
        {
            // UpdateCount changes only through record loading and Update, so callers cannot bypass
            // the concurrency check by setting it.
            get;
            private set;
        }

		/// <summary>
		/// データベースに、Base64文字列で保存する。そのため、カテゴリ名に、カンマがあってもOK
		/// </summary>
		private string Information
        {
            get
            {
                // A new two-element BSTRX is built on every read, so the encoded string always
                // reflects the current UserCD and UserName.
                BSTRX wbs = new BSTRX(2);
                wbs[0] = UserCD;
                wbs[1] = UserName;
                return wbs.Base64Extension;
            }
            set
            {
                // The stored string is parsed as Base64Extension; element 0 becomes UserCD and
                // element 1 becomes UserName.
                BSTRX wbs = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                UserCD = wbs[0];
                UserName = wbs[1];
            }
        }
        /// <summary> ユーザコード</summary>
        public string UserCD
        {
            get;
            set;
        }
        /// <summary> ユーザ名</summary>
        public string UserName
        {
            get;
            set;
        }

        #endregion
    }
}
