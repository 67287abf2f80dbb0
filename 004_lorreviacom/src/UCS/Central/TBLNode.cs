/// 
/// A01T - Node Info Table.
/// 
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using static lorrevia.com.Bridge.DB.DBTableSQLBase;

using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{

    /// <summary>
    /// Row object for table A01T: each instance holds one node's columns, and most of its settings
    /// travel packed inside the single A01101 column through the private Information property.
    /// Static getters format SQL text from the constants below, run it and build instances from the
    /// reader. Instance Insert, Update and Delete write the row inside a caller's transaction and
    /// cascade to related tables. A01903 works as an update counter that Update and Delete match
    /// on, so they fail when another writer changed the row first. GetSQLCommand, SetDBString,
    /// CommandTimeout and SelectTag_DBString are not declared here; they come from the base types
    /// or the statically imported DBTableSQLBase.
    /// </summary>
    public class TBLNode : TBLBaseOwner_SelectTags
    {
        #region SQL Commands

        // A01T : Select ...-----------------------------------------------------------------------
        private const string c_UniqueSelect_NodeCD  = "Select * From A01T Where A01001 = {0}";
        /// <summary>
        /// Looks up a row by A01000, the node ID that Update and Delete also use as the key; {0}
        /// receives a literal already converted by SetDBString.
        /// </summary>
        private const string c_UniqueSelect         = "Select * From A01T Where A01000 = {0}";
        
        /// <summary>
        /// UPDLOCK makes SQL Server hold an update lock on the selected row until the surrounding
        /// transaction ends, so these variants are only used with a transaction owner; a second
        /// reader asking for the same lock waits instead of racing to update.
        /// </summary>
        private const string c_UniqueSelectLock     = "Select * From A01T with (UPDLOCK) Where A01000 = {0}";

        /// <summary>
        /// Filters on A01001, the node code, with the same text as c_UniqueSelect_NodeCD; each
        /// constant serves its own set of NodeCD getters.
        /// </summary>
        private const string c_UniqueSelectFromNodeCD       = "Select * From A01T Where A01001 = {0}";
        private const string c_UniqueSelectLockFromNodeCD   = "Select * From A01T with (UPDLOCK) Where A01001 = {0}";
        /// <summary>
        /// TABLOCKX takes an exclusive lock on the whole A01T table for the rest of the
        /// transaction, blocking every other reader and writer of the table, not just the matching
        /// row.
        /// </summary>
        private const string c_UniqueSelectTabLockFromNodeCD = "Select * From A01T with (TABLOCKX) Where A01001 = {0}";

        #endregion
        #region Fields

        /// <summary>
        /// Key value for A01000. The default constructor gives it a fresh GUID from GUID.GetGUID;
        /// otherwise it is read from the row or from an encoded string, since the NodeID property
        /// has no setter. It also keys the CryptoP2 instance used when an older Information layout
        /// is read.
        /// </summary>
        private string m_NodeID;
        private string m_NodeCD;
        private bool m_UseIntelligence;
        private UTCDateTime m_PutMessageStartTime;
        private UTCDateTime m_PutMessageEndTime;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// Mirror of A01903, the counter that Update increments and matches on; a new record starts
        /// at 0.
        /// </summary>
        private int m_UpdateCount;
        /// <summary>
        /// The fields from here to m_CloudOptionString have no column of their own; they are stored
        /// as slots of the packed Information string in A01101.
        /// </summary>
        private string m_NodeName;
        private string m_Remarks;
        private bool m_IsEnablePutMessages;
        private bool m_IsMultiInstanceNode;
        /// <summary>
        /// StatisticsLimitDays reads a stored -1 back as 10, and 0 turns UseStatistics off.
        /// </summary>
        private int m_StatisticsLimitDays;
        /// <summary>
        /// UTCDateTime.MaxDateTime here means no limit, which EditMonitorRejectTime shows as
        /// "Unlimited".
        /// </summary>
        private UTCDateTime m_MonitorRejectTime;
        private int m_EndpointWatchMaxNumber;
        private bool m_AllowAPIWatch;
        private bool m_UseAzureDeploymentIDWatch;
        private string m_TargetAzureDeploymentID;
        /// <summary>
        /// Encoded settings of the cloud-specific sub-object; the Information getter overwrites
        /// this field from that sub-object whenever CloudType is AzureRole, AzureVM or Amazon.
        /// </summary>
        private string m_CloudOptionString;
        /// <summary>
        /// The three cloud sub-objects are created on first access through their properties and
        /// kept for the life of this instance.
        /// </summary>
        private TBLNode_AzureRole m_TBLNode_AzureRole;
        private TBLNode_AzureVM m_TBLNode_AzureVM;
        private TBLNode_Amazon m_TBLNode_Amazon;
        /// <summary>
        /// The single stored node type; NodeType, SalesNodeType, CloudType, NodeOSType and UseAgent
        /// are all derived from it rather than stored.
        /// </summary>
        private AllowSalesNodeTypeCode m_AllowSalesNodeType;

        #endregion
        #region TBLNode static methods

        // for Select_General---------------
        
        public static TBLNode[] GetTBLNodes( string inSelect, UCSDBConnectOwner inUCSDBConnectOwner )
        {
            // Runs the caller's complete SELECT text unchanged and turns every returned row into a
            // TBLNode; the statement must return the A01T columns that SetRecord reads by name.
            return doGetTBLNodes( GetSQLCommand( inSelect, inUCSDBConnectOwner ) );
        }

        public static TBLNode[] GetTBLNodes( string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout )
        {
            return doGetTBLNodes( GetSQLCommand( inSelect, inUCSDBConnectOwner, inCommandTimeout ) );
        }

        /// <summary>
        /// The transaction-owner variants let the read take part in an open transaction, for
        /// example to see rows written earlier in it.
        /// </summary>
        public static TBLNode[] GetTBLNodes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLNodes(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        public static TBLNode[] GetTBLNodes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLNodes(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Collects all rows in reader order and returns an empty array, never null, when the query
        /// returns nothing.
        /// </summary>
        private static TBLNode[] doGetTBLNodes(SqlCommand incmd)
        {
            System.Collections.Generic.List<TBLNode> xwk_TBLNodes = new System.Collections.Generic.List<TBLNode>();

            // The reader is disposed before returning, so the connection is free for the next
            // command on it.
            using (SqlDataReader inReader = incmd.ExecuteReader())
            {
                while (inReader.Read())
                {
                    TBLNode xwk_TBLNode = new TBLNode(inReader);

                    xwk_TBLNodes.Add(xwk_TBLNode);
                }
            }

            return xwk_TBLNodes.ToArray();
        }
        
        
        // for Select NodeCD--------------
        
        public static TBLNode GetTBLNode_FromNodeCD(
                    UCSDBConnectOwner inUCSDBConnectOwner, string inNodeCD)
        {
            // SetDBString turns the code into an SQL literal, and string.Format substitutes it
            // into {0}.
            string[] xwk_value = new string[]{
                SetDBString(inNodeCD)
            };
            // Returns null when no row matches the node code.
            return doGetTBLNode( GetSQLCommand( 
                                        string.Format( c_UniqueSelect_NodeCD, xwk_value ),
                                        inUCSDBConnectOwner));
        }
        public static TBLNode GetTBLNode_FromNodeCD(UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeCD)
        {
            string[] xwk_value = new string[]{
                SetDBString(inNodeCD)
            };
            return doGetTBLNode(GetSQLCommand(
                                        string.Format(c_UniqueSelect_NodeCD, xwk_value),
                                        inUCSDBTransactionOwner));
        }
        

        // for Select Unique--------------
        
        public static TBLNode GetTBLNode(
                                    UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            // Looks up by node ID and returns null when no row has that key.
            string[] xwk_value = new string[]{
                SetDBString( inPrimaryKey )
            };
            return doGetTBLNode( GetSQLCommand( 
                                        string.Format( c_UniqueSelect, xwk_value ),
                                        inUCSDBConnectOwner));
        }

        /// <summary>
        /// The extra argument overrides the default command timeout for this one query.
        /// </summary>
        public static TBLNode GetTBLNode( UCSDBConnectOwner inUCSDBConnectOwner,
                                    string inPrimaryKey, int inCommandTimeout)
        {
            string[] xwk_value = new string[]{
                SetDBString( inPrimaryKey )
            };
            return doGetTBLNode( GetSQLCommand( 
                                        string.Format( c_UniqueSelect, xwk_value ),
                                        inUCSDBConnectOwner, inCommandTimeout ) );
        }

        public static TBLNode GetTBLNode(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            string[] xwk_value = new string[]{
                SetDBString( inPrimaryKey )
            };
            return doGetTBLNode(GetSQLCommand( 
                                        string.Format( c_UniqueSelect, xwk_value ),
                                        inUCSDBTransactionOwner ) );
        }

        public static TBLNode GetTBLNode(UCSDBTransactionOwner inUCSDBTransactionOwner,
                                    string inPrimaryKey, int inCommandTimeout)
        {
            string[] xwk_value = new string[]{
                SetDBString( inPrimaryKey )
            };
            return doGetTBLNode(GetSQLCommand( 
                                        string.Format( c_UniqueSelect, xwk_value ),
                                        inUCSDBTransactionOwner, inCommandTimeout ) );
        }
        
        /// <summary>
        /// Reads with UPDLOCK inside the caller's transaction. The row stays locked until commit or
        /// rollback, so another locking reader of the same row cannot interleave with a
        /// read-modify-Update sequence in that transaction.
        /// </summary>
        public static TBLNode GetTBLNodeWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            string[] xwk_value = new string[]{
                SetDBString( inPrimaryKey )
            };
            return doGetTBLNode(GetSQLCommand( 
                                        string.Format( c_UniqueSelectLock, xwk_value ),
                                        inUCSDBTransactionOwner ) );
        }
        public static TBLNode GetTBLNodeWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner,
                                    string inPrimaryKey, int inCommandTimeout)
        {
            string[] xwk_value = new string[]{
                SetDBString( inPrimaryKey )
            };
            return doGetTBLNode(GetSQLCommand( 
                                        string.Format( c_UniqueSelectLock, xwk_value ),
                                        inUCSDBTransactionOwner, inCommandTimeout) );
        }

        /// <summary>
        /// Looks up by node code rather than node ID and returns null when none matches; if several
        /// rows share the code, doGetTBLNode keeps only the first one the reader returns.
        /// </summary>
        public static TBLNode GetTBLNodeFromNodeCD(UCSDBConnectOwner inUCSDBConnectOwner, string inNodeCD)
        {
            string[] xwk_value = new string[]{
                SetDBString( inNodeCD )
            };
            return doGetTBLNode(GetSQLCommand(
                                        string.Format(c_UniqueSelectFromNodeCD, xwk_value),
                                        inUCSDBConnectOwner));
        }
        public static TBLNode GetTBLNodeFromNodeCD(UCSDBConnectOwner inUCSDBConnectOwner, string inNodeCD, int inCommandTimeout)
        {
            string[] xwk_value = new string[]{
                SetDBString( inNodeCD )
            };
            return doGetTBLNode(GetSQLCommand(
                                        string.Format(c_UniqueSelectFromNodeCD, xwk_value),
                                        inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLNode GetTBLNodeFromNodeCD(UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeCD)
        {
            string[] xwk_value = new string[]{
                SetDBString( inNodeCD )
            };
            return doGetTBLNode(GetSQLCommand(
                                        string.Format(c_UniqueSelectFromNodeCD, xwk_value),
                                        inUCSDBTransactionOwner));
        }

        public static TBLNode GetTBLNodeFromNodeCD(UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeCD, int inCommandTimeout)
        {
            string[] xwk_value = new string[]{
                SetDBString( inNodeCD )
            };
            return doGetTBLNode(GetSQLCommand(
                                        string.Format(c_UniqueSelectFromNodeCD, xwk_value),
                                        inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Node-code counterpart of GetTBLNodeWithLock: the matching row stays update-locked until
        /// the transaction ends.
        /// </summary>
        public static TBLNode GetTBLNodeFromNodeCDWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeCD)
        {
            string[] xwk_value = new string[]{
                SetDBString( inNodeCD )
            };
            return doGetTBLNode(GetSQLCommand(
                                        string.Format(c_UniqueSelectLockFromNodeCD, xwk_value),
                                        inUCSDBTransactionOwner ) );
        }
        public static TBLNode GetTBLNodeFromNodeCDWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner,
                                    string inNodeCD, int inCommandTimeout)
        {
            string[] xwk_value = new string[]{
                SetDBString( inNodeCD )
            };
            return doGetTBLNode(GetSQLCommand(
                                        string.Format(c_UniqueSelectLockFromNodeCD, xwk_value),
                                        inUCSDBTransactionOwner, inCommandTimeout) );
        }

        /// <summary>
        /// Locks the entire A01T table exclusively for the rest of the transaction, then returns
        /// the node with this code or null. Other sessions cannot read or write A01T until commit
        /// or rollback.
        /// </summary>
        public static TBLNode GetTBLNodeFromNodeCDWithTabLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeCD)
        {
            string[] xwk_value = new string[]{
                SetDBString( inNodeCD )
            };
            return doGetTBLNode(GetSQLCommand(
                                        string.Format(c_UniqueSelectTabLockFromNodeCD, xwk_value),
                                        inUCSDBTransactionOwner));
        }
        public static TBLNode GetTBLNodeFromNodeCDWithTabLock(UCSDBTransactionOwner inUCSDBTransactionOwner,
                                    string inNodeCD, int inCommandTimeout)
        {
            string[] xwk_value = new string[]{
                SetDBString( inNodeCD )
            };
            return doGetTBLNode(GetSQLCommand(
                                        string.Format(c_UniqueSelectTabLockFromNodeCD, xwk_value),
                                        inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Executes the command and builds at most one TBLNode from the first row; any further rows
        /// are ignored.
        /// </summary>
        private static TBLNode doGetTBLNode(SqlCommand incmd)
        {
            using (SqlDataReader inReader = incmd.ExecuteReader())
            {
                // An empty result gives null rather than an exception, so callers must check for
                // null.
                if (!inReader.HasRows)
                {
                    return null;
                }
                // A failed first Read is also reported as null.
                if (!inReader.Read())
                {
                    return null;
                }
                // The reader now sits on the first row, which the constructor copies through
                // SetRecord.
                return new TBLNode(inReader);
            }
        }

        #endregion
        #region TBLNode methods

        // Common database method--------------------------------------------------------------
        #region Insert methods

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the CommandTimeout default for both the A01T insert and the related insert.
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        /// <summary>
        /// Writes the A01T row, then the related monitor row, both through the same transaction
        /// owner, so rolling back that transaction removes both. A row count other than 1 raises
        /// SQLNonQueryException, and the monitor row is then not written.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // insert table
            using (SqlCommand xwk_cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int xwk_UpdCount = xwk_cmd.ExecuteNonQuery();

                if (xwk_UpdCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + xwk_UpdCount.ToString());
                }
            }

            // insert child relation table
            InsertRelation(inUCSDBTransactionOwner, inCommandTimeout);
        }
        
        /// <summary>
        /// Stamps m_CreateTime with the current time and copies that instant into m_UpdateTime
        /// before the SQL is built, so the object carries these times even when the insert later
        /// fails.
        /// </summary>
        private string InsertSQL()
        {
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;

            // The value list must follow the column list one to one. Information supplies the
            // packed A01101 string, and A01903 receives m_UpdateCount, which is 0 for an object
            // made by the default constructor.
            string xwk_sqlstring =
                "insert into A01T " +
                "(A01000,A01001,A01002,A01101,A01202,A01203,A01801,A01802,A01851,A01901,A01902,A01903)" +
                " values (" +
                SetDBString(m_NodeID) +	","+					// A01000 : Node ID
                SetDBString(m_NodeCD) +	","+					// A01001 : Node CD
                SetDBBoolString(m_UseIntelligence) +	","+		// A01002 : Use Intelligence
                
                // R
                SetDBString(Information) +	","+					// A01101 : Information
                SetDBInt(HeartBeatIntervalMinutes) +	","+			// A01202 : Heart Beat Interval Minutes
                SetDBInt(HeartBeatRepeatMinutes) +	","+			// A01203 : Heart Beat Repeat Minutes

                // U(1)
                SetDBUTCDateTime(m_PutMessageStartTime) +	","+	// A01801 : Put Message Start Time
                SetDBUTCDateTime(m_PutMessageEndTime) +	","+		// A01802 : Put Message End Time
                SetDBBase64ExtensionString_Null( SelectTag_DBString ) +	","+	// A01851 : Select Tag Data

                // U(2)
                SetDBUTCDateTime(m_CreateTime) +	        ","+	// A01901 : Create Time
                SetDBUTCDateTime(m_UpdateTime) +	        ","+	// A01902 : Update Time
                SetDBInt(m_UpdateCount)+
                ")";

            return xwk_sqlstring;
        }

        /// <summary>
        /// Creates the related monitor record from this node and inserts it in the same transaction
        /// with the same timeout.
        /// </summary>
        private void InsertRelation(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // Monitor Table
            TBLMonitorNode xwk_TBLMonitorNode = new TBLMonitorNode( this );
            xwk_TBLMonitorNode.Insert(inUCSDBTransactionOwner, inCommandTimeout);
        }
      
        #endregion
        #region Update methods
        
        /// <summary>
        /// Expects the row to still carry m_UpdateCount, the counter this object last read or
        /// wrote; if someone else updated the row since, the update matches no row and throws.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// Lets the caller supply the counter value the WHERE clause must match, instead of the one
        /// this object holds.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Optimistic update: the row changes only where A01000 equals m_NodeID and A01903 equals
        /// inUpCount. Example: m_UpdateCount is 4, and UpdateSQL raises it to 5 and emits SET
        /// A01903=5 WHERE A01903=4. One affected row leaves the object and the row both at 5. Zero
        /// rows, because another writer already moved the row to 5 or deleted it, restores 4 and
        /// the old update time and throws.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int xwk_OldUpdateCount = m_UpdateCount;
            // A separate copy is kept because UpdateSQL replaces m_UpdateTime before the command
            // runs.
            UTCDateTime xwk_OldUpdateTime = new UTCDateTime( m_UpdateTime.DateTime );
            
            try
            {
                using (SqlCommand xwk_cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int xwk_UpdCount = xwk_cmd.ExecuteNonQuery();

                    // Any count other than 1 counts as failure; the throw below also passes
                    // through the catch, which restores the same values again and rethrows.
                    if (xwk_UpdCount != 1)
                    {
                        m_UpdateCount = xwk_OldUpdateCount;
                        m_UpdateTime  = xwk_OldUpdateTime;
                        
                        throw new SQLNonQueryException("Update Error : UpCount=" + xwk_UpdCount.ToString());
                    }
                }
            }catch {
                m_UpdateCount = xwk_OldUpdateCount;
                m_UpdateTime  = xwk_OldUpdateTime;
                
                throw;
            }
        }
        
        /// <summary>
        /// Changes the object first: m_UpdateCount goes up by one and m_UpdateTime becomes now. The
        /// SET clause then writes the new values while the WHERE clause matches the caller's
        /// expected count. A01000 is never changed, and callers must restore the fields if the
        /// command fails, as Update does.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;

            string xwk_where =
                " WHERE A01000 = " + SetDBString(m_NodeID) +
                " and   A01903 = " + SetDBInt(inUpCount);

            string xwk_sqlstring =
                "UPDATE A01T SET" +
                " A01001=" +		SetDBString(m_NodeCD) +		    // Node CD
                ",A01002=" +		SetDBBoolString(m_UseIntelligence) +		    // Use Intelligence
                ",A01101=" +		SetDBString(Information) +											// Information
                ",A01202=" +		SetDBInt(HeartBeatIntervalMinutes) +        // Heart Beat Interval Minutes 
                ",A01203=" +		SetDBInt(HeartBeatRepeatMinutes) +      // Heart Beat Repeat Minutes
                ",A01801=" +		SetDBUTCDateTime(m_PutMessageStartTime) +		// Put Message Start Time
                ",A01802=" +		SetDBUTCDateTime(m_PutMessageEndTime) +		    // Put Message End Time
                ",A01851=" +		SetDBBase64ExtensionString_Null( SelectTag_DBString ) +	// Select Tag Data
                ",A01901=" +		SetDBUTCDateTime(m_CreateTime) +				// Create Time
                ",A01902=" +		SetDBUTCDateTime(m_UpdateTime) +				// Update Time
                ",A01903=" +		SetDBInt(m_UpdateCount) +
                xwk_where;

            return xwk_sqlstring;
        }
        
        #endregion
        #region Delete methods
        /// <summary>
        /// Uses the object's own counter as the expected A01903 value, like the one-argument
        /// Update.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            // The default timeout here comes from INICentralENV.DBCleanCommandTimeoutSeconds
            // rather than CommandTimeout, and it applies to every statement of the cascade below.
            Delete(inUCSDBTransactionOwner, inUpCount, INICentralENV.DBCleanCommandTimeoutSeconds);
        }
        /// <summary>
        /// Deletes the A01T row only when the counter matches, and on any other row count throws
        /// before touching related tables. After success, related rows keyed by the node ID are
        /// removed in the same transaction, so the whole cascade commits or rolls back together.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand xwk_cmd = GetSQLCommand(DeleteSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int xwk_UpdCount = xwk_cmd.ExecuteNonQuery();

                if (xwk_UpdCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + xwk_UpdCount.ToString());
                }
            }
            DeleteRelation( m_NodeID, inUCSDBTransactionOwner, inCommandTimeout);
        }
        
        /// <summary>
        /// Same key and counter filter as UpdateSQL, but the counter is not incremented because the
        /// row goes away.
        /// </summary>
        private string DeleteSQL(int inUpCount)
        {
            string xwk_where =
                " WHERE A01000 = " + SetDBString(m_NodeID) +
                " and A01903 = " + SetDBInt(inUpCount);

            string xwk_sqlstring =
                "Delete from A01T" +
                xwk_where;

            return xwk_sqlstring;
        }

        /// <summary>
        /// Removes every row in the listed tables whose node column equals the deleted node ID. Row
        /// counts are not checked, so tables with no matching rows are fine. The order matters near
        /// the end: C02T rows go first, then D01T rows with D01002 = 100 that no C02T row
        /// references any more, then D02T rows whose D01T parent is gone.
        /// </summary>
        private static void DeleteRelation(string inPrimaryKey, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // The one-element array feeds each string.Format call, so {0} becomes the node ID
            // literal. The D01T and D02T statements do not use it: they sweep the whole table
            // under TABLOCKX and hold exclusive table locks until the transaction ends.
            string[] xwk_value = new string[]{
                SetDBString( inPrimaryKey )
            };

            // 03T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From A03T Where A03001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // 11T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From A11T Where A11001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // 21T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From A21T Where A21001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // 31T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From A31T Where A31000 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // 99T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From A99T Where A99000 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // B01T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From B01T Where B01101 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // B02T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From B02T Where B02000 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // B03T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From B03T Where B03001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // B04T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From B04T Where B04000 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // C01T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From C01T Where C01001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // C02T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From C02T Where C02001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // D01T table: Delete all table to none used value -----
            ExecuteNonQuery(
                        "DELETE From D01T with (TABLOCKX) WHERE D01002 = 100 and NOT EXISTS(SELECT NULL FROM C02T WHERE C02000 = D01001)",
                        inUCSDBTransactionOwner, inCommandTimeout);

            // D02T table: Delete all table to none used value -----
            ExecuteNonQuery(
                        "DELETE From D02T with (TABLOCKX) WHERE NOT EXISTS(SELECT NULL FROM D01T WHERE D01000 = D02001)",
                        inUCSDBTransactionOwner, inCommandTimeout);
            
            // J01T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From J01T Where J01001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // J11T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From J11T Where J11001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // J13T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From J13T Where J13001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // J97T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From J97T Where J97001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // J99T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From J99T Where J99001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // V01T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From V01T Where V01000 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // V12T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From V12T Where V12002 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // V22T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From V22T Where V22002 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // V23T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From V23T Where V23004 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // S21T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From S21T Where S21001 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);

            // S33T table: Delete all table to same primary-key value -----
            ExecuteNonQuery(
                        string.Format(
                                "Delete From S33T Where S33002 = {0}",
                                xwk_value),
                        inUCSDBTransactionOwner, inCommandTimeout);
        }
        #endregion

        #endregion
 
        #region Constructors
        
        /// <summary>
        /// Rebuilds a node from EncodeString output. ClearRecord is not called, so every stored
        /// value, m_NodeID included, comes from the string.
        /// </summary>
        public TBLNode( string inEncodeString )
        {
            EncodeString = inEncodeString;
        }

        /// <summary>
        /// Prepares a new node for Insert: a fresh node ID, defaults for every setting, and counter
        /// 0.
        /// </summary>
        public TBLNode()
        {
            ClearRecord();
        }

        /// <summary>
        /// The reader must already be positioned on a row; doGetTBLNode and the list readers call
        /// Read first.
        /// </summary>
        public TBLNode(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }
        #endregion
        #region ClearRecord/SetRecord methods
        
        /// <summary>
        /// Assigning Information an empty string runs that setter's default branch, which
        /// initialises every packed setting in one place.
        /// </summary>
        private void ClearRecord()
        {
            // Common
            m_NodeID        = GUID.GetGUID();
            m_NodeCD        = string.Empty;
            m_UseIntelligence = false;

            // R
            Information = string.Empty;
            // These defaults must follow the Information assignment, because its empty-string
            // branch sets both minute values to 0.
            HeartBeatIntervalMinutes    = 15;
            HeartBeatRepeatMinutes      = 60;

            // U
            m_PutMessageStartTime = UTCDateTime.NowDateTime;
            m_PutMessageEndTime   = UTCDateTime.MaxDateTime;
            SelectTag_DBString = null;

            // Both times stay at InitialDateTime until InsertSQL stamps them.
            m_CreateTime      = UTCDateTime.InitialDateTime;
            m_UpdateTime      = UTCDateTime.InitialDateTime;
            m_UpdateCount     = 0;
        }

        private void SetRecord(SqlDataReader inSqlReader)
        {
            // m_NodeID must be set before Information below, because the older-layout branch of
            // the Information setter decodes saved values with a CryptoP2 keyed on it.
            m_NodeID     = DBSQLControl.GetDBString(inSqlReader["A01000"]);
            m_NodeCD     = DBSQLControl.GetDBString(inSqlReader["A01001"]);
            m_UseIntelligence= DBSQLControl.GetDBBoolString(inSqlReader["A01002"]);
         
            // R
            HeartBeatIntervalMinutes = DBSQLControl.GetDBInt(inSqlReader["A01202"]);
            HeartBeatRepeatMinutes   = DBSQLControl.GetDBInt(inSqlReader["A01203"]);

            // U
            m_PutMessageStartTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A01801"]);
            m_PutMessageEndTime   = DBSQLControl.GetDBUTCDateTime(inSqlReader["A01802"]);
            SelectTag_DBString    = DBSQLControl.GetDBBase64ExtensionString_Null(inSqlReader["A01851"], null);

            // Applying Information also sets m_AllowSalesNodeType, which UseAgent depends on, so
            // it has to come before doRepairHeartBeat.
            Information = DBSQLControl.GetDBString(inSqlReader["A01101"]);

            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A01901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A01902"]);
            m_UpdateCount= DBSQLControl.GetDBInt(inSqlReader["A01903"]);
            
            // Normalises the heart-beat settings against the node type just loaded.
            doRepairHeartBeat();
        }
        
        /// <summary>
        /// Forces consistent heart-beat settings. A node without an agent (UseAgent false) gets
        /// both watches off and both intervals 0. On an agent node, an interval below 1 turns the
        /// watch off, and only when the interval is valid is the repeat checked the same way.
        /// Example: interval 15 and repeat 0 give UseHeartBeatRepeat false and repeat 0; interval 0
        /// and repeat 0 turn only the watch off and leave UseHeartBeatRepeat as loaded.
        /// </summary>
        private void doRepairHeartBeat()
        {
            if (!UseAgent)
            {
                UseHeartBeatWatch = false;
                HeartBeatIntervalMinutes = 0;
                UseHeartBeatRepeat = false;
                HeartBeatRepeatMinutes=0;
            }
            else
            {
                if (HeartBeatIntervalMinutes < 1)
                {
                    UseHeartBeatWatch = false;
                    HeartBeatIntervalMinutes = 0;
                }
                else if (HeartBeatRepeatMinutes < 1)
                {
                    UseHeartBeatRepeat = false;
                    HeartBeatRepeatMinutes = 0;
                }
            }
        }
        #endregion

        #region Base proporties and methods
        
        /// <summary>
        /// Serialises the whole record, keys, counter and timestamps included, into a 12-item BSTRX
        /// in Base64Extension form. The setter reads the same positions, so the slot order is the
        /// format and must not change. Slot 3 holds the Information string, itself a nested BSTRX.
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX xwk_BSTRX = new BSTRX( 12 );  
                xwk_BSTRX[  0 ] =            m_NodeID;
                xwk_BSTRX[  1 ] =            m_NodeCD;
                // bool.ToString gives "True" or "False", which bool.Parse in the setter reads
                // back.
                xwk_BSTRX[  2 ] =            m_UseIntelligence.ToString();

                xwk_BSTRX[  3 ] =            Information;
                xwk_BSTRX[  4 ] =            HeartBeatIntervalMinutes.ToString();
                xwk_BSTRX[  5 ] =            HeartBeatRepeatMinutes.ToString();
                
                xwk_BSTRX[  6 ] =            m_PutMessageStartTime.SaveDateTimeWithMillisec;
                xwk_BSTRX[  7 ] =            m_PutMessageEndTime.SaveDateTimeWithMillisec;

                xwk_BSTRX[  8 ] =            m_CreateTime.SaveDateTimeWithMillisec;
                xwk_BSTRX[  9 ] =            m_UpdateTime.SaveDateTimeWithMillisec;
                xwk_BSTRX[ 10 ] =   m_UpdateCount.ToString();
                
                xwk_BSTRX[ 11 ] =   SelectTag_EncodeString;
                
                return xwk_BSTRX.Base64Extension;
            }

            set
            {
                // bool.Parse and int.Parse throw FormatException on malformed items, so the
                // required first eleven items must hold valid text.
                BSTRX xwk_arry = new BSTRX( value, BSTRX.StringStyle.Base64Extension );
                m_NodeID      =        xwk_arry[  0 ];
                m_NodeCD      =        xwk_arry[  1 ];
                m_UseIntelligence =bool.Parse(xwk_arry[  2 ]);

                // Information is applied before slots 4 and 5 are parsed. The minutes from the
                // string therefore win over the zeros of its empty branch, while its older-layout
                // rule for UseHeartBeatRepeat sees the value HeartBeatRepeatMinutes held before
                // this assignment.
                Information                 = xwk_arry[  3 ];
                HeartBeatIntervalMinutes    = int.Parse(xwk_arry[  4 ]);
                HeartBeatRepeatMinutes      = int.Parse(xwk_arry[  5 ]);

                m_PutMessageStartTime = UTCDateTime.Parse(xwk_arry[  6 ]);
                m_PutMessageEndTime   = UTCDateTime.Parse(xwk_arry[  7 ]);

                m_CreateTime  = UTCDateTime.Parse(xwk_arry[  8 ]);
                m_UpdateTime  = UTCDateTime.Parse(xwk_arry[  9 ]);
                m_UpdateCount = int.Parse(        xwk_arry[ 10 ] );
                
                // Strings with only 11 items carry no select-tag data and leave it empty.
                if (xwk_arry.Items.Length < 12 )
                {
                    SelectTag_EncodeString = string.Empty;
                }
                else
                {
                    SelectTag_EncodeString = xwk_arry[ 11 ];
                }
            }
        }

        /// <summary>
        /// Read-only: the key changes only through SetRecord, EncodeString or ClearRecord in a new
        /// default instance.
        /// </summary>
        public string NodeID{
            get { return m_NodeID; }
        }
        public string NodeCD{
            get { return m_NodeCD; }
            set { m_NodeCD = value; }
        }
        public bool UseIntelligence
        {
            get { return m_UseIntelligence; }
            set { m_UseIntelligence = value; }
        }

        public UTCDateTime PutMessageStartTime
        {
            get { return m_PutMessageStartTime; }
            set { m_PutMessageStartTime = value;}
        }
        /// <summary>
        /// Builds a yyyyMMddHHmm string from the local time's fields, zero-padded (month 3 becomes
        /// "03", minute 7 becomes "07"). It appends the fixed "00000" suffix and passes the flag
        /// true to UTCDateTime; seconds and smaller parts of the input are dropped.
        /// </summary>
        public void SetPutMessageStartLocalTime(DateTime inLocalDateTime)
        {
            m_PutMessageStartTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000")
                                        + inLocalDateTime.Month.ToString("00")
                                        + inLocalDateTime.Day.ToString("00")
                                        + inLocalDateTime.Hour.ToString("00")
                                        + inLocalDateTime.Minute.ToString("00")
                                        + "00000", true);
        }
        public string EditPutMessageStartTime()
        {
            return m_PutMessageStartTime.ToDisplayLocalDateTime();
        }

        public UTCDateTime PutMessageEndTime
        {
            get { return m_PutMessageEndTime; }
            set { m_PutMessageEndTime = value;}
        }
        /// <summary>
        /// Same construction as SetPutMessageStartLocalTime but with the suffix "59999", so a start
        /// and an end set from the same minute differ only in that suffix.
        /// </summary>
        public void SetPutMessageEndLocalTime(DateTime inLocalDateTime)
        {
            m_PutMessageEndTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000")
                                        + inLocalDateTime.Month.ToString("00")
                                        + inLocalDateTime.Day.ToString("00")
                                        + inLocalDateTime.Hour.ToString("00")
                                        + inLocalDateTime.Minute.ToString("00")
                                        + "59999", true);
        }
        /// <summary>
        /// Restores the no-end state that NodeUnlimited detects.
        /// </summary>
        public void SetPutMessageEndTimeMaximum()
        {
            m_PutMessageEndTime = UTCDateTime.MaxDateTime;
        }
        /// <summary>
        /// True only when the end time's DateTime equals MaxDateTime's, the value that ClearRecord
        /// and SetPutMessageEndTimeMaximum store.
        /// </summary>
        public bool NodeUnlimited
        {
            get
            {
                if (m_PutMessageEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
                {
                    return true;
                }
                return false;
            }
           
        }
        /// <summary>
        /// Shows "Unlimited" for the maximum end time instead of a formatted date.
        /// </summary>
        public string EditPutMessageEndTime()
        {
            if (NodeUnlimited)
            {
                return "Unlimited";
            }

            return m_PutMessageEndTime.ToDisplayLocalDateTime();
        }

        /// <summary>
        /// The timestamps and counter have no setters; only this class's own load, insert and
        /// update code changes them.
        /// </summary>
        public UTCDateTime CreateTime{ get{ return m_CreateTime;}}
        public UTCDateTime UpdateTime{ get{ return m_UpdateTime;}}
        public int UpdateCount{ get{ return m_UpdateCount;}}

        /// <summary>
        /// Packs the node settings that have no column of their own into a 46-slot BSTRX stored in
        /// A01101. Several slots are written with fixed values, and the setter reads slots 23 to 30
        /// only from strings shorter than 33 items. Slot 1 stores the derived NodeType and slot 31
        /// the derived SalesNodeType. The setter checks the item count before each group of slots,
        /// so strings with fewer slots still load with defaults.
        /// </summary>
        private string Information
        {
            get
            {
                BSTRX xwk_bstrx = new BSTRX( 46 );
                xwk_bstrx[ 0] =   m_NodeName;
                // The setter uses this slot only when a string has no slot 31.
                xwk_bstrx[ 1] =   ((int)NodeType).ToString();    // for compati ----
                xwk_bstrx[ 2] =   string.Empty;          // A21T USE_URGENT
                xwk_bstrx[ 3] =   string.Empty;          // A21T USE_MAIL
                xwk_bstrx[ 4] =   string.Empty;          // A21T USE_PHONE

                xwk_bstrx[ 5] =   m_Remarks;

                xwk_bstrx[ 6] =   bool.TrueString;  	 // USE_URGENT
                xwk_bstrx[ 7] =   bool.FalseString;
                xwk_bstrx[ 8] =   bool.FalseString;      // USE_VOICE
                xwk_bstrx[ 9] =   bool.FalseString;      // USE_FAX
                xwk_bstrx[ 10] =    bool.TrueString;
                xwk_bstrx[ 11] =    m_IsEnablePutMessages.ToString();    // EnablePutMessage?
                xwk_bstrx[ 12] =    bool.FalseString;
                xwk_bstrx[ 13] =    m_IsMultiInstanceNode.ToString();
                
                xwk_bstrx[ 14] =    m_StatisticsLimitDays.ToString();
                xwk_bstrx[ 15] =    m_MonitorRejectTime.SaveDateTimeWithMillisec;
                xwk_bstrx[ 16] =    UseHeartBeatWatch.ToString();
                xwk_bstrx[ 17] =    bool.TrueString;
            
                xwk_bstrx[ 18] =    m_EndpointWatchMaxNumber.ToString();
                xwk_bstrx[ 19] =    m_AllowAPIWatch.ToString();
                
                xwk_bstrx[ 20] =    "0";
                xwk_bstrx[ 21] =    m_UseAzureDeploymentIDWatch.ToString();
                xwk_bstrx[ 22] =    m_TargetAzureDeploymentID;

                xwk_bstrx[ 23] =    "100";
                xwk_bstrx[ 24] =    bool.FalseString;
                xwk_bstrx[ 25] =    bool.FalseString;

                xwk_bstrx[ 26] =    string.Empty;
                xwk_bstrx[ 27] =    string.Empty;
                xwk_bstrx[ 28] =    string.Empty;
                xwk_bstrx[ 29] =    string.Empty;
                xwk_bstrx[ 30] =    string.Empty;

                // Derived from m_AllowSalesNodeType, so types that SalesNodeType folds together
                // are written here with the folded value; slot 33 keeps the exact one.
                xwk_bstrx[ 31] =    ((int)SalesNodeType).ToString();
                
                // Reading Information refreshes m_CloudOptionString from the cloud sub-object that
                // matches CloudType, creating that sub-object on first use; for any other cloud
                // type the field is written as it stands.
                if (CloudType == CloudTypeCode.AzureRole)
                {
                    m_CloudOptionString = TBLNode_AzureRole.EncodeString;
                }
                else if (CloudType == CloudTypeCode.AzureVM)
                {
                    m_CloudOptionString = TBLNode_AzureVM.EncodeString;
                }
                else if (CloudType == CloudTypeCode.Amazon)
                {
                    m_CloudOptionString = TBLNode_Amazon.EncodeString;
                }

                xwk_bstrx[ 32] =    m_CloudOptionString;
                
                // The exact stored type; when this slot is present, the setter restores it
                // directly instead of deriving it.
                xwk_bstrx[ 33] =    ((int)m_AllowSalesNodeType).ToString();
                
                xwk_bstrx[ 34] =    UseMail.ToString();
                xwk_bstrx[ 35] =    UsePhone.ToString();

                xwk_bstrx[ 36] =    bool.TrueString;
                xwk_bstrx[ 37] =    UseHeartBeatRepeat.ToString();

                xwk_bstrx[ 38] =    AllowAgentResource.ToString();
                xwk_bstrx[ 39] =    AllowAgentProcess.ToString();
                xwk_bstrx[ 40] =    AllowAgentLog.ToString();

                // Per-kind watch limits; older strings without them take EndpointWatchMaxNumber
                // for all three.
                xwk_bstrx[ 41] =    PingWatchMaxNumber.ToString();
                xwk_bstrx[ 42] =    HttpWatchMaxNumber.ToString();
                xwk_bstrx[ 43] =    TCPPortWatchMaxNumber.ToString();                
                
                xwk_bstrx[ 44] =    AllowPhoneCall.ToString();
                xwk_bstrx[ 45] =    UseKicker.ToString();
   
                return xwk_bstrx.Base64Extension;
            }
            // An empty value, as assigned by ClearRecord, resets every packed setting to its
            // default and returns; the object then re-encodes to a full 46-slot string.
            set
            {
                if (value.Length == 0)
                {
                    m_NodeName = string.Empty;
                    m_Remarks = string.Empty;
                    m_IsEnablePutMessages = true;
                    m_IsMultiInstanceNode = false;
                    m_StatisticsLimitDays = 10;
                    m_MonitorRejectTime = UTCDateTime.MaxDateTime;
                    
                    m_AllowSalesNodeType = AllowSalesNodeTypeCode.NetworkDevice;

                    UseHeartBeatWatch = false;
                    HeartBeatIntervalMinutes = 0;
                    
                    UseHeartBeatRepeat = false;
                    HeartBeatRepeatMinutes = 0;

                    m_EndpointWatchMaxNumber = 0;
                    m_AllowAPIWatch = false;

                    m_UseAzureDeploymentIDWatch = false;
                    m_TargetAzureDeploymentID = string.Empty;

                    m_CloudOptionString = string.Empty;
                    
                    UseMail = true;
                    UsePhone = true;
                    
                    AllowAgentResource = true;
                    AllowAgentProcess = true;
                    AllowAgentLog = true;
                    
                    // EndpointWatchMaxNumber was set to 0 a few lines above, so all three limits
                    // become 0; moving that assignment below these lines would change them.
                    PingWatchMaxNumber = EndpointWatchMaxNumber;
                    HttpWatchMaxNumber = EndpointWatchMaxNumber;
                    TCPPortWatchMaxNumber = EndpointWatchMaxNumber;
                    
                    AllowPhoneCall = true;
                    UseKicker = false;
                    
                    return;
                }
                
                // Each block below tests the item count and either parses its slots or falls back
                // to a default, so strings written with fewer slots still load. Later blocks rely
                // on earlier ones: the sales type feeds m_AllowSalesNodeType, and
                // EndpointWatchMaxNumber feeds the per-kind limits.
                BSTRX xwk_arry      = new BSTRX( value, BSTRX.StringStyle.Base64Extension );
                m_NodeName          = xwk_arry[ 0 ];
                // Parsed on every load but used only when slot 31 is absent, to derive the sales
                // type.
                NodeTypeCode xwk_nt = (NodeTypeCode)int.Parse(xwk_arry[ 1 ]);
                m_Remarks           = xwk_arry[ 5 ];

                if (xwk_arry.Items.Length < 9 )
                {
                    m_IsEnablePutMessages = true;
                }
                else
                {
                    m_IsEnablePutMessages = bool.Parse( xwk_arry[ 11 ]);
                }
                
                if (xwk_arry.Items.Length < 14 )
                {
                    m_IsMultiInstanceNode = false;
                }
                else
                {
                    m_IsMultiInstanceNode = bool.Parse( xwk_arry[ 13 ]);
                }
                
                // Without slot 14 the retention defaults to 10 days, the same value
                // StatisticsLimitDays reports for -1.
                if (xwk_arry.Items.Length < 15 )
                {
                    m_StatisticsLimitDays = 10;
                }
                else
                {
                    m_StatisticsLimitDays = int.Parse( xwk_arry[ 14 ]);
                }
                
                if (xwk_arry.Items.Length < 16 )
                {
                    m_MonitorRejectTime = UTCDateTime.MaxDateTime;
                }
                else
                {
                    m_MonitorRejectTime = UTCDateTime.Parse( xwk_arry[ 15 ] );
                }

                // A missing slot 16 turns the heart-beat watch on, unlike the empty-string branch,
                // which turns it off; when the node is loaded through SetRecord, doRepairHeartBeat
                // can still switch it off afterwards.
                if (xwk_arry.Items.Length < 17)
                {
                    UseHeartBeatWatch = true;
                }
                else
                {
                    UseHeartBeatWatch = bool.Parse( xwk_arry[ 16 ] );
                }
                
                // Slots 18 to 22 are read only from strings with at least 31 items.
                if (xwk_arry.Items.Length < 31 )
                {
                    m_EndpointWatchMaxNumber = 0;
                    m_AllowAPIWatch = false;
                    m_UseAzureDeploymentIDWatch = false;
                    m_TargetAzureDeploymentID = string.Empty;
                }
                else
                {
                    m_EndpointWatchMaxNumber = int.Parse( xwk_arry[ 18 ]);
                    m_AllowAPIWatch = bool.Parse( xwk_arry[ 19 ]);

                    m_UseAzureDeploymentIDWatch = bool.Parse( xwk_arry[ 21 ]);
                    m_TargetAzureDeploymentID = xwk_arry[ 22 ];
                }

                // Decides the sales type from slot 31 when present, otherwise from the node type
                // in slot 1. It matters only when slot 33 is missing, since it is then the source
                // of m_AllowSalesNodeType.
                SalesNodeTypeCode xwk_SalesNodeType;

                if (xwk_arry.Items.Length < 32 )
                {
                    xwk_SalesNodeType = doSetSalesNodeType( xwk_nt );
                }
                else
                {
                    int xwk_TypeCode = int.Parse( xwk_arry[ 31 ]);
                    if (xwk_TypeCode == 190)
                    {   // for old typecode: Old Windows Agent type-code.
                        xwk_SalesNodeType = SalesNodeTypeCode.Windows;
                    }
                    else if (xwk_TypeCode == 290)
                    {   // for old typecode: Linux = Old Linux Agent type-code.
                        xwk_SalesNodeType = SalesNodeTypeCode.Linux;
                    }
                    else
                    {
                        // Any other number is cast straight to the enum without a range check.
                        xwk_SalesNodeType = (SalesNodeTypeCode)xwk_TypeCode;
                    }
                }

                // A string with 31 or 32 items keeps Azure role settings in slots 23 to 30. They
                // are copied into the TBLNode_AzureRole sub-object, and slots 26 to 30 are decoded
                // by a CryptoP2 keyed on m_NodeID. m_CloudOptionString stays empty here, but the
                // next Information read refills it from the sub-object when CloudType is
                // AzureRole.
                if (xwk_arry.Items.Length < 33 )
                {
                    m_CloudOptionString = string.Empty;

                    if(xwk_arry.Items.Length >= 31)
                    {
                        TBLNode_AzureRole.FollowupAzureDeploymentSlotType = (FollowupAzureDeploymentSlotTypeCode)int.Parse(xwk_arry[23]);
                        TBLNode_AzureRole.UseAPIWatch_Production = bool.Parse(xwk_arry[24]);
                        TBLNode_AzureRole.UseAPIWatch_Staging = bool.Parse(xwk_arry[25]);

                        CryptoP2 xwk_CryptoP2 = new CryptoP2( m_NodeID );

                        TBLNode_AzureRole.CertificateID = xwk_CryptoP2.Decode(xwk_arry[26]);
                        TBLNode_AzureRole.CertificatePassword = xwk_CryptoP2.Decode(xwk_arry[27]);
                        TBLNode_AzureRole.SubscriptionID = xwk_CryptoP2.Decode(xwk_arry[28]);
                        TBLNode_AzureRole.HostedServiceName = xwk_CryptoP2.Decode(xwk_arry[29]);
                        TBLNode_AzureRole.RoleName = xwk_CryptoP2.Decode(xwk_arry[30]);
                    }
                }
                else
                {
                    m_CloudOptionString = xwk_arry[ 32 ];
                }
                
                // Example: a 32-item string whose slot 31 is "290" maps to SalesNodeTypeCode.Linux
                // above, then to AllowSalesNodeTypeCode.Linux here, so NodeType reports
                // Agent_Linux.
                if (xwk_arry.Items.Length < 34 )
                {
                    m_AllowSalesNodeType = doSetAllowSalesNodeType( xwk_SalesNodeType );
                }
                else
                {
                    m_AllowSalesNodeType = (AllowSalesNodeTypeCode)int.Parse( xwk_arry[ 33 ]);
                }
                
                // Mail and phone default to enabled when slots 34 and 35 are missing.
                if (xwk_arry.Items.Length < 36 )
                {
                    UseMail = true;
                    UsePhone = true;
                }
                else
                {
                    UseMail = bool.Parse( xwk_arry[ 34 ]);
                    UsePhone = bool.Parse( xwk_arry[ 35 ]);
                }

                // Older strings infer the repeat flag from the minutes already held: 60 gives
                // true, 0 gives false.
                if (xwk_arry.Items.Length < 38 )
                {
                    if (HeartBeatRepeatMinutes == 0)
                    {
                        UseHeartBeatRepeat = false;
                    }
                    else
                    {
                        UseHeartBeatRepeat = true;
                    }
                }
                else
                {
                    UseHeartBeatRepeat = bool.Parse( xwk_arry[ 37 ]);
                }
                
                // The three per-kind limits copy m_EndpointWatchMaxNumber, set earlier in this
                // setter; for example, a 40-item string with slot 18 set to 5 gives 5 for ping,
                // HTTP and TCP port. Agent resource, process and log watches and phone calls
                // default to allowed.
                if (xwk_arry.Items.Length < 45 )
                {
                    AllowAgentResource = true;
                    AllowAgentProcess = true;
                    AllowAgentLog = true;
                    
                    PingWatchMaxNumber = EndpointWatchMaxNumber;
                    HttpWatchMaxNumber = EndpointWatchMaxNumber;
                    TCPPortWatchMaxNumber = EndpointWatchMaxNumber;
                    
                    AllowPhoneCall = true;
                }
                else
                {
                    AllowAgentResource = bool.Parse( xwk_arry[ 38 ]);
                    AllowAgentProcess = bool.Parse( xwk_arry[ 39 ]);
                    AllowAgentLog = bool.Parse( xwk_arry[ 40 ]);
                    
                    PingWatchMaxNumber = int.Parse(  xwk_arry[ 41 ]);
                    HttpWatchMaxNumber = int.Parse(  xwk_arry[ 42 ]);
                    TCPPortWatchMaxNumber = int.Parse(  xwk_arry[ 43 ]);

                    AllowPhoneCall = bool.Parse( xwk_arry[ 44 ]);
                }

                // The kicker stays off for strings without slot 45.
                if (xwk_arry.Items.Length < 46 )
                {
                    UseKicker = false;
                }
                else
                {
                    UseKicker = bool.Parse(xwk_arry[ 45 ]);
                }
            }
        }

        /// <summary>
        /// Maps an old node-type code to a sales type for strings without slot 31; any code not
        /// listed, NetworkDevice included, falls to NetworkDevice.
        /// </summary>
        private static SalesNodeTypeCode doSetSalesNodeType(NodeTypeCode inNodeType)
        {
            if (inNodeType == NodeTypeCode.Agent_Windows)
            {
                return SalesNodeTypeCode.Windows;
            }
            else if (inNodeType == NodeTypeCode.Agent_Azure)
            {
                return SalesNodeTypeCode.WindowsOnAzureRole;
            }
            else if (inNodeType == NodeTypeCode.Agent_WindowsAmazon)
            {
                return SalesNodeTypeCode.WindowsOnAmazon;
            }
            else if (inNodeType == NodeTypeCode.Agent_Linux)
            {
                return SalesNodeTypeCode.Linux;
            }
            else if (inNodeType == NodeTypeCode.Agent_LinuxAmazon)
            {
                return SalesNodeTypeCode.LinuxOnAmazon;
            }
            else if (inNodeType == NodeTypeCode.Agent_LinuxAmazon)
            {
                return SalesNodeTypeCode.LinuxOnAmazon;
            }
            else if (inNodeType == NodeTypeCode.Agent_SQLAzure)
            {
                return SalesNodeTypeCode.SQLAzure;
            }

            return SalesNodeTypeCode.NetworkDevice;
        }

        /// <summary>
        /// Maps each listed sales type to the allowed type of the same name; unlisted values become
        /// NetworkDevice.
        /// </summary>
        private static AllowSalesNodeTypeCode doSetAllowSalesNodeType(SalesNodeTypeCode inSalesNodeType)
        {
            if (inSalesNodeType == SalesNodeTypeCode.Windows)
            {
                return AllowSalesNodeTypeCode.Windows;
            }
            else if (inSalesNodeType == SalesNodeTypeCode.WindowsOnAzureRole)
            {
                return AllowSalesNodeTypeCode.WindowsOnAzureRole;
            }
            else if (inSalesNodeType == SalesNodeTypeCode.WindowsOnAzureVM)
            {
                return AllowSalesNodeTypeCode.WindowsOnAzureVM;
            }
            else if (inSalesNodeType == SalesNodeTypeCode.WindowsOnAmazon)
            {
                return AllowSalesNodeTypeCode.WindowsOnAmazon;
            }
            else if (inSalesNodeType == SalesNodeTypeCode.Linux)
            {
                return AllowSalesNodeTypeCode.Linux;
            }
            else if (inSalesNodeType == SalesNodeTypeCode.LinuxOnAzureVM)
            {
                return AllowSalesNodeTypeCode.LinuxOnAzureVM;
            }
            else if (inSalesNodeType == SalesNodeTypeCode.LinuxOnAmazon)
            {
                return AllowSalesNodeTypeCode.LinuxOnAmazon;
            }
            else if (inSalesNodeType == SalesNodeTypeCode.SQLAzure)
            {
                return AllowSalesNodeTypeCode.SQLAzure;
            }

            return AllowSalesNodeTypeCode.NetworkDevice;
        }        
        public string NodeName
        {
            get { return m_NodeName; }
            set { m_NodeName = value; }
        }

        /// <summary>
        /// Derived, never stored. Several stored types fold into one node type; for example,
        /// WindowsOnAzureVM reports Agent_Windows. NodeType alone therefore cannot restore the
        /// stored value.
        /// </summary>
        public NodeTypeCode NodeType{
            get 
            {
                if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.Windows)
                {
                    return NodeTypeCode.Agent_Windows;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureRole)
                {
                    return NodeTypeCode.Agent_Azure;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureVM)
                {
                    return NodeTypeCode.Agent_Windows;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAmazon)
                {
                    return NodeTypeCode.Agent_WindowsAmazon;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnHitachiCloud)
                {
                    return NodeTypeCode.Agent_Windows;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.Linux)
                {
                    return NodeTypeCode.Agent_Linux;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAzureVM)
                {
                    return NodeTypeCode.Agent_Linux;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAmazon)
                {
                    return NodeTypeCode.Agent_LinuxAmazon;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnHitachiCloud)
                {
                    return NodeTypeCode.Agent_Linux;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.SQLAzure)
                {
                    return NodeTypeCode.Agent_SQLAzure;
                }
                else
                {
                    return NodeTypeCode.NetworkDevice;
                }
            }
        }

        /// <summary>
        /// Builds a display label: the text INISystemValues gives for the stored type, followed by
        /// the configured single- or multi-instance wording.
        /// </summary>
        public string EditNodeType
        {
            get
            {
                INISystemValues xwk_values = INISystemValues.GetInstance();
                string x_NodeTypeString = xwk_values.EditNodeType(m_AllowSalesNodeType);

                if (m_IsMultiInstanceNode)
                {
                    return doEditInstanceType(x_NodeTypeString, xwk_values.Node_Display_MultiInstance);
                }
                
                return doEditInstanceType(x_NodeTypeString, xwk_values.Node_Display_SingleInstance);
            }
        }

        /// <summary>
        /// Empty instance wording returns the type text alone, without a trailing space.
        /// </summary>
        private string doEditInstanceType(string inNodeTypeString, string inInstanceTypeString)
        {
            if (inInstanceTypeString.Length == 0)
            {
                return inNodeTypeString;
            }

            return inNodeTypeString + " " + inInstanceTypeString;
        }

        /// <summary>
        /// Puts the node code in brackets before the name; for example, code "N01" and name "Web"
        /// give "[N01]Web".
        /// </summary>
        public string EditedNodeName{
            get{ return "[" + m_NodeCD + "]" + m_NodeName; }
        }

        public string Remarks
        {
            get { return m_Remarks; }
            set { m_Remarks = value; }
        }

        /// <summary>
        /// Goes through StatisticsLimitDays, so a stored -1 counts as 10 days and statistics stay
        /// on; only 0 turns them off.
        /// </summary>
        public bool UseStatistics
        {
            get
            {
                if (StatisticsLimitDays == 0)
                {
                    return false;
                }

                return true;
            }
        }
        public bool IsEnablePutMessages
        {
            get { return m_IsEnablePutMessages; }
            set { m_IsEnablePutMessages = value; }
        }
        
        public bool IsMultiInstanceNode
        {
            get { return m_IsMultiInstanceNode; }
            set { m_IsMultiInstanceNode = value; }
        }
        
        /// <summary>
        /// A stored -1 is read back as 10; the setter stores any value as given.
        /// </summary>
        public int StatisticsLimitDays
        {
            get 
            {
                if (m_StatisticsLimitDays == -1)
                {
                    return 10;
                }

                return m_StatisticsLimitDays; 
            }
            set { m_StatisticsLimitDays = value; }
        }

        public UTCDateTime MonitorRejectTime
        {
            get { return m_MonitorRejectTime; }
            set { m_MonitorRejectTime = value;}
        }
        /// <summary>
        /// Same construction as SetPutMessageEndLocalTime, ending with the suffix "59999".
        /// </summary>
        public void SetMonitorRejectLocalTime(DateTime inLocalDateTime)
        {
            m_MonitorRejectTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000")
                                        + inLocalDateTime.Month.ToString("00")
                                        + inLocalDateTime.Day.ToString("00")
                                        + inLocalDateTime.Hour.ToString("00")
                                        + inLocalDateTime.Minute.ToString("00")
                                        + "59999", true);
        }
        public void SetMonitorRejectTimeMaximum()
        {
            m_MonitorRejectTime = UTCDateTime.MaxDateTime;
        }
        /// <summary>
        /// MaxDateTime shows as "Unlimited", as it does for the put-message end time.
        /// </summary>
        public string EditMonitorRejectTime()
        {
            if (m_MonitorRejectTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
            {
                return "Unlimited";
            }

            return m_MonitorRejectTime.ToDisplayLocalDateTime();
        }
        
        /// <summary>
        /// Stored in slot 18; older strings without the per-kind limits copy it into them on load.
        /// </summary>
        public int EndpointWatchMaxNumber
        {
            get { return m_EndpointWatchMaxNumber; }
            set { m_EndpointWatchMaxNumber = value; }
        }
        public bool AllowAPIWatch
        {
            get { return m_AllowAPIWatch; }
            set { m_AllowAPIWatch = value; }
        }
        
        public bool UseAzureDeploymentIDWatch
        {
            get { return m_UseAzureDeploymentIDWatch; }
            set { m_UseAzureDeploymentIDWatch = value; }
        }
        public string TargetAzureDeploymentID
        {
            get { return m_TargetAzureDeploymentID; }
            set { m_TargetAzureDeploymentID = value; }
        }
        
        /// <summary>
        /// The Windows and Linux variants that have no sales type of their own fold into Windows
        /// and Linux; everything unlisted becomes NetworkDevice.
        /// </summary>
        public SalesNodeTypeCode SalesNodeType
        {
            get
            {
                if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.Windows)
                {
                    return SalesNodeTypeCode.Windows;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureRole)
                {
                    return SalesNodeTypeCode.WindowsOnAzureRole;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureVM)
                {
                    return SalesNodeTypeCode.WindowsOnAzureVM;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAmazon)
                {
                    return SalesNodeTypeCode.WindowsOnAmazon;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnHitachiCloud)
                {
                    return SalesNodeTypeCode.Windows;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.Linux)
                {
                    return SalesNodeTypeCode.Linux;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAzureVM)
                {
                    return SalesNodeTypeCode.LinuxOnAzureVM;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAmazon)
                {
                    return SalesNodeTypeCode.LinuxOnAmazon;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnHitachiCloud)
                {
                    return SalesNodeTypeCode.Linux;
                }
                else if (m_AllowSalesNodeType == AllowSalesNodeTypeCode.SQLAzure)
                {
                    return SalesNodeTypeCode.SQLAzure;
                }
                else
                {
                    return SalesNodeTypeCode.NetworkDevice;
                }
            }
        }
        
        /// <summary>
        /// Follows SalesNodeType: only WindowsOnAzureRole gives AzureRole, the Windows and Linux
        /// Azure VM types give AzureVM, the two Amazon types give Amazon, and every other type
        /// gives Other.
        /// </summary>
        public CloudTypeCode CloudType
        {
            get
            {
                if (SalesNodeType == SalesNodeTypeCode.WindowsOnAzureRole)
                {
                    return CloudTypeCode.AzureRole;
                }
                else if (SalesNodeType == SalesNodeTypeCode.WindowsOnAzureVM)
                {
                    return CloudTypeCode.AzureVM;
                }
                else if (SalesNodeType == SalesNodeTypeCode.LinuxOnAzureVM)
                {
                    return CloudTypeCode.AzureVM;
                }
                else if (SalesNodeType == SalesNodeTypeCode.WindowsOnAmazon)
                {
                    return CloudTypeCode.Amazon;
                }
                else if (SalesNodeType == SalesNodeTypeCode.LinuxOnAmazon)
                {
                    return CloudTypeCode.Amazon;
                }
                
                return CloudTypeCode.Other;
            }
        }
        
        /// <summary>
        /// Setting this has a lasting effect only when CloudType is Other; for the three cloud
        /// types, the next Information read replaces it with the sub-object's encoding.
        /// </summary>
        public string CloudOptionString
        {
            get { return m_CloudOptionString; }
            set { m_CloudOptionString = value; }
        }
        
        /// <summary>
        /// Created lazily with a reference to this node and then reused; the Information getter and
        /// the older-layout branch of its setter both use it.
        /// </summary>
        public TBLNode_AzureRole TBLNode_AzureRole
        {
            get
            {
                if (m_TBLNode_AzureRole == null)
                {
                    m_TBLNode_AzureRole = new TBLNode_AzureRole(this);
                }

                return m_TBLNode_AzureRole;
            }
        }
        
        public TBLNode_AzureVM TBLNode_AzureVM
        {
            get
            {
                if (m_TBLNode_AzureVM == null)
                {
                    m_TBLNode_AzureVM = new TBLNode_AzureVM(this);
                }

                return m_TBLNode_AzureVM;
            }
        }
        
        public TBLNode_Amazon TBLNode_Amazon
        {
            get
            {
                if (m_TBLNode_Amazon == null)
                {
                    m_TBLNode_Amazon = new TBLNode_Amazon(this);
                }

                return m_TBLNode_Amazon;
            }
        }
        
        public AllowSalesNodeTypeCode AllowSalesNodeType
        {
            get { return m_AllowSalesNodeType; }
            set { m_AllowSalesNodeType = value; }
        }

        /// <summary>
        /// Collapses the sales type to an operating-system family: every Windows variant maps to
        /// Windows and every Linux variant to Linux.
        /// </summary>
        public NodeOSTypeCode NodeOSType
        {
            get
            {
                if (SalesNodeType == SalesNodeTypeCode.Windows)
                {
                    return NodeOSTypeCode.Windows;
                }
                else if (SalesNodeType == SalesNodeTypeCode.WindowsOnAzureRole)
                {
                    return NodeOSTypeCode.Windows;
                }
                else if (SalesNodeType == SalesNodeTypeCode.WindowsOnAzureVM)
                {
                    return NodeOSTypeCode.Windows;
                }
                else if (SalesNodeType == SalesNodeTypeCode.WindowsOnAmazon)
                {
                    return NodeOSTypeCode.Windows;
                }
                else if (SalesNodeType == SalesNodeTypeCode.Linux)
                {
                    return NodeOSTypeCode.Linux;
                }
                else if (SalesNodeType == SalesNodeTypeCode.LinuxOnAzureVM)
                {
                    return NodeOSTypeCode.Linux;
                }
                else if (SalesNodeType == SalesNodeTypeCode.LinuxOnAmazon)
                {
                    return NodeOSTypeCode.Linux;
                }
                else if (SalesNodeType == SalesNodeTypeCode.SQLAzure)
                {
                    return NodeOSTypeCode.SQLAzure;
                }
                else
                {
                    return NodeOSTypeCode.NetworkDevice;
                }
            }
        }
        
        /// <summary>
        /// Agent features exist only for Windows and Linux nodes; doRepairHeartBeat and
        /// doGetAllowAgent both rely on this.
        /// </summary>
        public bool UseAgent
        {
            get
            {
                if (NodeOSType == NodeOSTypeCode.Windows)
                {
                    return true;        // You can use Heart-Beat.
                }
                else if (NodeOSType == NodeOSTypeCode.Linux)
                {
                    return true;        // You can use Heart-Beat.
                }

                return false;           // You can NOT use Heart-Beat.
            }
        }
        
        /// <summary>
        /// These automatic properties have no column of their own; they round-trip through
        /// Information slots.
        /// </summary>
        public bool UseMail { get; set; }
        public bool UsePhone { get; set; }

        public bool UseHeartBeatWatch { get; set; }
        /// <summary>
        /// The interval and repeat minutes are stored in columns A01202 and A01203 rather than in
        /// Information; the matching Use flags live in Information slots 16 and 37.
        /// </summary>
        public int HeartBeatIntervalMinutes { get; set; }
        
        public bool UseHeartBeatRepeat { get; set; }
        public int HeartBeatRepeatMinutes { get; set; }
        
        /// <summary>
        /// Only single-instance Windows nodes offer ping watching; Linux nodes never do.
        /// </summary>
        public bool UsePing
        {
            get
            {
                if (NodeOSType == NodeOSTypeCode.Windows)
                {
                    if (!IsMultiInstanceNode)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        
        /// <summary>
        /// Same rule as UsePing.
        /// </summary>
        public bool UseHttp
        {
            get
            {
                if (NodeOSType == NodeOSTypeCode.Windows)
                {
                    if (!IsMultiInstanceNode)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        
        /// <summary>
        /// Adds the owner's AllowTCPPortWatch flag to the single-instance Windows rule of UsePing.
        /// </summary>
        public bool UseTCPPort(TBLOwner inTBLOwner)
        {
            if (NodeOSType != NodeOSTypeCode.Windows)
            {
                return false;
            }

            if (IsMultiInstanceNode)
            {
                return false;
            }

            return inTBLOwner.AllowTCPPortWatch;
        }

        /// <summary>
        /// Windows and Linux nodes follow the owner's AllowCustomWatch flag; every other type gets
        /// false.
        /// </summary>
        public bool UseCustomWatch(TBLOwner inTBLOwner)
        {
            if (NodeOSType == NodeOSTypeCode.Windows)
            {
                return inTBLOwner.AllowCustomWatch;
            }
            else if (NodeOSType == NodeOSTypeCode.Linux)
            {
                return inTBLOwner.AllowCustomWatch;
            }

            return false;
        }
        
        public bool AllowAgentResource { get; set; }
        /// <summary>
        /// Combines the node's AllowAgentResource with the owner's settings through
        /// doGetAllowAgent.
        /// </summary>
        public bool GetAllowAgentResource(TBLOwner inTBLOwner)
        {
            return doGetAllowAgent(inTBLOwner, AllowAgentResource);
        }
        /// <summary>
        /// Non-agent nodes always get false. When the owner does not use control of agent watches,
        /// every agent node gets true; otherwise the node's own flag decides. For example, a Linux
        /// node with the flag false returns true under an owner without that control and false
        /// under an owner with it.
        /// </summary>
        private bool doGetAllowAgent(TBLOwner inTBLOwner, bool inNodeSetting)
        {
            if (NodeOSType != NodeOSTypeCode.Windows && NodeOSType != NodeOSTypeCode.Linux)
            {
                return false;
            }

            if (!inTBLOwner.INIOwnerAttribute.UseControlAgentWatch)
            {
                return true;
            }

            return inNodeSetting;
        }
        
        public bool AllowAgentProcess { get; set; }
        public bool GetAllowAgentProcess(TBLOwner inTBLOwner)
        {
            return doGetAllowAgent(inTBLOwner, AllowAgentProcess);
        }
        
        public bool AllowAgentLog { get; set; }
        public bool GetAllowAgentLog(TBLOwner inTBLOwner)
        {
            return doGetAllowAgent(inTBLOwner, AllowAgentLog);
        }
        
        /// <summary>
        /// Per-kind limits from slots 41 to 43.
        /// </summary>
        public int PingWatchMaxNumber { get; set; }
        public int HttpWatchMaxNumber { get; set; }
        public int TCPPortWatchMaxNumber { get; set; }
        
        public bool AllowPhoneCall { get; set; }
        public bool UseKicker { get; set; }
        #endregion
        #region Page methods

        /// <summary>
        /// Uses the default CommandTimeout.
        /// </summary>
        public static TBLNode[] GetTBLNodePage( string inSelect, int inRowNumber, int inOffset,
                                                UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return GetTBLNodePage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
        }
        /// <summary>
        /// Wraps the caller's SELECT with PageControl.GetPageControlSelectString, passing the row
        /// number and offset, and builds a TBLNode from each row read.
        /// </summary>
        public static TBLNode[] GetTBLNodePage(string inSelect, int inRowNumber, int inOffset,
                                    UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            System.Collections.Generic.List<TBLNode> xwk_List 
                                    = new System.Collections.Generic.List<TBLNode>();

            using (SqlCommand xwk_select_cmd
                        = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset),
                                        inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader xwk_SqlReader = xwk_select_cmd.ExecuteReader())
                {
                    while (xwk_SqlReader.Read())
                    {
                        xwk_List.Add(new TBLNode(xwk_SqlReader));
                        xwk_SqlReader.NextResult();
                    }
                }
            }

            return xwk_List.ToArray();
        }

        #endregion
    }
}
