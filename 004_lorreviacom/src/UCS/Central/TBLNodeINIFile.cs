/*
 * Maps one row of table A31T, keyed by node ID in A31000, to an object holding that node's INI
 * file lines, upload time and number, and create time, update time and update count. Static
 * readers run a select through a connection owner or a transaction owner and build records from a
 * SqlDataReader; Insert, Update and Delete write the row back through a transaction owner. Update
 * and Delete match the stored update count in A31903. If another writer has changed the row since
 * it was read, the statement touches no row and throws SQLNonQueryException. EncodeString packs
 * all seven fields into one Base64Extension string and unpacks them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using static lorrevia.com.Bridge.DB.DBTableSQLBase;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLNodeINIFile : TBLBaseOwner
    {
        #region SQL
        /// <summary>
        /// {0} receives the key after SetDBString. The WITH (UPDLOCK) variant makes SQL Server hold
        /// an update lock on the row until the transaction ends, and only the transaction-owner
        /// overloads use it.
        /// </summary>
        private const string c_UniqueSelect = "Select * From A31T Where A31000 = {0}";
        private const string c_UniqueSelectLock = "Select * From A31T with (UPDLOCK) Where A31000 = {0}";
        #endregion
        #region Field
        private string m_NodeID;
        /// <summary>
        /// These are the lines of the INI file. They are stored in column A31201 as the plain BSTRX
        /// form of this array, through INIFileInfo.
        /// </summary>
        private string[] m_INIFileStrins;
        private UTCDateTime m_UploadTime;
        private int m_UploadNumber;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// Row version for optimistic concurrency: Update and Delete only match a row whose A31903
        /// equals the expected count.
        /// </summary>
        private int m_UpdateCount;
        #endregion
        #region SELECT Method
        public static TBLNodeINIFile[] GetTBLNodeINIFiles(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLNodeINIFiles(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLNodeINIFile[] GetTBLNodeINIFiles(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLNodeINIFiles(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLNodeINIFile[] GetTBLNodeINIFiles(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLNodeINIFiles(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLNodeINIFile[] GetTBLNodeINIFiles(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLNodeINIFiles(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Builds one record per returned row, in the order the query returns them. An empty result
        /// gives an empty array, not null.
        /// </summary>
        private static TBLNodeINIFile[] doGetTBLNodeINIFiles(SqlCommand incmd)
        {
            List<TBLNodeINIFile> lstData = new List<TBLNodeINIFile>();
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    TBLNodeINIFile rec = new TBLNodeINIFile(reader);
                    lstData.Add(rec);
                }
            }
            return lstData.ToArray();
        }
        public static TBLNodeINIFile GetTBLNodeINIFile(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        public static TBLNodeINIFile GetTBLNodeINIFile(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLNodeINIFile GetTBLNodeINIFile(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLNodeINIFile GetTBLNodeINIFile(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        public static TBLNodeINIFile GetTBLNodeINIFileWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLNodeINIFile GetTBLNodeINIFileWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey,int inCommandTimeout)
        {
            return doGetTBLNodeINIFile(GetSQLCommand(String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }
        /// <summary>
        /// Returns null when the key matches no row. If several rows come back, only the first is
        /// used.
        /// </summary>
        private static TBLNodeINIFile doGetTBLNodeINIFile(SqlCommand incmd)
        {
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                if (!reader.HasRows)
                    return null;
                if (!reader.Read())
                    return null;
                return new TBLNodeINIFile(reader);
            }
        }
        #endregion

        #region SQL Method
        /// <summary>
        /// Uses the CommandTimeout property when no timeout is given.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using(SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int iResult = cmd.ExecuteNonQuery();
                // Any result other than exactly one affected row counts as failure.
                if (iResult != 1)
                    throw new SQLNonQueryException("Insert Error : UpCount=" + iResult.ToString());
            }
        }
        private string InsertSQL()
        {
            // The creation time is stamped while the SQL is built, and its DateTime is copied into
            // the update time so both columns start equal. The update count is written as it
            // stands, which is 0 for a record from the parameterless constructor.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            return "insert into A31T (A31000,A31201,A31202,A31203,A31901,A31902,A31903) values (" +
                                SetDBString(m_NodeID) + "," +
                                SetDBString(INIFileInfo) + "," +
                                SetDBUTCDateTime(m_UploadTime) + "," +
                                SetDBInt(m_UploadNumber) + "," +
                                SetDBUTCDateTime(m_CreateTime) + "," +
                                SetDBUTCDateTime(m_UpdateTime) + "," +
                                SetDBInt(m_UpdateCount) + ")";
        }

        /// <summary>
        /// Expects the row to still carry the update count this record was read with.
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
            // UpdateSQL advances the count and update time before the statement runs. Their old
            // values are kept here and restored on any failure, so the fields again match what
            // they were before the call.
            int olderUpdateCount = m_UpdateCount;
            UTCDateTime olderUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using(SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int iResult = cmd.ExecuteNonQuery();
                    // Zero affected rows means the row was deleted or its A31903 no longer equals
                    // inUpCount.
                    if (iResult != 1)
                    {
                        m_UpdateCount = olderUpdateCount;
                        m_UpdateTime = olderUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + iResult.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = olderUpdateCount;
                m_UpdateTime = olderUpdateTime;
                throw;
            }
        }
        /// <summary>
        /// Example: a record read with A31903 = 5 sends SET A31903=6 WHERE A31903 = 5. If another
        /// writer has already moved the row to 6, no row matches and Update throws with the count
        /// restored to 5. Every column except the key is rewritten, including the create time.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return "UPDATE A31T SET A31201=" + SetDBString(INIFileInfo) +
                    ",A31202=" + SetDBUTCDateTime(m_UploadTime) +
                    ",A31203=" + SetDBInt(m_UploadNumber) +
                    ",A31901=" + SetDBUTCDateTime(m_CreateTime) +
                    ",A31902=" + SetDBUTCDateTime(m_UpdateTime) +
                    ",A31903=" + SetDBInt(m_UpdateCount) +
                    " WHERE A31000 = " + SetDBString(m_NodeID) +
                    " and   A31903 = " + SetDBInt(inUpCount);
        }

        /// <summary>
        /// Delete also matches the update count, so it fails with SQLNonQueryException if the row
        /// changed since it was read. The record's fields are not altered.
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
            using(SqlCommand cmd = GetSQLCommand("Delete from A31T WHERE A31000 = " + SetDBString(m_NodeID) +
                                                            " and A31903 = " + SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int iResult = cmd.ExecuteNonQuery();
                if (iResult != 1)
                    throw new SQLNonQueryException("Delete Error : UpCount=" + iResult.ToString());
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Rebuilds a record from a string produced by EncodeString; a field that fails to parse
        /// throws.
        /// </summary>
        public TBLNodeINIFile(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }
        public TBLNodeINIFile()
        {
            ClearRecord();
        }
        public TBLNodeINIFile(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }
        #endregion
        #region Clear And Set
        private void ClearRecord()
        {
            m_NodeID = String.Empty;
            INIFileInfo = String.Empty;
            m_UploadTime = UTCDateTime.InitialDateTime;
            m_UploadNumber = 0;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }
        /// <summary>
        /// Column names match those used in InsertSQL and UpdateSQL; DBSQLControl converts each
        /// column value to the field's type.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            m_NodeID = DBSQLControl.GetDBString(inSqlReader["A31000"]);
            INIFileInfo = DBSQLControl.GetDBString(inSqlReader["A31201"]);
            m_UploadTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A31202"]);
            m_UploadNumber = DBSQLControl.GetDBInt(inSqlReader["A31203"]);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A31901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A31902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["A31903"]);
        }
        #endregion
        #region Proparty
        /// <summary>
        /// The item order is fixed: node ID, INI text, upload time, upload number, create time,
        /// update time, update count. The setter reads the same positions, so both sides must
        /// change together. Times are written with SaveDateTimeWithMillisec.
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX bstrx = new BSTRX(7);
                bstrx[0] = m_NodeID;
                bstrx[1] = INIFileInfo;
                bstrx[2] = m_UploadTime.SaveDateTimeWithMillisec;
                bstrx[3] = m_UploadNumber.ToString();
                bstrx[4] = m_CreateTime.SaveDateTimeWithMillisec;
                bstrx[5] = m_UpdateTime.SaveDateTimeWithMillisec;
                bstrx[6] = m_UpdateCount.ToString();
                return bstrx.Base64Extension;
            }
            set
            {
                BSTRX bstrx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                m_NodeID = bstrx[0];
                INIFileInfo = bstrx[1];
                // The upload time goes through the UTCDateTime constructor, while the create and
                // update times use UTCDateTime.Parse.
                m_UploadTime = new UTCDateTime(bstrx[2]);
                m_UploadNumber = int.Parse(bstrx[3]);
                m_CreateTime = UTCDateTime.Parse(bstrx[4]);
                m_UpdateTime= UTCDateTime.Parse(bstrx[5]);
                m_UpdateCount = int.Parse(bstrx[6]);
            }
        }
        public string NodeID { get { return m_NodeID; } set { m_NodeID = value; } }
        /// <summary>
        /// Converts between the line array and the single plain BSTRX string stored in A31201 and
        /// in EncodeString; the setter replaces the whole array.
        /// </summary>
        private string INIFileInfo
        {
            get
            {
                return new BSTRX(m_INIFileStrins).Plain;
            }
            set
            {
                m_INIFileStrins = new BSTRX(value, BSTRX.StringStyle.Plain).Items;
            }
        }
        public string[] INIFileStrings { get { return m_INIFileStrins; } set { m_INIFileStrins = value; } }
        public UTCDateTime UploadTime { get { return m_UploadTime; } set { m_UploadTime = value; } }
        public int UploadNumber { get { return m_UploadNumber; } set { m_UploadNumber = value; } }
        /// <summary>
        /// CreateTime, UpdateTime and UpdateCount have no setters. They change only through
        /// InsertSQL, UpdateSQL, SetRecord, ClearRecord or EncodeString.
        /// </summary>
        public UTCDateTime CreateTime { get { return m_CreateTime; } }
        public UTCDateTime UpdateTime { get { return m_UpdateTime; } }
        public int UpdateCount { get { return m_UpdateCount; } }
        #endregion
    }
}
