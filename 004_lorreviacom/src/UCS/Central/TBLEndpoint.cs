/*
 * Loads rows of table A03T into TBLEndpoint objects and writes them back with SQL text built by
 * string concatenation, run on a connection or transaction owner. Reads go through static
 * overloads that all end in doGetTBLEndpoints or doGetTBLEndpoint, and each row becomes an
 * instance through SetRecord. Insert, Update and Delete need a transaction owner, require exactly
 * one affected row, and then call TBLDefineUp.UpdateDefineUp with the Endpoint code in that same
 * transaction. Column A03903 holds an update counter: Update and Delete match on it, so a row
 * changed by another writer in the meantime affects zero rows. The Information property packs the
 * display endpoint, the use endpoint and the HTTP user-agent flag into column A03201, and
 * EncodeString packs the whole record into one string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    public class TBLEndpoint : TBLBaseOwner
    {
        /// <summary>
        /// {0} receives the key already passed through DBTableSQLBase.SetDBString; A03000 is the
        /// column every single-row lookup, update and delete matches on.
        /// </summary>
        private const string c_UniqueSelect = "Select * From A03T Where A03000 = {0}";
        /// <summary>
        /// With SQL Server, UPDLOCK keeps an update lock on the row until the surrounding
        /// transaction ends, which is why only transaction-owner overloads use this text.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From A03T with (UPDLOCK) Where A03000 = {0}";

        /// <summary>
        /// Key column A03000; ClearRecord gives new instances a fresh GUID, and with no public
        /// setter it changes only through SetRecord or EncodeString.
        /// </summary>
        private string m_EndpointID;
        private string m_NodeID;
        private bool m_IsEnable;
        private EndpointTypeCode m_EndpointType;
        private WatchLocationTypeCode m_WatchLocationType;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// Counter column A03903; UpdateSQL raises it by one, and the Update and Delete WHERE
        /// clauses compare the stored value against the expected one.
        /// </summary>
        private int m_UpdateCount;
        private string m_ForDisplayEndpoint;
        /// <summary>
        /// When the type is TCPPort, the Information getter overwrites this with
        /// TCPPortInfo.EncodeString, so a value set through ForUseEndpoint does not survive a save
        /// for that type.
        /// </summary>
        private string m_ForUseEndpoint;

        #region public static メソッド(取得系)

        /// <summary>
        /// inSelect is run as given; each returned row must hold every A03T column SetRecord reads,
        /// or the indexer lookup fails.
        /// </summary>
        public static TBLEndpoint[] GetTBLEndpoints(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLEndpoints(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        public static TBLEndpoint[] GetTBLEndpoints(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLEndpoints(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLEndpoint[] GetTBLEndpoints(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLEndpoints(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        public static TBLEndpoint[] GetTBLEndpoints(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLEndpoints(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Builds one instance per row in reader order and returns an empty array, not null, when
        /// the query yields no rows.
        /// </summary>
        private static TBLEndpoint[] doGetTBLEndpoints(SqlCommand incmd)
        {
            List<TBLEndpoint> retList = new List<TBLEndpoint>();

            using (SqlDataReader SqlReader1 = incmd.ExecuteReader())
            {
                while (SqlReader1.Read())
                {
                    TBLEndpoint tmpTBLEndpoint = new TBLEndpoint(SqlReader1);
                    retList.Add(tmpTBLEndpoint);
                }
            }
            return retList.ToArray();
        }
        #endregion

        #region public static メソッド(その他)

        /// <summary>
        /// Returns null when no row has the given key.
        /// </summary>
        public static TBLEndpoint GetTBLEndpoint(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLEndpoint(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        public static TBLEndpoint GetTBLEndpoint(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLEndpoint(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLEndpoint GetTBLEndpoint(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLEndpoint(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLEndpoint GetTBLEndpoint(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLEndpoint(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        public static TBLEndpoint GetTBLEndpointWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLEndpoint(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLEndpoint GetTBLEndpointWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLEndpoint(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Either check failing returns null; only the first row is turned into an instance, which
        /// fits a lookup by the key column.
        /// </summary>
        private static TBLEndpoint doGetTBLEndpoint(SqlCommand incmd)
        {
            using (SqlDataReader SqlReader = incmd.ExecuteReader())
            {
                if (!SqlReader.HasRows)
                {
                    return null;
                }
                if (!SqlReader.Read())
                {
                    return null;
                }
                return new TBLEndpoint(SqlReader);
            }
        }

        #endregion

        #region public メソッド(update系)

        /// <summary>
        /// Uses the inherited CommandTimeout as the timeout.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        /// <summary>
        /// Any count other than 1 throws SQLNonQueryException before UpdateDefineUp runs, so the
        /// DefineUp change happens only after a successful insert.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upNum = cmd.ExecuteNonQuery();

                if (upNum != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + upNum.ToString());
                }
            }
            TBLDefineUp.UpdateDefineUp(inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.Endpoint);
        }

        /// <summary>
        /// Stamps m_CreateTime with the current time and copies that same instant into
        /// m_UpdateTime, so a new row starts with equal create and update times; m_UpdateCount is
        /// written as it stands, 0 for an instance from the parameterless constructor.
        /// </summary>
        private string InsertSQL()
        {
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            return "insert into A03T (A03000,A03001,A03002,A03101,A03110,A03201,A03901,A03902,A03903) values ("
                    + DBTableSQLBase.SetDBString(m_EndpointID) + ","
                    + DBTableSQLBase.SetDBString(m_NodeID) + ","
                    + DBTableSQLBase.SetDBBoolString(m_IsEnable) + ","
                    + DBTableSQLBase.SetDBInt((int)m_EndpointType) + ","
                    + DBTableSQLBase.SetDBInt((int)m_WatchLocationType) + ","
                    + DBTableSQLBase.SetDBString(this.Information) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ","
                    + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ","
                    + DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
        }

        /// <summary>
        /// Passes the in-memory counter as the expected value, that is the count read when this
        /// instance was loaded or last saved.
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
        /// Saves the counter and update time because UpdateSQL changes both before the command
        /// runs; any failure puts them back so the object still matches the row. Example: loaded
        /// with count 4, UpdateSQL sets 5 and matches A03903 = 4; if another writer already made it
        /// 5, zero rows match, the count returns to 4 and the exception propagates.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int tmpUpcount = m_UpdateCount;
            // Takes a separate copy so the saved time stays fixed whatever later happens to the
            // current value.
            UTCDateTime tmpUpTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int upNum = cmd.ExecuteNonQuery();

                    if (upNum != 1)
                    {
                        m_UpdateCount = tmpUpcount;
                        m_UpdateTime = tmpUpTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + upNum.ToString());
                    }
                }
                TBLDefineUp.UpdateDefineUp(inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.Endpoint);

            }
            catch
            {
                m_UpdateCount = tmpUpcount;
                m_UpdateTime = tmpUpTime;
                throw;
            }
        }

        /// <summary>
        /// Changes the counter and time first so the SET clause writes the new values while the
        /// WHERE clause still checks the caller's inUpCount; A03901 is rewritten with the stored
        /// create time, and the key is never changed.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return
            "UPDATE A03T SET A03001=" + DBTableSQLBase.SetDBString(m_NodeID) + ""
                            + ",A03002=" + DBTableSQLBase.SetDBBoolString(m_IsEnable) + ""
                            + ",A03101=" + DBTableSQLBase.SetDBInt((int)m_EndpointType) + ""
                            + ",A03110=" + DBTableSQLBase.SetDBInt((int)m_WatchLocationType) + ""
                            + ",A03201=" + DBTableSQLBase.SetDBString(this.Information) + ""
                            + ",A03901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ""
                            + ",A03902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ""
                            + ",A03903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) + " WHERE A03000 = " + DBTableSQLBase.SetDBString(m_EndpointID)
                            + " and   A03903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        /// <summary>
        /// Expects the row to still carry the counter this instance holds; the object's own fields
        /// are left untouched.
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
        /// Zero rows means either no row with this key or a counter that no longer matches; both
        /// throw SQLNonQueryException and skip UpdateDefineUp.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand("Delete from A03T WHERE A03000 = " + DBTableSQLBase.SetDBString(m_EndpointID)
                                             + " and A03903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upNum = cmd.ExecuteNonQuery();

                if (upNum != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + upNum.ToString());
                }
            }
            TBLDefineUp.UpdateDefineUp(inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.Endpoint);
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Rebuilds an instance from EncodeString output; a malformed bool or int field makes
        /// bool.Parse or int.Parse throw.
        /// </summary>
        public TBLEndpoint(string inEncodeString)
        {
            this.EncodeString = inEncodeString;
        }

        /// <summary>
        /// 初期値でインスタンスを設定
        /// </summary>
        public TBLEndpoint()
        {
            ClearRecord();
        }

        /// <summary>
        /// SqlDataReaderよりインスタンスを設定
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLEndpoint(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// UseHTTPUserAgent is not set here, so an instance from the parameterless constructor
        /// starts with false, the bool default.
        /// </summary>
        private void ClearRecord()
        {
            m_EndpointID = GUID.GetGUID();
            m_NodeID = string.Empty;
            m_IsEnable = true;
            m_EndpointType = EndpointTypeCode.Ping;
            m_WatchLocationType = WatchLocationTypeCode.Internet;
            this.m_ForDisplayEndpoint = string.Empty;
            this.m_ForUseEndpoint = string.Empty;
            this.TCPPortInfo = new TCPPortInfo();

            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }

        /// <summary>
        /// A03201 is applied last because the Information setter reads m_EndpointType to decide
        /// whether to parse TCPPortInfo; setting it earlier would use the previous type.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            m_EndpointID = DBSQLControl.GetDBString(inSqlReader["A03000"]);
            m_NodeID = DBSQLControl.GetDBString(inSqlReader["A03001"]);
            m_IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["A03002"]);
            m_EndpointType = (EndpointTypeCode)DBSQLControl.GetDBInt(inSqlReader["A03101"]);
            m_WatchLocationType = (WatchLocationTypeCode)DBSQLControl.GetDBInt(inSqlReader["A03110"]);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A03901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A03902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["A03903"]);

            this.Information = DBSQLControl.GetDBString(inSqlReader["A03201"]);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Nine BSTRX slots in fixed order, read back by index in the setter, so the two sides must
        /// keep the same layout.
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX encStr = new BSTRX(9);
                encStr[0] = m_EndpointID;
                encStr[1] = m_NodeID;
                encStr[2] = m_IsEnable.ToString();
                encStr[3] = ((int)m_EndpointType).ToString();
                encStr[4] = ((int)m_WatchLocationType).ToString();
                encStr[5] = string.Empty;
                encStr[6] = m_CreateTime.SaveDateTimeWithMillisec;
                encStr[7] = m_UpdateTime.SaveDateTimeWithMillisec;
                encStr[8] = m_UpdateCount.ToString();

                // Slot 5 is filled after the other fields, and reading Information can itself
                // replace m_ForUseEndpoint for a TCPPort endpoint.
                encStr[5] = this.Information;

                return encStr.Base64Extension;
            }
            set
            {
                // Slot 5 is applied last for the same reason as in SetRecord: the Information
                // setter depends on the endpoint type parsed from slot 3.
                BSTRX encStr = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                m_EndpointID = encStr[0];
                m_NodeID = encStr[1];
                m_IsEnable = bool.Parse(encStr[2]);
                m_EndpointType = (EndpointTypeCode)int.Parse(encStr[3]);
                m_WatchLocationType = (WatchLocationTypeCode)int.Parse(encStr[4]);
                m_CreateTime = UTCDateTime.Parse(encStr[6]);
                m_UpdateTime = UTCDateTime.Parse(encStr[7]);
                m_UpdateCount = int.Parse(encStr[8]);

                this.Information = encStr[5];
            }
        }

        /// <summary>
        /// Read-only; the key comes from ClearRecord, SetRecord or EncodeString.
        /// </summary>
        public string EndpointID
        {
            get { return m_EndpointID; }
        }

        public string NodeID
        {
            get { return m_NodeID; }
            set { m_NodeID = value; }
        }

        public bool IsEnable
        {
            get { return m_IsEnable; }
            set { m_IsEnable = value; }
        }

        public EndpointTypeCode EndpointType
        {
            get { return m_EndpointType; }
            set { m_EndpointType = value; }
        }

        public WatchLocationTypeCode WatchLocationType
        {
            get { return m_WatchLocationType; }
            set { m_WatchLocationType = value; }
        }

        /// <summary>
        /// Set only by the insert and update paths, SetRecord or EncodeString, never directly by
        /// callers.
        /// </summary>
        public UTCDateTime CreateTime
        {
            get { return m_CreateTime; }
        }

        public UTCDateTime UpdateTime
        {
            get { return m_UpdateTime; }
        }

        /// <summary>
        /// The value Update and Delete use as the expected count when none is passed in.
        /// </summary>
        public int UpdateCount
        {
            get { return m_UpdateCount; }
        }

        /// <summary>
        /// 表示用エンドポイント、使用エンドポイント(TCPPort情報)、HTTPUserAgent情報
        /// </summary>
        private string Information
        {
            // Builds a three-slot BSTRX; for TCPPort it first copies TCPPortInfo.EncodeString into
            // m_ForUseEndpoint, so every read, including those by InsertSQL, UpdateSQL and
            // EncodeString, can change ForUseEndpoint.
            get
            {
                BSTRX base64Str = new BSTRX(3);
                base64Str[0] = this.m_ForDisplayEndpoint;
                if (this.EndpointType == EndpointTypeCode.TCPPort)
                {
                    this.m_ForUseEndpoint = this.TCPPortInfo.EncodeString;
                }
                base64Str[1] = this.m_ForUseEndpoint;
                base64Str[2] = this.UseHTTPUserAgent.ToString();
                return base64Str.Base64Extension;
            }
            set
            {
                // An empty value resets every part and sets UseHTTPUserAgent to true, while a
                // non-empty value with only two slots sets it to false, so the two cases give
                // different defaults.
                if (value.Length == 0)
                {
                    this.m_ForDisplayEndpoint = string.Empty;
                    this.m_ForUseEndpoint = string.Empty;
                    this.TCPPortInfo = new TCPPortInfo();
                    this.UseHTTPUserAgent = true;
                }
                else
                {
                    BSTRX base64Str = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                    this.m_ForDisplayEndpoint = base64Str[0];
                    this.m_ForUseEndpoint = base64Str[1];
                    if (base64Str.Items.Length > 2)
                    {
                        this.UseHTTPUserAgent = bool.Parse(base64Str[2]);
                    }
                    else
                    {
                        this.UseHTTPUserAgent = false;
                    }

                    // TCPPortInfo is parsed from the use endpoint only for TCPPort endpoints; any
                    // other type gets a fresh default TCPPortInfo, whatever the stored text holds.
                    if (this.EndpointType == EndpointTypeCode.TCPPort)
                    {
                        this.TCPPortInfo = new TCPPortInfo(this.m_ForUseEndpoint);
                    }
                    else
                    {
                        this.TCPPortInfo = new TCPPortInfo();
                    }
                }
            }
        }

        public string ForDisplayEndpoint
        {
            get { return this.m_ForDisplayEndpoint; }
            set { this.m_ForDisplayEndpoint = value; }
        }

        /// <summary>
        /// For a TCPPort endpoint, the value set here is replaced by TCPPortInfo.EncodeString the
        /// next time Information is read.
        /// </summary>
        public string ForUseEndpoint
        {
            get { return this.m_ForUseEndpoint; }
            set { this.m_ForUseEndpoint = value; }
        }

        /// <summary>
        /// Within this class it is replaced only by ClearRecord and the Information setter, and for
        /// TCPPort endpoints its encoded form becomes the use endpoint on save.
        /// </summary>
        public TCPPortInfo TCPPortInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Stored as the third Information slot; it is false on new instances, true after an empty
        /// Information value, and false for stored values with only two slots.
        /// </summary>
        public bool UseHTTPUserAgent
        {
            get;
            set;
        }

        #endregion
    }
}
