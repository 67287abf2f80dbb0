/*
 * Keeps one row per node ID in table A99T that holds three counters (error condition, error
 * exclusion, endpoint), packed into one encoded column. The static UpdateDefineUp overloads choose
 * the node IDs to touch: the empty string, one node, or the nodes that match select tags.
 * doUpdateDefineUp then locks A99T, reads the row, increments the counter for the given type, and
 * either inserts a new row or updates the existing one. Reads build instances from a SqlDataReader
 * through SetRecord. Update and Delete match on the stored update count A99903, so they fail if
 * another write changed the row first. EncodeString lets a whole record go to a string and back.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace lorrevia.com.UCS.Central
{
	public class TBLDefineUp : TBLBaseOwner
	{
		/// <summary>
		/// Chooses which counter doSetDefineID increments.
		/// </summary>
		public enum DefineUpTypeCode
		{
			/// <summary>
			/// Increments DefineNumber_ErrorCondition.
			/// </summary>
			ErrorCondition = 200,
			/// <summary>
			/// Increments DefineNumber_ErrorExcept.
			/// </summary>
			ErrorExcept = 300,
			/// <summary>
			/// doSetDefineID reaches this counter through its final else, so any value other than
			/// the two above also increments DefineNumber_Endpoint.
			/// </summary>
			Endpoint = 400,
		}

		/// <summary>
		/// Single-row read by node ID; {0} must already be a quoted SQL literal, as SetDBString
		/// produces.
		/// </summary>
		private const string	c_UniqueSelect = "Select * From A99T Where A99000 = {0}";
		/// <summary>
		/// Same read with UPDLOCK, so inside a transaction no other transaction can take an update
		/// lock on the row before this one writes it.
		/// </summary>
		private const string	c_UniqueSelectLock = "Select * From A99T with (UPDLOCK) Where A99000 = {0}";

		#region メンバー変数の宣言

		/// <summary>ノードID</summary>
		private string			m_NodeID;
		/// <summary>生成日時</summary>
		private UTCDateTime		m_CreateTime;
		/// <summary>更新日時</summary>
		private UTCDateTime		m_UpdateTime;
		/// <summary>更新回数</summary>
		private int				m_UpdateCount;
		/// <summary>定義数(異常条件)</summary>
		private int				m_DefineNumber_ErrorCondition;
		/// <summary>定義数(異常除外)</summary>
		private int				m_DefineNumber_ErrorExcept;
		/// <summary>定義数(終端装置)</summary>
		private int				m_DefineNumber_Endpoint;
        #endregion


        #region 静的メソッド
        #region 定義更新時刻の更新

        /// <summary>
        /// Bumps the counter of the row whose node ID is the empty string.
        /// </summary>
        public static void UpdateDefineUp(
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            DefineUpTypeCode            inDefineUpType
        )
        {
            doUpdateDefineUp(string.Empty, inUCSDBTransactionOwner, inDefineUpType);
        }

        /// <summary>
        /// Bumps the counter of the given node's own row; inTBLNode must not be null because its
        /// NodeID is read at once.
        /// </summary>
        public static void UpdateDefineUp(
            TBLNode                     inTBLNode,
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            DefineUpTypeCode            inDefineUpType
        )
        {
            doUpdateDefineUp(inTBLNode.NodeID, inUCSDBTransactionOwner, inDefineUpType);
        }

        /// <summary>
        /// A non-empty inNodeID wins, and the tags are then ignored. Otherwise an empty tag array
        /// falls back to the empty-string row, and a non-empty one fans out to every matching node.
        /// inSelectTags must not be null when inNodeID is null or empty, since its Length is read.
        /// </summary>
        public static void UpdateDefineUp(
            string                      inNodeID,
            string[]                    inSelectTags,
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            DefineUpTypeCode            inDefineUpType
        )
        {
            if(string.IsNullOrEmpty(inNodeID)) {
                if(inSelectTags.Length == 0) {
                    doUpdateDefineUp(string.Empty, inUCSDBTransactionOwner, inDefineUpType);
                } else {
                    doUpdateDefineUp_Tags(inSelectTags, inUCSDBTransactionOwner, inDefineUpType);
                }
            } else {
                doUpdateDefineUp(inNodeID, inUCSDBTransactionOwner, inDefineUpType);
            }
        }

        /// <summary>
        /// Bumps the counter separately in each node's own A99T row, inside the caller's
        /// transaction.
        /// </summary>
        private static void doUpdateDefineUp_Tags(
            string[]                    inSelectTags,
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            DefineUpTypeCode            inDefineUpType
        )
        {
            TBLNode[]       aTBLNodes;
            string          aSelect;

            // TABLOCKX takes an exclusive lock on A01T for the read. The filter keeps only rows
            // whose A01802 compares greater than the current time, formatted with milliseconds as
            // a quoted string.
            aSelect = string.Format("Select * From A01T with (TABLOCKX) Where A01802 > '{0}'",
                UTCDateTime.NowDateTime.SaveDateTimeWithMillisec
            );
            aTBLNodes = TBLNode.GetTBLNodes(aSelect, inUCSDBTransactionOwner);
            foreach(TBLNode tTBLNode in aTBLNodes) {
                // Nodes loaded here that fail the tag match are skipped and get no A99T change.
                if(tTBLNode.MatchSelectTag(inSelectTags)) {
                    doUpdateDefineUp(tTBLNode.NodeID, inUCSDBTransactionOwner, inDefineUpType);
                }
            }
        }

        /// <summary>
        /// Read-modify-write of one counter. A missing row is created with that counter at 1, and
        /// an existing row has it raised by one, e.g. ErrorExcept 3 becomes 4.
        /// </summary>
        private static void doUpdateDefineUp(
            string                      inNodeID,
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            DefineUpTypeCode            inDefineUpType
        )
        {
            string          aSelect;
            TBLDefineUp[]  aTBLDefineUps;
            TBLDefineUp    aTBLDefineUp;

            // TABLOCKX makes the read exclusive on A99T, so no other transaction can read or
            // insert the same node between this read and the following Insert or Update.
            aSelect = string.Format("Select * From A99T with (TABLOCKX) Where A99000 = {0}",
                DBControl.SetDBString(inNodeID)
            );
            aTBLDefineUps = TBLDefineUp.GetTBLDefineUps(aSelect, inUCSDBTransactionOwner);
            // No row yet: a fresh record starts from ClearRecord with counters at 0 and update
            // count 0, then gets the one increment.
            if(aTBLDefineUps.Length == 0) {
                aTBLDefineUp = new TBLDefineUp();
                aTBLDefineUp.NodeID = inNodeID;
                doSetDefineID(aTBLDefineUp, inDefineUpType);
                aTBLDefineUp.Insert(inUCSDBTransactionOwner);
            } else {
                // Only the first row returned is changed.
                aTBLDefineUp = aTBLDefineUps[0];
                doSetDefineID(aTBLDefineUp, inDefineUpType);
                // Update uses the update count just read as its expected value, so this succeeds
                // unless the row changed after the read.
                aTBLDefineUp.Update(inUCSDBTransactionOwner);
            }
        }

        /// <summary>
        /// Mutates only the in-memory counter; nothing is written until Insert or Update runs.
        /// </summary>
        private static void doSetDefineID(
            TBLDefineUp                 inTBLDefineUp,
            DefineUpTypeCode            inDefineUpType
        )
        {
            if(inDefineUpType == DefineUpTypeCode.ErrorCondition) {
                inTBLDefineUp.DefineNumber_ErrorCondition++;
            } else if(inDefineUpType == DefineUpTypeCode.ErrorExcept) {
                inTBLDefineUp.DefineNumber_ErrorExcept++;
            } else {
                inTBLDefineUp.DefineNumber_Endpoint++;
            }
        }
        #endregion

        #region レコードの取得

        /// <summary>
        /// Runs an arbitrary SELECT, which must return A99T columns because SetRecord reads them by
        /// name.
        /// </summary>
        public static TBLDefineUp[] GetTBLDefineUps(
            string                      inSelect,
            UCSDBConnectOwner    inUCSDBConnectOwner
        )
        {
            return doGetTBLDefineUps(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        public static TBLDefineUp[] GetTBLDefineUps(
            string                      inSelect,
            UCSDBConnectOwner    inUCSDBConnectOwner,
            int                         inCommandTimeout
        )
        {
            return doGetTBLDefineUps(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLDefineUp[] GetTBLDefineUps(
            string                      inSelect,
            UCSDBTransactionOwner    inUCSDBTransactionOwner
        )
        {
            return doGetTBLDefineUps(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        public static TBLDefineUp[] GetTBLDefineUps(
            string                      inSelect,
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            int                         inCommandTimeout
        )
        {
            return doGetTBLDefineUps(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Turns every row the reader returns into an instance, in reader order. No rows gives an
        /// empty array, never null.
        /// </summary>
        private static TBLDefineUp[] doGetTBLDefineUps(
            SqlCommand                  incmd
        )
        {
            List<TBLDefineUp>   tTBLContractList = new List<TBLDefineUp>();

            using (SqlDataReader tsqldr = incmd.ExecuteReader()) {
                while (tsqldr.Read()) {
                    TBLDefineUp tTBLDefineUp = new TBLDefineUp(tsqldr);
                    tTBLContractList.Add(tTBLDefineUp);
                }
            }
            return tTBLContractList.ToArray();
        }
        #endregion

        #region レコードの取得(Uniqueキー使用)
        /// <summary>
        /// Returns null when no row has this node ID.
        /// </summary>
        public static TBLDefineUp GetTBLDefineUp(
            UCSDBConnectOwner    inUCSDBConnectOwner,
            string                      inPrimaryKey
        )
        {
            return doGetTBLDefineUp(GetSQLCommand(string.Format(c_UniqueSelect,
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBConnectOwner));
        }

        public static TBLDefineUp GetTBLDefineUp(
            UCSDBConnectOwner    inUCSDBConnectOwner,
            string                      inPrimaryKey,
            int                         inCommandTimeout
        )
        {
            return doGetTBLDefineUp(GetSQLCommand(string.Format(c_UniqueSelect,
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLDefineUp GetTBLDefineUp(
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            string                      inPrimaryKey
        )
        {
            return doGetTBLDefineUp(GetSQLCommand(string.Format(c_UniqueSelect,
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner));
        }

        public static TBLDefineUp GetTBLDefineUp(
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            string                      inPrimaryKey,
            int                         inCommandTimeout
        )
        {
            return doGetTBLDefineUp(GetSQLCommand(string.Format(c_UniqueSelect,
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Lock variants exist only for a transaction owner, since the UPDLOCK has to last until
        /// that transaction ends.
        /// </summary>
        public static TBLDefineUp GetTBLDefineUpWithLock(
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            string                      inPrimaryKey
        )
        {
            return doGetTBLDefineUp(GetSQLCommand(string.Format(c_UniqueSelectLock,
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner));
        }

        public static TBLDefineUp GetTBLDefineUpWithLock(
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            string                      inPrimaryKey,
            int                         inCommandTimeout
        )
        {
            return doGetTBLDefineUp(GetSQLCommand(string.Format(c_UniqueSelectLock,
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Returns null for an empty result; when several rows come back only the first is used.
        /// </summary>
        private static TBLDefineUp doGetTBLDefineUp(
            SqlCommand                  incmd
        )
        {
            using (SqlDataReader tsqldr = incmd.ExecuteReader()) {
                if(!tsqldr.HasRows)     return null;
                if(!tsqldr.Read())      return null;
                return new TBLDefineUp(tsqldr);
            }
        }
        #endregion
        #endregion


        #region Table IO
        #region レコードの追加
        /// <summary>
        /// Uses the inherited CommandTimeout.
        /// </summary>
        public void Insert(
            UCSDBTransactionOwner    inUCSDBTransactionOwner
        )
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        /// <summary>
        /// Throws SQLNonQueryException unless exactly one row was inserted.
        /// </summary>
        public void Insert(
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            int                         inCommandTimeout
        )
        {
            int     aUpCount;

            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout)) {
                aUpCount = cmd.ExecuteNonQuery();
                if(aUpCount != 1) {
                    throw new SQLNonQueryException("Insert Error : UpCount="+aUpCount.ToString());
                }
            }
        }

        /// <summary>
        /// Side effect: sets CreateTime to now and copies the same moment into UpdateTime before
        /// building the SQL. The update count is written as it stands, which is 0 for a record made
        /// by the default constructor.
        /// </summary>
        private string InsertSQL()
        {
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;

            // Information serializes the three counters into column A99101.
            return "insert into A99T (A99000,A99101,A99901,A99902,A99903) values (" +
                DBTableSQLBase.SetDBString(m_NodeID) +
                "," +
                DBTableSQLBase.SetDBString(Information) +
                "," +
                DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
                "," +
                DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
                "," +
                DBTableSQLBase.SetDBInt(m_UpdateCount) +
                ")";
        }
        #endregion

        #region レコードの更新
        /// <summary>
        /// Expects the database to hold the update count this instance last saw.
        /// </summary>
        public void Update(
            UCSDBTransactionOwner    inUCSDBTransactionOwner
        )
        {
            Update(inUCSDBTransactionOwner, m_UpdateCount);
        }

        public void Update(
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            int                         inUpCount
        )
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// UpdateSQL raises m_UpdateCount and resets m_UpdateTime before the command runs, so both
        /// are saved first. They are restored if the row count is not exactly one or the command
        /// throws, so the instance matches the database again.
        /// </summary>
        public void Update(
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            int                         inUpCount,
            int                         inCommandTimeout
        )
        {
            int                 aUpCount;
            int                 aSaveUpCount;
            UTCDateTime         aSaveUpdateTime;
            aSaveUpCount = m_UpdateCount;
            aSaveUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout)) {
                    aUpCount = cmd.ExecuteNonQuery();
                    // Zero rows means no row had this node ID with the expected count. Example:
                    // this instance read count 4, another writer moved it to 5, so WHERE A99903 =
                    // 4 matches nothing.
                    if(aUpCount != 1) {
                        m_UpdateCount = aSaveUpCount;
                        m_UpdateTime = aSaveUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount="+aUpCount.ToString());
                    }
                }
            } catch {
                m_UpdateCount = aSaveUpCount;
                m_UpdateTime = aSaveUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// The new count is the instance's count plus one, while the WHERE clause uses inUpCount.
        /// With the default Update both start from the same value, e.g. WHERE A99903 = 4 and SET
        /// A99903 = 5.
        /// </summary>
        private string UpdateSQL(
            int                         inUpCount
        )
        {
            m_UpdateCount = m_UpdateCount + 1;
            m_UpdateTime = UTCDateTime.NowDateTime;

            // CreateTime is written back unchanged.
            return "UPDATE A99T SET A99101=" +
                DBTableSQLBase.SetDBString(Information) +
                ",A99901=" +
                DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
                ",A99902=" +
                DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
                ",A99903=" +
                DBTableSQLBase.SetDBInt(m_UpdateCount) +
                " WHERE A99000 = " + DBTableSQLBase.SetDBString(m_NodeID) +
                " and   A99903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }
        #endregion

        #region レコードの削除

        /// <summary>
        /// Like Update, it matches on the update count; a stale instance deletes nothing and
        /// throws.
        /// </summary>
        public void Delete(
            UCSDBTransactionOwner    inUCSDBTransactionOwner
        )
        {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }

        public void Delete(
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            int                         inUpCount
        )
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        public void Delete(
            UCSDBTransactionOwner    inUCSDBTransactionOwner,
            int                         inUpCount,
            int                         inCommandTimeout
        )
        {
            int	aUpCount;
            // The in-memory record is not changed by a delete.
            using (SqlCommand cmd = GetSQLCommand("Delete from A99T WHERE A99000 = " + DBTableSQLBase.SetDBString(m_NodeID) +
                " and A99903 = " + DBTableSQLBase.SetDBInt(inUpCount),
                inUCSDBTransactionOwner, inCommandTimeout)) {
                aUpCount = cmd.ExecuteNonQuery();
                if(aUpCount != 1) {
                    throw new SQLNonQueryException("Delete Error : UpCount="+aUpCount.ToString());
                }
            }
        }
        #endregion

        #endregion


        #region クラスのコンストラクタ
        #region EncodeString 対応
        /// <summary>
        /// Restores every stored field from a string produced by the EncodeString getter.
        /// </summary>
        public TBLDefineUp(
            string                      inEncodeString
        )
        {
            EncodeString = inEncodeString;
        }
        #endregion

        #region 未定義 の場合
        /// <summary>
        /// Gives an empty node ID, counters at 0, initial times and update count 0, which is what a
        /// first Insert writes.
        /// </summary>
        public TBLDefineUp()
        {
            ClearRecord();
        }
        #endregion

        #region SqlDataReader から設定 の場合
        public TBLDefineUp(
            SqlDataReader				inSqlReader
        )
        {
            SetRecord(inSqlReader);
        }
        #endregion
        #endregion


        #region プライベート関数
        #region レコードを初期化

        /// <summary>
        /// m_DefineNumber_Endpoint is not assigned here, so it keeps the int default of 0 on a new
        /// instance.
        /// </summary>
        private void ClearRecord()
        {
            m_NodeID = string.Empty;
            m_DefineNumber_ErrorCondition = 0;
            m_DefineNumber_ErrorExcept = 0;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
        }
        #endregion

        #region SqlDataReader からレコードを設定

        /// <summary>
        /// Assigning Information also parses the three counters out of A99101.
        /// </summary>
        private void SetRecord(
            SqlDataReader						inSqlReader
        )
        {
            m_NodeID = 							DBSQLControl.GetDBString(inSqlReader["A99000"]);
            Information = 						DBSQLControl.GetDBString(inSqlReader["A99101"]);
            m_CreateTime =						DBSQLControl.GetDBUTCDateTime(inSqlReader["A99901"]);
            m_UpdateTime =						DBSQLControl.GetDBUTCDateTime(inSqlReader["A99902"]);
            m_UpdateCount =						DBSQLControl.GetDBInt(inSqlReader["A99903"]);
        }
        #endregion
        #endregion


        #region プロパティ
        /// <summary>
        /// EncodeString の取得と設定
        /// </summary>
        public string EncodeString
        {
            // Five items in fixed order: node ID, encoded counters, create time, update time,
            // update count. The setter reads them back by the same positions.
            get
            {
                BSTRX	aBSTRX;

                aBSTRX = new BSTRX(5);
                aBSTRX[0] = m_NodeID;
                aBSTRX[1] = Information;
                aBSTRX[2] = m_CreateTime.SaveDateTimeWithMillisec;
                aBSTRX[3] = m_UpdateTime.SaveDateTimeWithMillisec;
                aBSTRX[4] = m_UpdateCount.ToString();
                return aBSTRX.Base64Extension;
            }
            set
            {
                BSTRX	aBSTRX;

                // int.Parse throws FormatException if the fifth item is not a whole number.
                aBSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                m_NodeID 							= aBSTRX[0];
                Information 					= aBSTRX[1];
                m_CreateTime 						= UTCDateTime.Parse(aBSTRX[2]);
                m_UpdateTime 						= UTCDateTime.Parse(aBSTRX[3]);
                m_UpdateCount 						= int.Parse(aBSTRX[4]);
            }
        }

        public string NodeID
        {
            // This is the key in the WHERE of Update and Delete, so changing it after a read
            // points them at another node's row.
            set
            {
                m_NodeID = value;
            }
            get
            {
                return m_NodeID;
            }
        }

        /// <summary>
        /// 生成日時
        /// </summary>
        public UTCDateTime CreateTime
        {
            // Set only by InsertSQL, SetRecord or EncodeString.
            get
            {
                return m_CreateTime;
            }
        }

        /// <summary>
        /// 更新日時
        /// </summary>
        public UTCDateTime UpdateTime
        {
            // Advanced by UpdateSQL and restored by Update if the write fails.
            get
            {
                return m_UpdateTime;
            }
        }

        /// <summary>
        /// 更新回数
        /// </summary>
        public int UpdateCount
        {
            // Serves as the optimistic concurrency value matched by Update and Delete.
            get
            {
                return m_UpdateCount;
            }
        }

        /// <summary>
        /// Packs the three counters into one encoded string for column A99101.
        /// </summary>
        private string Information
        {
            get
            {
                BSTRX	aBSTRX;

                aBSTRX = new BSTRX(3);
                aBSTRX[0] = m_DefineNumber_ErrorCondition.ToString();
                aBSTRX[1] = m_DefineNumber_ErrorExcept.ToString();
                aBSTRX[2] = m_DefineNumber_Endpoint.ToString();
                return aBSTRX.Base64Extension;
            }
            set
            {
                BSTRX	aBSTRX;

                aBSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                m_DefineNumber_ErrorCondition = int.Parse(aBSTRX[0]);
                m_DefineNumber_ErrorExcept = int.Parse(aBSTRX[1]);
                // Strings with only two items leave the endpoint counter at 0 instead of reading a
                // third item.
                if(aBSTRX.Items.Length < 3) {
                    m_DefineNumber_Endpoint = 0;
                } else {
                    m_DefineNumber_Endpoint = int.Parse(aBSTRX[2]);
                }
            }
        }

        /// <summary>
        /// 定義数(異常条件)
        /// </summary>
        public int DefineNumber_ErrorCondition
        {
            // Changes through this setter are written only by a later Insert or Update.
            get
            {
                return m_DefineNumber_ErrorCondition;
            }
            set
            {
                m_DefineNumber_ErrorCondition = value;
            }
        }

        /// <summary>
        /// 定義数(異常除外)
        /// </summary>
        public int DefineNumber_ErrorExcept
        {
            get
            {
                return m_DefineNumber_ErrorExcept;
            }
            set
            {
                m_DefineNumber_ErrorExcept = value;
            }
        }

        /// <summary>
        /// 定義数(終端装置)
        /// </summary>
        public int DefineNumber_Endpoint
        {
            get
            {
                return m_DefineNumber_Endpoint;
            }
            set
            {
                m_DefineNumber_Endpoint = value;
            }
        }
        #endregion
    }
}
