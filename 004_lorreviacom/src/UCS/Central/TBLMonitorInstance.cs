/*
 * Maps one row of table B03T, a monitored node instance, to an object and back. Static readers run
 * a given select or a key lookup through TBLBaseOwner.GetSQLCommand, and SetRecord builds each
 * object from its reader row. Insert, Update and Delete write the object's fields back as SQL text
 * built in InsertSQL and UpdateSQL. Update and Delete match both the key B03000 and the counter
 * B03903, so a write only lands when the row still has the count this object last saw. Two packed
 * columns carry extra data, each encoded as a BSTRX in Base64Extension form: B03402 holds the
 * cloud fields chosen by NodeInstanceAdditionalType, and B03800 holds HostName and OSVersion.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// Inherits command creation and the default CommandTimeout from TBLBaseOwner; one instance
    /// stands for one B03T row keyed by NodeInstanceID.
    /// </summary>
    public class TBLMonitorInstance : TBLBaseOwner
    {
        // Select
        private const string c_UniqueSelect = "Select * From B03T Where B03000 = {0}";               // ここで他クラスの文字列定数を使用するならフルネームで書く
        /// <summary>
        /// Same key lookup with SQL Server's TABLOCKX hint, which takes an exclusive lock on the
        /// whole table; inside a transaction that lock is held until commit or rollback, so only
        /// the transaction overloads use it.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From B03T with (TABLOCKX) Where B03000 = {0}";               // ここで他クラスの文字列定数を使用するならフルネームで書く

        #region Staticメソッド

        // Staticメソッド
        public static TBLMonitorInstance[] GetTBLMonitorInstances(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The select text is run as given, so it must return every B03T column that SetRecord
            // reads by name, or building an object fails on the missing column.
            return doGetTBLMonitorInstances(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        public static TBLMonitorInstance[] GetTBLMonitorInstances(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLMonitorInstances(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLMonitorInstance[] GetTBLMonitorInstances(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLMonitorInstances(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        public static TBLMonitorInstance[] GetTBLMonitorInstances(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLMonitorInstances(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Turns every row into a new object in result order; a select with no rows gives an empty
        /// array, not null. The using block closes the reader before the array is returned.
        /// </summary>
        private static TBLMonitorInstance[] doGetTBLMonitorInstances(SqlCommand incmd)
        {
            List<TBLMonitorInstance> objs = new List<TBLMonitorInstance>();

            using (SqlDataReader SQRs = incmd.ExecuteReader())
            {
                while (SQRs.Read())
                {
                    TBLMonitorInstance obj = new TBLMonitorInstance(SQRs);                      // コンストラクタ
                    objs.Add(obj);
                }
            }

            return objs.ToArray();
        }

        public static TBLMonitorInstance GetTBLMonitorInstance(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            // The key goes through SetDBString and is formatted into c_UniqueSelect; the result is
            // null when no row matches.
            return doGetTBLMonitorInstance(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        public static TBLMonitorInstance GetTBLMonitorInstance(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMonitorInstance(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLMonitorInstance GetTBLMonitorInstance(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLMonitorInstance(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLMonitorInstance GetTBLMonitorInstance(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMonitorInstance(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        public static TBLMonitorInstance GetTBLMonitorInstanceWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLMonitorInstance(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLMonitorInstance GetTBLMonitorInstanceWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMonitorInstance(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Only the first row is used; when the select returns nothing, HasRows or Read is false
        /// and the caller gets null rather than an exception.
        /// </summary>
        private static TBLMonitorInstance doGetTBLMonitorInstance(SqlCommand incmd)
        {
            using (SqlDataReader SQRs = incmd.ExecuteReader())
            {
                if (!SQRs.HasRows) return null;
                if (!SQRs.Read()) return null;
                                                        // ここはちゃんと見点保証されているので必ずデータは取れる
                return new TBLMonitorInstance(SQRs);
            }
        }

        #endregion

        #region Insert_Update_Delete
        // Insert_Update_Delete
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses TBLBaseOwner.CommandTimeout when no timeout is given.
            Insert(inUCSDBConnectOwner, TBLBaseOwner.CommandTimeout);
        }

        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            using (var cmd = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                // InsertSQL stamps m_CreateTime and m_UpdateTime while it builds the text, so
                // those fields hold the new times even if the command then fails.
                int upCount = cmd.ExecuteNonQuery();

                // Exactly one row must be written; any other count throws SQLNonQueryException
                // with the count in its message.
                if (upCount == 1) return;
                else throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
            }
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, TBLBaseOwner.CommandTimeout);
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (var cmd = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upCount = cmd.ExecuteNonQuery();

                if (upCount == 1) return;
                else throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
            }
        }

        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            Update(inUCSDBConnectOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Optimistic write where inUpCount is the counter value the row is expected to hold.
        /// Example: an object read with UpdateCount 5 calls Update, UpdateSQL raises m_UpdateCount
        /// to 6 and sends SET B03903=6 WHERE B03903=5. If another writer has already moved the row
        /// to 6, nothing matches, upCount is 0, and the object goes back to 5 and its old time
        /// before the throw.
        /// </summary>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // UpdateSQL changes the counter and the time before the command runs, so both are
            // saved here to be put back on any failure.
            int backupCount = m_UpdateCount;
            // The backup is a new UTCDateTime built from the current DateTime value, not a second
            // reference to the m_UpdateTime object.
            UTCDateTime backupTime = new UTCDateTime(m_UpdateTime.DateTime);

            try
            {
                using (var cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    int upCount = cmd.ExecuteNonQuery();

                    if (upCount != 1)
                    {
                        m_UpdateCount = backupCount;
                        m_UpdateTime = backupTime;

                        throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
                    }
                }
            }
            catch
            {
                // Also covers exceptions from the command itself, such as a timeout, as well as
                // the SQLNonQueryException above; the exception is rethrown unchanged after the
                // restore.
                m_UpdateCount = backupCount;
                m_UpdateTime = backupTime;

                throw;
            }
        }

        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the count this object last read or wrote, which fits a row that was fetched,
            // edited and is now saved.
            Update(inUCSDBConnectOwner, m_UpdateCount);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Same counter check and restore as the connection overload, run inside the given
        /// transaction.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int backupCount = m_UpdateCount;
            UTCDateTime backupTime = new UTCDateTime(m_UpdateTime.DateTime);

            try
            {
                using (var cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int upCount = cmd.ExecuteNonQuery();

                    if (upCount != 1)
                    {
                        m_UpdateCount = backupCount;
                        m_UpdateTime = backupTime;

                        throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = backupCount;
                m_UpdateTime = backupTime;

                throw;
            }
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, m_UpdateCount, TBLBaseOwner.CommandTimeout);
        }

        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            Delete(inUCSDBConnectOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Deletes only when both the key and the counter match; a row already changed elsewhere
        /// leaves 0 rows deleted and throws, and so would any count other than 1.
        /// </summary>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand("Delete from B03T where B03000 = " + DBTableSQLBase.SetDBString(m_NodeInstanceID) + " and B03903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
            {
                int upCount = cmd.ExecuteNonQuery();

                if (upCount == 1)
                    return;
                else
                    throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
            }
        }

        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Passes the object's current count as the expected value.
            Delete(inUCSDBConnectOwner, m_UpdateCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// Runs inside the caller's transaction, so the delete is undone if that transaction is
        /// rolled back.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand("Delete from B03T where B03000 = " + DBTableSQLBase.SetDBString(m_NodeInstanceID) + " and B03903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upCount = cmd.ExecuteNonQuery();

                if (upCount == 1) return;
                else throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
            }
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }

        #endregion

        #region フィールド
        // フィールド

        // DataBase Fields
        private string m_NodeInstanceID;
        private string m_NodeID;
        private string m_NodeInstanceName;

        private NodeStatusTypeCode m_NodeStatusType;
        private UTCDateTime m_HeartBeatTime;
        private string m_OSVersion;
        private string m_WatcherVersion;
        private NodeInstanceAdditionalTypeCode m_NodeInstanceAdditionalType;

        /// <summary>
        /// The Azure fields and the Amazon ID have no columns of their own; they are stored
        /// together in B03402 through NodeInstanceAdditionalInfo.
        /// </summary>
        private string m_Azure_RoleName;
        private string m_Azure_DeploymentID;
        private string m_Azure_InstanceName;
        private string m_Amazon_InstanceID;

        private UTCDateTime m_CreateTime;
        /// <summary>
        /// Set by InsertSQL and UpdateSQL; m_UpdateCount is the concurrency counter matched against
        /// column B03903.
        /// </summary>
        private UTCDateTime m_UpdateTime;
        private int m_UpdateCount;
        #endregion

        #region コンストラクタ
        // コンストラクタ
        public TBLMonitorInstance(string inNodeInstanceID, string inNodeID, string inNodeInstanceName, NodeStatusTypeCode inNodeStatusType)
        {
            // Builds a new, unsaved row ready for Insert: cloud fields empty, additional type
            // None, all times at UTCDateTime.InitialDateTime and count 0.
            m_NodeInstanceID = inNodeInstanceID;
            m_NodeID = inNodeID;
            NodeInstanceName = inNodeInstanceName;  // ここはプロパティを使って値を制御している
            m_NodeStatusType = inNodeStatusType;
            m_OSVersion = String.Empty;
            m_WatcherVersion = String.Empty;
            m_NodeInstanceAdditionalType = NodeInstanceAdditionalTypeCode.None;
            m_Azure_RoleName = String.Empty;
            m_Azure_DeploymentID = String.Empty;
            m_Azure_InstanceName = String.Empty;
            m_Amazon_InstanceID = String.Empty;
            m_HeartBeatTime = UTCDateTime.InitialDateTime;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;

            // Empties HostName and OSVersion, the two values packed into B03800; they are separate
            // from m_OSVersion.
            ClearInformation();
        }

        /// <summary>
        /// Loads every field from the reader's current row, so the caller must already have called
        /// Read.
        /// </summary>
        public TBLMonitorInstance(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }

        #endregion

        #region SQL定義
        // SQL定義
        private string InsertSQL()
        {
            // Create and update time get the same moment; m_UpdateCount keeps its value, 0 for an
            // object from the new-row constructor.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;

            // The column list must match the values below one for one; B03402 and B03800 come from
            // the NodeInstanceAdditionalInfo and Information getters at the moment the text is
            // built.
            return "insert into B03T (B03000,B03001,B03802,B03101,B03201,B03301,B03302,B03401,B03402,B03800,B03901,B03902,B03903) values ("
                + DBTableSQLBase.SetDBString(m_NodeInstanceID) + ","
                + DBTableSQLBase.SetDBString(m_NodeID) + ","
                + DBTableSQLBase.SetDBBase64ExtensionSortString(m_NodeInstanceName) + ","
                + ((int)m_NodeStatusType).ToString() + ","
                + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTime) + ","
                + DBTableSQLBase.SetDBString(m_OSVersion) + ","
                + DBTableSQLBase.SetDBString(m_WatcherVersion) + ","
                + ((int)m_NodeInstanceAdditionalType).ToString() + ","
                + DBTableSQLBase.SetDBString(NodeInstanceAdditionalInfo) + ","
                + DBTableSQLBase.SetDBString(Information) + ","
                + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ","
                + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ","
                + DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
        }

        private string UpdateSQL(int inUpCount)
        {
            // The counter is raised by one and written as the new value, while the WHERE clause
            // checks inUpCount, the old value; Update restores both fields when the write fails.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;

            // Every stored column except the key B03000 and the node ID B03001 is rewritten, so
            // the node ID given at creation is never changed by an update.
            return "UPDATE B03T SET "
                + "B03802=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_NodeInstanceName) + ","
                + "B03101=" + ((int)m_NodeStatusType).ToString() + ","
                + "B03201=" + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTime) + ","
                + "B03301=" + DBTableSQLBase.SetDBString(m_OSVersion) + ","
                + "B03302=" + DBTableSQLBase.SetDBString(m_WatcherVersion) + ","
                + "B03401=" + ((int)m_NodeInstanceAdditionalType).ToString() + ","
                + "B03402=" + DBTableSQLBase.SetDBString(NodeInstanceAdditionalInfo) + ","
                + "B03800=" + DBTableSQLBase.SetDBString(Information) + ","
                + "B03901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ","
                + "B03902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ","
                + "B03903=" + DBTableSQLBase.SetDBInt(m_UpdateCount)
                + " WHERE B03000 = " + DBTableSQLBase.SetDBString(m_NodeInstanceID) + " and "
                + "   B03903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        private void SetRecord(SqlDataReader inSqlReader)
        {
            m_NodeInstanceID = DBSQLControl.GetDBString(inSqlReader["B03000"]);
            m_NodeID = DBSQLControl.GetDBString(inSqlReader["B03001"]);
            // Read straight into the field, so names coming from the database skip the
            // 100-character truncation in the NodeInstanceName setter.
            m_NodeInstanceName = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["B03802"]);
            m_NodeStatusType = (NodeStatusTypeCode)DBSQLControl.GetDBInt(inSqlReader["B03101"]);
            m_HeartBeatTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B03201"]);
            m_OSVersion = DBSQLControl.GetDBString(inSqlReader["B03301"]);
            m_WatcherVersion = DBSQLControl.GetDBString(inSqlReader["B03302"]);
            // A NULL column gives 100, which is cast to the enum as it is.
            m_NodeInstanceAdditionalType = (NodeInstanceAdditionalTypeCode)DBSQLControl.GetDBInt_Null(inSqlReader["B03401"], 100);
            // Must run after the type is set, because the setter chooses None, Azure or Amazon
            // parsing from m_NodeInstanceAdditionalType.
            NodeInstanceAdditionalInfo = DBSQLControl.GetDBString(inSqlReader["B03402"]);
            // Must run after m_OSVersion is loaded: for a NULL or empty column the setter copies
            // m_OSVersion into OSVersion and blanks HostName.
            Information = DBSQLControl.GetDBString_Null(inSqlReader["B03800"], String.Empty);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B03901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B03902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["B03903"]);
        }

        #endregion

        #region プロパティ
        // プロパティ
        public string NodeInstanceID { get { return m_NodeInstanceID; } }
        public string NodeID { get { return m_NodeID; } }
        public string NodeInstanceName
        {
            get { return m_NodeInstanceName; }
            set
            {
                // The value must not be null, since Length is read first. Names over 100
                // characters are cut to 99 plus an ellipsis, so a 150-character name becomes
                // exactly 100 characters; a name of exactly 100 is kept whole.
                if (value.Length > 100)     // 切り捨て処理
                    m_NodeInstanceName = value.Substring(0, 99) + "…";
                else
                    m_NodeInstanceName = value;
            }
        }

        public NodeStatusTypeCode NodeStatusType { get { return m_NodeStatusType; } set { m_NodeStatusType = value; } }
        public UTCDateTime HeartBeatTime { get { return m_HeartBeatTime; } set { m_HeartBeatTime = value; } }
        /// <summary>
        /// Shows "not occurred" while the heartbeat still equals the initial time; any other value
        /// is shown as local display time.
        /// </summary>
        public string EditHeartBeatTime() { if (m_HeartBeatTime.DateTime == UTCDateTime.InitialDateTime.DateTime) { return "not occurred"; } else { return m_HeartBeatTime.ToDisplayLocalDateTime(); } }
        public string WatcherVersion { get { return m_WatcherVersion; } set { m_WatcherVersion = value; } }
        /// <summary>
        /// Both values are worked out by TBLMonitorNode helpers from the stored watcher version.
        /// </summary>
        public bool ReadyAzureDeploymentID { get { return TBLMonitorNode.CheckReadyAzureDeploymentID(m_WatcherVersion); } }
        public string EditWatcherVersion { get { return TBLMonitorNode.GetEditWatcherVersion("Agent Version:", m_WatcherVersion); } }

        public NodeInstanceAdditionalTypeCode NodeInstanceAdditionalType { get { return m_NodeInstanceAdditionalType; } set { m_NodeInstanceAdditionalType = value; } }
        public string NodeInstanceAdditionalInfo
        {
            get
            {
                // None gives an empty string; Azure packs role name, deployment ID and instance
                // name as three items; every other type packs only the Amazon instance ID.
                if (m_NodeInstanceAdditionalType == NodeInstanceAdditionalTypeCode.None) return String.Empty;
                if (m_NodeInstanceAdditionalType == NodeInstanceAdditionalTypeCode.Azure) return (new BSTRX(3) { [0] = m_Azure_RoleName, [1] = m_Azure_DeploymentID, [2] = m_Azure_InstanceName }).Base64Extension;
                else return (new BSTRX(1) { [0] = m_Amazon_InstanceID }).Base64Extension;        // Amazon時も一応ここはあってOKだろうと思っておく
            }
            set
            {
                // With type None the incoming value is ignored and all four cloud fields are
                // cleared, which is why the type has to be set before this setter runs.
                if (m_NodeInstanceAdditionalType == NodeInstanceAdditionalTypeCode.None)
                {
                    m_Azure_RoleName = String.Empty;
                    m_Azure_DeploymentID = String.Empty;
                    m_Azure_InstanceName = String.Empty;
                    m_Amazon_InstanceID = String.Empty;

                    return;
                }

                BSTRX bstrx;

                // Azure reads three items from the packed value and clears the Amazon field, so
                // only one provider's data is held at a time.
                if (m_NodeInstanceAdditionalType == NodeInstanceAdditionalTypeCode.Azure)
                {
                    bstrx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                    m_Azure_RoleName = bstrx[0];
                    m_Azure_DeploymentID = bstrx[1];
                    m_Azure_InstanceName = bstrx[2];
                    m_Amazon_InstanceID = String.Empty;                     // Azureの場合はここは空にしている

                    return;
                }
                else        // ここに来るということはAmazonのはず
                {
                    // Any type other than None and Azure is read as a single item, the Amazon
                    // instance ID, and the Azure fields are cleared.
                    bstrx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                    m_Azure_RoleName = String.Empty;
                    m_Azure_DeploymentID = String.Empty;
                    m_Azure_InstanceName = String.Empty;
                    m_Amazon_InstanceID = bstrx[0];                         // Amazonのときのみここをセット
                }
            }
        }

        public string Azure_RoleName
        {
            get
            {
                return m_Azure_RoleName;
            }
            set
            {
                m_Azure_RoleName = value;
            }
        }

        public string Azure_DeploymentID
        {
            get
            {
                return m_Azure_DeploymentID;
            }
            set
            {
                m_Azure_DeploymentID = value;
            }
        }


        public string Azure_InstanceName
        {
            get
            {
                return m_Azure_InstanceName;
            }
            set
            {
                m_Azure_InstanceName = value;
            }
        }

        public string Amazon_InstanceID
        {
            get
            {
                return m_Amazon_InstanceID;
            }
            set
            {
                m_Amazon_InstanceID = value;
            }
        }

        public UTCDateTime CreateTime { get { return m_CreateTime; } }
        public UTCDateTime UpdateTime { get { return m_UpdateTime; } }
        public int UpdateCount { get { return m_UpdateCount; } }

        // Information
        private string Information
        {
            get
            {
                // Packs HostName and OSVersion as items 0 and 1; this is the B03800 value that
                // InsertSQL and UpdateSQL write.
                return (new BSTRX(2) { [0] = HostName, [1] = OSVersion }).Base64Extension;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    HostName = String.Empty;
                    OSVersion = m_OSVersion;

                    return;
                }

                BSTRX bstrx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                HostName = bstrx[0];                // リストサイズチェックはしない
                OSVersion = bstrx[1];
            }
        }

        /// <summary>
        /// Called by the new-row constructor; rows loaded from the database set these two through
        /// Information instead.
        /// </summary>
        private void ClearInformation()
        {
            HostName = String.Empty;
            OSVersion = String.Empty;
        }

        // Not DBInformation
        public string HostName { get; set; }            // Interface のみ
        /// <summary>
        /// A separate value from m_OSVersion, which is stored in column B03301 and has no public
        /// property here.
        /// </summary>
        public string OSVersion { get; set; }
        #endregion

        #region メソッド
        // メソッド

        #region ページコントロール用

        // Staticメソッド
        public static TBLMonitorInstance[] GetTBLMonitorInstancePage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return GetTBLMonitorInstancePage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, TBLBaseOwner.CommandTimeout);
        }

        /// <summary>
        /// PageControl.GetPageControlSelectString builds the paged select text from inSelect,
        /// inRowNumber and inOffset; each row read becomes one object, as in
        /// doGetTBLMonitorInstances.
        /// </summary>
        public static TBLMonitorInstance[] GetTBLMonitorInstancePage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            List<TBLMonitorInstance> objs = new List<TBLMonitorInstance>();

            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader SQRs = cmd.ExecuteReader())
                {
                    while (SQRs.Read())     // データ行分ループ
                    {
                        objs.Add(new TBLMonitorInstance(SQRs));

                        SQRs.NextResult();
                    }
                }
            }

            return objs.ToArray();
        }

        #endregion
        #endregion
    }
}
