/*
 * Reads and writes rows of table C11T as TBLMailNotification objects, with the same getter,
 * Insert, Update and Delete pattern keyed on C11000. Writes throw SQLNonQueryException unless
 * exactly one row is affected, and Update and Delete match on C11903 as a row version. IsEnable is
 * stored through the bool-string helpers. MailNotificationName has no column of its own: the
 * private Information property wraps it in a one-item BSTRX stored in C11101. Static default ID,
 * code and name values, together with SetDefault, let one record carry a fixed key.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// A row of C11T, identified by MailNotificationID, which is a new GUID for fresh instances.
    /// </summary>
    public class TBLMailNotification: TBLBaseOwner
    {
        #region SELECT command
        // 更新用のキー1項目検索(読み取り排他制御しない)
        private const string c_UniqueSelect =
            "Select * " +
            "From [C11T] " +
            "Where C11000 = {0}"
            ;

        // 更新用のキー1項目検索(読み取り排他制御する)
        private const string c_UniqueSelectLock =
            "Select * " +
            "From [C11T] with (UPDLOCK) " +
            "Where C11000 = {0} "
            ;
        #endregion

        #region データを一括して得る基本部品
        /// <summary>
        /// Runs the caller's SQL unchanged. Each row returned must contain every column SetRecord
        /// reads.
        /// </summary>
        public static TBLMailNotification[] GetTBLMailNotifications(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLMailNotifications(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLMailNotification[] GetTBLMailNotifications(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLMailNotifications(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLMailNotification[] GetTBLMailNotifications(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLMailNotifications(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLMailNotification[] GetTBLMailNotifications(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLMailNotifications(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Materialises every row into an instance, and yields an empty array when there are no
        /// rows.
        /// </summary>
        private static TBLMailNotification[] doGetTBLMailNotifications(SqlCommand incmd)
        {
            List<TBLMailNotification> l_List = new List<TBLMailNotification>();
            using (SqlDataReader l_SqlReader = incmd.ExecuteReader())
            {
                while (l_SqlReader.Read())
                {
                    TBLMailNotification l_TBLMailNotification = new TBLMailNotification(l_SqlReader);
                    l_List.Add(l_TBLMailNotification);
                }
            }
            return l_List.ToArray();
        }
        #endregion

        #region キー1項目でデータを得る基本部品
        /// <summary>
        /// Looks up one row by C11000 and returns null if none exists.
        /// </summary>
        public static TBLMailNotification GetTBLMailNotification(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLMailNotification(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        public static TBLMailNotification GetTBLMailNotification(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMailNotification(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLMailNotification GetTBLMailNotification(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLMailNotification(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLMailNotification GetTBLMailNotification(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMailNotification(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// The UPDLOCK variant requires a transaction owner. The lock lasts until that transaction
        /// ends, so a read followed by Update cannot be interleaved with another writer.
        /// </summary>
        public static TBLMailNotification GetTBLMailNotificationWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLMailNotification(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLMailNotification GetTBLMailNotificationWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMailNotification(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Null for no rows or a failed Read; otherwise only the first row is materialised.
        /// </summary>
        private static TBLMailNotification doGetTBLMailNotification(SqlCommand incmd)
        {
            using (SqlDataReader l_SqlReader = incmd.ExecuteReader())
            {
                // Rowが存在しない場合は、nullを戻す(読むことが出来ない)
                if (!l_SqlReader.HasRows)
                    return null;

                // 一つのPrimary KeyデータをTBLMailNotificationへ展開
                if (!l_SqlReader.Read())
                    return null;
                return new TBLMailNotification(l_SqlReader);
            }
        }
        #endregion

        #region 基本部品
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        /// <summary>
        /// The timestamps set by InsertSQL stay on the object even when the insert throws.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int l_UpCount = cmd.ExecuteNonQuery();
                if (l_UpCount == 1)
                    return;
                throw new SQLNonQueryException("Insert Error : UpCount=" + l_UpCount.ToString());
            }
        }

        /// <summary>
        /// Both times receive the same instant. Information is evaluated here, so the name current
        /// at insert time is what gets stored.
        /// </summary>
        private string InsertSQL()
        {
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;

            return
                "insert into [C11T] " +
                "(" +
                " C11000," +
                " C11001," +
                " C11002," +
                " C11101," +
                " C11901," +
                " C11902," +
                " C11903" +
                ") values (" +
                DBTableSQLBase.SetDBString(MailNotificationID) + "," +
                DBTableSQLBase.SetDBString(MailNotificationCD) + "," +
                DBTableSQLBase.SetDBBoolString(IsEnable) + "," +
                DBTableSQLBase.SetDBString(Information) + "," +
                DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                DBTableSQLBase.SetDBInt(UpdateCount) +
                ")";
        }

        /// <summary>
        /// The expected version is the object's own UpdateCount.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Saves the count and a copy of UpdateTime before UpdateSQL changes them, and restores
        /// both on any failure. Example: after an Insert with count 0, Update sends C11903=1 WHERE
        /// C11903=0. If the row was already updated, zero rows match, the count returns to 0 and
        /// the call throws.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int l_BeforeUpCount = UpdateCount;
            UTCDateTime l_BeforeUpdateTime = new UTCDateTime(UpdateTime.DateTime);
            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int l_UpCount = cmd.ExecuteNonQuery();
                    if (l_UpCount != 1)
                    {
                        UpdateCount = l_BeforeUpCount;
                        UpdateTime = l_BeforeUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + l_UpCount.ToString());
                    }
                }
            }
            catch
            {
                // Restores the counters for exceptions raised while building or executing the
                // command, then rethrows.
                UpdateCount = l_BeforeUpCount;
                UpdateTime = l_BeforeUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// Bumps the count and time first, so the SET carries the new values and the WHERE checks
        /// the caller's expected count. C11000 is never changed by Update.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;

            return "UPDATE [C11T] SET " +
            "C11001=" + DBTableSQLBase.SetDBString(MailNotificationCD) + "," +
            "C11002=" + DBTableSQLBase.SetDBBoolString(IsEnable) + "," +
            "C11101=" + DBTableSQLBase.SetDBString(Information) + "," +
            "C11901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
            "C11902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
            "C11903=" + DBTableSQLBase.SetDBInt(UpdateCount) +
            " WHERE C11000 = " + DBTableSQLBase.SetDBString(MailNotificationID) + " and " +
            "  C11903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Deletes only when both the ID and the count match. The object's fields are left
        /// unchanged whether or not the delete succeeds.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand("Delete from [C11T] WHERE C11000 = " + DBTableSQLBase.SetDBString(MailNotificationID) + " and " + "C11903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int l_UpCount = cmd.ExecuteNonQuery();
                if (l_UpCount == 1)
                    return;
                throw new SQLNonQueryException("Delete Error : UpCount=" + l_UpCount.ToString());
            }
        }
        #endregion

        #region コンストラクタ(TBLMailNotification)
        // インスタンスコンストラクト
        public TBLMailNotification()
        {
            // ClearRecord gives the instance a new GUID key and default field values.
            ClearRecord();
        }

        // DBから取り出すとき
        public TBLMailNotification(SqlDataReader inSqlReader)
        {
            // The reader must already be positioned on a row.
            SetRecord(inSqlReader);
        }
        #endregion

        #region DB情報セット
        // ClearRecord
        private void ClearRecord()
        {
            // A new GUID, so every fresh instance has its own key until SetDefault or a DB read
            // replaces it.
            MailNotificationID = GUID.GetGUID();
            MailNotificationCD = string.Empty;
            // New records start enabled.
            IsEnable = true;
            MailNotificationName = string.Empty;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
        }

        // DBから取り出すとき
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // Assigning Information decodes C11101 and sets MailNotificationName.
            MailNotificationID = DBSQLControl.GetDBString(inSqlReader["C11000"]);
            MailNotificationCD = DBSQLControl.GetDBString(inSqlReader["C11001"]);
            IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["C11002"]);
            Information = DBSQLControl.GetDBString(inSqlReader["C11101"]);
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C11901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C11902"]);
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["C11903"]);
        }
        #endregion

        /// <summary>
        /// A fixed key, so the default record always has the same C11000 value whichever instance
        /// writes it.
        /// </summary>
        public static string DefaultID
        {
            get { return "314B9EB33DF3465CB3053A7B8B998747"; }
        }

        public static string DefaultCD
        {
            get { return "_DEFAULT"; }
        }

        public static string DefaultName
        {
            get { return "Default Mail Address"; }
        }

        /// <summary>
        /// Replaces ID, code and name with the defaults but leaves IsEnable, the times and
        /// UpdateCount unchanged. Besides ClearRecord and DB reads, this is the only way to set
        /// MailNotificationID.
        /// </summary>
        public void SetDefault()
        {
            MailNotificationID = DefaultID;
            MailNotificationCD = DefaultCD;
            MailNotificationName = DefaultName;
        }

        public string MailNotificationID
        {
            get;
            private set;
        }
        public string MailNotificationCD
        {
            get;
            set;
        }
        public bool IsEnable
        {
            get;
            set;
        }
        public UTCDateTime CreateTime
        {
            get;
            private set;
        }
        public UTCDateTime UpdateTime
        {
            get;
            private set;
        }
        public int UpdateCount
        {
            get;
            private set;
        }
        // SQL保管用
        private string Information
        {
            // The getter packs MailNotificationName into slot 0 of a one-item BSTRX encoded as
            // Base64Extension; the setter reads slot 0 back. Both directions run on every access,
            // so nothing is cached.
            get
            {
                BSTRX l_BSTRX = new BSTRX(1);
                l_BSTRX[0] = MailNotificationName;
                return l_BSTRX.Base64Extension;
            }
            set
            {
                BSTRX l_BSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                MailNotificationName = l_BSTRX[0];
            }
        }
        /// <summary>
        /// Persisted only through Information and column C11101.
        /// </summary>
        public string MailNotificationName
        {
            get;
            set;
        }
    }
}
