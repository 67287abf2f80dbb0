/*
 * Maps rows of table A22T to notification-exception records and back, with static readers and
 * instance insert, update and delete methods that run through connection or transaction owners.
 * Each reader gets a SqlCommand from TBLBaseOwner.GetSQLCommand, and each returned row becomes an
 * object through the SqlDataReader constructor, which copies the columns via SetRecord. Writes are
 * built as SQL text from the current property values. Update and Delete match on both the ID in
 * A22000 and the counter in A22903, so a row changed since it was read affects zero rows and
 * raises SQLNonQueryException. The name, the CreateNotification flag and other settings share the
 * single A22101 column, packed into one Base64Extension string by the private Information
 * property.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    public class TBLNotificationExcept : TBLNotificationBase
    {
        //SELECT文 ユニークキー指定
        private const string c_UniqueSelect = "Select * From A22T Where A22000 = {0}";
        /// <summary>
        /// The UPDLOCK hint holds an update lock on the row until the enclosing transaction ends,
        /// which is why only the transaction-owner overloads use this text.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From A22T with (UPDLOCK) Where A22000 = {0}";

        //複数件取得API
        public static TBLNotificationExcept[] GetTBLNotificationExcepts(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // inSelect runs exactly as given, so it must return every column that SetRecord reads
            // (A22000 through A22903). A missing column makes the reader's indexer throw while the
            // row is being built.
            return doGetTBLNotificationExcepts(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        public static TBLNotificationExcept[] GetTBLNotificationExcepts(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLNotificationExcepts(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLNotificationExcept[] GetTBLNotificationExcepts(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLNotificationExcepts(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        public static TBLNotificationExcept[] GetTBLNotificationExcepts(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLNotificationExcepts(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Reads every row into a list and returns it as an array, so a query that matches nothing
        /// yields an empty array, never null.
        /// </summary>
        private static TBLNotificationExcept[] doGetTBLNotificationExcepts(SqlCommand incmd)
        {
            List<TBLNotificationExcept> entitys = new List<TBLNotificationExcept>();
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    TBLNotificationExcept entity = new TBLNotificationExcept(reader);
                    entitys.Add(entity);
                }
            }
            return entitys.ToArray();
        }
        //1件読込みAPI
        public static TBLNotificationExcept GetTBLNotificationExcept(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        public static TBLNotificationExcept GetTBLNotificationExcept(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLNotificationExcept GetTBLNotificationExcept(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLNotificationExcept GetTBLNotificationExcept(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Must be called inside a transaction so the update lock lasts until that transaction
        /// commits or rolls back, keeping the row stable between this read and a later Update or
        /// Delete.
        /// </summary>
        public static TBLNotificationExcept GetTBLNotificationExceptWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLNotificationExcept GetTBLNotificationExceptWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNotificationExcept(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Builds an object from the first row only and returns null when the query matches
        /// nothing. Any further rows are ignored, which the unique-key query makes moot.
        /// </summary>
        private static TBLNotificationExcept doGetTBLNotificationExcept(SqlCommand incmd)
        {
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                bool result = reader.HasRows;
                if (result)
                {
                    result = reader.Read();
                    if (!result)
                    {
                        return null;
                    }
                    return new TBLNotificationExcept(reader);
                }
                else
                {
                    return null;
                }
            }
        }

        //登録更新削除API
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner,TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Exactly one row must be affected. Any other count throws SQLNonQueryException carrying
        /// that count.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int valres = cmd.ExecuteNonQuery();
                if (valres != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + valres.ToString());
                }
            }
        }

        private string InsertSQL()
        {
            // Stamps CreateTime and UpdateTime with the same instant before the SQL text is built,
            // so both columns hold equal values on a new row. UpdateCount is written as it stands,
            // which is 0 for an object made by the parameterless constructor.
            this.CreateTime = UTCDateTime.NowDateTime;
            this.UpdateTime.DateTime = this.CreateTime.DateTime;
            return "insert into A22T (A22000,A22001,A22002,A22101,A22801,A22802,A22803,A22851,A22901,A22902,A22903) values (" + DBTableSQLBase.SetDBString(this.NotificationExceptID) + "," + DBTableSQLBase.SetDBString(this.NotificationExceptCD) + "," + DBTableSQLBase.SetDBBoolString(this.IsEnable) + "," + DBTableSQLBase.SetDBString(this.Information) + "," + DBTableSQLBase.SetDBBoolString(this.UseServiceEndTime) + "," + DBTableSQLBase.SetDBUTCDateTime(this.ServiceStartTime) + "," + DBTableSQLBase.SetDBUTCDateTime(this.ServiceEndTime) + "," + DBTableSQLBase.SetDBBase64ExtensionString_Null(this.SelectTag_DBString) + "," + DBTableSQLBase.SetDBUTCDateTime(this.CreateTime) + "," + DBTableSQLBase.SetDBUTCDateTime(this.UpdateTime) + "," + DBTableSQLBase.SetDBInt(this.UpdateCount) + ")";
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Passes the counter held in memory as the expected database value, so the update
            // succeeds only if nobody else has written the row since it was loaded.
            Update(inUCSDBTransactionOwner, this.UpdateCount, TBLBaseOwner.CommandTimeout);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // UpdateSQL changes UpdateCount and UpdateTime while it builds the SQL text, so their
            // old values are saved here and put back on every failure path. This lets the caller
            // retry with the object still matching the database.
            int oldUpCount = this.UpdateCount;
            UTCDateTime oldUpdateTime = new UTCDateTime(this.UpdateTime.DateTime);
            try
            {
                using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int valres = cmd.ExecuteNonQuery();
                    // Zero rows means either the ID is gone or A22903 no longer equals inUpCount.
                    // For example, with UpdateCount 5 the statement sets A22903=6 WHERE A22903=5,
                    // so a concurrent writer that already moved it to 6 leaves nothing to match.
                    if (valres != 1)
                    {
                        this.UpdateCount = oldUpCount;
                        this.UpdateTime = oldUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + valres.ToString());
                    }
                }
            }
            catch
            {
                // Also runs for the exception thrown above and for database errors, so the
                // in-memory counter and time always match the database when Update fails.
                this.UpdateCount = oldUpCount;
                this.UpdateTime = oldUpdateTime;
                throw;
            }
        }

        private string UpdateSQL(int inUpCount)
        {
            // Increments the counter before the text is built, so the SET clause writes
            // inUpCount-based state plus one while the WHERE clause still checks the caller's
            // expected value.
            this.UpdateCount += 1;
            this.UpdateTime = UTCDateTime.NowDateTime;
            return "UPDATE A22T SET A22001=" + DBTableSQLBase.SetDBString(this.NotificationExceptCD) + ",A22002=" + DBTableSQLBase.SetDBBoolString(this.IsEnable) + ",A22101=" + DBTableSQLBase.SetDBString(this.Information) + ",A22801=" + DBTableSQLBase.SetDBBoolString(this.UseServiceEndTime) + ",A22802=" + DBTableSQLBase.SetDBUTCDateTime(this.ServiceStartTime) + ",A22803=" + DBTableSQLBase.SetDBUTCDateTime(this.ServiceEndTime) + ",A22851=" + DBTableSQLBase.SetDBBase64ExtensionString_Null(this.SelectTag_DBString) + ",A22901=" + DBTableSQLBase.SetDBUTCDateTime(this.CreateTime) + ",A22902=" + DBTableSQLBase.SetDBUTCDateTime(this.UpdateTime) + ",A22903=" + DBTableSQLBase.SetDBInt(this.UpdateCount) + " WHERE A22000 = " + DBTableSQLBase.SetDBString(this.NotificationExceptID) + " and   A22903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, this.UpdateCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Uses the same ID-and-counter match as Update, so deleting a row another writer has
            // changed affects zero rows and throws.
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand("Delete from A22T WHERE A22000 = " + DBTableSQLBase.SetDBString(this.NotificationExceptID) + " and A22903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int valres = cmd.ExecuteNonQuery();
                if (valres != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + valres.ToString());
                }
            }
        }

        //コンストラクタ
        public TBLNotificationExcept()
        {
            this.ClearRecord();
        }

        public TBLNotificationExcept(SqlDataReader inSqlReader)
        {
            this.SetRecord(inSqlReader);
        }

        private void ClearRecord()
        {
            // A new record gets a fresh GUID as its key at once, so it can be inserted without the
            // caller supplying an ID.
            this.NotificationExceptID = GUID.GetGUID();
            this.NotificationExceptCD = string.Empty;
            this.IsEnable = true;
            this.NotificationExceptName = string.Empty;
            // Defaults to true, matching the value the Information setter uses when a stored
            // string has no slot for this flag.
            this.CreateNotification = true;
            this.SelectTag_DBString = null;
            this.CreateTime = UTCDateTime.InitialDateTime;
            this.UpdateTime = UTCDateTime.InitialDateTime;
            this.UpdateCount = 0;
        }

        private void SetRecord(SqlDataReader inSqlReader)
        {
            this.NotificationExceptID = DBSQLControl.GetDBString(inSqlReader["A22000"]);
            this.NotificationExceptCD = DBSQLControl.GetDBString(inSqlReader["A22001"]);
            this.IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["A22002"]);
            // Assigning Information also unpacks NotificationExceptName, BodySlimText,
            // CreateNotification and the values handled by GetFromBSTRX, so these have no column
            // reads of their own.
            this.Information = DBSQLControl.GetDBString(inSqlReader["A22101"]);
            this.UseServiceEndTime = DBSQLControl.GetDBBoolString(inSqlReader["A22801"]);
            this.ServiceStartTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A22802"]);
            this.ServiceEndTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A22803"]);
            // Passes null as the fallback, which makes SelectTag_DBString null for an empty
            // column, the same value ClearRecord uses.
            this.SelectTag_DBString = DBSQLControl.GetDBBase64ExtensionString_Null(inSqlReader["A22851"], null);
            this.CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A22901"]);
            this.UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A22902"]);
            this.UpdateCount = DBSQLControl.GetDBInt(inSqlReader["A22903"]);
        }

        //Gettingプロパティ
        public string NotificationExceptID { get; private set; }
        public string NotificationExceptCD { get; set; }
        public bool IsEnable { get; set; }
        public UTCDateTime CreateTime { get; private set; }
        public UTCDateTime UpdateTime { get; private set; }
        /// <summary>
        /// Mirrors column A22903. It is changed only by loading, by UpdateSQL, and by the rollback
        /// in Update.
        /// </summary>
        public int UpdateCount { get; private set; }

        //<summary>通知除外タイプの補足情報</summary>
        private string Information
        {
            get {
                // Builds a 35-slot BSTRX. Slot 0 holds the name, SetToBSTRX in the base class
                // writes its own values into the same object, and slots 33 and 34 hold the two
                // flags as "True" or "False" text.
                BSTRX x = new BSTRX(35);
                x[0] = this.NotificationExceptName;
                this.SetToBSTRX(x);
                x[33] = this.BodySlimText.ToString();
                x[34] = this.CreateNotification.ToString();
                return x.Base64Extension;
            }
            set {
                // Decodes the stored Base64Extension text back into its item slots.
                BSTRX x = new BSTRX(value,BSTRX.StringStyle.Base64Extension);
                this.NotificationExceptName = x[0];
                this.GetFromBSTRX(x);
                // Strings with too few items to reach slot 33 or 34 fall back to defaults instead
                // of failing. For example, a 33-item string gives BodySlimText false and
                // CreateNotification true. A slot that is present but not "True" or "False" makes
                // bool.Parse throw.
                if (x.Items.Length > 33)
                {
                    this.BodySlimText = bool.Parse(x[33]);
                }
                else
                {
                    this.BodySlimText = false;
                }
                if (x.Items.Length > 34)
                {
                    this.CreateNotification = bool.Parse(x[34]);
                }
                else
                {
                    this.CreateNotification = true;
                }
            }
        }

        public string NotificationExceptName { get; set; }

        public bool CreateNotification { get; set; }
    }
}
