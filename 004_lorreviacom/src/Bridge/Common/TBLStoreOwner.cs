/*
 * Maps rows of table D00T to store-owner objects and writes them back through SQL strings built by
 * callbacks that TBLStoreOwner_Base registers with DBTableSQL. The base class holds the columns
 * and uses optimistic concurrency: update and delete statements match on the update count read
 * earlier (D00903), and the prior count and timestamps are kept so RecoverMethod can restore them.
 * The Information column carries subclass data, and TBLStoreOwner packs WebServicePassword into it
 * through the SetValue, GetValue and ClearValue hooks. The base calls these hooks after loading,
 * before building SQL and when clearing. Static getters in TBLStoreOwner load single rows, lists
 * or pages, and the Refresh methods reuse them to reload an instance in place.
 */
using System;
using System.Collections.Generic;

using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    [Serializable()]
    public class TBLStoreOwner : TBLStoreOwner_Base
    {
        /// <summary>
        /// Held only inside Information; GetValue writes it there, and InsertSQL, UpdateSQL and
        /// DeleteSQL call GetValue before reading Information.
        /// </summary>
        private string m_WebServicePassword;

        /// <summary>
        /// constructor
        /// </summary>
        public TBLStoreOwner() {}
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="inReader"></param>
        public TBLStoreOwner(DBReaderBase inReader) : base(inReader) {}

        /// <summary>
        /// デフォルトのパワゴリパスワード
        /// </summary>
        public string WebServicePassword { get { return m_WebServicePassword; } set { m_WebServicePassword = value; } }

        protected override void SetValue()
        {
            // base.SetValue is an empty hook; Information here is the D00101 value that SetRecord
            // or SetRefresh has just stored.
            base.SetValue();
            // Information is parsed as a Base64Extension BSTRX and item 0 becomes the password;
            // this also runs during base construction through SetRecord.
            BSTRX lBSTRX = new BSTRX(this.Information, BSTRX.StringStyle.Base64Extension);
            m_WebServicePassword = lBSTRX[0];
        }

        protected override void GetValue()
        {
            // A one-item BSTRX replaces the whole Information column, so anything else stored
            // there is overwritten on each insert, update or delete.
            BSTRX lBSTRX = new BSTRX(1);
            lBSTRX[0] = m_WebServicePassword;
            this.Information = lBSTRX.Base64Extension;
            base.GetValue();
        }

        protected override void ClearValue()
        {
            base.ClearValue();
            // Reached from ClearRecord after the base columns are reset, so the password clears
            // together with them.
            m_WebServicePassword = string.Empty;
        }

        public static TBLStoreOwner[] GetTBLStoreOwners(string inSelect, DBConnectionBase inConnection)
        {
            return doGetTBLStoreOwners(DBTableSQL.GetTBL(inSelect, inConnection, Creator));
        }
        public static TBLStoreOwner[] GetTBLStoreOwners(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLStoreOwners(DBTableSQL.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
        }
        public static TBLStoreOwner GetTBLStoreOwner(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // D00000 is the key column; the result is null when zero or several rows match.
            return doGetTBLStoreOwner(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "D00T", "D00000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, Creator));
        }
        public static TBLStoreOwner GetTBLStoreOwner(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLStoreOwner(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "D00T", "D00000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }
        public static TBLStoreOwner GetTBLStoreOwnerWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The locking select is only allowed inside a transaction; otherwise UserException is
            // thrown before any query runs.
            if (inConnection.InTransaction == false) {throw new UserException("Transaction Error");}
            return doGetTBLStoreOwner(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "D00T", "D00000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, Creator));
        }
        public static TBLStoreOwner GetTBLStoreOwnerWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (inConnection.InTransaction == false) {throw new UserException("Transaction Error");}
            return doGetTBLStoreOwner(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "D00T", "D00000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        public static TBLStoreOwner[] GetTBLStoreOwnersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            // inRowNumber and inOffset are passed unchanged to DBTableSQL.GetTBL together with the
            // caller's select.
            return doGetTBLStoreOwners(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
        }
        public static TBLStoreOwner[] GetTBLStoreOwnersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLStoreOwners(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
        }

        private static TBLStoreOwner[] doGetTBLStoreOwners(DBTableBase[] inTableBases)
        {
            List<TBLStoreOwner> lList = new List<TBLStoreOwner>();
            // The foreach casts each element, throwing InvalidCastException for any that is not a
            // TBLStoreOwner.
            foreach (TBLStoreOwner r in inTableBases) {lList.Add(r);}
            return lList.ToArray();
        }
        private static TBLStoreOwner doGetTBLStoreOwner(DBTableBase[] inTableBases)
        {
            if (inTableBases.Length == 1) {return (TBLStoreOwner)inTableBases[0];}
            return null;
        }
        private static TBLStoreOwner Creator(DBReaderBase inReader) {return new TBLStoreOwner(inReader);}
     }

    /// <summary>
    /// Column mapping for D00T; subclasses override SetValue, GetValue and ClearValue to keep their
    /// own data in the Information column.
    /// </summary>
    public class TBLStoreOwner_Base : DBTableSQL
    {
        /// <summary>
        /// Snapshot of the count and timestamps, taken by each SQL builder before it changes them;
        /// RecoverMethod copies them back.
        /// </summary>
        private int m_RecoverUpCount;
        private UTCDateTime m_RecoverCreateDate, m_RecoverUpDateDate;

        private string m_StoreOwnerID;
        private string m_CloudID;
        private string m_CloudCD;
        private string m_OwnerID;
        private string m_OwnerCD;
        private string m_Information;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        private int m_UpdateCount;

        /// <summary>
        /// constructor
        /// </summary>
        public TBLStoreOwner_Base()
        {
            // Registers the SQL builders and the clear and recover callbacks with DBTableSQL
            // before Clear runs.
            SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL), new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
            Clear();
        }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="inReader"></param>
        public TBLStoreOwner_Base(DBReaderBase inReader) : base(inReader)
        {
            SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL), new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
            Clear();
            // SetRecord calls the virtual SetValue, so a subclass override runs here, before that
            // subclass's constructor body.
            SetRecord(inReader);
        }

        /// <summary>
        /// Protected
        /// </summary>
        protected virtual void ClearRecord()
        {
            // Each clear assigns a new GUID as the key, so later update or delete SQL targets the
            // new key rather than a previously loaded row.
            m_StoreOwnerID = GUID.GetGUID();
            m_CloudID = string.Empty;
            m_CloudCD = string.Empty;
            m_OwnerID = string.Empty;
            m_OwnerCD = string.Empty;
            m_Information = string.Empty;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
            // ClearValue runs last so subclass data is reset together with the columns.
            ClearValue();
        }

        protected virtual string InsertSQL()
        {
            // GetValue runs first so Information holds the current subclass data before it is
            // written.
            GetValue();
            // The current count and times are saved before being changed, so RecoverMethod can
            // restore them.
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            // Insert stamps CreateTime with the current time and copies it to UpdateTime;
            // UpdateCount is written as it stands, 0 for a cleared record.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
            return string.Format(
                "INSERT INTO D00T (D00000,D00011,D00012,D00021,D00022,D00101,D00901,D00902,D00903) VALUES ({0},{1},{2},{3},{4},{5},{6},{7},{8})",
                DBTableSQLBase.SetDBString(m_StoreOwnerID),
                DBTableSQLBase.SetDBString(m_CloudID),
                DBTableSQLBase.SetDBString(m_CloudCD),
                DBTableSQLBase.SetDBString(m_OwnerID),
                DBTableSQLBase.SetDBString(m_OwnerCD),
                DBTableSQLBase.SetDBString(m_Information),
                DBTableSQLBase.SetDBUTCDateTime(m_CreateTime),
                DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime),
                DBTableSQLBase.SetDBInt(m_UpdateCount)
                );
        }
        protected virtual string UpdateSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            // The row is matched on its key and the count read earlier ({9}, from
            // m_RecoverUpCount) and written with count plus one. For example, a record read with
            // count 4 produces SET D00903=5 WHERE D00903=4, so a row changed since it was read is
            // not matched.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return string.Format(
                "UPDATE D00T SET D00011={1},D00012={2},D00021={3},D00022={4},D00101={5},D00901={6},D00902={7},D00903={8} WHERE D00000 = {0} AND D00903 = {9}",
                DBTableSQLBase.SetDBString(m_StoreOwnerID),
                DBTableSQLBase.SetDBString(m_CloudID),
                DBTableSQLBase.SetDBString(m_CloudCD),
                DBTableSQLBase.SetDBString(m_OwnerID),
                DBTableSQLBase.SetDBString(m_OwnerCD),
                DBTableSQLBase.SetDBString(m_Information),
                DBTableSQLBase.SetDBUTCDateTime(m_CreateTime),
                DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime),
                DBTableSQLBase.SetDBInt(m_UpdateCount),
                DBTableSQLBase.SetDBInt(m_RecoverUpCount)
                );
        }
        protected virtual string DeleteSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            // Delete matches on the count read earlier; the in-memory count is still incremented,
            // and RecoverMethod can put it back.
            m_UpdateCount++;
            return string.Format(
                "DELETE FROM D00T  WHERE D00000 = {0} AND D00903 = {1}",
                DBTableSQLBase.SetDBString(m_StoreOwnerID),
                DBTableSQLBase.SetDBInt(m_RecoverUpCount)
                );
        }
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            m_StoreOwnerID = inReader.GetDBString("D00000");
            m_CloudID = inReader.GetDBString("D00011");
            m_CloudCD = inReader.GetDBString("D00012");
            m_OwnerID = inReader.GetDBString("D00021");
            m_OwnerCD = inReader.GetDBString("D00022");
            m_Information = inReader.GetDBString("D00101");
            m_CreateTime = inReader.GetDBUTCDateTime("D00901");
            m_UpdateTime = inReader.GetDBUTCDateTime("D00902");
            m_UpdateCount = inReader.GetDBInt("D00903");
            // SetValue runs after every column is read so subclasses decode the freshly loaded
            // Information.
            SetValue();
        }
        protected virtual void SetValue() {}
        protected virtual void GetValue() {}
        protected virtual void ClearValue() {}
        protected virtual void RecoverMethod()
        {
            // Restores only the count and timestamps saved by the last SQL builder; other fields,
            // including Information as rebuilt by GetValue, stay as they are.
            m_UpdateCount = m_RecoverUpCount;
            m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }

        /// <summary>
        /// Public
        /// </summary>
        public virtual void Refresh(DBConnectionBase inConnection)
        {
            // Reloads by the current key through TBLStoreOwner's getter and copies the loaded row
            // into this instance; a missing row throws UserException.
            TBLStoreOwner lTBLStoreOwner = TBLStoreOwner.GetTBLStoreOwner(m_StoreOwnerID, inConnection);
            if (lTBLStoreOwner == null)
            {
                throw new UserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(lTBLStoreOwner);
        }
        public virtual void RefreshWithLock(DBConnectionBase inConnection)
        {
            TBLStoreOwner lTBLStoreOwner = TBLStoreOwner.GetTBLStoreOwnerWithLock(m_StoreOwnerID, inConnection);
            if (lTBLStoreOwner == null)
            {
                throw new UserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(lTBLStoreOwner);
        }
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
        {
            TBLStoreOwner lTBLStoreOwner = TBLStoreOwner.GetTBLStoreOwner(m_StoreOwnerID, inConnection);
            if (lTBLStoreOwner == null) {return false;}
            // Returns false without changing this instance when the row is gone or its count
            // differs from the one held here; for example, a held count of 3 against 4 in the
            // database returns false.
            if (m_UpdateCount != lTBLStoreOwner.UpdateCount) {return false;}
            SetRefresh(lTBLStoreOwner);
            return true;
        }
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
        {
            // Same check as RefreshWithCheck, but through the locking getter, which throws
            // UserException outside a transaction.
            TBLStoreOwner lTBLStoreOwner = TBLStoreOwner.GetTBLStoreOwnerWithLock(m_StoreOwnerID, inConnection);
            if (lTBLStoreOwner == null) {return false;}
            if (m_UpdateCount != lTBLStoreOwner.UpdateCount) {return false;}
            SetRefresh(lTBLStoreOwner);
            return true;
        }
        private void SetRefresh(TBLStoreOwner inTBLStoreOwner)
        {
            m_StoreOwnerID = inTBLStoreOwner.StoreOwnerID;
            m_CloudID = inTBLStoreOwner.CloudID;
            m_CloudCD = inTBLStoreOwner.CloudCD;
            m_OwnerID = inTBLStoreOwner.OwnerID;
            m_OwnerCD = inTBLStoreOwner.OwnerCD;
            m_Information = inTBLStoreOwner.Information;
            m_CreateTime = inTBLStoreOwner.CreateTime;
            m_UpdateTime = inTBLStoreOwner.UpdateTime;
            m_UpdateCount = inTBLStoreOwner.UpdateCount;
            // SetValue decodes the copied Information again so subclass fields match the reloaded
            // row.
            SetValue();
        }

        /// <summary>
        /// StoreOwnerID, CreateTime, UpdateTime and UpdateCount have no setters; only ClearRecord,
        /// loading, the SQL builders and RecoverMethod change them.
        /// </summary>
        virtual public string StoreOwnerID {get {return m_StoreOwnerID;}}
        public string CloudID {get {return m_CloudID;} set {m_CloudID = value;}}
        public string CloudCD {get {return m_CloudCD;} set {m_CloudCD = value;}}
        public string OwnerID {get {return m_OwnerID;} set {m_OwnerID = value;}}
        public string OwnerCD {get {return m_OwnerCD;} set {m_OwnerCD = value;}}
        /// <summary>
        /// Protected so subclasses can read and write it in SetValue and GetValue.
        /// </summary>
        virtual protected string Information {get {return m_Information;} set {m_Information = value;}}
        virtual public UTCDateTime CreateTime {get {return m_CreateTime;}}
        virtual public UTCDateTime UpdateTime {get {return m_UpdateTime;}}
        virtual public int UpdateCount {get {return m_UpdateCount;}}
     }
}
