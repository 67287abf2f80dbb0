/*
 * Maps rows of table Z22T to TBLAnotherJunction objects and writes them back. Static getters build
 * a select, get a command from TBLBaseCommon.GetSQLCommand on either a plain connection or a
 * transaction, and turn each reader row into an object through SetRecord. Objects created in code
 * get a fresh key from ClearRecord and are saved with Insert. Loaded objects are changed with
 * Update or removed with Delete. Update and Delete treat column Z22903 as a row version: a
 * statement only matches when the stored count equals the one passed in, and any result other than
 * one affected row raises SQLNonQueryException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    public class TBLAnotherJunction : TBLBaseCommon
    {
        #region static public method

        /// <summary>
        /// {0} is filled by string.Format with the key as already formatted by
        /// DBTableSQLBase.SetDBString, and Z22000 is the column that key is matched against.
        /// </summary>
        private const string c_UniqueSelect = "Select * From Z22T Where Z22000 = {0}";
        /// <summary>
        /// Same lookup with the SQL Server UPDLOCK hint, which takes an update lock on the matching
        /// row and holds it until the surrounding transaction ends, so other readers asking for the
        /// same lock wait.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From Z22T with (UPDLOCK) Where Z22000 = {0}";

        /// <summary>
        /// inSelect runs exactly as given, so it must return every column SetRecord reads (Z22000,
        /// Z22001, Z22002, Z22101, Z22901, Z22902, Z22903); a missing column makes the
        /// SqlDataReader indexer throw. The overloads differ only in connection versus transaction
        /// and in whether the timeout comes from CommandTimeout or from the caller.
        /// </summary>
        public static TBLAnotherJunction[] GetTBLAnotherJunctions(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon)
        {
            return doGetTBLAnotherJunctions(GetSQLCommand(inSelect, inUCSDBConnectCommon));
        }
        public static TBLAnotherJunction[] GetTBLAnotherJunctions(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            return doGetTBLAnotherJunctions(GetSQLCommand(inSelect, inUCSDBConnectCommon, inCommandTimeout));
        }
        public static TBLAnotherJunction[] GetTBLAnotherJunctions(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            return doGetTBLAnotherJunctions(GetSQLCommand(inSelect, inUCSDBTransactionCommon));
        }
        public static TBLAnotherJunction[] GetTBLAnotherJunctions(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            return doGetTBLAnotherJunctions(GetSQLCommand(inSelect, inUCSDBTransactionCommon, inCommandTimeout));
        }
        /// <summary>
        /// Reads every row into a list and returns it as an array, so a query with no rows gives an
        /// empty array, not null. The reader is closed by the using block before the array is
        /// returned.
        /// </summary>
        private static TBLAnotherJunction[] doGetTBLAnotherJunctions(SqlCommand incmd)
        {
            List<TBLAnotherJunction> itemList = new List<TBLAnotherJunction>();
            using (SqlDataReader dr = incmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    TBLAnotherJunction item = new TBLAnotherJunction(dr);
                    itemList.Add(item);
                }
            }
            return itemList.ToArray();
        }

        /// <summary>
        /// Looks up one row by its Z22000 key and returns null when no row matches; the four
        /// overloads vary only connection or transaction and timeout.
        /// </summary>
        public static TBLAnotherJunction GetTBLAnotherJunction(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey)
        {
            string sql = string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey));
            return doGetTBLAnotherJunction(GetSQLCommand(sql, inUCSDBConnectCommon));
        }
        public static TBLAnotherJunction GetTBLAnotherJunction(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey, int inCommandTimeout)
        {
            string sql = string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey));
            return doGetTBLAnotherJunction(GetSQLCommand(sql, inUCSDBConnectCommon, inCommandTimeout));
        }
        public static TBLAnotherJunction GetTBLAnotherJunction(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
        {
            string sql = string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey));
            return doGetTBLAnotherJunction(GetSQLCommand(sql, inUCSDBTransactionCommon));
        }
        public static TBLAnotherJunction GetTBLAnotherJunction(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout)
        {
            string sql = string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey));
            return doGetTBLAnotherJunction(GetSQLCommand(sql, inUCSDBTransactionCommon, inCommandTimeout));
        }

        /// <summary>
        /// Only transaction overloads exist because the UPDLOCK hold lasts until the transaction
        /// commits or rolls back; reading with the lock and then calling Update on the same
        /// transaction keeps other UPDLOCK readers of that row waiting until the transaction ends.
        /// </summary>
        public static TBLAnotherJunction GetTBLAnotherJunctionWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
        {
            string sql = string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey));
            return doGetTBLAnotherJunction(GetSQLCommand(sql, inUCSDBTransactionCommon));
        }
        public static TBLAnotherJunction GetTBLAnotherJunctionWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout)
        {
            string sql = string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey));
            return doGetTBLAnotherJunction(GetSQLCommand(sql, inUCSDBTransactionCommon, inCommandTimeout));
        }
        /// <summary>
        /// Returns null for an empty result; otherwise builds the object from the first row only,
        /// and any further rows with the same key are ignored.
        /// </summary>
        private static TBLAnotherJunction doGetTBLAnotherJunction(SqlCommand incmd)
        {
            using (SqlDataReader dr = incmd.ExecuteReader())
            {
                if (!dr.HasRows)
                { 
                    return null;
                }
                if (!dr.Read())
                {
                    return null;
                }
                TBLAnotherJunction item = new TBLAnotherJunction(dr);
                return item;
            }
        }
        #endregion

        #region instance  method

        /// <summary>
        /// Uses the shared default timeout from TBLBaseCommon.CommandTimeout.
        /// </summary>
        public void Insert(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            this.Insert(inUCSDBConnectCommon, CommandTimeout);
        }
        /// <summary>
        /// InsertSQL stamps CreateTime and UpdateTime with the current time before the statement
        /// runs, so those fields change on this object even when the insert then fails. The row is
        /// written with UpdateCount as it stands, 0 for a newly built object, and that is the value
        /// a later Update or Delete must pass. Any affected count other than one throws
        /// SQLNonQueryException.
        /// </summary>
        public void Insert(UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            string sql = this.InsertSQL();
            using (SqlCommand cmd = GetSQLCommand(sql, inUCSDBConnectCommon, inCommandTimeout))
            {
                int nupcount = cmd.ExecuteNonQuery();
                if (nupcount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + nupcount.ToString());
                }
            }
        }
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            this.Insert(inUCSDBTransactionCommon, CommandTimeout);
        }
        public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            string sql = this.InsertSQL();
            using (SqlCommand cmd = GetSQLCommand(sql, inUCSDBTransactionCommon, inCommandTimeout))
            {
                int nupcount = cmd.ExecuteNonQuery();
                if (nupcount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + nupcount.ToString());
                }
            }
        }
        /// <summary>
        /// Key written to Z22000; set only by ClearRecord or SetRecord and never changed
        /// afterwards.
        /// </summary>
        string m_AnotherJunctionID;
        string m_OwnerID;
        string m_AnotherID;
        /// <summary>
        /// Written to Z22101.
        /// </summary>
        int m_TrySequence;
        UTCDateTime m_CreateTime;
        UTCDateTime m_UpdateTime;
        /// <summary>
        /// Row version stored in Z22903; UpdateSQL increments it, and Update puts the old value
        /// back if the write does not go through.
        /// </summary>
        int m_UpdateCount;
        public string AnotherJunctionID { get { return m_AnotherJunctionID; } }
        public string OwnerID { get { return m_OwnerID; } }
        public string AnotherID { get { return m_AnotherID; } }
        /// <summary>
        /// TrySequence is the only settable property; OwnerID and AnotherID stay as constructed or
        /// loaded, although UpdateSQL writes them again.
        /// </summary>
        public int TrySequence { get { return m_TrySequence; } set { m_TrySequence = value; } }
        public UTCDateTime CreateTime { get { return m_CreateTime; } }
        public UTCDateTime UpdateTime { get { return m_UpdateTime; } }
        public int UpdateCount { get { return m_UpdateCount; } }
        /// <summary>
        /// inUpCount is the version the caller expects the stored row to have; passing the loaded
        /// UpdateCount makes the write fail if another writer changed the row in the meantime.
        /// </summary>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
        {
            this.Update(inUCSDBConnectCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// Saves the version and update time first because UpdateSQL changes both before the
        /// statement runs. Example: an object loaded with UpdateCount 3; Update(conn) passes 3,
        /// UpdateSQL raises the field to 4 and emits "Z22903=4 ... and Z22903 = 3". If another
        /// writer already moved the row to 4, zero rows match, the fields go back to 3 and the old
        /// update time, and SQLNonQueryException is thrown. The catch also restores them for errors
        /// raised by the command itself, then rethrows.
        /// </summary>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
        {
            int upcount = m_UpdateCount;
            UTCDateTime createtime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                string sql = this.UpdateSQL(inUpCount);
                using (SqlCommand cmd = GetSQLCommand(sql, inUCSDBConnectCommon, inCommandTimeout))
                {
                    int nupcount = cmd.ExecuteNonQuery();
                    if (nupcount != 1)
                    {
                        // The catch block below repeats this restore when the exception passes
                        // through it, leaving the same values.
                        m_UpdateCount = upcount;
                        m_UpdateTime = createtime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + nupcount.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = upcount;
                m_UpdateTime = createtime;
                throw;
            }
        }
        /// <summary>
        /// Passes the current UpdateCount as the expected version and reaches the default timeout
        /// through the two-argument overload.
        /// </summary>
        public void Update(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            this.Update(inUCSDBConnectCommon, m_UpdateCount);
        }
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            this.Update(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// Same restore of UpdateCount and UpdateTime as the connection overload, but the statement
        /// runs inside the caller's transaction, so a successful update still depends on that
        /// transaction being committed.
        /// </summary>
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            int upcount = m_UpdateCount;
            UTCDateTime createtime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                string sql = this.UpdateSQL(inUpCount);
                using (SqlCommand cmd = GetSQLCommand(sql, inUCSDBTransactionCommon, inCommandTimeout))
                {
                    int nupcount = cmd.ExecuteNonQuery();
                    if (nupcount != 1)
                    {
                        m_UpdateCount = upcount;
                        m_UpdateTime = createtime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + nupcount.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = upcount;
                m_UpdateTime = createtime;
                throw;
            }
        }
        public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            this.Update(inUCSDBTransactionCommon, m_UpdateCount, CommandTimeout);
        }
        /// <summary>
        /// Uses inUpCount the same way Update does: the row is only removed while Z22903 still
        /// equals it.
        /// </summary>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
        {
            this.Delete(inUCSDBConnectCommon, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// The object's fields are left unchanged; a mismatched version or an absent key affects
        /// zero rows and throws SQLNonQueryException.
        /// </summary>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
        {
            string sql = "Delete from Z22T where Z22000 = " + DBTableSQLBase.SetDBString(m_AnotherJunctionID) + " and Z22903 = " + DBTableSQLBase.SetDBInt(inUpCount);
            using (SqlCommand cmd = GetSQLCommand(sql, inUCSDBConnectCommon, inCommandTimeout))
            {
                int nupcount = cmd.ExecuteNonQuery();
                if (nupcount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + nupcount.ToString());
                }
            }
        }
        /// <summary>
        /// Uses the loaded UpdateCount as the expected version.
        /// </summary>
        public void Delete(UCSDBConnectCommon inUCSDBConnectCommon)
        {
            this.Delete(inUCSDBConnectCommon, m_UpdateCount);
        }
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
        {
            this.Delete(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
        }
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
        {
            string sql = "Delete from Z22T where Z22000 = " + DBTableSQLBase.SetDBString(m_AnotherJunctionID) + " and Z22903 = " + DBTableSQLBase.SetDBInt(inUpCount);
            using (SqlCommand cmd = GetSQLCommand(sql, inUCSDBTransactionCommon, inCommandTimeout))
            {
                int nupcount = cmd.ExecuteNonQuery();
                if (nupcount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + nupcount.ToString());
                }
            }
        }
        public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            this.Delete(inUCSDBTransactionCommon, m_UpdateCount);
        }

        #endregion
        #region implement

        /// <summary>
        /// Creates an unsaved record for the given OwnerID and AnotherID; the key is generated at
        /// once, so it is known before Insert.
        /// </summary>
        public TBLAnotherJunction(string inOwnerID, string inAnotherID)
        {
            this.ClearRecord(inOwnerID, inAnotherID);
        }
        /// <summary>
        /// The reader must already be positioned on a row by Read.
        /// </summary>
        public TBLAnotherJunction(SqlDataReader inSqlReader)
        {
            this.SetRecord(inSqlReader);
        }
        /// <summary>
        /// Sets the creation time to now and copies it into UpdateTime's DateTime, so both stamps
        /// are equal on a freshly inserted row. Columns in the insert list pair one to one, in
        /// order, with the values list.
        /// </summary>
        private string InsertSQL()
        {
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            string sql =
                "insert into Z22T" +
                " (" +
                    "Z22000" +
                "," + "Z22001" +
                "," + "Z22002" +
                "," + "Z22101" +
                "," + "Z22901" +
                "," + "Z22902" +
                "," + "Z22903" +
                ") " +
                "values (" +
                DBTableSQLBase.SetDBString(m_AnotherJunctionID) +
                "," + DBTableSQLBase.SetDBString(m_OwnerID) +
                "," + DBTableSQLBase.SetDBString(m_AnotherID) +
                "," + DBTableSQLBase.SetDBInt(m_TrySequence) +
                "," + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
                "," + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
                "," + DBTableSQLBase.SetDBInt(m_UpdateCount) +
                ")";
            return sql;
        }
        /// <summary>
        /// Increments UpdateCount and sets UpdateTime before building the text, so SET writes the
        /// new version while WHERE matches inUpCount, the old one. CreateTime is written back
        /// unchanged.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            string sql =
                "UPDATE Z22T SET" +
                " Z22001=" + DBTableSQLBase.SetDBString(m_OwnerID) +
                ",Z22002=" + DBTableSQLBase.SetDBString(m_AnotherID) +
                ",Z22101=" + DBTableSQLBase.SetDBInt(m_TrySequence) +
                ",Z22901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
                ",Z22902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
                ",Z22903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
                " WHERE Z22000 = " + DBTableSQLBase.SetDBString(m_AnotherJunctionID) +
                " and   Z22903 = " + DBTableSQLBase.SetDBInt(inUpCount);
            return sql;
        }
        /// <summary>
        /// TrySequence, UpdateCount and both times start from fixed initial values; the key comes
        /// from GUID.GetGUID.
        /// </summary>
        private void ClearRecord(string inOwnerID, string inAnotherID)
        {
            m_AnotherJunctionID = GUID.GetGUID();
            m_OwnerID = inOwnerID;
            m_AnotherID = inAnotherID;
            m_TrySequence = 0;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }
        /// <summary>
        /// Each column passes through a DBSQLControl conversion, and the reader must contain all
        /// seven columns under these names.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            m_AnotherJunctionID = DBSQLControl.GetDBString(inSqlReader["Z22000"]);
            m_OwnerID = DBSQLControl.GetDBString(inSqlReader["Z22001"]);
            m_AnotherID = DBSQLControl.GetDBString(inSqlReader["Z22002"]);
            m_TrySequence = DBSQLControl.GetDBInt(inSqlReader["Z22101"]);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z22901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z22902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["Z22903"]);
        }
        #endregion
    }
}
