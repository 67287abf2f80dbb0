/*
 * Maps rows of table A11T to error-condition objects and writes them back. The static Get methods
 * run a SELECT, optionally with UPDLOCK, and DB2Object reads the type code in column A11101 to
 * choose which subclass to build from each row. Insert, Update and Delete run inside a transaction
 * and require exactly one affected row; Update and Delete also match the stored update count, so a
 * stale copy fails instead of overwriting newer data. After every write TBLDefineUp.UpdateDefineUp
 * is told about the node and select tags. When NodeID or SelectTags changed, the earlier values
 * are kept so Update can notify the old ones as well. Subclasses register a callback through
 * SetCallBack, which runs before insert SQL, update SQL or EncodeString is built.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// Common base for every error-condition record; the concrete subclass built for a row depends
    /// only on ErrorConditionType.
    /// </summary>
    public class TBLErrorCondition : TBLBaseOwner_SelectTags
    {
        /// <summary>
        /// {0} receives the key after DBTableSQLBase.SetDBString, so the caller passes the raw key
        /// value.
        /// </summary>
        private const string c_UniqueSelect = "Select * From A11T Where A11000 = {0}";
        /// <summary>
        /// UPDLOCK keeps an update lock on the row until the surrounding transaction ends, which is
        /// why only the transaction-owner overloads use this text.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From A11T with (UPDLOCK) Where A11000 = {0}";
        #region whole select function
        /// <summary>
        /// inSelect is the complete SQL text; the four overloads differ only in running on a plain
        /// connection or a transaction, and in an optional command timeout.
        /// </summary>
        public static TBLErrorCondition[] GetTBLErrorConditions(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLErrorConditions(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLErrorCondition[] GetTBLErrorConditions(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLErrorConditions(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLErrorCondition[] GetTBLErrorConditions(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLErrorConditions(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLErrorCondition[] GetTBLErrorConditions(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLErrorConditions(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Reads every returned row. When the query returns no rows the result is an empty array,
        /// not null.
        /// </summary>
        private static TBLErrorCondition[] doGetTBLErrorConditions(SqlCommand incmd)
        {
            List<TBLErrorCondition> tempCollection = new List<TBLErrorCondition>();
            using (SqlDataReader sqlReader = incmd.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    // The subclass is chosen per row, so one result array can hold several
                    // different condition types.
                    TBLErrorCondition Rec = DB2Object(sqlReader);
                    tempCollection.Add(Rec);
                }
            }
            return tempCollection.ToArray();
        }
        /// <summary>
        /// Builds the object from the row the reader is on. For example, a row whose type column
        /// casts to ErrorConditionTypeCode.Http becomes a TBLErrorCondition_Http. Any value not
        /// named in the switch throws DBUserException, so a new type code needs a case here.
        /// </summary>
        private static TBLErrorCondition DB2Object(SqlDataReader inSqlReader)
        {
            // The type column is read before any object exists, because the type decides which
            // constructor receives the reader.
            ErrorConditionTypeCode typeCode = (ErrorConditionTypeCode)DBSQLControl.GetDBInt(inSqlReader["A11101"]);
            switch (typeCode)
            {
                case ErrorConditionTypeCode.Ping:
                    return new TBLErrorCondition_Ping(inSqlReader);
                case ErrorConditionTypeCode.Http:
                    return new TBLErrorCondition_Http(inSqlReader);
                case ErrorConditionTypeCode.TCPPort:
                    return new TBLErrorCondition_TCPPort(inSqlReader);
                case ErrorConditionTypeCode.EventLog:
                    return new TBLErrorCondition_EventLog(inSqlReader);
                case ErrorConditionTypeCode.TextLog:
                    return new TBLErrorCondition_TextLog(inSqlReader);
                case ErrorConditionTypeCode.Process:
                    return new TBLErrorCondition_Process(inSqlReader);
                case ErrorConditionTypeCode.CPUBusy:
                    return new TBLErrorCondition_CPUBusy(inSqlReader);
                case ErrorConditionTypeCode.PhysicalMemory:
                    return new TBLErrorCondition_PhysicalMemory(inSqlReader);
                case ErrorConditionTypeCode.VirtualMemory:
                    return new TBLErrorCondition_VirtualMemory(inSqlReader);
                case ErrorConditionTypeCode.DiskBusy:
                    return new TBLErrorCondition_DiskBusy(inSqlReader);
                case ErrorConditionTypeCode.DiskSpace:
                    return new TBLErrorCondition_DiskSpace(inSqlReader);
                case ErrorConditionTypeCode.DBSpace:
                    return new TBLErrorCondition_DBSpace(inSqlReader);
                case ErrorConditionTypeCode.Custom:
                    return new TBLErrorCondition_Custom(inSqlReader);
                default:
                    throw new DBUserException("TBLErrorCondition ErrorConditionType Error");
            }
        }
        #endregion whole select function
        #region unique select function
        /// <summary>
        /// Looks up one record by its A11000 key and returns null when no row matches.
        /// </summary>
        public static TBLErrorCondition GetTBLErrorCondition(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLErrorCondition(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        public static TBLErrorCondition GetTBLErrorCondition(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLErrorCondition(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLErrorCondition GetTBLErrorCondition(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLErrorCondition(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLErrorCondition GetTBLErrorCondition(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLErrorCondition(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// The locked variants block other updating readers of this row until the transaction
        /// commits or rolls back, so the row can be read and then changed without a competing write
        /// in between.
        /// </summary>
        public static TBLErrorCondition GetTBLErrorConditionWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLErrorCondition(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLErrorCondition GetTBLErrorConditionWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLErrorCondition(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Only the first row is converted; A11000 is the key used by every caller here, so at most
        /// one row is expected.
        /// </summary>
        private static TBLErrorCondition doGetTBLErrorCondition(SqlCommand incmd)
        {
            using (SqlDataReader sqlReader = incmd.ExecuteReader())
            {
                // An empty result returns null before Read is tried.
                if (!sqlReader.HasRows)
                {
                    return null;
                }
                if (!sqlReader.Read())
                {
                    return null;
                }
                return DB2Object(sqlReader);
            }
        }
        #endregion unique select function
        #region insert update delete function
        /// <summary>
        /// Uses the CommandTimeout inherited from the base class.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        /// <summary>
        /// Order matters: the row is written first, then the node and tags are notified, then the
        /// stored earlier values are cleared.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                // Anything other than one inserted row is treated as failure and the notification
                // step is skipped.
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
                }
            }
            // Notifies the current node and select tags that an error condition was added for
            // them.
            TBLDefineUp.UpdateDefineUp(NodeID, SelectTags, inUCSDBTransactionOwner,
                                       TBLDefineUp.DefineUpTypeCode.ErrorCondition);
            // After the insert the current values become the baseline, so earlier NodeID or
            // SelectTags values are forgotten.
            doClearBefore();
        }
        /// <summary>
        /// Has side effects: it runs the subclass callback and stamps the create and update times
        /// on this object before the SQL text is returned.
        /// </summary>
        private string InsertSQL()
        {
            m_GetErrorConditionValue();
            m_CreateTime = UTCDateTime.NowDateTime;
            // Copies the instant into the existing update-time object, so a new record starts with
            // equal create and update times.
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            return (
                   "insert into A11T (" +
                       "A11000," +
                       "A11001," +
                       "A11002," +
                       "A11101," +
                       "A11201," +
                       "A11301," +
                       "A11802," +
                       "A11803," +
                       "A11851," +
                       "A11901," +
                       "A11902," +
                       "A11903) " +
                   "values (" +
                       DBTableSQLBase.SetDBString(m_ErrorConditionID) + "," +
                       DBTableSQLBase.SetDBString(m_NodeID) + "," +
                       DBTableSQLBase.SetDBBoolString(m_IsEnable) + "," +
                       ((int)m_ErrorConditionType).ToString() + "," +
                       DBTableSQLBase.SetDBString(m_ErrorConditionValue) + "," +
                       DBTableSQLBase.SetDBBoolString(m_IsStartupRecord) + "," +
                       DBTableSQLBase.SetDBUTCDateTime(m_ServiceStartTime) + "," +
                       DBTableSQLBase.SetDBUTCDateTime(m_ServiceEndTime) + "," +
                       DBTableSQLBase.SetDBBase64ExtensionString_Null(SelectTag_DBString) + "," +
                       DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                       DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                       DBTableSQLBase.SetDBInt(m_UpdateCount) + ")");
        }
        /// <summary>
        /// Uses the count held in memory as the expected stored count, which fits an object that
        /// was just loaded.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// Optimistic concurrency: UpdateSQL raises m_UpdateCount and stamps m_UpdateTime before
        /// the SQL runs, and the WHERE clause matches inUpCount. Example: a record loaded with
        /// count 4 sends SET A11903=5 WHERE A11903=4. If another writer already moved it to 5, no
        /// row matches, an exception is thrown and this object returns to count 4.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Snapshots of the count and time taken before UpdateSQL changes them. The time is
            // copied into a new object so the saved value is unaffected when UpdateSQL replaces
            // m_UpdateTime.
            int nowUpCount = m_UpdateCount;
            UTCDateTime nowUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int UpCount = cmd.ExecuteNonQuery();
                    if (UpCount != 1)
                    {
                        m_UpdateCount = nowUpCount;
                        m_UpdateTime = nowUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
                // When NodeID or SelectTags changed since the last write, the old node and tags
                // are notified as well as the new ones, so both sides see the change.
                if (doCheckBeforeUpdate())
                {
                    // Only one of the two may have changed; the other earlier value is still null
                    // and is filled with the current value so UpdateDefineUp always receives a
                    // full pair.
                    if (m_BeforeNodeID == null)
                    {
                        m_BeforeNodeID = NodeID;
                    }
                    if (m_BeforeSelectTags == null)
                    {
                        m_BeforeSelectTags = SelectTags;
                    }
                    TBLDefineUp.UpdateDefineUp(m_BeforeNodeID, m_BeforeSelectTags, inUCSDBTransactionOwner,
                                               TBLDefineUp.DefineUpTypeCode.ErrorCondition);
                    doClearBefore();
                }
                // The current node and tags are notified on every successful update, whether or
                // not anything moved.
                TBLDefineUp.UpdateDefineUp(NodeID, SelectTags, inUCSDBTransactionOwner,
                                           TBLDefineUp.DefineUpTypeCode.ErrorCondition);
            }
            catch
            {
                // Runs for any failure, including one from UpdateDefineUp after the row was
                // written. The earlier values are not cleared on this path, so a later Update
                // notifies them again.
                m_UpdateCount = nowUpCount;
                m_UpdateTime = nowUpdateTime;
                throw;
            }
        }
        /// <summary>
        /// The SET list writes the incremented count while the WHERE clause checks the count the
        /// caller expects. CreateTime is rewritten with its unchanged value.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            m_GetErrorConditionValue();
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return (
                   "UPDATE A11T SET " +
                       "A11001=" + DBTableSQLBase.SetDBString(m_NodeID) + "," +
                       "A11002=" + DBTableSQLBase.SetDBBoolString(m_IsEnable) + "," +
                       "A11101=" + ((int)m_ErrorConditionType).ToString() + "," +
                       "A11201=" + DBTableSQLBase.SetDBString(m_ErrorConditionValue) + "," +
                       "A11301=" + DBTableSQLBase.SetDBBoolString(m_IsStartupRecord) + "," +
                       "A11802=" + DBTableSQLBase.SetDBUTCDateTime(m_ServiceStartTime) + "," +
                       "A11803=" + DBTableSQLBase.SetDBUTCDateTime(m_ServiceEndTime) + "," +
                       "A11851=" + DBTableSQLBase.SetDBBase64ExtensionString_Null(SelectTag_DBString) + "," +
                       "A11901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                       "A11902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                       "A11903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) + " " +
                   "WHERE " +
                       "A11000 = " + DBTableSQLBase.SetDBString(m_ErrorConditionID) + " and " +
                   "  A11903 = " + DBTableSQLBase.SetDBInt(inUpCount));
        }
        /// <summary>
        /// Deletes only when the stored count still equals the count in memory.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// As with Update, a count mismatch affects no row and raises SQLNonQueryException. After a
        /// delete only the current NodeID and SelectTags are notified, even if earlier values were
        /// recorded.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand cmd =
                       GetSQLCommand(
                           "Delete from A11T " +
                           "WHERE " +
                           "A11000 = " + DBTableSQLBase.SetDBString(m_ErrorConditionID) + " and " +
                           "A11903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner,
                           inCommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
                }
            }
            TBLDefineUp.UpdateDefineUp(NodeID, SelectTags, inUCSDBTransactionOwner,
                                       TBLDefineUp.DefineUpTypeCode.ErrorCondition);
            doClearBefore();
        }
        #endregion insert update delete function
        /// <summary>
        /// Default state: empty ID and node, enabled, CPUBusy type, service start at the current
        /// minute and an unlimited end. Unlike ClearRecord it does not create a new ID.
        /// </summary>
        public TBLErrorCondition()
        {
            m_ErrorConditionID = string.Empty;
            m_NodeID = string.Empty;
            m_IsEnable = true;
            m_ErrorConditionType = ErrorConditionTypeCode.CPUBusy;
            m_ErrorConditionValue = string.Empty;
            m_IsStartupRecord = false;
            SetServiceStartTime(UTCDateTime.NowLocalDateTime.DateTime);
            SetServiceEndTimeMaximum();
            SelectTag_DBString = null;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }
        /// <summary>
        /// Starts a new record of the given type with a freshly generated ID.
        /// </summary>
        public TBLErrorCondition(ErrorConditionTypeCode inErrorConditionType)
        {
            ClearRecord(inErrorConditionType);
        }
        /// <summary>
        /// Loads all fields from the reader's current row; DB2Object uses this path through the
        /// subclasses.
        /// </summary>
        public TBLErrorCondition(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }
        /// <summary>
        /// Rebuilds the fields from a string made by the EncodeString getter.
        /// </summary>
        public TBLErrorCondition(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }
        private void ClearRecord(ErrorConditionTypeCode inErrorConditionType)
        {
            // A new GUID makes the record ready to insert under a fresh A11000 key.
            m_ErrorConditionID = GUID.GetGUID();
            m_NodeID = string.Empty;
            m_IsEnable = true;
            m_ErrorConditionType = inErrorConditionType;
            m_ErrorConditionValue = string.Empty;
            m_IsStartupRecord = false;
            // The start time is cut to the minute by SetServiceStartTime, so seconds are dropped.
            SetServiceStartTime(UTCDateTime.NowLocalDateTime.DateTime);
            SetServiceEndTimeMaximum();
            SelectTag_DBString = null;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }
        /// <summary>
        /// Reads every column written by InsertSQL. The earlier-value fields are not touched, so a
        /// loaded record starts with nothing pending.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            m_ErrorConditionID = DBSQLControl.GetDBString(inSqlReader["A11000"]);
            m_NodeID = DBSQLControl.GetDBString(inSqlReader["A11001"]);
            m_IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["A11002"]);
            m_ErrorConditionType = (ErrorConditionTypeCode)DBSQLControl.GetDBInt(inSqlReader["A11101"]);
            m_ErrorConditionValue = DBSQLControl.GetDBString(inSqlReader["A11201"]);
            m_IsStartupRecord = DBSQLControl.GetDBBoolString(inSqlReader["A11301"]);
            m_ServiceStartTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A11802"]);
            m_ServiceEndTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A11803"]);
            // A null column leaves the select tags as the null default passed here.
            SelectTag_DBString = DBSQLControl.GetDBBase64ExtensionString_Null(inSqlReader["A11851"], null);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A11901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A11902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["A11903"]);
        }
        /// <summary>
        /// The registered delegate is invoked without a null check in InsertSQL, UpdateSQL and the
        /// EncodeString getter, so it must be set before any of them is used.
        /// </summary>
        protected void SetCallBack(CallBackMethod inGetErrorConditionValue)
        {
            m_GetErrorConditionValue = inGetErrorConditionValue;
        }
        /// <summary>
        /// Packs eleven fields in a fixed order into a BSTRX and returns its Base64Extension form.
        /// Select tags are not among them, so the setter leaves SelectTags as they were.
        /// </summary>
        public string EncodeString
        {
            get
            {
                // The callback runs first so the encoded value reflects the subclass's current
                // state.
                m_GetErrorConditionValue();
                BSTRX bstrx = new BSTRX(11);
                bstrx[0] = m_ErrorConditionID;
                bstrx[1] = m_NodeID;
                bstrx[2] = m_IsEnable.ToString();
                bstrx[3] = ((int)m_ErrorConditionType).ToString();
                bstrx[4] = m_ErrorConditionValue;
                bstrx[5] = m_IsStartupRecord.ToString();
                bstrx[6] = m_ServiceStartTime.SaveDateTimeWithMillisec;
                bstrx[7] = m_ServiceEndTime.SaveDateTimeWithMillisec;
                bstrx[8] = m_CreateTime.SaveDateTimeWithMillisec;
                bstrx[9] = m_UpdateTime.SaveDateTimeWithMillisec;
                bstrx[10] = m_UpdateCount.ToString();
                return bstrx.Base64Extension;
            }
            set
            {
                // Reads the slots in the same order the getter wrote them; changing one side means
                // changing the other. bool.Parse and int.Parse throw FormatException on text they
                // cannot read. The callback is not invoked here.
                BSTRX bstrx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                m_ErrorConditionID = bstrx[0];
                m_NodeID = bstrx[1];
                m_IsEnable = bool.Parse(bstrx[2]);
                m_ErrorConditionType = (ErrorConditionTypeCode)(int.Parse(bstrx[3]));
                m_ErrorConditionValue = bstrx[4];
                m_IsStartupRecord = bool.Parse(bstrx[5]);
                m_ServiceStartTime = new UTCDateTime(bstrx[6]);
                m_ServiceEndTime = new UTCDateTime(bstrx[7]);
                m_CreateTime = new UTCDateTime(bstrx[8]);
                m_UpdateTime = new UTCDateTime(bstrx[9]);
                m_UpdateCount = int.Parse(bstrx[10]);
            }
        }
        public string ErrorConditionID
        {
            get
            {
                return m_ErrorConditionID;
            }
            set
            {
                m_ErrorConditionID = value;
            }
        }
        /// <summary>
        /// Marks nothing as pending, so the next Update notifies only the current node and tags.
        /// </summary>
        private void doClearBefore()
        {
            m_BeforeNodeID = null;
            m_BeforeSelectTags = null;
        }
        /// <summary>
        /// True when either NodeID or SelectTags was changed since the last successful write.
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
        /// <summary>
        /// Only the first differing value is kept. Example: a node moved from X to Y to Z keeps X
        /// as the earlier value until a write clears it, so Update notifies both X and Z. Setting
        /// the same value again records nothing.
        /// </summary>
        public string NodeID
        {
            get
            {
                return m_NodeID;
            }
            set
            {
                if ((m_BeforeNodeID == null) && (m_NodeID != value))
                {
                    m_BeforeNodeID = m_NodeID;
                }
                m_NodeID = value;
            }
        }
        public override string[] SelectTags
        {
            get
            {
                return base.SelectTags;
            }
            set
            {
                // The old tags are read before assignment and compared with the value read back
                // afterwards, so the comparison sees whatever the base setter stored.
                string[] before = SelectTags;
                base.SelectTags = value;
                // As with NodeID, only the first change since the last write is recorded.
                if (m_BeforeSelectTags == null)
                {
                    if (!(CheckMethod.CompareStrings(before, SelectTags, false)))
                    {
                        m_BeforeSelectTags = before;
                    }
                }
            }
        }
        /// <summary>
        /// Virtual, so a subclass can add behaviour when the enabled flag is read or set.
        /// </summary>
        public virtual bool IsEnable
        {
            get
            {
                return m_IsEnable;
            }
            set
            {
                m_IsEnable = value;
            }
        }
        /// <summary>
        /// No setter: the type is fixed when the record is created, loaded or decoded, and it
        /// decides which subclass DB2Object builds.
        /// </summary>
        public ErrorConditionTypeCode ErrorConditionType
        {
            get
            {
                return m_ErrorConditionType;
            }
        }
        /// <summary>
        /// Protected so that only subclasses read and write the raw stored value.
        /// </summary>
        protected string ErrorConditionValue
        {
            get
            {
                return m_ErrorConditionValue;
            }
            set
            {
                m_ErrorConditionValue = value;
            }
        }
        public bool IsStartupRecord
        {
            get
            {
                return m_IsStartupRecord;
            }
            set
            {
                m_IsStartupRecord = value;
            }
        }
        public UTCDateTime ServiceStartTime
        {
            get
            {
                return m_ServiceStartTime;
            }
        }
        /// <summary>
        /// Builds a digit string from year, month, day, hour and minute, then appends a fixed zero
        /// suffix, so any two times within the same minute give the same start.
        /// </summary>
        public void SetServiceStartTime(DateTime inLocalDateTime)
        {
            m_ServiceStartTime = new UTCDateTime(
                                     inLocalDateTime.Year.ToString("0000") +
                                     inLocalDateTime.Month.ToString("00") +
                                     inLocalDateTime.Day.ToString("00") +
                                     inLocalDateTime.Hour.ToString("00") +
                                     inLocalDateTime.Minute.ToString("00") +
                                     "00000", true);
        }
        /// <summary>
        /// Display text for the stored start time.
        /// </summary>
        public string EditServiceStartTime()
        {
            return m_ServiceStartTime.ToDisplayLocalDateTime();
        }
        public UTCDateTime ServiceEndTime
        {
            get
            {
                return m_ServiceEndTime;
            }
        }
        /// <summary>
        /// Same format as the start time, but the suffix fills the digits below the minute, so the
        /// end covers the chosen minute.
        /// </summary>
        public void SetServiceEndTime(DateTime inLocalDateTime)
        {
            m_ServiceEndTime = new UTCDateTime(
                                   inLocalDateTime.Year.ToString("0000") +
                                   inLocalDateTime.Month.ToString("00") +
                                   inLocalDateTime.Day.ToString("00") +
                                   inLocalDateTime.Hour.ToString("00") +
                                   inLocalDateTime.Minute.ToString("00") +
                                   "59999", true);
        }
        /// <summary>
        /// The maximum value stands for "no end"; EditServiceEndTime checks for it.
        /// </summary>
        public void SetServiceEndTimeMaximum()
        {
            m_ServiceEndTime = UTCDateTime.MaxDateTime;
        }
        /// <summary>
        /// Compares DateTime values rather than object references, so a maximum read back from the
        /// database still shows as Unlimited.
        /// </summary>
        public string EditServiceEndTime()
        {
            if (m_ServiceEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
            {
                return "Unlimited";
            }
            return m_ServiceEndTime.ToDisplayLocalDateTime();
        }
        public UTCDateTime CreateTime
        {
            get
            {
                return m_CreateTime;
            }
        }
        public UTCDateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
        }
        public int UpdateCount
        {
            get
            {
                return m_UpdateCount;
            }
        }
        /// <summary>
        /// How widely a condition applies, derived from NodeID and SelectTags rather than stored.
        /// </summary>
        public enum ErrorConditionLevelCode
        {
            Node = 100,
            Tag = 200,
            Owner = 900
        }
        public ErrorConditionLevelCode ErrorConditionLevel
        {
            get
            {
                return doGetErrorConditionLevel(NodeID, SelectTags);
            }
        }
        /// <summary>
        /// A non-empty node ID gives Node whatever the tags are. With no node ID, an empty tag
        /// array gives Owner and any tags give Tag. inSelectTags must not be null, because its
        /// Length is read.
        /// </summary>
        private static ErrorConditionLevelCode doGetErrorConditionLevel(string inNodeID, string[] inSelectTags)
        {
            if (string.IsNullOrEmpty(inNodeID))
            {
                if (inSelectTags.Length == 0)
                {
                    return ErrorConditionLevelCode.Owner;
                }
                return ErrorConditionLevelCode.Tag;
            }
            return ErrorConditionLevelCode.Node;
        }
        /// <summary>
        /// Signature of the callback that subclasses register through SetCallBack.
        /// </summary>
        protected delegate void CallBackMethod();
        private CallBackMethod m_GetErrorConditionValue;
        private string m_ErrorConditionID;
        private string m_NodeID;
        private bool m_IsEnable;
        private ErrorConditionTypeCode m_ErrorConditionType;
        private string m_ErrorConditionValue;
        private bool m_IsStartupRecord;
        private UTCDateTime m_ServiceStartTime;
        private UTCDateTime m_ServiceEndTime;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        private int m_UpdateCount;
        /// <summary>
        /// Node ID held before the first change since the last write; null means no change is
        /// pending.
        /// </summary>
        private string m_BeforeNodeID;
        /// <summary>
        /// Select tags held before the first change since the last write; null means no change is
        /// pending.
        /// </summary>
        private string[] m_BeforeSelectTags;
    }
}
