/*
 * Reads and writes rows of table K01T as TBLExtension objects. The static getters run either a
 * caller-supplied SELECT or a lookup by the K01000 key, optionally with UPDLOCK. They get the
 * command from the base class GetSQLCommand, on a connection owner or a transaction owner, and
 * fill each instance from the reader through SetRecord. Insert, Update and Delete each run one
 * statement inside a transaction and throw SQLNonQueryException unless exactly one row is
 * affected. UpdateCount (K01903) serves as a row version: Update and Delete both match on it, so
 * if the row has changed since it was read, zero rows match. EncodeString packs all ten columns
 * into one string and back, and KeyString packs KeyDictionary into column K01100.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// A row of K01T. RecordID is the K01000 primary key, and a fresh instance gets a new GUID for
    /// it.
    /// </summary>
    public class TBLExtension : TBLBaseOwner, IRecordID
    {
        #region SELECT command
        // 更新用のキー1項目検索(読み取り排他制御しない)
        private const string c_UniqueSelect =
            "Select * " +
            "From [K01T] " +
            "Where K01000 = {0}"
            ;

        // 更新用のキー1項目検索(読み取り排他制御する)
        private const string c_UniqueSelectLock =
            "Select * " +
            "From [K01T] with (UPDLOCK) " +
            "Where K01000 = {0} "
            ;
        #endregion

        #region データを一括して得る基本部品
        /// <summary>
        /// Runs the caller's SQL text unchanged. The result must contain every column SetRecord
        /// reads by name. If no row matches, the array is empty.
        /// </summary>
        public static TBLExtension[] GetTBLExtensions(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLExtensions(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLExtension[] GetTBLExtensions(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLExtensions(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// The transaction-owner overloads let the read take part in a transaction the caller
        /// already has open.
        /// </summary>
        public static TBLExtension[] GetTBLExtensions(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLExtensions(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLExtension[] GetTBLExtensions(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLExtensions(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Builds one instance per row in reader order. The reader is disposed before the array is
        /// returned.
        /// </summary>
        private static TBLExtension[] doGetTBLExtensions(SqlCommand incmd)
        {
            List<TBLExtension> l_List = new List<TBLExtension>();
            using (SqlDataReader l_SqlReader = incmd.ExecuteReader())
            {
                while (l_SqlReader.Read())
                {
                    TBLExtension l_TBLExtension = new TBLExtension(l_SqlReader);
                    l_List.Add(l_TBLExtension);
                }
            }
            return l_List.ToArray();
        }
        #endregion

        #region キー1項目でデータを得る基本部品
        /// <summary>
        /// The key is quoted by SetDBString and put into {0} of c_UniqueSelect. Returns null when
        /// no row has that key.
        /// </summary>
        public static TBLExtension GetTBLExtension(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLExtension(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        public static TBLExtension GetTBLExtension(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLExtension(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLExtension GetTBLExtension(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLExtension(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLExtension GetTBLExtension(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLExtension(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Uses the UPDLOCK query and accepts only a transaction owner, so the update lock lasts
        /// until that transaction ends. A caller can then read the row and Update it without
        /// another writer changing it in between.
        /// </summary>
        public static TBLExtension GetTBLExtensionWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLExtension(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLExtension GetTBLExtensionWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLExtension(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Returns null when there are no rows or Read fails. Otherwise it uses only the first row,
        /// which for a K01000 lookup is the single match.
        /// </summary>
        private static TBLExtension doGetTBLExtension(SqlCommand incmd)
        {
            using (SqlDataReader l_SqlReader = incmd.ExecuteReader())
            {
                // Rowが存在しない場合は、nullを戻す(読むことが出来ない)
                if (!l_SqlReader.HasRows)
                    return null;

                // 一つのPrimary KeyデータをTBLExtensionへ展開
                if (!l_SqlReader.Read())
                    return null;
                return new TBLExtension(l_SqlReader);
            }
        }
        #endregion

        #region 基本部品
        /// <summary>
        /// Uses the CommandTimeout supplied by the base class.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // InsertSQL runs before the command is built and sets CreateTime and UpdateTime as a
            // side effect, so both keep the new time even if the insert then fails.
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int l_UpCount = cmd.ExecuteNonQuery();
                if (l_UpCount == 1)
                    return;
                // Zero rows, or more than one, raises SQLNonQueryException. A SqlException from
                // ExecuteNonQuery propagates unchanged.
                throw new SQLNonQueryException("Insert Error : UpCount=" + l_UpCount.ToString());
            }
        }

        private string InsertSQL()
        {
            // Stamps CreateTime with the current time and copies its DateTime into the existing
            // UpdateTime object, so both columns receive the same instant.
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;

            // The column list and value list must stay in the same order. UpdateCount is written
            // as it stands, 0 for a fresh instance, and the first Update then expects 0.
            return
                "insert into [K01T] " +
                "(" +
                " K01000," +
                " K01001," +
                " K01002," +
                " K01003," +
                " K01050," +
                " K01100," +
                " K01200," +
                " K01901," +
                " K01902," +
                " K01903" +
                ") values (" +
                DBTableSQLBase.SetDBString(RecordID) + "," +
                DBTableSQLBase.SetDBString(ExtensionType) + "," +
                DBTableSQLBase.SetDBUTCDateTime(ReceiveTime) + "," +
                DBTableSQLBase.SetDBInt(ReceiveNumber) + "," +
                DBTableSQLBase.SetDBString(TransactionID) + "," +
                DBTableSQLBase.SetDBString(KeyString) + "," +
                DBTableSQLBase.SetDBBase64ExtensionString(ExtensionData) + "," +
                DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                DBTableSQLBase.SetDBInt(UpdateCount) +
                ")";
        }

        /// <summary>
        /// Passes the current UpdateCount, the value last read or written, as the expected version.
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
        /// Saves UpdateCount and a copy of UpdateTime before UpdateSQL bumps them, so after any
        /// failure the object is back in its read state and can be retried. Example: a row read
        /// with count 3 gets SET K01903=4 WHERE K01903=3. If another writer already made it 4, zero
        /// rows match, the count goes back to 3 and the exception is thrown.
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
                // Covers failures while building or running the command, such as timeouts or SQL
                // errors, restores the counters and rethrows with the original stack.
                UpdateCount = l_BeforeUpCount;
                UpdateTime = l_BeforeUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// Increments UpdateCount and stamps UpdateTime before building the text. The SET therefore
        /// writes the new values, while the WHERE checks inUpCount, the version the caller expects.
        /// K01000 is not in the SET, so RecordID never changes through Update.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;

            return "UPDATE [K01T] SET " +
            "K01001=" + DBTableSQLBase.SetDBString(ExtensionType) + "," +
            "K01002=" + DBTableSQLBase.SetDBUTCDateTime(ReceiveTime) + "," +
            "K01003=" + DBTableSQLBase.SetDBInt(ReceiveNumber) + "," +
            "K01050=" + DBTableSQLBase.SetDBString(TransactionID) + "," +
            "K01100=" + DBTableSQLBase.SetDBString(KeyString) + "," +
            "K01200=" + DBTableSQLBase.SetDBBase64ExtensionString(ExtensionData) + "," +
            "K01901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
            "K01902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
            "K01903=" + DBTableSQLBase.SetDBInt(UpdateCount) +
            " WHERE K01000 = " + DBTableSQLBase.SetDBString(RecordID) + " and " +
            "  K01903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        /// <summary>
        /// By default, expects the row to still carry this object's current UpdateCount.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Removes the row only if both K01000 and K01903 match; otherwise zero rows are
            // affected and the exception follows. Unlike Update, it never touches the object's own
            // fields.
            using (SqlCommand cmd = GetSQLCommand("Delete from [K01T] WHERE K01000 = " + DBTableSQLBase.SetDBString(RecordID) + " and " + "K01903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int l_UpCount = cmd.ExecuteNonQuery();
                if (l_UpCount == 1)
                    return;
                throw new SQLNonQueryException("Delete Error : UpCount=" + l_UpCount.ToString());
            }
        }
        #endregion

        #region コンストラクタ(TBLExtension)
        // EncodeString
        public TBLExtension(string inEncodeString)
        {
            // The EncodeString setter fills every field from the encoded string.
            EncodeString = inEncodeString;
        }

        // インスタンスコンストラクト
        public TBLExtension()
        {
            // A fresh record with a new GUID key, empty strings, InitialDateTime times and an
            // UpdateCount of 0.
            ClearRecord();
        }

        // DBから取り出すとき
        public TBLExtension(SqlDataReader inSqlReader)
        {
            // Reads the reader's current row, so the caller must already have called Read
            // successfully.
            SetRecord(inSqlReader);
        }
        #endregion

        #region DB情報セット
        // ClearRecord
        private void ClearRecord()
        {
            RecordID = GUID.GetGUID();
            ExtensionType = string.Empty;
            ReceiveTime = UTCDateTime.InitialDateTime;
            ReceiveNumber = 0;
            TransactionID = string.Empty;
            KeyString = string.Empty;
            ExtensionData = string.Empty;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
        }

        // DBから取り出すとき
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // Columns are read by name through DBSQLControl. K01100 goes through the KeyString
            // setter, which rebuilds KeyDictionary, and K01200 is decoded from the Base64
            // extension form.
            RecordID = DBSQLControl.GetDBString(inSqlReader["K01000"]);
            ExtensionType = DBSQLControl.GetDBString(inSqlReader["K01001"]);
            ReceiveTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["K01002"]);
            ReceiveNumber = DBSQLControl.GetDBInt(inSqlReader["K01003"]);
            TransactionID = DBSQLControl.GetDBString(inSqlReader["K01050"]);
            KeyString = DBSQLControl.GetDBString(inSqlReader["K01100"]);
            ExtensionData = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["K01200"]);
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["K01901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["K01902"]);
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["K01903"]);
        }
        #endregion
        #region カラム文字列格納
        /// <summary>
        /// Slots 0 to 9 hold the fields in a fixed order, and the setter reads the same indexes, so
        /// any new field needs the same slot on both sides. Times are saved with milliseconds. In
        /// the setter, int.Parse throws FormatException if slot 3 or 9 is not a number.
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX l_BSTRX = new BSTRX(10);
                l_BSTRX[0] = RecordID;
                l_BSTRX[1] = ExtensionType;
                l_BSTRX[2] = ReceiveTime.SaveDateTimeWithMillisec;
                l_BSTRX[3] = ReceiveNumber.ToString();
                l_BSTRX[4] = TransactionID;
                l_BSTRX[5] = KeyString;
                l_BSTRX[6] = ExtensionData;
                l_BSTRX[7] = CreateTime.SaveDateTimeWithMillisec;
                l_BSTRX[8] = UpdateTime.SaveDateTimeWithMillisec;
                l_BSTRX[9] = UpdateCount.ToString();
                return l_BSTRX.Base64Extension;
            }
            set
            {
                BSTRX l_BSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                RecordID = l_BSTRX[0];
                ExtensionType = l_BSTRX[1];
                ReceiveTime = new UTCDateTime(l_BSTRX[2]);
                ReceiveNumber = int.Parse(l_BSTRX[3]);
                TransactionID = l_BSTRX[4];
                KeyString = l_BSTRX[5];
                ExtensionData = l_BSTRX[6];
                CreateTime = UTCDateTime.Parse(l_BSTRX[7]);
                UpdateTime = UTCDateTime.Parse(l_BSTRX[8]);
                UpdateCount = int.Parse(l_BSTRX[9]);
            }
        }
        public string RecordID
        {
            get;
            private set;
        }
        public string ExtensionType
        {
            get;
            set;
        }
        public UTCDateTime ReceiveTime
        {
            get;
            set;
        }
        public int ReceiveNumber
        {
            get;
            set;
        }
        public string TransactionID
        {
            get;
            set;
        }
        /// <summary>
        /// The getter packs each dictionary entry as a two-item Plain BSTRX and places it in one
        /// slot of an outer BSTRX sized to the entry count, encoded as Base64Extension. Slot order
        /// follows dictionary enumeration. The setter replaces KeyDictionary with a new dictionary,
        /// so earlier entries are dropped. A key that appears twice in the string makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public string KeyString
        {
            get
            {
                BSTRX l_BSTRX = new BSTRX(KeyDictionary.Keys.Count);
                int l_Count = 0;
                foreach (KeyValuePair<string, string> item in KeyDictionary)
                {
                    BSTRX l_Item = new BSTRX(2);
                    l_Item[0] = item.Key;
                    l_Item[1] = item.Value;
                    l_BSTRX[l_Count] = l_Item.Plain;
                    l_Count++;
                }

                return l_BSTRX.Base64Extension;
            }
            set
            {
                KeyDictionary = new Dictionary<string, string>();
                BSTRX l_BSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                foreach (string item in l_BSTRX.Items)
                {
                    BSTRX l_Item = new BSTRX(item, BSTRX.StringStyle.Plain);
                    KeyDictionary.Add(l_Item[0], l_Item[1]);
                }
            }
        }
        /// <summary>
        /// This is the editable form of the keys; KeyString is rebuilt from it on every read.
        /// </summary>
        public Dictionary<string, string> KeyDictionary
        {
            get;
            set;
        }
        public string ExtensionData
        {
            get;
            set;
        }
        /// <summary>
        /// CreateTime, UpdateTime and UpdateCount have private setters. Only DB reads, EncodeString
        /// decoding, InsertSQL and UpdateSQL change them.
        /// </summary>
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
        #endregion
    }
}
