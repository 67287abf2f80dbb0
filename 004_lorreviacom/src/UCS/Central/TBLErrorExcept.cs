/*
 * Maps rows of table A21T to objects and writes them back, with a type column choosing which
 * subclass a row becomes. The static readers run SQL text through an owner's connection or
 * transaction and turn each row into an object through DB2Object. Insert, Update and Delete build
 * statements from the fields and require exactly one affected row. Update and Delete match on the
 * update counter, so a row changed since it was read is not overwritten, and Update rolls the
 * counter and time back in memory on failure. Each successful write then reports the node and tags
 * to TBLDefineUp, including an earlier node and tags captured by the NodeID and SelectTags
 * setters.
 */
namespace lorrevia.com.UCS.Central
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.Bridge.DB;

    public class TBLErrorExcept : TBLBaseOwner_SelectTags
    {
        /// <summary>
        /// Both lookups format the quoted primary key into the placeholder. The lock variant adds
        /// the SQL Server UPDLOCK hint, so the row it reads stays locked against other updaters
        /// until the enclosing transaction ends.
        /// </summary>
        private const string c_UniqueSelect = "Select * From A21T Where A21000 = {0}";
        private const string c_UniqueSelectLock = "Select * From A21T with (UPDLOCK) Where A21000 = {0}";    
        /// <summary>
        /// Invoked before every insert, update and encode so the subclass can refresh
        /// m_ErrorExceptValue. It is called without a null check, so a subclass has to register it
        /// through SetCallBack first.
        /// </summary>
        private CallBackMethod m_GetErrorExceptValue;
        private string m_ErrorExceptID;
        private string m_NodeID;
        private bool m_IsEnable;
        private ErrorExceptTypeCode m_ErrorExceptType;
        private string m_ErrorExceptValue;
        private UTCDateTime m_ServiceStartTime;
        private UTCDateTime m_ServiceEndTime;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// Optimistic concurrency counter. Update and Delete only touch the row whose stored count
        /// matches it, and Update raises it by one.
        /// </summary>
        private int m_UpdateCount;
        /// <summary>
        /// Holds the earliest node and tags that have not yet been reported since the last
        /// successful write; null means no change was captured. The NodeID and SelectTags setters
        /// set these, Update consumes them, and Insert, Update and Delete clear them.
        /// </summary>
        private string m_BeforeNodeID;
        private string[] m_BeforeSelectTags;

        #region for Select
        /// <summary>
        /// The caller supplies the full select text. The overloads differ only in whether the
        /// command runs on a plain connection or inside a transaction, and in the command timeout.
        /// </summary>
        public static TBLErrorExcept[] GetTBLErrorExcepts(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLErrorExcepts(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLErrorExcept[] GetTBLErrorExcepts(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLErrorExcepts(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLErrorExcept[] GetTBLErrorExcepts(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLErrorExcepts(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLErrorExcept[] GetTBLErrorExcepts(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLErrorExcepts(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Reads every row in order and converts each with DB2Object. An empty result gives an
        /// empty array, and an unknown type value in any row aborts the whole read with an
        /// exception.
        /// </summary>
        private static TBLErrorExcept[] doGetTBLErrorExcepts(SqlCommand incmd)
        {
            List<TBLErrorExcept> retvals = new List<TBLErrorExcept>();
            using (SqlDataReader sqlReader = incmd.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    TBLErrorExcept addinstance = DB2Object(sqlReader);
                    retvals.Add(addinstance);
                }
            }
            return retvals.ToArray();
        }
        /// <summary>
        /// Picks the concrete subclass from the type column A21101, built from the same reader
        /// position. For example, a row whose value equals EventLog becomes a
        /// TBLErrorExcept_EventLog. Any value other than EventLog or TextLog throws
        /// DBUserException.
        /// </summary>
        private static TBLErrorExcept DB2Object(SqlDataReader inSqlReader)
        {
            ErrorExceptTypeCode type = (ErrorExceptTypeCode)DBSQLControl.GetDBInt(inSqlReader["A21101"]);
            if (type == ErrorExceptTypeCode.EventLog)
            {
                return new TBLErrorExcept_EventLog(inSqlReader);
            }
            else if (type == ErrorExceptTypeCode.TextLog)
            {
                return new TBLErrorExcept_TextLog(inSqlReader);
            }
            throw new DBUserException("TBLErrorExcept ErrorExceptType Error");
        }
        #endregion
        #region for UniqueSelect
        public static TBLErrorExcept GetTBLErrorExcept(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        public static TBLErrorExcept GetTBLErrorExcept(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLErrorExcept GetTBLErrorExcept(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLErrorExcept GetTBLErrorExcept(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Offered only with a transaction owner. Outside an explicit transaction, SQL Server
        /// releases the UPDLOCK as soon as the statement completes.
        /// </summary>
        public static TBLErrorExcept GetTBLErrorExceptWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLErrorExcept GetTBLErrorExceptWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Returns null when the key matches no row. Otherwise only the first row is converted.
        /// </summary>
        private static TBLErrorExcept doGetTBLErrorExcept(SqlCommand incmd)
        {
            using (SqlDataReader sqlReader = incmd.ExecuteReader())
            {
                if (sqlReader.HasRows == false)
                {
                    return null;
                }
                if (sqlReader.Read() == false)
                {
                    return null;
                }
                return DB2Object(sqlReader);
            }
        }
        #endregion
        #region for Insert
        /// <summary>
        /// Uses the inherited CommandTimeout.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand incmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                // Exactly one inserted row is required. Any other count throws
                // SQLNonQueryException before TBLDefineUp is called.
                int upcount = incmd.ExecuteNonQuery();
                if (upcount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString());
                }
            }
            // Reports the current node and tags to TBLDefineUp with the ErrorExcept type inside
            // the same transaction. Any earlier values captured by the setters are then discarded
            // without being reported.
            TBLDefineUp.UpdateDefineUp(this.NodeID, this.SelectTags, inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorExcept);
            doClearBefore();
        }
        /// <summary>
        /// Side effects happen while the text is built. The callback refreshes the value, and
        /// CreateTime and UpdateTime are both set to now, so the two are equal after an insert.
        /// UpdateCount is written as it stands, which is 0 for an object from the type constructor.
        /// </summary>
        private string InsertSQL()
        {
            m_GetErrorExceptValue();
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            return
                "insert into A21T " +
                "(" +
                "A21000" + "," +    //ErrorExceptID
                "A21001" + "," +    //NodeID
                "A21002" + "," +    //IsEnable
                "A21101" + "," +    //ErrorExceptType
                "A21102" + "," +    //ErrorExceptValue
                "A21802" + "," +    //ServiceStartTime
                "A21803" + "," +    //ServiceEndTime
                "A21851" + "," +    //SelectTags
                "A21901" + "," +    //CreateTime
                "A21902" + "," +    //UpdateTime
                "A21903" +          //UpdateCount
                ") values (" +
                DBTableSQLBase.SetDBString(m_ErrorExceptID) + "," +
                DBTableSQLBase.SetDBString(m_NodeID) + "," +
                DBTableSQLBase.SetDBBoolString(m_IsEnable) + "," +
                ((int)m_ErrorExceptType).ToString() + "," +
                DBTableSQLBase.SetDBString(m_ErrorExceptValue) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_ServiceStartTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_ServiceEndTime) + "," +
                DBTableSQLBase.SetDBBase64ExtensionString_Null(SelectTag_DBString) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                DBTableSQLBase.SetDBInt(m_UpdateCount) + 
                ")";
        }
        #endregion
        #region for Update
        /// <summary>
        /// Passes the in-memory counter as the expected stored count. UpdateSQL increments the
        /// field only after this value is taken, so an object read with count 3 updates WHERE
        /// A21903 = 3 and writes 4.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // The counter and time are saved because UpdateSQL changes them before the statement
            // runs. Any failure restores them, so a retry uses the same expected count.
            int backupUpCount = m_UpdateCount;
            UTCDateTime backupUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand incmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int upcount = incmd.ExecuteNonQuery();
                    // Zero rows means either the key is gone or another writer raised the counter
                    // since this object was read.
                    if (upcount != 1)
                    {
                        m_UpdateCount = backupUpCount;          //元に戻す
                        m_UpdateTime = backupUpdateTime;        //元に戻す
                        throw new SQLNonQueryException("Update Error : UpCount=" + upcount.ToString());
                    }
                }
                // When the setters captured an earlier node or tags, the earlier combination is
                // reported too, with the unchanged half taken from the current values. For
                // example, if only NodeID changed from N1 to N2 with tags T, this gives a call for
                // (N1, T) and then one for (N2, T). If that call fails, the captured values stay
                // set, because clearing comes after it.
                if (doCheckBeforeUpdate() == true)
                {
                    if (m_BeforeNodeID == null)
                    {
                        m_BeforeNodeID = this.NodeID;
                    }
                    if (m_BeforeSelectTags == null)
                    {
                        m_BeforeSelectTags = this.SelectTags;
                    }
                    TBLDefineUp.UpdateDefineUp(m_BeforeNodeID, m_BeforeSelectTags, inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorExcept);
                    doClearBefore();
                }
                // The current node and tags are reported on every successful update, whether or
                // not they changed.
                TBLDefineUp.UpdateDefineUp(this.NodeID, this.SelectTags, inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorExcept);
            }
            catch
            {
                // Restores after any failure, including one thrown by TBLDefineUp after the row
                // was already written, and rethrows with the original stack.
                m_UpdateCount = backupUpCount;          //元に戻す
                m_UpdateTime = backupUpdateTime;        //元に戻す
                throw;                                  //さらにスロー
            }
        }
        /// <summary>
        /// inUpCount goes into the WHERE clause, while the SET clause carries the incremented
        /// counter and the fresh UpdateTime. A21000 itself is never updated, and CreateTime is
        /// written back unchanged.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            m_GetErrorExceptValue();
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return
                "UPDATE A21T SET " +
                "A21001" + "=" + DBTableSQLBase.SetDBString(m_NodeID) + "," +
                "A21002" + "=" + DBTableSQLBase.SetDBBoolString(m_IsEnable) + "," +
                "A21101" + "=" + ((int)m_ErrorExceptType).ToString() + "," +
                "A21102" + "=" + DBTableSQLBase.SetDBString(m_ErrorExceptValue) + "," +
                "A21802" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_ServiceStartTime) + "," +
                "A21803" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_ServiceEndTime) + "," +
                "A21851" + "=" + DBTableSQLBase.SetDBBase64ExtensionString_Null(SelectTag_DBString) + "," +
                "A21901" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                "A21902" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                "A21903" + "=" + DBTableSQLBase.SetDBInt(m_UpdateCount) + " " +
                "WHERE A21000 = " + DBTableSQLBase.SetDBString(m_ErrorExceptID) + " and " +
                "  A21903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }
        #endregion
        #region for Delete
        /// <summary>
        /// Uses the same optimistic check as Update: the row is deleted only if its stored count
        /// still equals the expected value. The in-memory fields are left as they are.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand incmd = GetSQLCommand("Delete from A21T " + "WHERE A21000 = " + DBTableSQLBase.SetDBString(m_ErrorExceptID) + " and " +
                "A21903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upcount = incmd.ExecuteNonQuery();
                if (upcount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString());
                }
            }
            // Reports the node and tags the object holds in memory. Earlier values captured by the
            // setters are cleared without being reported.
            TBLDefineUp.UpdateDefineUp(this.NodeID, this.SelectTags, inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorExcept);
            doClearBefore();
        }
        #endregion
        #region Constructor/ClearRecord/GetValues/SetValues/SetRecord
        /// <summary>
        /// Creates a fresh, unsaved record of the given type. The type cannot be changed afterwards
        /// because ErrorExceptType has no setter.
        /// </summary>
        public TBLErrorExcept(ErrorExceptTypeCode inErrorExceptType)
        {
            ClearRecord(inErrorExceptType);
        }
        public TBLErrorExcept(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }
        /// <summary>
        /// Rebuilds the fields from the EncodeString format. SelectTags are not part of that format
        /// and keep whatever the base class holds.
        /// </summary>
        public TBLErrorExcept(string inEncodeString)
        {
            this.EncodeString = inEncodeString;
        }
        /// <summary>
        /// Sets the defaults for a new record: a new GUID key, enabled, no node, service starting
        /// at the current local minute with no end, and no tags. Both timestamps hold the initial
        /// time until Insert sets them.
        /// </summary>
        private void ClearRecord(ErrorExceptTypeCode inErrorExceptType)
        {
            m_ErrorExceptID = GUID.GetGUID();
            m_NodeID = string.Empty;
            m_IsEnable = true;
            m_ErrorExceptType = inErrorExceptType;  //ErrorExceptType固定
            m_ErrorExceptValue = string.Empty;
            SetServiceStartTime(UTCDateTime.NowLocalDateTime.DateTime);
            SetServiceEndTimeMaximum();
            SelectTag_DBString = null;
            m_CreateTime = UTCDateTime.InitialDateTime; //書き込む前は初期化
            m_UpdateTime = UTCDateTime.InitialDateTime; //書き込む前は初期化
            m_UpdateCount = 0;
        }
        /// <summary>
        /// This column-to-field mapping has to stay in step with InsertSQL, UpdateSQL and
        /// DB2Object, which use the same A21 column names.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            m_ErrorExceptID = DBSQLControl.GetDBString(inSqlReader["A21000"]);
            m_NodeID = DBSQLControl.GetDBString(inSqlReader["A21001"]);
            m_IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["A21002"]);
            m_ErrorExceptType = (ErrorExceptTypeCode)(DBSQLControl.GetDBInt(inSqlReader["A21101"]));
            m_ErrorExceptValue = DBSQLControl.GetDBString(inSqlReader["A21102"]);
            m_ServiceStartTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A21802"]);
            m_ServiceEndTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A21803"]);
            SelectTag_DBString = DBSQLControl.GetDBBase64ExtensionString_Null(inSqlReader["A21851"], null);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A21901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A21902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["A21903"]);
        }
        /// <summary>
        /// Subclasses register here the routine that writes their own data into ErrorExceptValue
        /// before it is saved or encoded.
        /// </summary>
        protected void SetCallBack(CallBackMethod inGetErrorExceptValue)
        {
            m_GetErrorExceptValue = inGetErrorExceptValue;
        }
        /// <summary>
        /// Packs ten fields into a BSTRX in a fixed slot order and returns its Base64Extension
        /// text. The setter reads the same slots back, so the order in both halves has to match.
        /// SelectTags is not included.
        /// </summary>
        public string EncodeString
        {
            get
            {
                m_GetErrorExceptValue();
                BSTRX encodestr = new BSTRX(10);
                encodestr[0] = m_ErrorExceptID;
                encodestr[1] = m_NodeID;
                encodestr[2] = m_IsEnable.ToString();
                encodestr[3] = ((int)(m_ErrorExceptType)).ToString();
                encodestr[4] = m_ErrorExceptValue;
                encodestr[5] = m_ServiceStartTime.SaveDateTimeWithMillisec;
                encodestr[6] = m_ServiceEndTime.SaveDateTimeWithMillisec;
                encodestr[7] = m_CreateTime.SaveDateTimeWithMillisec;
                encodestr[8] = m_UpdateTime.SaveDateTimeWithMillisec;
                encodestr[9] = m_UpdateCount.ToString();
                return encodestr.Base64Extension;
            }
            set
            {
                // Parsing is strict. bool.Parse accepts the True/False text the getter writes, but
                // bool.Parse and int.Parse throw on malformed input, and the fields assigned
                // before the bad slot are already overwritten.
                BSTRX decodestr = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                m_ErrorExceptID = decodestr[0];
                m_NodeID = decodestr[1];
                m_IsEnable = bool.Parse(decodestr[2]);
                m_ErrorExceptType = (ErrorExceptTypeCode)int.Parse(decodestr[3]);
                m_ErrorExceptValue = decodestr[4];
                m_ServiceStartTime = new UTCDateTime(decodestr[5]);
                m_ServiceEndTime = new UTCDateTime(decodestr[6]);
                m_CreateTime = new UTCDateTime(decodestr[7]);
                m_UpdateTime = new UTCDateTime(decodestr[8]);
                m_UpdateCount = int.Parse(decodestr[9]);
            }
        }
        #endregion
        #region なぜかUnique
        public string ErrorExceptID
        {
            get { return m_ErrorExceptID; }
        }
        #endregion
        #region NodeID/SelectTags(基本的に親テーブルの値)の更新未処理チェック
        /// <summary>
        /// Called after each successful write, so the next Update only reports changes made after
        /// that write.
        /// </summary>
        private void doClearBefore()
        {
            m_BeforeNodeID = null;
            m_BeforeSelectTags = null;
        }
        /// <summary>
        /// Returns true when either earlier value was captured. Update uses this to decide whether
        /// to report the earlier combination.
        /// </summary>
        private bool doCheckBeforeUpdate()
        {
            if (m_BeforeNodeID != null)
            {
                return true;
            }
            if (m_BeforeSelectTags != null)
            {
                return true;
            }
            return false;
        }
        #endregion
        public string NodeID
        {
            get { return m_NodeID; }
            set
            {
                // Only the first change since the last write is captured. Setting N1, then N2,
                // then N3 keeps N1 as the earlier node, and setting the same value again records
                // nothing.
                if (m_BeforeNodeID == null && m_NodeID != value)
                {
                    m_BeforeNodeID = m_NodeID;
                }
                m_NodeID = value;
            }
        }
        public override string[] SelectTags
        {
            get { return base.SelectTags; }
            set
            {
                // The old tags are read before the base setter runs, so the comparison sees both
                // old and new. As with NodeID, only the first difference since the last write is
                // kept.
                string[] beforeTags = SelectTags;
                base.SelectTags = value;
                if (m_BeforeSelectTags == null && CheckMethod.CompareStrings(beforeTags, SelectTags, false) == false)
                {
                    m_BeforeSelectTags = beforeTags;
                }
            }
        }
        public bool IsEnable
        {
            get { return m_IsEnable; }
            set { m_IsEnable = value; }
        }
        public ErrorExceptTypeCode ErrorExceptType
        {
            get { return m_ErrorExceptType; }
        }
        /// <summary>
        /// Accessible to subclasses, whose callback fills it before each write or encode.
        /// </summary>
        protected string ErrorExceptValue
        {
            get { return m_ErrorExceptValue; }
            set { m_ErrorExceptValue = value; }
        }
        #region ServiceStartTime
        public UTCDateTime ServiceStartTime
        {
            get { return m_ServiceStartTime; }
        }
        /// <summary>
        /// Keeps the year through the minute of the given local time and appends a fixed suffix in
        /// place of the rest. Two times within the same minute therefore give the same start.
        /// </summary>
        public void SetServiceStartTime(System.DateTime inLocalDateTime)
        {
            m_ServiceStartTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000") + inLocalDateTime.Month.ToString("00") + inLocalDateTime.Day.ToString("00") +
                inLocalDateTime.Hour.ToString("00") + inLocalDateTime.Minute.ToString("00") + "00000", true);
        }
        public string EditServiceStartTime()
        {
            return m_ServiceStartTime.ToDisplayLocalDateTime();
        }
        #endregion
        #region ServiceEndTime
        public UTCDateTime ServiceEndTime
        {
            get { return m_ServiceEndTime; }
        }
        /// <summary>
        /// Built like SetServiceStartTime but with a different fixed suffix, so the seconds and
        /// finer parts of the input are ignored here too.
        /// </summary>
        public void SetServiceEndTime(System.DateTime inLocalDateTime)
        {
            m_ServiceEndTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000") + inLocalDateTime.Month.ToString("00") + inLocalDateTime.Day.ToString("00") +
                inLocalDateTime.Hour.ToString("00") + inLocalDateTime.Minute.ToString("00") + "59999", true);
        }
        /// <summary>
        /// MaxDateTime marks an open end, which EditServiceEndTime shows as Unlimited.
        /// </summary>
        public void SetServiceEndTimeMaximum()
        {
            m_ServiceEndTime = UTCDateTime.MaxDateTime;
        }
        public string EditServiceEndTime()
        {
            // Compares the DateTime values rather than the UTCDateTime objects, so an end time
            // read from the database that equals the maximum also shows as Unlimited.
            if (m_ServiceEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
            {
                return "Unlimited";
            }
            return m_ServiceEndTime.ToDisplayLocalDateTime();
        }
        #endregion
        public UTCDateTime CreateTime
        {
            get { return m_CreateTime; }
        }
        public UTCDateTime UpdateTime
        {
            get { return m_UpdateTime; }
        }
        public int UpdateCount
        {
            get { return m_UpdateCount; }
        }
        /// <summary>
        /// The numeric values grow from Node to Owner. ErrorConditionLevel picks one according to
        /// which of NodeID and SelectTags are set.
        /// </summary>
        public enum ErrorExceptLevelCode
        {
            Node = 100,
            Tag = 200,
            Owner = 900
        }
        /// <summary>
        /// A null or empty NodeID gives Owner when there are no tags and Tag when there are. Any
        /// non-empty NodeID gives Node, whatever the tags.
        /// </summary>
        public ErrorExceptLevelCode ErrorConditionLevel
        {
            get
            {
                if (string.IsNullOrEmpty(this.NodeID))
                {
                    if (this.SelectTags.Length == 0)
                    {//すべてのNode
                        return ErrorExceptLevelCode.Owner;      //NODE/Tag双方からスルー
                    }
                    return ErrorExceptLevelCode.Tag;    //NODEから先はスルー、Tagでチェック
                }
                return ErrorExceptLevelCode.Node;   //NODE以降をチェック
            }
        }
        /// <summary>
        /// Takes no arguments and returns nothing, so the callback works by writing to the object's
        /// own fields.
        /// </summary>
        protected delegate void CallBackMethod();
    }
}
