/*
 * Reads and writes owner rows of table Z01T as TBLOwner objects. Static readers run a SELECT and
 * build one object per row through the SqlDataReader constructor, while Insert, Update and Delete
 * build SQL from the object's fields and run it inside a UCSDBTransactionCommon. Most settings map
 * to their own columns, but a group of them is packed into one Base64Extension string in column
 * Z01101 by the private Information property. Its setter decodes stored rows and, when given an
 * empty string, fills defaults for a new owner. Update and Delete use Z01903 as an
 * optimistic-concurrency counter and throw SQLNonQueryException unless exactly one row matches,
 * and static helpers seed default rows in an owner's own database or truncate and drop that
 * owner's tables.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace lorrevia.com.UCS.Central
{
    //
    //	Z01T:オーナー情報tableクラス
    //
    public class TBLOwner : TBLBaseCommon
    {
        /// <summary>
        /// The value placed in {0} is inserted exactly as SetDBString returns it; the constant
        /// itself puts no quotes around the placeholder.
        /// </summary>
        private const string c_UniqueSelect = "Select * From Z01T Where Z01000 = {0}";
        /// <summary>
        /// UPDLOCK makes SQL Server hold an update lock on the matched row until the enclosing
        /// transaction ends, so another transaction asking for the same lock waits; only the
        /// transaction overloads of GetTBLOwnerWithLock use it.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From Z01T with (UPDLOCK) Where Z01000 = {0}";    // for Exclusive

        /// <summary>
        /// m_OwnerID through m_UpdateCount each map to one Z01T column (Z01000, Z01001, Z01002,
        /// Z01201, Z01801, Z01802, Z01901, Z01902, Z01903), as SetRecord shows.
        /// </summary>
        private string m_OwnerID;
        private string m_OwnerCD;
        private bool m_IsEnablePutMessages;
        private string m_SharedID;
        private UTCDateTime m_PutMessageStartTime;
        private UTCDateTime m_PutMessageEndTime;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        private int m_UpdateCount;
        /// <summary>
        /// m_OwnerName through m_UseHeartBeatWatch have no column of their own; they live inside
        /// the packed Information string stored in Z01101 and are encoded and decoded only through
        /// that property.
        /// </summary>
        private string m_OwnerName;
        private string m_OwnerDB_FQDN;
        private string m_OwnerDB_Port;
        private string m_OwnerDB_DBName;
        private string m_OwnerDB_UserCD;
        private string m_OwnerDB_Password;
        private string m_WebServicePassword;
        private bool m_UseMail;
        private UTCDateTime m_MonitorRejectTime;
        private bool m_IsSharedOwnerDB;
        private bool m_UseHeartBeatWatch;

        #region 読み込み
        // Instance生成
        public static TBLOwner[] GetTBLOwners_Alive_UseKicker(UCSDBConnectCommon inUCSDBConnectCommon, UTCDateTime inNow)
        {
            // Z01301 is the column SetRecord reads into UseKicker and Z01802 the one read into
            // PutMessageEndTime, so this returns owners with UseKicker set whose end time is
            // strictly later than inNow, ordered by Z01001 (OwnerCD); an end time equal to inNow
            // is left out.
            return GetTBLOwners(string.Format("Select * From Z01T Where Z01301 = '1' and Z01802 > '{0}' Order by Z01001", inNow.SaveDateTimeWithMillisec), inUCSDBConnectCommon);
        }

        // Instance生成
        public static TBLOwner[] GetTBLOwners_UseKicker(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Same UseKicker filter as above but without any time condition, so owners whose end
            // time has passed are included.
            return GetTBLOwners("Select * From Z01T Where Z01301 = '1' Order by Z01001", inUCSDBConnectCommon);
        }

        // Instance生成
        public static TBLOwner[] GetTBLOwners_Alive(UCSDBConnectCommon inUCSDBConnectCommon, UTCDateTime inNow)
        {
            // Time filter only: every owner whose PutMessageEndTime is later than inNow, whatever
            // UseKicker holds.
            return GetTBLOwners(string.Format("Select * From Z01T Where Z01802 > '{0}' Order by Z01001", inNow.SaveDateTimeWithMillisec), inUCSDBConnectCommon);
        }
        
        // Instance生成
        public static TBLOwner[] GetTBLOwners(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // inSelect runs as given, so it must return the Z01T columns that SetRecord reads by
            // name; a missing column makes the SqlDataReader indexer throw
            // IndexOutOfRangeException while the row is being built.
            SqlCommand tmpcmd = GetSQLCommand(inSelect, inUCSDBConnectCommon);
            return doGetTBLOwners(tmpcmd);
        }

        // Instance生成
        public static TBLOwner[] GetTBLOwners(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            SqlCommand tmpcmd = GetSQLCommand(inSelect, inUCSDBConnectCommon, inCommandTimeout);
            return doGetTBLOwners(tmpcmd);
        }

        // Instance生成
        public static TBLOwner[] GetTBLOwners(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            SqlCommand tmpcmd = GetSQLCommand(inSelect, inUCSDBTransactionCommon);
            return doGetTBLOwners(tmpcmd);
        }

        // Instance生成
        public static TBLOwner[] GetTBLOwners(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            SqlCommand tmpcmd = GetSQLCommand(inSelect, inUCSDBTransactionCommon, inCommandTimeout);
            return doGetTBLOwners(tmpcmd);
        }

        // Instance生成
        private static TBLOwner[] doGetTBLOwners(SqlCommand incmd)
        {
            // One TBLOwner per row in reader order; no rows gives an empty array, never null, and
            // the reader is disposed once the loop ends.
            List<TBLOwner> tmpResult = new List<TBLOwner>();
            using (SqlDataReader tmpReader = incmd.ExecuteReader())
            {
                while (tmpReader.Read())
                {
                    TBLOwner tmpTBLOwner = new TBLOwner(tmpReader);
                    tmpResult.Add(tmpTBLOwner);
                }
            }

            return tmpResult.ToArray();
        }

        // 主キー読み込み
        public static TBLOwner GetTBLOwner(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey)
        {
            // Looks the row up by Z01000, the same key that Update and Delete put in their WHERE
            // clauses.
            string tmpSelectString = string.Format(c_UniqueSelect, inPrimaryKey.SetDBString());

            SqlCommand tmpcmd = GetSQLCommand(tmpSelectString, inUCSDBConnectCommon);

            return doGetTBLOwner(tmpcmd);
        }

        // 主キー読み込み
        public static TBLOwner GetTBLOwner(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey, int inCommandTimeout)
        {
            string tmpSelectString = string.Format(c_UniqueSelect, inPrimaryKey.SetDBString());

            SqlCommand tmpcmd = GetSQLCommand(tmpSelectString, inUCSDBConnectCommon, inCommandTimeout);

            return doGetTBLOwner(tmpcmd);
        }

        // 主キー読み込み
        public static TBLOwner GetTBLOwner(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
        {
            string tmpSelectString = string.Format(c_UniqueSelect, inPrimaryKey.SetDBString());

            SqlCommand tmpcmd = GetSQLCommand(tmpSelectString, inUCSDBTransactionCommon);

            return doGetTBLOwner(tmpcmd);
        }

        // 主キー読み込み
        public static TBLOwner GetTBLOwner(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout)
        {
            string tmpSelectString = string.Format(c_UniqueSelect, inPrimaryKey.SetDBString());

            SqlCommand tmpcmd = GetSQLCommand(tmpSelectString, inUCSDBTransactionCommon, inCommandTimeout);

            return doGetTBLOwner(tmpcmd);
        }

        // 主キー読み込み（排他）
        public static TBLOwner GetTBLOwnerWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
        {
            // Same lookup as GetTBLOwner but with UPDLOCK, so the row stays reserved for this
            // transaction until it commits or rolls back.
            string tmpSelectString = string.Format(c_UniqueSelectLock, inPrimaryKey.SetDBString());
            SqlCommand tmpcmd = GetSQLCommand(tmpSelectString, inUCSDBTransactionCommon);

            return doGetTBLOwner(tmpcmd);
        }

        // 主キー読み込み（排他）
        public static TBLOwner GetTBLOwnerWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout)
        {
            string tmpSelectString = string.Format(c_UniqueSelectLock, inPrimaryKey.SetDBString());
            SqlCommand tmpcmd = GetSQLCommand(tmpSelectString, inUCSDBTransactionCommon, inCommandTimeout);

            return doGetTBLOwner(tmpcmd);
        }

        // 主キー読み込み
        private static TBLOwner doGetTBLOwner(SqlCommand incmd)
        {
            using (SqlDataReader tmpReader = incmd.ExecuteReader())
            {
                // Returns null both when nothing matched and when Read fails, so callers must
                // check for null; only the first row becomes an object, and any further rows are
                // left unread.
                if (!tmpReader.HasRows)
                {
                    return null;
                }

                if (!tmpReader.Read())
                {
                    return null;
                }
                return new TBLOwner(tmpReader);
            }
        }
        #endregion

        #region 書き込み
        // Insert
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {

            // Uses the inherited CommandTimeout as the default timeout.
            Insert(inUCSDBTransactionCommon, CommandTimeout);
        }

        // Insert
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            // InsertSQL stamps m_CreateTime and m_UpdateTime while the command is built, so the
            // object already holds the new times even if the insert fails afterwards.
            using (SqlCommand tmpCmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionCommon, inCommandTimeout))
            {
                int tmpResult = tmpCmd.ExecuteNonQuery();
                // Exactly one affected row counts as success; any other count raises
                // SQLNonQueryException carrying that count.
                if (tmpResult == 1)
                {
                    return;
                }

                throw new SQLNonQueryException("Insert Error : UpCount=" + tmpResult.ToString());
            }
        }

        // Update
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            // Passes the object's own counter as the value the stored row must still hold, so an
            // object read earlier updates only if no other writer changed the row since.
            Update(inUCSDBTransactionCommon, m_UpdateCount, CommandTimeout);
        }

        // Update
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            Update(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }

        // Update
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            // Counter and update time are saved because UpdateSQL bumps both while building the
            // SQL; every failure path puts them back so the object again matches the stored row
            // and can be retried. Example: the object holds 5, UpdateSQL makes it 6 and writes
            // WHERE Z01903 = 5; if another writer already stored 6, no row matches, the counter
            // returns to 5 and the exception is raised.
            int tmpSaveMyUpDateCount = m_UpdateCount;
            UTCDateTime tmpSaveUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);

            try
            {
                using (SqlCommand tmpCmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionCommon, inCommandTimeout))
                {
                    int tmpResult = tmpCmd.ExecuteNonQuery();
                    // Zero rows means either the owner ID is gone or the stored counter no longer
                    // equals inUpCount.
                    if (tmpResult != 1)
                    {
                        m_UpdateCount = tmpSaveMyUpDateCount;
                        m_UpdateTime = tmpSaveUpdateTime;

                        throw new SQLNonQueryException("Update Error : UpCount=" + tmpResult.ToString());
                    }
                }
            }
            catch
            {
                // Also covers exceptions from building or running the command; throw; rethrows the
                // original exception after the restore.
                m_UpdateCount = tmpSaveMyUpDateCount;
                m_UpdateTime = tmpSaveUpdateTime;

                throw;
            }
        }

        // Delete
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            // Defaults the expected counter to the object's own m_UpdateCount, the same way Update
            // does.
            Delete(inUCSDBTransactionCommon, m_UpdateCount);
        }

        // Delete
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            Delete(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }

        // Delete
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            // The row is removed only when both the owner ID and the counter match; unlike Update,
            // Delete leaves m_UpdateCount unchanged.
            string tmpDeleteSQL = "Delete from Z01T WHERE Z01000 = " + m_OwnerID.SetDBString() + " and Z01903 = " + inUpCount.SetDBInt();
            using (SqlCommand tmpCmd = GetSQLCommand(tmpDeleteSQL, inUCSDBTransactionCommon, inCommandTimeout))
            {
                int tmpResult = tmpCmd.ExecuteNonQuery();

                if (tmpResult != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + tmpResult.ToString());
                }
            }

            // Reached only after the Z01T row was removed exactly once, since any other count
            // throws first; both deletes share the caller's transaction, so a rollback undoes
            // both.
            DeleteRelation(inUCSDBTransactionCommon, inCommandTimeout);
        }

        private void DeleteRelation(UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            // Removes every Z22T row whose Z22001 equals this owner's ID; this method does not
            // look at how many rows were affected.
            string tmpDeleteSQL = string.Format("Delete From Z22T Where Z22001 = {0}", m_OwnerID.SetDBString());
            TBLBaseCommon.ExecuteNonQuery(tmpDeleteSQL, inUCSDBTransactionCommon, inCommandTimeout);
        }
        #endregion

        #region コンストラクタ
        // 新規生成用
        public TBLOwner()
        {
            // New-object path: ClearRecord fills defaults, and m_OwnerID stays null until
            // SetOwnerID is called or the OwnerCD setter derives it.
            ClearRecord();
        }

        // 読み込みデータ生成用
        public TBLOwner(SqlDataReader inSqlReader)
        {
            // Read path: every field comes from the current reader row, so the reader must already
            // be positioned on a row.
            SetRecord(inSqlReader);
        }
        #endregion

        #region メソッド
        // InsertSQL
        private string InsertSQL()
        {
            // Create and update times get the same moment; the counter is not touched, so an
            // object from the parameterless constructor is inserted with Z01903 = 0.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;

            // The column list and the values list must stay in the same order one-for-one; Z01201
            // takes UpdateStringSharedID so an empty shared ID is stored as NULL, and Information
            // re-encodes the packed settings on every call.
            return "insert into Z01T (Z01000" +
                             ",Z01001" +
                             ",Z01002" +
                             ",Z01101" +
                             ",Z01201" +
                             ",Z01301" +
                             ",Z01801" +
                             ",Z01802" +
                             ",Z01901" +
                             ",Z01902" +
                             ",Z01903)" +

                           " values (" +
                             m_OwnerID.SetDBString() + "," +
                             m_OwnerCD.SetDBString() + "," +
                             m_IsEnablePutMessages.SetDBBoolString() + "," +
                             Information.SetDBString() + "," +
                             UpdateStringSharedID + "," +
                             UseKicker.SetDBBoolString_Null() + "," +
                             m_PutMessageStartTime.SetDBUTCDateTime() + "," +
                             m_PutMessageEndTime.SetDBUTCDateTime() + "," +
                             m_CreateTime.SetDBUTCDateTime() + "," +
                             m_UpdateTime.SetDBUTCDateTime() + "," +
                             m_UpdateCount.SetDBInt() + ")";
        }

        // UpdateSQL
        private string UpdateSQL(int inUpCount)
        {
            // The counter is raised before the SQL is built: SET writes the new value while WHERE
            // compares against inUpCount, the value the caller expects to be stored. Z01000 is not
            // in the SET list, so Update can never change the owner ID.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;

            return "UPDATE Z01T SET " +
                                   "Z01001=" + m_OwnerCD.SetDBString() + "," +
                                   "Z01002=" + m_IsEnablePutMessages.SetDBBoolString() + "," +
                                   "Z01101=" + Information.SetDBString() + "," +
                                   "Z01201=" + UpdateStringSharedID + "," +
                                   "Z01301=" + UseKicker.SetDBBoolString_Null() + "," +
                                   "Z01801=" + m_PutMessageStartTime.SetDBUTCDateTime() + "," +
                                   "Z01802=" + m_PutMessageEndTime.SetDBUTCDateTime() + "," +
                                   "Z01901=" + m_CreateTime.SetDBUTCDateTime() + "," +
                                   "Z01902=" + m_UpdateTime.SetDBUTCDateTime() + "," +
                                   "Z01903=" + m_UpdateCount.SetDBInt() +

                             " WHERE Z01000 = " + m_OwnerID.SetDBString() +
                             " and   Z01903 = " + inUpCount.SetDBInt();
        }

        // 初期化
        private void ClearRecord()
        {
            // New-owner defaults: messages enabled, start at InitialDateTime, end at MaxDateTime
            // (shown as "Unlimited") and counter 0.
            m_OwnerCD = string.Empty;

            m_IsEnablePutMessages = true;

            // An empty string sends the Information setter down its default branch, which also
            // gives the new owner a fresh GUID as WebServicePassword.
            Information = string.Empty;

            m_SharedID = string.Empty;

            // オプション
            UseKicker = false;

            m_PutMessageStartTime = UTCDateTime.InitialDateTime;
            m_PutMessageEndTime = UTCDateTime.MaxDateTime;

            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;

            m_UpdateCount = 0;
        }

        // 読み込みデータからレコード情報設定
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // Information is set at 382, before the check at 398, so m_MonitorRejectTime already
            // holds the value decoded from the packed string when that check runs.
            m_OwnerID = inSqlReader["Z01000"].GetDBString();

            m_OwnerCD = inSqlReader["Z01001"].GetDBString();

            m_IsEnablePutMessages = inSqlReader["Z01002"].GetDBBoolString();

            Information = inSqlReader["Z01101"].GetDBString();

            m_SharedID = inSqlReader["Z01201"].GetDBString();

            // オプション（必須ではない）
            UseKicker = inSqlReader["Z01301"].GetDBBoolString_Null(false);

            m_PutMessageStartTime = inSqlReader["Z01801"].GetDBUTCDateTime();
            m_PutMessageEndTime = inSqlReader["Z01802"].GetDBUTCDateTime();

            m_CreateTime = inSqlReader["Z01901"].GetDBUTCDateTime();
            m_UpdateTime = inSqlReader["Z01902"].GetDBUTCDateTime();

            m_UpdateCount = inSqlReader["Z01903"].GetDBInt();


            // An unlimited PutMessageEndTime forces MonitorRejectTime to MaxDateTime, overriding
            // whatever the packed string held; any other end time leaves the decoded value as it
            // is.
            if (m_PutMessageEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
            {
                m_MonitorRejectTime = UTCDateTime.MaxDateTime;
            }
        }

        #endregion

        #region プロパティ
        // OwnerID
        public string OwnerID
        {
            get
            {
                return m_OwnerID;
            }
        }

        /// <summary>
        /// The only way to assign the ID directly; call it before setting OwnerCD if the ID must
        /// not be derived from the code.
        /// </summary>
        public void SetOwnerID(string inOwnerID)
        {
            m_OwnerID = inOwnerID;
        }

        // OwnerCD
        public string OwnerCD
        {
            get
            {
                return m_OwnerCD;
            }

            set
            {
                m_OwnerCD = value;

                // An ID is derived from the code only while m_OwnerID is still null, so later code
                // changes keep the first ID, and loaded objects keep the ID that SetRecord read.
                if (m_OwnerID == null)
                {
                    m_OwnerID = Code_OwnerCD.GetID(m_OwnerCD);
                }
            }
        }


        // IsEnablePutMessages
        public bool IsEnablePutMessages
        {
            get
            {
                return m_IsEnablePutMessages;
            }

            set
            {
                m_IsEnablePutMessages = value;
            }
        }

        // SharedID
        public string SharedID
        {
            get
            {
                return m_SharedID;
            }

            set
            {
                m_SharedID = value;
            }
        }

        // 入力式
        public static string GetSelectStringSharedID(string inSharedID)
        {
            // Returns a bare condition without WHERE; an empty shared ID matches NULL, mirroring
            // how UpdateStringSharedID stores an empty value, while a null argument throws
            // NullReferenceException on Length.
            if (inSharedID.Length == 0)
            {
                return "Z01201 is NULL";
            }
            return "Z01201 = " + inSharedID.SetDBString();
        }

        // 更新式
        private string UpdateStringSharedID
        {
            get
            {
                // An empty shared ID becomes the SQL literal NULL instead of an empty string.
                if (m_SharedID.Length == 0)
                {
                    return "NULL";
                }

                return m_SharedID.SetDBString();
            }
        }

        // UseKicker
        public bool UseKicker { get; set; }

        // PutMessageStartTime
        public UTCDateTime PutMessageStartTime
        {
            get
            {
                return m_PutMessageStartTime;
            }

            set
            {
                m_PutMessageStartTime = value;
            }
        }

        public void SetPutMessageStartLocalTime(DateTime inLocalDateTime)
        {
            // Builds a 17-character digit string: a four-digit year, then two-digit month, day,
            // hour and minute, then the suffix "00000"; the seconds of inLocalDateTime are
            // dropped, and the string goes to UTCDateTime together with the flag true.
            m_PutMessageStartTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000")
                                                  + inLocalDateTime.Month.ToString("00")
                                                  + inLocalDateTime.Day.ToString("00")
                                                  + inLocalDateTime.Hour.ToString("00")
                                                  + inLocalDateTime.Minute.ToString("00") + "00000"
                                                  , true);
        }
        public string EditPutMessageStartTime()
        {
            return m_PutMessageStartTime.ToDisplayLocalDateTime();
        }

        // PutMessageEndTime
        public UTCDateTime PutMessageEndTime
        {
            get
            {
                return m_PutMessageEndTime;
            }

            set
            {
                m_PutMessageEndTime = value;
            }
        }
        public void SetPutMessageEndLocalTime(DateTime inLocalDateTime)
        {
            // Same layout as the start setter but with suffix "59999", so for the same minute the
            // end string is greater than the start string.
            m_PutMessageEndTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000")
                                                + inLocalDateTime.Month.ToString("00")
                                                + inLocalDateTime.Day.ToString("00")
                                                + inLocalDateTime.Hour.ToString("00")
                                                + inLocalDateTime.Minute.ToString("00") + "59999"
                                                , true);
        }
        /// <summary>
        /// MaxDateTime is the marker that EditPutMessageEndTime shows as "Unlimited" and that
        /// SetRecord uses to force MonitorRejectTime.
        /// </summary>
        public void SetPutMessageEndTimeMaximum()
        {
            m_PutMessageEndTime = UTCDateTime.MaxDateTime;
        }
        public string EditPutMessageEndTime()
        {
            // Compares the DateTime values, not the UTCDateTime objects, so any instance holding
            // the maximum counts as unlimited.
            if (m_PutMessageEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
            {
                return "Unlimited";
            }

            return m_PutMessageEndTime.ToDisplayLocalDateTime();
        }

        // CreateTime
        public UTCDateTime CreateTime
        {
            get
            {
                return m_CreateTime;
            }
        }
        // UpdateTime
        public UTCDateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
        }

        // UpdateCount
        public int UpdateCount
        {
            get
            {
                return m_UpdateCount;
            }
        }


        // --------------------------------------
        // Information
        // --------------------------------------
        private string Information
        {
            get
            {
                // Packs 41 slots, indexes 0 to 40, into one Base64Extension string; the setter
                // reads by position, so moving a slot breaks decoding of rows already stored.
                // Several slots hold fixed literals or empty strings that the setter never reads
                // back.
                BSTRX tmpBSTRX = new BSTRX(41);
                tmpBSTRX[0] = m_OwnerName;
                tmpBSTRX[1] = m_OwnerDB_FQDN;
                tmpBSTRX[2] = m_OwnerDB_Port;
                tmpBSTRX[3] = m_OwnerDB_DBName;
                tmpBSTRX[4] = m_OwnerDB_UserCD;
                tmpBSTRX[5] = m_OwnerDB_Password;
                tmpBSTRX[6] = string.Empty;
                tmpBSTRX[7] = string.Empty;
                tmpBSTRX[8] = m_WebServicePassword;
                tmpBSTRX[9] = string.Empty;
                tmpBSTRX[10] = string.Empty;
                tmpBSTRX[11] = m_UseMail.ToString();
                tmpBSTRX[12] = "info@monitor-service.example";
                tmpBSTRX[13] = bool.TrueString;
                tmpBSTRX[14] = "10";
                tmpBSTRX[15] = "-1";
                tmpBSTRX[16] = "540";
                tmpBSTRX[17] = "60";
                tmpBSTRX[18] = bool.TrueString;
                tmpBSTRX[19] = bool.TrueString;
                tmpBSTRX[20] = bool.FalseString;
                tmpBSTRX[21] = string.Empty;
                // Saved with SaveDateTimeWithMillisec and read back by UTCDateTime.Parse in the
                // setter.
                tmpBSTRX[22] = m_MonitorRejectTime.SaveDateTimeWithMillisec;
                tmpBSTRX[23] = "7";
                tmpBSTRX[24] = m_IsSharedOwnerDB.ToString();
                tmpBSTRX[25] = string.Empty;
                tmpBSTRX[26] = string.Empty;
                tmpBSTRX[27] = m_UseHeartBeatWatch.ToString();

                tmpBSTRX[28] = string.Empty;
                tmpBSTRX[29] = string.Empty;
                tmpBSTRX[30] = string.Empty;
                tmpBSTRX[31] = WebGateRouteCD;
                tmpBSTRX[32] = string.Empty;
                tmpBSTRX[33] = string.Empty;
                tmpBSTRX[34] = OwnerAttributeCD;
                tmpBSTRX[35] = UsePhone.ToString();
                tmpBSTRX[36] = string.Empty;
                // The enum is stored as its integer value; the setter casts it back after
                // int.Parse.
                tmpBSTRX[37] = ((int)SystemMessageVersion).ToString();
                tmpBSTRX[38] = DTS_Extension_LastUpdate.SaveDateTimeWithMillisec;
                // Only the encoded strings are saved; the cached DTSExtensionInfo objects are not
                // consulted when encoding.
                tmpBSTRX[39] = m_DTS_Extension_CurrentInfo_String;
                tmpBSTRX[40] = m_DTS_Extension_LastInfo_String;

                return tmpBSTRX.Base64Extension;
            }

            set
            {
                // Empty value is the new-owner path taken by ClearRecord; SystemMessageVersion
                // comes from the INISystemValues singleton, and each new object gets its own GUID.
                if (value.Length == 0)
                {
                    // new生成時
                    INISystemValues tmpINISystemValues = INISystemValues.GetInstance();

                    m_OwnerName = string.Empty;
                    m_OwnerDB_FQDN = string.Empty;
                    m_OwnerDB_Port = string.Empty;
                    m_OwnerDB_DBName = string.Empty;
                    m_OwnerDB_UserCD = string.Empty;
                    m_OwnerDB_Password = string.Empty;
                    m_WebServicePassword = GUID.GetGUID();
                    m_UseMail = false;
                    m_MonitorRejectTime = UTCDateTime.MaxDateTime;
                    m_IsSharedOwnerDB = false;
                    m_UseHeartBeatWatch = true;
                    WebGateRouteCD = Code_WebGateRouteCD.Default_WebGateRouteCD;
                    OwnerAttributeCD = Code_OwnerAttributeCD.Default_OwnerAttributeCD;

                    UsePhone = true;
                    SystemMessageVersion = tmpINISystemValues.CreateOwner_SystemMessageVersion;

                    DTS_Extension_LastUpdate = UTCDateTime.InitialDateTime;
                    m_DTS_Extension_CurrentInfo_String = "0";
                    m_DTS_Extension_CurrentInfo = null;
                    m_DTS_Extension_LastInfo_String = "0";
                    m_DTS_Extension_LastInfo = null;

                    return;
                }

                // 読み込み時
                BSTRX tmpBSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);

                m_OwnerName = tmpBSTRX[0];
                m_OwnerDB_FQDN = tmpBSTRX[1];
                m_OwnerDB_Port = tmpBSTRX[2];
                m_OwnerDB_DBName = tmpBSTRX[3];
                m_OwnerDB_UserCD = tmpBSTRX[4];
                m_OwnerDB_Password = tmpBSTRX[5];
                m_WebServicePassword = tmpBSTRX[8];
                m_UseMail = bool.Parse(tmpBSTRX[11]);

                // Older stored strings have fewer items, so each later slot is read only when
                // Items is long enough and otherwise gets a default. Example: with 30 items, slots
                // 22, 24 and 27 are read, while WebGateRouteCD, OwnerAttributeCD, UsePhone,
                // SystemMessageVersion and the DTS fields all take defaults.
                if (tmpBSTRX.Items.Length < 23)
                {
                    // 廃止時刻が無かったとき
                    m_MonitorRejectTime = UTCDateTime.MaxDateTime;
                }
                else
                {
                    m_MonitorRejectTime = UTCDateTime.Parse(tmpBSTRX[22]);
                }

                if (tmpBSTRX.Items.Length < 25)
                {
                    // 共有オーナーDBの指定が無いとき
                    m_IsSharedOwnerDB = false;
                }
                else
                {
                    m_IsSharedOwnerDB = (bool.Parse(tmpBSTRX[24]));
                }

                if (tmpBSTRX.Items.Length < 28)
                {
                    // HeartBeat監視情報項目未設定
                    m_UseHeartBeatWatch = true;
                }
                else
                {
                    m_UseHeartBeatWatch = (bool.Parse(tmpBSTRX[27]));
                }

                if (tmpBSTRX.Items.Length < 32)
                {
                    // WebGate情報項目未設定
                    WebGateRouteCD = Code_WebGateRouteCD.Default_WebGateRouteCD;
                }
                else
                {
                    WebGateRouteCD = tmpBSTRX[31];
                }

                if (tmpBSTRX.Items.Length < 35)
                {
                    // オーナー属性情報項目未設定
                    OwnerAttributeCD = Code_OwnerAttributeCD.Default_OwnerAttributeCD;
                }
                else
                {
                    OwnerAttributeCD = tmpBSTRX[34];
                }

                // The length threshold is 37 while the slot read is index 35.
                if (tmpBSTRX.Items.Length < 37)
                {
                    UsePhone = true;
                }
                else
                {
                    UsePhone = bool.Parse(tmpBSTRX[35]);
                }

                // A stored row without this slot gets v011200_Less, not the INI value that a
                // brand-new owner receives.
                if (tmpBSTRX.Items.Length < 38)
                {
                    // Systemメッセージバージョン項目未設定
                    SystemMessageVersion = SystemMessageVersionCode.v011200_Less;
                }
                else
                {
                    SystemMessageVersion = (SystemMessageVersionCode)int.Parse(tmpBSTRX[37]);
                }

                // With 39 or more items, slots 38 to 40 are read; the cached objects are cleared
                // either way, so the getters decode the new strings on next access.
                if (tmpBSTRX.Items.Length < 39)
                {
                    // DTS-Extension項目未設定
                    DTS_Extension_LastUpdate = UTCDateTime.InitialDateTime;
                    m_DTS_Extension_CurrentInfo_String = "0";
                    m_DTS_Extension_CurrentInfo = null;
                    m_DTS_Extension_LastInfo_String = "0";
                    m_DTS_Extension_LastInfo = null;
                }
                else
                {
                    DTS_Extension_LastUpdate = new UTCDateTime(tmpBSTRX[38]);
                    m_DTS_Extension_CurrentInfo_String = tmpBSTRX[39];
                    m_DTS_Extension_CurrentInfo = null;
                    m_DTS_Extension_LastInfo_String = tmpBSTRX[40];
                    m_DTS_Extension_LastInfo = null;
                }
            }
        }

        // OwnerName
        public string OwnerName
        {
            get
            {
                return m_OwnerName;
            }

            set
            {
                m_OwnerName = value;
            }
        }
        public string EditedOwnerName
        {
            get
            {
                // Example: code "A1" and name "Foo" give "[A1]Foo".
                return "[" + m_OwnerCD + "]" + m_OwnerName;
            }
        }

        // OwnerDB_FQDN
        public string OwnerDB_FQDN
        {
            get
            {
                return m_OwnerDB_FQDN;
            }

            set
            {
                m_OwnerDB_FQDN = value;
            }
        }

        // OwnerDB_Port
        public string OwnerDB_Port
        {
            get
            {
                return m_OwnerDB_Port;
            }

            set
            {
                m_OwnerDB_Port = value;
            }
        }

        // OwnerDB_DBName
        public string OwnerDB_DBName
        {
            get
            {
                return m_OwnerDB_DBName;
            }

            set
            {
                m_OwnerDB_DBName = value;
            }
        }

        // OwnerDB_UserCD
        public string OwnerDB_UserCD
        {
            get
            {
                return m_OwnerDB_UserCD;
            }

            set
            {
                m_OwnerDB_UserCD = value;
            }
        }

        // OwnerDB_Password
        public string OwnerDB_Password
        {
            get
            {
                return m_OwnerDB_Password;
            }

            set
            {
                m_OwnerDB_Password = value;
            }
        }

        // WebServicePassword
        public string WebServicePassword
        {
            get
            {
                return m_WebServicePassword;
            }

            set
            {
                m_WebServicePassword = value;
            }
        }

        // UseMail
        public bool UseMail
        {
            get
            {
                return m_UseMail;
            }

            set
            {
                m_UseMail = value;
            }
        }

        // FromMailAddr
        public string FromMailAddr
        {
            get
            {
                // Read from the INISystemValues singleton on each access rather than stored in
                // Z01T, as are the other settings below that call INISystemValues.GetInstance().
                return INISystemValues.GetInstance().Mail_FromAddress;
            }
        }


        // ConsoleInfoLimitDays
        public int ConsoleInfoLimitDays
        {
            get
            {
                return INISystemValues.GetInstance().CreateOwner_ConsoleMessageHoldingTimeDays;
            }
        }
        // StatisticsTimeZoneMinutes
        public int StatisticsTimeZoneMinutes
        {
            get
            {
                return INISystemValues.GetInstance().CreateOwner_StatisticsTimeZoneMinutes;
            }
        }
        // StatusLimitMinutes
        public int StatusLimitMinutes
        {
            get
            {
                return INISystemValues.GetInstance().CreateOwner_StatusHoldingTimeMinutes;
            }
        }

        // IsUniversalOwner
        public bool IsUniversalOwner
        {
            get
            {
                // Depends on m_OwnerID, not the code, so the answer depends on SetOwnerID or the
                // OwnerCD setter having assigned an ID.
                if (Code_OwnerCD.Check_SystemOwnerID(m_OwnerID))
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsUCSOwner
        {
            get
            {
                // Checks the owner code, unlike IsUniversalOwner, which checks the ID.
                if (CheckMethod.IsUCSOwner(m_OwnerCD))
                {
                    return true;
                }

                return false;
            }
        }


        // MonitorRejectTime
        public UTCDateTime MonitorRejectTime
        {
            get
            {
                return m_MonitorRejectTime;
            }

            set
            {
                m_MonitorRejectTime = value;
            }
        }
        public void SetMonitorRejectLocalTime(DateTime inLocalDateTime)
        {
            m_MonitorRejectTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000")
                                                + inLocalDateTime.Month.ToString("00")
                                                + inLocalDateTime.Day.ToString("00")
                                                + inLocalDateTime.Hour.ToString("00")
                                                + inLocalDateTime.Minute.ToString("00") + "59999"
                                                , true);
        }
        public void SetMonitorRejectTimeMaximum()
        {
            m_MonitorRejectTime = UTCDateTime.MaxDateTime;
        }
        public string EditMonitorRejectTime()
        {
            if (m_MonitorRejectTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
            {
                return "Unlimited";
            }

            return m_MonitorRejectTime.ToDisplayLocalDateTime();
        }

        // NodeActiveLimitMonth
        public int NodeActiveLimitMonth
        {
            get
            {
                // Universal owners get 0; every other owner gets the INI month count.
                if (IsUniversalOwner)
                {
                    return 0;
                }
                return INISystemValues.GetInstance().CreateOwner_NodeActiveHoldingTimeMonths;
            }
        }


        // IsSharedOwnerDB
        public bool IsSharedOwnerDB
        {
            get
            {
                return m_IsSharedOwnerDB;
            }

            set
            {
                m_IsSharedOwnerDB = value;
            }
        }

        // ConsoleInfoUnconfirmLimitDays
        public int ConsoleInfoUnconfirmLimitDays
        {
            get
            {
                return INISystemValues.GetInstance().CreateOwner_ConsoleMessageUnreadHoldingTimeDays;
            }
        }


        // UseHeartBeatWatch
        public bool UseHeartBeatWatch
        {
            get
            {
                return m_UseHeartBeatWatch;
            }

            set
            {
                m_UseHeartBeatWatch = value;
            }
        }

        // AllowExtensionData
        public bool AllowExtensionData
        {
            get
            {
                return INIOwnerAttribute.AllowExtensionData;
            }
        }

        // AllowCustomWatch
        public bool AllowCustomWatch
        {
            get
            {
                return INIOwnerAttribute.AllowCustomWatch;
            }
        }

        // AllowTCPPortWatch
        public bool AllowTCPPortWatch
        {
            get
            {
                return INIOwnerAttribute.AllowTCPPortWatch;
            }
        }

        // 10分集計
        public bool Use10minutesStatistics
        {
            get
            {
                // Always false, whatever the owner's settings.
                return false;   // 10分集計は終わり
            }
        }

        // WebGateRouteCD
        public string WebGateRouteCD { get; set; }

        // OwnerAttributeCD
        public string OwnerAttributeCD { get; set; }

        // INIOwnerAttribute
        private INIOwnerAttribute m_INIOwnerAttribute;
        public INIOwnerAttribute INIOwnerAttribute
        {
            get
            {
                // Looked up once, using the OwnerAttributeCD current at first access, and then
                // cached; changing OwnerAttributeCD later does not refresh it, and every Allow*
                // property reads through this cache.
                if (m_INIOwnerAttribute == null)
                {
                    INISystemValues tmpINISystemValues = INISystemValues.GetInstance();
                    m_INIOwnerAttribute = tmpINISystemValues.GetINIOwnerAttribute(OwnerAttributeCD);
                }

                return m_INIOwnerAttribute;
            }
        }

        // AllowLocalLANWatch
        public bool AllowLocalLANWatch
        {
            get { return INIOwnerAttribute.AllowLocalLANWatch; }
        }

        // AllowStatistics
        public bool AllowStatistics
        {
            get { return INIOwnerAttribute.AllowStatistics; }
        }

        // AllowCallPhone
        public bool AllowCallPhone
        {
            get { return INIOwnerAttribute.AllowCallPhone; }
        }

        // AllowCallPhone_Automatic
        public bool AllowCallPhone_Automatic
        {
            get { return INIOwnerAttribute.AllowCallPhone_Automatic; }
        }

        // AllowCallPhone_Manual
        public bool AllowCallPhone_Manual
        {
            get { return INIOwnerAttribute.AllowCallPhone_Manual; }
        }

        // AllowDTS
        public bool AllowDTS
        {
            get { return INIOwnerAttribute.AllowDTS; }
        }

        // AllowBrowserDownload
        public bool AllowBrowserDownload
        {
            get { return INIOwnerAttribute.AllowBrowserDownload; }
        }

        // AllowLB4
        public bool AllowLB4
        {
            get { return INIOwnerAttribute.AllowLB4; }
        }


        // UsePhone
        public bool UsePhone { get; set; }

        // FromPhoneNumber
        public string FromPhoneNumber
        {
            get
            {
                // The caller number comes from the INI phone setting, not from this owner's row.
                return INISystemValues.GetInstance().Twilio_PhoneFromNumber;
            }
        }
        public string EditFromPhoneNumber()
        {
            return FromPhoneNumber;
        }



        // Systemメッセージバージョン (ログバージョン)
        public SystemMessageVersionCode SystemMessageVersion { get; set; }

        // DTS_Extension_LastUpdate
        public UTCDateTime DTS_Extension_LastUpdate { get; set; }

        /// <summary>
        /// The string is what gets stored in the Information slots; the object is a decoded cache
        /// built from it on demand.
        /// </summary>
        private string m_DTS_Extension_CurrentInfo_String;
        private DTSExtensionInfo m_DTS_Extension_CurrentInfo;
        public DTSExtensionInfo DTS_Extension_CurrentInfo
        {
            get
            {
                // Decodes the stored string only on first access after it was last replaced, since
                // every writer sets the cache back to null.
                if (m_DTS_Extension_CurrentInfo == null)
                {
                    m_DTS_Extension_CurrentInfo = new DTSExtensionInfo(m_DTS_Extension_CurrentInfo_String);
                }
                return m_DTS_Extension_CurrentInfo;
            }
        }

        private string m_DTS_Extension_LastInfo_String;
        private DTSExtensionInfo m_DTS_Extension_LastInfo;
        public DTSExtensionInfo DTS_Extension_LastInfo
        {
            get
            {
                if (m_DTS_Extension_LastInfo == null)
                {
                    m_DTS_Extension_LastInfo = new DTSExtensionInfo(m_DTS_Extension_LastInfo_String);
                }
                return m_DTS_Extension_LastInfo;
            }
        }


        public void SetDTS_Extension_Info(UTCDateTime inNow, DTSExtensionInfo inDTSExtensionInfo)
        {
            // When the local year-month of inNow differs from that of the last update, the current
            // string moves to the last slot before being replaced. Two calls in the same month
            // therefore replace only the current value, while the first call in a new month keeps
            // the previous current value as last. Changes stay in the object until Update stores
            // them.
            if (inNow.SaveLocalYearMonth != DTS_Extension_LastUpdate.SaveLocalYearMonth)
            {
                m_DTS_Extension_LastInfo_String = m_DTS_Extension_CurrentInfo_String;
                m_DTS_Extension_LastInfo = null;
            }

            // Stores the encoded form and clears the cache so DTS_Extension_CurrentInfo decodes
            // the new value.
            m_DTS_Extension_CurrentInfo_String = inDTSExtensionInfo.EncodeString;
            m_DTS_Extension_CurrentInfo = null;

            DTS_Extension_LastUpdate = inNow;
        }

        public DTSExtensionInfo GetDTS_Extension_BillingInfo(string inYYYYMM)
        {
            // int.Parse throws FormatException on non-numeric input; if the last update's
            // year-month parses to N, a request for N-1 or earlier returns LastInfo and a request
            // for N or later returns CurrentInfo.
            int tmpReadYYYYMM = int.Parse(inYYYYMM);
            if (int.Parse(DTS_Extension_LastUpdate.SaveLocalYearMonth) > tmpReadYYYYMM)
            {
                return DTS_Extension_LastInfo;
            }
            return DTS_Extension_CurrentInfo;
        }

        #endregion

        #region 付帯処理
        // DefaultInsert
        public static void DefaultInsert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Inserts startup records for each error-condition table into the owner database
            // inside the given transaction, which this method does not commit; the two event-log
            // records differ only in EntryType (Error and Critical). If any Insert throws, the
            // rest are skipped and the exception propagates.
            TBLErrorCondition_EventLog tmpTBLErrorCondition_EventLogInfo = new TBLErrorCondition_EventLog();
            tmpTBLErrorCondition_EventLogInfo.IsStartupRecord = true;
            tmpTBLErrorCondition_EventLogInfo.EntryType = Monitor.EventLogTypeCode.Error;
            tmpTBLErrorCondition_EventLogInfo.Insert(inUCSDBTransactionOwner);

            TBLErrorCondition_EventLog tmpTBLErrorCondition_EventLogError = new TBLErrorCondition_EventLog();
            tmpTBLErrorCondition_EventLogError.IsStartupRecord = true;
            tmpTBLErrorCondition_EventLogError.EntryType = Monitor.EventLogTypeCode.Critical;
            tmpTBLErrorCondition_EventLogError.Insert(inUCSDBTransactionOwner);

            TBLErrorCondition_Process tmpTBLErrorCondition_Process = new TBLErrorCondition_Process();
            tmpTBLErrorCondition_Process.IsStartupRecord = true;
            tmpTBLErrorCondition_Process.Insert(inUCSDBTransactionOwner);

            TBLErrorCondition_DiskSpace tmpTBLErrorCondition_LocalDisk = new TBLErrorCondition_DiskSpace();
            tmpTBLErrorCondition_LocalDisk.IsStartupRecord = true;
            tmpTBLErrorCondition_LocalDisk.Insert(inUCSDBTransactionOwner);

            TBLErrorCondition_DiskBusy tmpTBLErrorCondition_LocalDiskBusy = new TBLErrorCondition_DiskBusy();
            tmpTBLErrorCondition_LocalDiskBusy.IsStartupRecord = true;
            tmpTBLErrorCondition_LocalDiskBusy.Insert(inUCSDBTransactionOwner);

            TBLErrorCondition_CPUBusy tmpTBLErrorCondition_CPUBusy = new TBLErrorCondition_CPUBusy();
            tmpTBLErrorCondition_CPUBusy.IsStartupRecord = true;
            tmpTBLErrorCondition_CPUBusy.Insert(inUCSDBTransactionOwner);

            TBLErrorCondition_VirtualMemory tmpTBLErrorCondition_VirtualMemory = new TBLErrorCondition_VirtualMemory();
            tmpTBLErrorCondition_VirtualMemory.IsStartupRecord = true;
            tmpTBLErrorCondition_VirtualMemory.Insert(inUCSDBTransactionOwner);

            TBLErrorCondition_PhysicalMemory tmpTBLErrorCondition_PhysicalMemory = new TBLErrorCondition_PhysicalMemory();
            tmpTBLErrorCondition_PhysicalMemory.IsStartupRecord = true;
            tmpTBLErrorCondition_PhysicalMemory.Insert(inUCSDBTransactionOwner);

            TBLErrorCondition_TextLog tmpTBLErrorCondition_TextLog = new TBLErrorCondition_TextLog();
            tmpTBLErrorCondition_TextLog.IsStartupRecord = true;
            tmpTBLErrorCondition_TextLog.Insert(inUCSDBTransactionOwner);

            TBLErrorCondition_DBSpace tmpTBLErrorCondition_DBSpace = new TBLErrorCondition_DBSpace();
            tmpTBLErrorCondition_DBSpace.IsStartupRecord = true;
            tmpTBLErrorCondition_DBSpace.Insert(inUCSDBTransactionOwner);
        }

        public static void DefaultNotificationInsert(UCSDBTransactionOwner inUCSDBTransactionOwner, string inMailAddr)
        {
            // Order matters: doC11T runs first because its object supplies the MailNotificationID
            // that the other two copy.
            TBLMailNotification tmpTBLMailNotification = doC11T(inUCSDBTransactionOwner);
            doC13T(inUCSDBTransactionOwner, tmpTBLMailNotification, inMailAddr);
            doC31T(inUCSDBTransactionOwner, tmpTBLMailNotification);
        }

        private static TBLMailNotification doC11T(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Created with the class's default code and name and enabled.
            TBLMailNotification tmpTBLMailNotification = new TBLMailNotification();
            tmpTBLMailNotification.MailNotificationCD = TBLMailNotification.DefaultCD;
            tmpTBLMailNotification.MailNotificationName = TBLMailNotification.DefaultName;
            tmpTBLMailNotification.IsEnable = true;
            tmpTBLMailNotification.Insert(inUCSDBTransactionOwner);

            return tmpTBLMailNotification;
        }

        private static void doC13T(UCSDBTransactionOwner inUCSDBTransactionOwner, TBLMailNotification inTBLMailNotification, string inMailAddr)
        {
            TBLMailNotificationOnDemand tmpTBLMailNotificationOnDemand = new TBLMailNotificationOnDemand();
            // Links this on-demand address to the notification inserted by doC11T, sending to
            // inMailAddr as a To recipient.
            tmpTBLMailNotificationOnDemand.MailNotificationID = inTBLMailNotification.MailNotificationID;
            tmpTBLMailNotificationOnDemand.IsEnable = true;
            tmpTBLMailNotificationOnDemand.MailAddress = inMailAddr;
            tmpTBLMailNotificationOnDemand.Remarks = string.Empty;
            tmpTBLMailNotificationOnDemand.MailDestination = OnDemandDestinationCode.To;

            tmpTBLMailNotificationOnDemand.Insert(inUCSDBTransactionOwner);
        }

        private static void doC31T(UCSDBTransactionOwner inUCSDBTransactionOwner, TBLMailNotification inTBLMailNotification)
        {
            // Default route with SequenceNumber 9999; UseConsoleMessageType is true while every
            // console message type flag is false, and the empty PhoneNotificationID means no phone
            // notification is attached.
            TBLNotificationRoute tmpTBLNotificationRoute = new TBLNotificationRoute();
            tmpTBLNotificationRoute.NotificationRouteCD = TBLNotificationRoute.DefaultCD;
            tmpTBLNotificationRoute.NotificationRouteName = TBLNotificationRoute.DefaultName;
            tmpTBLNotificationRoute.IsEnable = true;
            tmpTBLNotificationRoute.SequenceNumber = 9999;
            tmpTBLNotificationRoute.UseConsoleMessageType = true;
            tmpTBLNotificationRoute.ErrorRecoveryCondition = true;
            tmpTBLNotificationRoute.OccurrenceReasonCondition = OccurrenceReasonConditionCode.Any;
            tmpTBLNotificationRoute.ConsoleMessageTypeInformation = false;
            tmpTBLNotificationRoute.ConsoleMessageTypeWarning = false;
            tmpTBLNotificationRoute.ConsoleMessageTypeError = false;

            tmpTBLNotificationRoute.MailNotificationID = inTBLMailNotification.MailNotificationID;
            tmpTBLNotificationRoute.PhoneNotificationID = string.Empty;

            tmpTBLNotificationRoute.Insert(inUCSDBTransactionOwner);
        }
        #endregion




        // CurrentTables：オーナーテーブル名リスト
        private static string[] s_CurrentTables;
        public static string[] CurrentTables
        {
            get
            {
                // Built on first access and cached in a static field; the same array instance is
                // returned each time, so changing an element affects every later caller.
                if (s_CurrentTables == null)
                {
                    s_CurrentTables = new string[] {
                        "A01T", "A03T", "A11T", "A21T", "A22T", "A31T", "A99T", "B01T", "B02T", "B03T", "B04T",
                        "C01T", "C02T", "C11T", "C12T", "C13T", "C21T", "C22T", "C31T", "C99T",
                        "D01T", "D02T", "E01T", "E02T", "E03T", "E04T",
                        "J01T", "J11T", "J13T", "J97T", "J98T", "J99T",
                        "K01T",
                        "Q01T", "Q02T", "Q03T", "Q04T", "Q05T",
                        "Q11T", "Q12T", "Q13T", "Q14T", "Q17T", "Q18T", "Q19T",
                        "Q21T", "Q22T",
                        "Q31T",
                        "Q99T",
                        "S21T",
                        "S33T",
                        "V01T"
                   };
                }

                return s_CurrentTables;
            }
        }

        // DropTables
        private static string[] s_DropTables;
        public static string[] DropTables
        {
            get
            {
                if (s_DropTables == null)
                {
                    // A separate array copied from CurrentTables on first access and cached;
                    // changes made to CurrentTables elements after that are not reflected here.
                    List<string> tmpList = new List<string>();
                    tmpList.AddRange(CurrentTables);

                    s_DropTables = tmpList.ToArray();
                }

                return s_DropTables;
            }
        }

        // DropOwnerTable
        public static void DropOwnerTable(string inAppName, TBLOwner inTBLOwner)
        {
            int tmpD99T_DeleteCount;
            // Discards the D99T delete count.
            DropOwnerTable(inAppName, inTBLOwner, out tmpD99T_DeleteCount);
        }

        // DropOwnerTable
        public static void DropOwnerTable(string inAppName, TBLOwner inTBLOwner, out int outD99T_DeleteCount)
        {
            // Opens a connection to this owner's database and disposes it at the end even on
            // error; the steps run as D99T delete, then truncate, then drop, and a failure stops
            // the remaining steps.
            using (UCSDBConnectOwner tmpUCSDBConnectOwner = new UCSDBConnectOwner(inAppName, inTBLOwner))
            {
                // D99T is not in the table list, so it is cleared of this owner's rows rather than
                // dropped; the affected count goes back to the caller.
                outD99T_DeleteCount = DeleteD99T(tmpUCSDBConnectOwner, inTBLOwner.OwnerCD);
                doTruncate(tmpUCSDBConnectOwner, inTBLOwner.OwnerCD);
                doDrop(tmpUCSDBConnectOwner, inTBLOwner.OwnerCD);
            }
        }

        // TruncateOwnerTable
        public static void TruncateOwnerTable(UCSDBConnectOwner inUCSDBConnectOwner, out int outD99T_DeleteCount)
        {
            // Empties the owner's tables but keeps them, using the owner code of the connection's
            // own TBLOwner.
            outD99T_DeleteCount = DeleteD99T(inUCSDBConnectOwner, inUCSDBConnectOwner.TBLOwner.OwnerCD);
            doTruncate(inUCSDBConnectOwner, inUCSDBConnectOwner.TBLOwner.OwnerCD);
        }

        // DeleteD99T：D99T中の当オーナー資料を物理削除します。
        public static int DeleteD99T(UCSDBConnectOwner inUCSDBConnectOwner, string inOwnerCD)
        {
            // Returns the affected row count, which is zero when the owner has no D99T rows.
            return TBLBaseOwner.ExecuteNonQuery(string.Format("Delete From D99T Where D99001 = {0}", inOwnerCD.SetDBString()), inUCSDBConnectOwner);
        }

        // doTruncate：オーナーテーブルを初期化します。
        private static void doTruncate(UCSDBConnectOwner inUCSDBConnectOwner, string inOwnerCD)
        {
            foreach (string tmpTable in DropTables)
            {
                // Each statement is passed through TBLBaseOwner.SQLQualification with the owner
                // code before running on the owner connection. No transaction is attached, so
                // tables already truncated stay truncated if a later one fails.
                SqlCommand tmpCmd = new SqlCommand(TBLBaseOwner.SQLQualification(string.Format("Truncate Table {0}", tmpTable), inOwnerCD), inUCSDBConnectOwner.SQLConnection);
                tmpCmd.ExecuteNonQuery();
            }
        }

        // doDrop：オーナーテーブルを削除します。
        private static void doDrop(UCSDBConnectOwner inUCSDBConnectOwner, string inOwnerCD)
        {
            foreach (string tmpTable in DropTables)
            {
                // Drops tables in DropTables order with the same qualification; a failure leaves
                // earlier tables dropped and later ones in place.
                SqlCommand tmpCmd = new SqlCommand(TBLBaseOwner.SQLQualification(string.Format("Drop Table {0}", tmpTable), inOwnerCD), inUCSDBConnectOwner.SQLConnection);
                tmpCmd.ExecuteNonQuery();
            }
        }



        #region ページ読み込み
        // Instance生成
        public static TBLOwner[] GetTBLOwnerPage(string inSelect, int inStartRecordNumber, int inReadCount, UCSDBConnectCommon inUCSDBConnectCommon)
        {
            // Uses the inherited CommandTimeout.
            return GetTBLOwnerPage(inSelect, inStartRecordNumber, inReadCount, inUCSDBConnectCommon, CommandTimeout);
        }



        // Instance生成
        public static TBLOwner[] GetTBLOwnerPage(string inSelect, int inStartRecordNumber, int inReadCount, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            List<TBLOwner> tmpResult = new List<TBLOwner>();
            // PageControl.GetPageControlSelectString wraps inSelect with the start record number
            // and read count, and each row that comes back becomes one TBLOwner, in order.
            using (SqlCommand tmpCmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inStartRecordNumber, inReadCount), inUCSDBConnectCommon, inCommandTimeout))
            {
                using (SqlDataReader tmpReader = tmpCmd.ExecuteReader())
                {
                    while (tmpReader.Read())
                    {
                        tmpResult.Add(new TBLOwner(tmpReader));
                        tmpReader.NextResult();
                    }
                }
            }

            return tmpResult.ToArray();
        }
        #endregion
    }
}
