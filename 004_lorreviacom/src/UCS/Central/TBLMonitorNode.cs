/*
 * Maps one row of table B02T, joined with A01T on the same key, to an object and writes it back
 * with hand-built SQL. The static getters run a select through a connection or transaction owner
 * and build each object from the reader; SetRecord also builds the linked TBLNode from the same
 * joined row. Update and Delete use B02903 as an optimistic concurrency counter: the statement
 * only matches when the stored count equals the expected one, and anything other than exactly one
 * affected row throws SQLNonQueryException. Heartbeat setters derive HeartBeatTimeout from the
 * linked TBLNode settings, so that node must be loaded before any heartbeat value is assigned.
 */
namespace lorrevia.com.UCS.Central
{
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.Bridge.DB;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    /// <summary>
    /// Holds the heartbeat state of one node; a new instance comes either from a TBLNode, with
    /// default values ready for Insert, or from a reader positioned on a joined B02T and A01T row.
    /// </summary>
    public class TBLMonitorNode : TBLBaseOwner
    {
        /// <summary>
        /// Joins B02T to A01T so that SetRecord can also build the TBLNode from the same row; {0}
        /// receives the key already formatted by DBTableSQLBase.SetDBString.
        /// </summary>
        private const string c_UniqueSelect = "Select * From B02T, A01T Where B02000 = {0} and B02000 = A01000";
        /// <summary>
        /// Same query with an exclusive table lock on B02T, used only by the transaction-owner
        /// overloads so the lock belongs to the caller's transaction.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From B02T with (TABLOCKX), A01T Where B02000 = {0} and B02000 = A01000";
        private string m_NodeID;
        private NodeStatusTypeCode m_NodeStatusType;
        private lorrevia.com.Bridge.Common.UTCDateTime m_HeartBeatTime;
        private lorrevia.com.Bridge.Common.UTCDateTime m_HeartBeatErrorTime;
        /// <summary>
        /// Next moment the heartbeat is considered overdue; MaxDateTime means no deadline.
        /// </summary>
        private lorrevia.com.Bridge.Common.UTCDateTime m_HeartBeatTimeout;
        /// <summary>
        /// First heartbeat seen since the last reset; InitialDateTime means none yet.
        /// </summary>
        private lorrevia.com.Bridge.Common.UTCDateTime m_HeartBeat1stTime;

        /// <summary>
        /// Stored in column B02301; the OSVersion property is separate and only reaches the
        /// database inside the packed Information value.
        /// </summary>
        private string m_OSVersion;

        private lorrevia.com.Bridge.Common.UTCDateTime m_CreateTime;
        private lorrevia.com.Bridge.Common.UTCDateTime m_UpdateTime;
        /// <summary>
        /// Concurrency counter kept in B02903; Update raises it by one and the WHERE clause checks
        /// the old value.
        /// </summary>
        private int m_UpdateCount;

        private string m_WatcherVersion;

        public static TBLMonitorNode[] GetTBLMonitorNodes(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLMonitorNodes(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLMonitorNode[] GetTBLMonitorNodes(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLMonitorNodes(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLMonitorNode[] GetTBLMonitorNodes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLMonitorNodes(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLMonitorNode[] GetTBLMonitorNodes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLMonitorNodes(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Reads every row into a list; an empty result gives an empty array, not null.
        /// </summary>
        private static TBLMonitorNode[] doGetTBLMonitorNodes(SqlCommand incmd)
        {
            List<TBLMonitorNode> list = new List<TBLMonitorNode>();
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    TBLMonitorNode item = new TBLMonitorNode(reader);
                    list.Add(item);
                }
            }
            return list.ToArray();
        }
        public static TBLMonitorNode GetTBLMonitorNode(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        public static TBLMonitorNode GetTBLMonitorNode(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLMonitorNode GetTBLMonitorNode(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLMonitorNode GetTBLMonitorNode(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        public static TBLMonitorNode GetTBLMonitorNodeWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLMonitorNode GetTBLMonitorNodeWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMonitorNode(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Returns null when the key matches no row; otherwise only the first row is read.
        /// </summary>
        private static TBLMonitorNode doGetTBLMonitorNode(SqlCommand incmd)
        {
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                if (!reader.HasRows)
                    return null;
                if (!reader.Read())
                    return null;
                return new TBLMonitorNode(reader);
            }
        }

        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            Insert(inUCSDBConnectOwner, CommandTimeout);
        }
        /// <summary>
        /// Requires exactly one inserted row; any other count throws, and the create and update
        /// times set by InsertSQL stay on the object.
        /// </summary>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
                }
            }
        }
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
                }
            }
        }
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// UpdateSQL raises m_UpdateCount and sets m_UpdateTime before the statement runs, so both
        /// are saved first and restored when the row count is wrong or the command throws. Example:
        /// count 4, caller passes 4; the SQL sets B02903 to 5 where it is still 4; if another
        /// writer already made it 5, zero rows match, the count goes back to 4 and
        /// SQLNonQueryException is raised.
        /// </summary>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            int wUpdateCount = m_UpdateCount;
            // A fresh UTCDateTime holding the same instant, so the value restored below is
            // separate from the object UpdateSQL replaces.
            UTCDateTime wUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    int UpCount = cmd.ExecuteNonQuery();
                    if (UpCount != 1)
                    {
                        m_UpdateCount = wUpdateCount;
                        m_UpdateTime = wUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = wUpdateCount;
                m_UpdateTime = wUpdateTime;
                throw;
            }
        }
        /// <summary>
        /// Uses the count read or last written by this object as the expected value, so the update
        /// fails if the row changed since.
        /// </summary>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            Update(inUCSDBConnectOwner, m_UpdateCount);
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// Same save, try and restore logic as the connection overload, run inside the caller's
        /// transaction.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int wUpdateCount = m_UpdateCount;
            UTCDateTime wUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int UpCount = cmd.ExecuteNonQuery();
                    if (UpCount != 1)
                    {
                        m_UpdateCount = wUpdateCount;
                        m_UpdateTime = wUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = wUpdateCount;
                m_UpdateTime = wUpdateTime;
                throw;
            }
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
        }
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// Deletes only when both the key and the expected counter match; zero rows, meaning the
        /// row is gone or was changed by someone else, throws. Object fields are not changed.
        /// </summary>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand("Delete from B02T where B02000 = " + DBTableSQLBase.SetDBString(m_NodeID) + " and B02903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
                }
            }
        }
        /// <summary>
        /// Expects the stored count to still equal this object's m_UpdateCount.
        /// </summary>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            Delete(inUCSDBConnectOwner, m_UpdateCount);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand("Delete from B02T where B02000 = " + DBTableSQLBase.SetDBString(m_NodeID) + " and B02903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
                }
            }
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }

        private TBLNode m_TBLNode;
        /// <summary>
        /// Starts a record that is not yet stored, keyed by the node's NodeID, with default values.
        /// </summary>
        internal TBLMonitorNode(TBLNode inTBLNode)
        {
            ClearRecord(inTBLNode);
        }
        /// <summary>
        /// The reader must already be on a row that contains both B02 and A01 columns.
        /// </summary>
        public TBLMonitorNode(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }
        /// <summary>
        /// Sets the create time to now and gives the update time the same instant before building
        /// the statement, so both values are written together. The counter is written as it is,
        /// which is 0 for an object built from a TBLNode.
        /// </summary>
        private string InsertSQL()
        {
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            return
            "insert into B02T (" +
            "B02000" + ",B02101" + ",B02201" + ",B02202" + ",B02203" + ",B02204" + ",B02301" + ",B02302" + ",B02800" + ",B02901" + ",B02902" + ",B02903" +
            ") values (" +
            DBTableSQLBase.SetDBString(m_NodeID) +
            "," + ((int)m_NodeStatusType).ToString() +
            "," + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTime) +
            "," + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatErrorTime) +
            "," + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTimeout) +
            "," + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeat1stTime) +
            "," + DBTableSQLBase.SetDBString(m_OSVersion) +
            "," + DBTableSQLBase.SetDBString(m_WatcherVersion) +
            "," + DBTableSQLBase.SetDBString(this.Information) +
            "," + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
            "," + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
            "," + DBTableSQLBase.SetDBInt(m_UpdateCount) +
            ")";
        }
        /// <summary>
        /// Building the string changes state: the counter goes up by one and the update time
        /// becomes now, while inUpCount, the old counter, goes into the WHERE clause. Callers must
        /// restore both fields if the statement does not affect one row.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            m_UpdateCount = m_UpdateCount + 1;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return
            "UPDATE B02T SET " +
            "B02101" + "=" + ((int)m_NodeStatusType).ToString() +
            "," + "B02201" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTime) +
            "," + "B02202" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatErrorTime) +
            "," + "B02203" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTimeout) +
            "," + "B02204" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeat1stTime) +
            "," + "B02301" + "=" + DBTableSQLBase.SetDBString(m_OSVersion) +
            "," + "B02302" + "=" + DBTableSQLBase.SetDBString(m_WatcherVersion) +
            "," + "B02800" + "=" + DBTableSQLBase.SetDBString(this.Information) +
            "," + "B02901" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
            "," + "B02902" + "=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
            "," + "B02903" + "=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
            " WHERE B02000 = " + DBTableSQLBase.SetDBString(m_NodeID) +
            " and   B02903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }
        /// <summary>
        /// Timeout starts at MaxDateTime, meaning no deadline, while every other time starts at
        /// InitialDateTime, which the Edit methods show as "not occurred".
        /// </summary>
        private void ClearRecord(TBLNode inTBLNode)
        {
            m_TBLNode = inTBLNode;
            m_NodeID = m_TBLNode.NodeID;

            m_NodeStatusType = NodeStatusTypeCode.Unknown;
            m_HeartBeatTime = UTCDateTime.InitialDateTime;
            m_HeartBeatErrorTime = UTCDateTime.InitialDateTime;
            m_HeartBeatTimeout = UTCDateTime.MaxDateTime;
            m_HeartBeat1stTime = UTCDateTime.InitialDateTime;

            m_OSVersion = string.Empty;
            m_WatcherVersion = string.Empty;

            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;

            ClearInformation();
        }
        /// <summary>
        /// m_OSVersion must be read before Information is assigned, because an empty B02800 value
        /// makes the Information setter copy m_OSVersion into the OSVersion property.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            m_NodeID = DBSQLControl.GetDBString(inSqlReader["B02000"]);

            m_NodeStatusType = (NodeStatusTypeCode)DBSQLControl.GetDBInt(inSqlReader["B02101"]);
            m_HeartBeatTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B02201"]);
            m_HeartBeatErrorTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B02202"]);
            m_HeartBeatTimeout = DBSQLControl.GetDBUTCDateTime(inSqlReader["B02203"]);
            m_HeartBeat1stTime = DBSQLControl.GetDBUTCDateTime_Null(inSqlReader["B02204"]);

            m_OSVersion = DBSQLControl.GetDBString(inSqlReader["B02301"]);
            m_WatcherVersion = DBSQLControl.GetDBString(inSqlReader["B02302"]);
            this.Information = DBSQLControl.GetDBString_Null(inSqlReader["B02800"], string.Empty);

            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B02901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B02902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["B02903"]);

            // Builds the linked node from the A01T columns of the same joined row.
            m_TBLNode = new TBLNode(inSqlReader);
        }

        public string NodeID
        {
            get
            {
                return m_NodeID;
            }
        }

        public NodeStatusTypeCode NodeStatusType
        {
            get
            {
                return m_NodeStatusType;
            }
            set
            {
                m_NodeStatusType = value;
            }
        }

        public lorrevia.com.Bridge.Common.UTCDateTime HeartBeatTime
        {
            get
            {
                return m_HeartBeatTime;
            }
            // MaxDateTime acts as a reset: it clears the deadline and the first-heartbeat time.
            // Any other value sets the deadline to the heartbeat plus the node's interval when
            // watching is on, for example heartbeat 10:00 and interval 5 gives 10:05, and records
            // the first heartbeat if none was stored yet.
            set
            {
                if (value.DateTime == UTCDateTime.MaxDateTime.DateTime)
                {
                    m_HeartBeatTime = UTCDateTime.MaxDateTime;
                    // Goes through the private setter, which also clamps against the node's
                    // PutMessageEndTime.
                    HeartBeatTimeout = UTCDateTime.MaxDateTime;
                    m_HeartBeat1stTime = UTCDateTime.InitialDateTime;
                    return;
                }
                m_HeartBeatTime = value;
                if (m_TBLNode.UseHeartBeatWatch)
                {
                    HeartBeatTimeout = new UTCDateTime(m_HeartBeatTime.DateTime.AddMinutes(m_TBLNode.HeartBeatIntervalMinutes));
                }
                else
                {
                    HeartBeatTimeout = UTCDateTime.MaxDateTime;
                }
                if (m_HeartBeat1stTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
                {
                    m_HeartBeat1stTime = new UTCDateTime(m_HeartBeatTime.DateTime);
                }
            }
        }
        /// <summary>
        /// True for any heartbeat other than InitialDateTime, including the MaxDateTime value left
        /// by a reset.
        /// </summary>
        public bool IsStartedWatching
        {
            get
            {
                if (m_HeartBeatTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
                {
                    return false;
                }
                return true;
            }
        }
        public string EditHeartBeatTime()
        {
            if (m_HeartBeatTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
            {
                return "not occurred";
            }
            return m_HeartBeatTime.ToDisplayLocalDateTime();
        }

        public lorrevia.com.Bridge.Common.UTCDateTime HeartBeatErrorTime
        {
            get
            {
                return m_HeartBeatErrorTime;
            }
            // An error time later than the node's PutMessageEndTime is not stored and only clears
            // the deadline. Otherwise the error time is kept and, when repeat is on with at least
            // one minute, the deadline becomes error time plus the repeat minutes, for example
            // 12:00 plus 30 gives 12:30; in all other cases the deadline is cleared.
            set
            {
                if (value.DateTime > m_TBLNode.PutMessageEndTime.DateTime)
                {
                    HeartBeatTimeout = UTCDateTime.MaxDateTime;
                    return;
                }
                m_HeartBeatErrorTime = value;
                if (m_TBLNode.UseHeartBeatRepeat)
                {
                    if (m_TBLNode.HeartBeatRepeatMinutes < 1)
                    {
                        HeartBeatTimeout = UTCDateTime.MaxDateTime;
                        return;
                    }
                    HeartBeatTimeout = new UTCDateTime(m_HeartBeatErrorTime.DateTime.AddMinutes(m_TBLNode.HeartBeatRepeatMinutes));
                    return;
                }
                HeartBeatTimeout = UTCDateTime.MaxDateTime;
            }
        }
        public string EditHeartBeatErrorTime()
        {
            if (m_HeartBeatErrorTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
            {
                return "not occurred";
            }
            return m_HeartBeatErrorTime.ToDisplayLocalDateTime();
        }

        public lorrevia.com.Bridge.Common.UTCDateTime HeartBeatTimeout
        {
            get
            {
                return m_HeartBeatTimeout;
            }
            // Any deadline later than the node's PutMessageEndTime is stored as MaxDateTime.
            // Example: end 11:00 and requested 11:05 leaves no deadline.
            private set
            {
                if (value.DateTime > m_TBLNode.PutMessageEndTime.DateTime)
                {
                    m_HeartBeatTimeout = UTCDateTime.MaxDateTime;
                    return;
                }
                m_HeartBeatTimeout = value;
            }
        }
        /// <summary>
        /// Only InitialDateTime shows as "not occurred"; a MaxDateTime deadline is formatted like
        /// any other time.
        /// </summary>
        public string EditHeartBeatTimeout()
        {
            if (m_HeartBeatTimeout.DateTime == UTCDateTime.InitialDateTime.DateTime)
            {
                return "not occurred";
            }
            return m_HeartBeatTimeout.ToDisplayLocalDateTime();
        }
        
        public lorrevia.com.Bridge.Common.UTCDateTime HeartBeat1stTime
        {
            get
            {
                return m_HeartBeat1stTime;
            }
        }
        public string EditHeartBeat1stTime()
        {
            if (m_HeartBeat1stTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
            {
                return "not occurred";
            }
            return m_HeartBeat1stTime.ToDisplayLocalDateTime();
        }

        public string WatcherVersion
        {
            get
            {
                return m_WatcherVersion;
            }
            set
            {
                m_WatcherVersion = value;
            }
        }
        public bool ReadyAzureDeploymentID
        {
            get
            {
                return CheckReadyAzureDeploymentID(m_WatcherVersion);
            }
        }
        /// <summary>
        /// Accepts only an eight-character value that parses as an int of at least 1060100.
        /// Example: "01060100" gives 1060100 and true; "01050900" gives 1050900 and false; a
        /// shorter or non-numeric string gives false.
        /// </summary>
        internal static bool CheckReadyAzureDeploymentID(string inWatcherVersion)
        {
            if (inWatcherVersion.Length != 8)
                return false;
            int iData;
            if (!int.TryParse(inWatcherVersion, out iData))
                return false;
            if (iData < 1060100)
                return false;
            return true;
        }
        public string EditWatcherVersion
        {
            get
            {
                return GetEditWatcherVersion("Agent Version:", m_WatcherVersion);
            }
        }
        internal static string GetEditWatcherVersion(string inPrefixString, string inWatcherVersion)
        {
            if (inWatcherVersion.Length != 8)
                return string.Empty;
            int i14;
            if (!int.TryParse(inWatcherVersion.Substring(0, 2), out i14))
                return string.Empty;
            int i58;
            if (!int.TryParse(inWatcherVersion.Substring(2, 2), out i58))
                return string.Empty;
            int iNo1;
            if (!int.TryParse(inWatcherVersion.Substring(4, 2), out iNo1))
                return string.Empty;
            int iNo2;
            if (!int.TryParse(inWatcherVersion.Substring(6, 2), out iNo2))
                return string.Empty;
            return inPrefixString + i14.ToString() + "." + i58.ToString() + "." + iNo1.ToString() + "." + iNo2.ToString();
        }

        public lorrevia.com.Bridge.Common.UTCDateTime CreateTime
        {
            get
            {
                return m_CreateTime;
            }
        }
        public lorrevia.com.Bridge.Common.UTCDateTime UpdateTime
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

        public TBLNode TBLNode
        {
            get
            {
                return m_TBLNode;
            }
        }

        /// <summary>
        /// Replaces the linked node with a copy read under lock, so later heartbeat calculations
        /// use its current interval, repeat and end-time settings.
        /// </summary>
        public void TBLNode_Refresh_WithLock(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            m_TBLNode = TBLNode.GetTBLNodeWithLock(inUCSDBTransactionOwner, m_TBLNode.NodeID);
        }

        public static TBLMonitorNode[] GetTBLMonitorNodePage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return GetTBLMonitorNodePage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
        }
        /// <summary>
        /// The select is rewritten by PageControl.GetPageControlSelectString using the row number
        /// and offset, and each returned row becomes one object.
        /// </summary>
        public static TBLMonitorNode[] GetTBLMonitorNodePage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            List<TBLMonitorNode> list = new List<TBLMonitorNode>();
            using (SqlCommand cmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(new TBLMonitorNode(reader));
                        reader.NextResult();
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Searches the B03T rows whose B03001 equals the node ID and whose B03401 is 200, and
        /// returns the NodeInstanceID of the first one with the same Azure_DeploymentID; returns
        /// null when none matches.
        /// </summary>
        public static string GetNodeInstanceID(UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, string inAzureDeploymentID)
        {
            TBLMonitorInstance[] aryTBLMonitorInstance = TBLMonitorInstance.GetTBLMonitorInstances(
                string.Format("Select * From B03T Where B03001 = {0} and B03401 = 200", DBTableSQLBase.SetDBString(inNodeID)),
                inUCSDBTransactionOwner);
            foreach (TBLMonitorInstance wItem in aryTBLMonitorInstance)
            {
                if (wItem.Azure_DeploymentID == inAzureDeploymentID)
                {
                    return wItem.NodeInstanceID;
                }
            }
            return null;
        }
        /// <summary>
        /// Copies status, heartbeat and OS version from the matching instance row onto the node
        /// row, all in the caller's transaction. The node row is read under lock first and must
        /// exist, since a null result would throw NullReferenceException at the first assignment.
        /// </summary>
        public static void RefreshTBLMonitorTBLNode(UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, string inAzureDeploymentID)
        {
            TBLMonitorNode wTBLMonitorNode = TBLMonitorNode.GetTBLMonitorNodeWithLock(inUCSDBTransactionOwner, inNodeID);
            string wNodeInstanceID = GetNodeInstanceID(inUCSDBTransactionOwner, inNodeID, inAzureDeploymentID);
            if (wNodeInstanceID == null)
            {
                wTBLMonitorNode.NodeStatusType = NodeStatusTypeCode.Unknown;
                // MaxDateTime goes through the HeartBeatTime setter, which also clears the
                // deadline and the first-heartbeat time.
                wTBLMonitorNode.HeartBeatTime = UTCDateTime.MaxDateTime;
                wTBLMonitorNode.OSVersion = string.Empty;
            }
            else
            {
                TBLMonitorInstance tblInstance = TBLMonitorInstance.GetTBLMonitorInstanceWithLock(inUCSDBTransactionOwner, wNodeInstanceID);
                wTBLMonitorNode.NodeStatusType = tblInstance.NodeStatusType;
                wTBLMonitorNode.HeartBeatTime = tblInstance.HeartBeatTime;
                // These assignments set the OSVersion property, which is saved through the packed
                // Information value in B02800, not through the B02301 column.
                wTBLMonitorNode.OSVersion = tblInstance.OSVersion;
            }
            // Uses the counter read under lock as the expected value, so the WHERE clause matches
            // the row just read.
            wTBLMonitorNode.Update(inUCSDBTransactionOwner);
        }

        /// <summary>
        /// Packs HostName and OSVersion into a two-entry BSTRX and stores it as one Base64Extension
        /// string in B02800. Reading splits it back into the two entries; an empty or null value
        /// clears HostName and takes OSVersion from m_OSVersion instead.
        /// </summary>
        private string Information
        {
            get
            {
                BSTRX wBSTRX = new BSTRX(2);
                wBSTRX[0] = HostName;
                wBSTRX[1] = OSVersion;
                return wBSTRX.Base64Extension;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    HostName = string.Empty;
                    OSVersion = m_OSVersion;
                    return;
                }
                BSTRX wBSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                HostName = wBSTRX[0];
                OSVersion = wBSTRX[1];
            }
        }
        /// <summary>
        /// Used only for new records; both packed values start empty.
        /// </summary>
        private void ClearInformation()
        {
            HostName = string.Empty;
            OSVersion = string.Empty;
        }
        public string HostName { get; set; }
        public string OSVersion { get; set; }
    }
}
