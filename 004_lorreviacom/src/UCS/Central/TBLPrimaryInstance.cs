/*
 * Maps rows of table B04T, keyed by node ID in column B04000, to objects holding a node's instance
 * ID, expiry time, create and update times and an update counter. Static readers run a select
 * through a connection owner or a transaction owner. SetRecord turns each row into an object, and
 * the readers return an array, a single object or null. Insert, Update and Delete build SQL text
 * from the fields and require exactly one affected row, otherwise throwing SQLNonQueryException.
 * Update and Delete match on the counter in B04903 as well as the key, so a row changed by another
 * writer since it was read is neither overwritten nor removed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLPrimaryInstance : TBLBaseOwner
    {

        private const string c_UniqueSelect = "Select * From B04T Where B04000 = {0}";
        /// <summary>
        /// TABLOCKX takes an exclusive lock on the whole table that lasts until the enclosing
        /// transaction ends, which is why only transaction-owner overloads use this text.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From B04T with (TABLOCKX) Where B04000 = {0}";

        /// <summary>各ノードを特定するためのID</summary>
        private string m_NodeID;
        /// <summary>各ノードに振り当てられているインスタンス</summary>
        private string m_NodeInstanceID;
        /// <summary>レコードの有効期限</summary>
        private UTCDateTime m_ExpireTime;
        /// <summary>レコードが作成された日時</summary>
        private UTCDateTime m_CreateTime;
        /// <summary>レコードが更新された日時</summary>
        private UTCDateTime m_UpdateTime;
        /// <summary>レコードの更新回数</summary>
        private int m_UpdateCount;

        #region Public Static 取得系メソッド

        /// <summary>
        /// The overloads differ only in whether the command runs on a plain connection or inside a
        /// transaction, and whether an explicit command timeout is given.
        /// </summary>
        public static TBLPrimaryInstance[] GetTBLPrimaryInstances(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLPrimaryInstances(GetSQLCommand(inSelect,inUCSDBConnectOwner));
        }

        public static TBLPrimaryInstance[] GetTBLPrimaryInstances(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLPrimaryInstances(GetSQLCommand(inSelect,inUCSDBConnectOwner,inCommandTimeout));
        }

        public static TBLPrimaryInstance[] GetTBLPrimaryInstances(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLPrimaryInstances(GetSQLCommand(inSelect,inUCSDBTransactionOwner));
        }

        public static TBLPrimaryInstance[] GetTBLPrimaryInstances(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLPrimaryInstances(GetSQLCommand(inSelect,inUCSDBTransactionOwner,inCommandTimeout));
        }

        /// <summary>
        /// Runs the caller's select text as given and turns every returned row into an object; a
        /// query with no rows yields an empty array, not null.
        /// </summary>
        private static TBLPrimaryInstance[] doGetTBLPrimaryInstances(SqlCommand incmd)
        {
            List<TBLPrimaryInstance> list = new List<TBLPrimaryInstance>();

            using (SqlDataReader coreReader = incmd.ExecuteReader())
            {
                while (coreReader.Read())
                {
                    TBLPrimaryInstance TBL = new TBLPrimaryInstance(coreReader);
                    list.Add(TBL);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Looks up the single row for one node ID and returns null when no row has that key.
        /// </summary>
        public static TBLPrimaryInstance GetTBLPrimaryInstance(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLPrimaryInstance(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        public static TBLPrimaryInstance GetTBLPrimaryInstance(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLPrimaryInstance(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLPrimaryInstance GetTBLPrimaryInstance(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLPrimaryInstance(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLPrimaryInstance GetTBLPrimaryInstance(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLPrimaryInstance(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Same lookup as GetTBLPrimaryInstance, but with the exclusive table lock. Other sessions
        /// needing locks on B04T wait until the caller's transaction finishes, so a read followed
        /// by Update in that transaction cannot be interleaved.
        /// </summary>
        public static TBLPrimaryInstance GetTBLPrimaryInstanceWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLPrimaryInstance(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLPrimaryInstance GetTBLPrimaryInstanceWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout) 
        {
            return doGetTBLPrimaryInstance(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        private static TBLPrimaryInstance doGetTBLPrimaryInstance(SqlCommand incmd)
        {
            TBLPrimaryInstance TBL = null;

            using (SqlDataReader coreReader = incmd.ExecuteReader())
            {
                // The HasRows and Read checks both cover the empty case. Only the first row is
                // read, even if the select matched more.
                if (!coreReader.HasRows) return null;
                if (!coreReader.Read()) return null;
                TBL = new TBLPrimaryInstance(coreReader); 
            }
            return TBL; 
        }

        #endregion

        #region Public Insert/Update/Delete メソッド

        /// <summary>
        /// Uses the inherited CommandTimeout value.
        /// </summary>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            Insert(inUCSDBConnectOwner, CommandTimeout);
        }

        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // InsertSQL stamps the create and update times on this object before the command runs.
            // Those stamps stay set even if the insert then fails.
            using (SqlCommand incmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                int upCount = incmd.ExecuteNonQuery();
                // Any result other than exactly one inserted row is reported as
                // SQLNonQueryException.
                if (upCount != 1) throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
            }
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand incmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upCount = incmd.ExecuteNonQuery();
                if (upCount != 1) throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
            }
        }

        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }

        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // The counter and update time are saved first because UpdateSQL advances both before
            // the command runs. A new UTCDateTime is built so the saved time is a separate
            // instance from m_UpdateTime.
            int keepUpCount = m_UpdateCount;
            UTCDateTime keepUT = new UTCDateTime(m_UpdateTime.DateTime);

            try
            {
                // Example: the row was read with counter 5 and inUpCount is 5. The SQL sets
                // B04903=6 where B04903=5. If another writer already moved the row to 6, no row
                // matches.
                using (SqlCommand incmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    int upCount = incmd.ExecuteNonQuery();
                    // Zero rows means the key is gone or its counter no longer equals inUpCount;
                    // the in-memory counter and time go back to their old values before throwing.
                    if (upCount != 1)
                    {
                        m_UpdateCount = keepUpCount;
                        m_UpdateTime = keepUT;
                        throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
                    }
                }
            }
            catch
            {
                // The catch also runs for the SQLNonQueryException thrown above and for any
                // database error, so on every failure the object leaves with the counter and
                // update time it had on entry.
                m_UpdateCount = keepUpCount;
                m_UpdateTime = keepUT;
                throw;
            }
        }

        /// <summary>
        /// Passes the counter as it was when the row was read or last saved, which gives the
        /// optimistic check.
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
        /// Mirrors the connection overload step for step, only running the command under the
        /// transaction owner.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int keepUpCount = m_UpdateCount;
            UTCDateTime keepUT = new UTCDateTime(m_UpdateTime.DateTime);

            try
            {
                using (SqlCommand incmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int upCount = incmd.ExecuteNonQuery();
                    if (upCount != 1)
                    {
                        m_UpdateCount = keepUpCount;
                        m_UpdateTime = keepUT;
                        throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = keepUpCount;
                m_UpdateTime = keepUT;
                throw;
            }
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // The timeout is passed explicitly here, where the connection twin goes through the
            // two-argument overload; both end with CommandTimeout.
            Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
        }

        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }

        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // Deletes only when both the key and the counter match. This object's fields are left
            // as they are.
            using (SqlCommand incmd = GetSQLCommand("Delete from B04T where B04000 = " + DBTableSQLBase.SetDBString(m_NodeID) + " and B04903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
            {
                int upCount = incmd.ExecuteNonQuery();
                // Zero rows means the row is gone or was updated after inUpCount was read.
                if (upCount != 1) throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
            }
        }

        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the counter held in this object as the expected database value.
            Delete(inUCSDBConnectOwner, m_UpdateCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand incmd = GetSQLCommand("Delete from B04T where B04000 = " + DBTableSQLBase.SetDBString(m_NodeID) + " and B04903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upCount = incmd.ExecuteNonQuery();
                if (upCount != 1) throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
            }
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Builds a new, unsaved record. The times start at UTCDateTime.InitialDateTime and the
        /// counter at 0, which Insert writes as the first B04903 value. The expiry stays at the
        /// initial value unless IncrementExpireTime is called before Insert.
        /// </summary>
        public TBLPrimaryInstance(string inNodeID, string inNodeInstanceID)
        {
            m_NodeID = inNodeID;
            m_NodeInstanceID = inNodeInstanceID;
            m_ExpireTime = UTCDateTime.InitialDateTime;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }

        /// <summary>DBからレコード取得</summary>
        public TBLPrimaryInstance(SqlDataReader inSqlReader)
        {
            // Reads the reader's current row, so the caller must already have called Read.
            SetRecord(inSqlReader);
        }

        #endregion

        #region SQL作成メソッド

        /// <summary>SQL作成 Insert</summary>
        private string InsertSQL()
        {
            // A fresh row gets the same moment as its create and update time; the counter is
            // written unchanged.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;

            return "insert into B04T (B04000,B04001,B04101,B04901,B04902,B04903) " +
                "values (" + DBTableSQLBase.SetDBString(m_NodeID) + "," +
                DBTableSQLBase.SetDBString(m_NodeInstanceID) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_ExpireTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
                DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
        }

        /// <summary>SQL作成 Update</summary>
        private string UpdateSQL(int inUpCount)
        {
            // The counter is advanced before the text is built, so SET writes the new value while
            // WHERE still checks inUpCount. B04901 is rewritten with the stored create time, and
            // the key column is never changed.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return "UPDATE B04T SET B04001=" + DBTableSQLBase.SetDBString(m_NodeInstanceID) +
                ",B04101=" + DBTableSQLBase.SetDBUTCDateTime(m_ExpireTime) +
                ",B04901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
                ",B04902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
                ",B04903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
                " WHERE B04000 = " + DBTableSQLBase.SetDBString(m_NodeID) +
                " and   B04903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        #endregion

        #region SqlReaderからテーブルのレコードを取得

        /// <summary>SqlDataReader→レコード</summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // This column-to-field mapping must match the column lists in InsertSQL and UpdateSQL.
            // B04000 is the key, B04001 the instance ID, B04101 the expiry, B04901 the create
            // time, B04902 the update time and B04903 the counter.
            m_NodeID = DBSQLControl.GetDBString(inSqlReader["B04000"]);
            m_NodeInstanceID = DBSQLControl.GetDBString(inSqlReader["B04001"]);
            m_ExpireTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B04101"]);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B04901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B04902"]);
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["B04903"]);
        }

        #endregion

        #region public メソッド

        /// <summary>
        /// NodeID has no setter, since it is the key in every WHERE clause. NodeInstanceID can be
        /// changed and is written by the next Update.
        /// </summary>
        public string NodeID
        {
            get { return m_NodeID; }
        }

        public string NodeInstanceID
        {
            get { return m_NodeInstanceID; }
            set { m_NodeInstanceID = value; }
        }

        public UTCDateTime ExpireTime
        {
            get { return m_ExpireTime; }
        }

        public void IncrementExpireTime()
        {
            // Takes the current UTC time, applies AddMinutes with
            // INIWebGate.PrimaryIntervalMinutes to that value and stores it as the expiry. The
            // database sees it only on the next Insert or Update.
            UTCDateTime expireTime = UTCDateTime.NowDateTime;

            expireTime.AddMinutes(INIWebGate.PrimaryIntervalMinutes);
            m_ExpireTime = expireTime;
        }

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

        #endregion

        /// <summary>
        /// Paging exists only for connection owners; this overload adds the inherited
        /// CommandTimeout.
        /// </summary>
        public static TBLPrimaryInstance[] GetTBLPrimaryInstancePage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return GetTBLPrimaryInstancePage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
        }

        public static TBLPrimaryInstance[] GetTBLPrimaryInstancePage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            List<TBLPrimaryInstance> listTBLPrimaryInstance = new List<TBLPrimaryInstance>();
            // PageControl builds the paged script from inSelect, inRowNumber and inOffset. The
            // command is disposed here, unlike in the other readers.
            using (SqlCommand incmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader coreReader = incmd.ExecuteReader())
                {
                    while (coreReader.Read())
                    {
                        listTBLPrimaryInstance.Add(new TBLPrimaryInstance(coreReader));
                        // Each FETCH of the page script returns its own one-row result set, so after
                        // reading a row the reader moves to the next result.
                        coreReader.NextResult();
                    }
                }
            }
            return listTBLPrimaryInstance.ToArray();
        }

    }//TBLPrimaryInstanceここまで
}
