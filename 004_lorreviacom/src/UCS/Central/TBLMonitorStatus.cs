/*
 * Loads rows of table B01T as monitor-status objects and writes them back. The static readers
 * build a SqlCommand through GetSQLCommand, either on a connection or inside a transaction, with
 * the default or a given timeout. They pass each row to DB2Object, which picks a concrete subclass
 * from the type column B01102. Insert, Update and Delete build their SQL text with the
 * DBTableSQLBase helpers. Update and Delete only succeed when the stored B01903 count equals the
 * expected count, and Update restores its in-memory counter if the write fails. A subclass must
 * register a callback through SetCallBack before Insert or Update, because both SQL builders call
 * it first, and it must supply the two sort keys.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// TBLMonitorStatus(監視状態) の概要の説明です。
	/// </summary>
	public abstract class TBLMonitorStatus : TBLBaseOwner
	{
		/// <summary>
		/// Takes no arguments and returns nothing. InsertSQL and UpdateSQL invoke it before they
		/// read MonitorKey and MonitorData, so a subclass can refresh those fields here just before
		/// they are written.
		/// </summary>
		protected delegate void CallBackMethod();

		/// <summary>
		/// 監視タイプ (B01102 に保存される値、ConsoleInfoTypeCode と同じ値)
		/// </summary>
		public enum MonitorTypeCode
		{
			/// <summary>
			/// These values are stored as ints in B01102, and DB2Object chooses a subclass by them.
			/// Each member currently has a branch there, so a new member also needs a new branch,
			/// or reading its rows throws DBUserException.
			/// </summary>
			CPUBusy = 1000,
			DiskBusy = 1100,
			DiskSpace = 1110,
			PhysicalMemory = 1200,
			VirtualMemory = 1210,
			NTService = 1300,
			Process = 1400,
			Ping = 2000,
			Http = 2100,
			TCPPort = 2200,
			VMWatch_Amazon = 3000,
			VMWatch_Azure = 3100,
			AzureInstance = 3200,
			DBSpace = 5000,
			DBQuery = 5010,
			Custom = 9010
		}

		/// <summary>
		/// {0} receives the already quoted key produced by DBTableSQLBase.SetDBString.
		/// </summary>
		private const string c_UniqueSelect = "Select * From B01T Where B01000 = {0}";
		/// <summary>
		/// In SQL Server, UPDLOCK keeps an update lock on the row until the surrounding transaction
		/// ends. That is why only the transaction-based WithLock overloads use this text.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From B01T with (UPDLOCK) Where B01000 = {0}";

		/// <summary>
		/// Stays null until SetCallBack is called. InsertSQL and UpdateSQL invoke it without
		/// checking, so registering it first is a precondition of Insert and Update.
		/// </summary>
		private CallBackMethod m_GetMonitorKeyAndData;
		/// <summary>
		/// Primary key B01000. ClearRecord gives a new object a fresh GUID, and SetRecord copies it
		/// from the row. No setter exists, and UpdateSQL never changes it.
		/// </summary>
		private string m_MonitorStatusID;               //監視状態ID
		private string m_NodeID;                        //ノードID
		/// <summary>
		/// An empty string here stands for SQL NULL in B01801, both when writing
		/// (UpdateStringNodeInstanceID) and when filtering (GetSelectStringNodeInstanceID).
		/// </summary>
		private string m_NodeInstanceID;                //ノード配下インスタンスID
		private MonitorTypeCode m_MonitorType;          //監視タイプ
		private string m_MonitorKey;                    //監視キー
		private MonitorStatusTypeCode m_MonitorStatusType;      //監視状態種別
		private string m_MonitorData;                   //監視データ
		private UTCDateTime m_OccurredTime;             //発生日時（UTC）
		private UTCDateTime m_ErrorTime;                //エラー日時（UTC）
		private UTCDateTime m_StatusUpdateTime;         //ステータス変更日時（UTC）
		private UTCDateTime m_HeartBeatTime;            //死活確認日時（UTC）
		private UTCDateTime m_CreateTime;               //作成日時（UTC）
		private UTCDateTime m_UpdateTime;               //更新日時（UTC）
		/// <summary>
		/// Row version kept in B01903. UpdateSQL raises it by one on each update, and Update and
		/// Delete put the expected value into their WHERE clause.
		/// </summary>
		private int m_UpdateCount;                      //更新回数

		/// <summary>
		/// Subclass values written to B01702 and B01703 on every insert and update.
		/// </summary>
		protected abstract int GetSortKey2();
		protected abstract string GetSortKey3();

		/// <summary>
		/// SQLで検索したMonitorStatusを配列で返す
		/// </summary>
		/// <param name="inSelect">Select文</param>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		/// <returns>TBLMonitorStatus配列</returns>
		public static TBLMonitorStatus[] GetTBLMonitorStatuses(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// The four overloads differ only in how GetSQLCommand binds the command. inSelect runs
			// unchanged, so it must return every column SetRecord reads.
			return doGetTBLMonitorStatuses(GetSQLCommand(inSelect, inUCSDBConnectOwner));
		}

		/// <summary>
		/// SQLで検索したMonitorStatusを配列で返す
		/// </summary>
		/// <param name="inSelect">Select文</param>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		/// <returns>TBLMonitorStatus配列</returns>
		public static TBLMonitorStatus[] GetTBLMonitorStatuses(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			return doGetTBLMonitorStatuses(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
		}

		/// <summary>
		/// SQLで検索したMonitorStatusを配列で返す
		/// </summary>
		/// <param name="inSelect">Select文</param>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <returns>TBLMonitorStatus配列</returns>
		public static TBLMonitorStatus[] GetTBLMonitorStatuses(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			return doGetTBLMonitorStatuses(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
		}

		/// <summary>
		/// SQLで検索したMonitorStatusを配列で返す
		/// </summary>
		/// <param name="inSelect">Select文</param>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		/// <returns>TBLMonitorStatus配列</returns>
		public static TBLMonitorStatus[] GetTBLMonitorStatuses(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			return doGetTBLMonitorStatuses(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// 監視状態を配列で返す
		/// </summary>
		/// <param name="incmd">SqlCommand</param>
		/// <returns>TBLMonitorStatus配列</returns>
		private static TBLMonitorStatus[] doGetTBLMonitorStatuses(SqlCommand incmd)
		{
			// An empty result gives an empty array, never null.
			List<TBLMonitorStatus> alist = new List<TBLMonitorStatus>();
			using (SqlDataReader reader = incmd.ExecuteReader())
			{
				while (reader.Read())
				{
					// An unknown B01102 value throws inside this loop, so no partial list is
					// returned.
					TBLMonitorStatus newrecord = DB2Object(reader);
					alist.Add(newrecord);
				}
			}
			return alist.ToArray();
		}

		/// <summary>
		/// DBのレコードを Object(監視状態) に変換する
		/// </summary>
		/// <param name="inSqlReader">SqlDataReader</param>
		/// <returns>Object(監視状態)</returns>
		private static TBLMonitorStatus DB2Object(SqlDataReader inSqlReader)
		{
			// A stored int with no enum member still casts without error and falls through to the
			// final throw. For example, 1300 selects TBLMonitorStatus_NTService, while 1301 raises
			// DBUserException.
			MonitorTypeCode tyep = (MonitorTypeCode)DBSQLControl.GetDBInt(inSqlReader["B01102"]);
			if (tyep == MonitorTypeCode.Ping) { return new TBLMonitorStatus_Ping(inSqlReader); }
			else if (tyep == MonitorTypeCode.Http) { return new TBLMonitorStatus_Http(inSqlReader); }
			else if (tyep == MonitorTypeCode.TCPPort) { return new TBLMonitorStatus_TCPPort(inSqlReader); }
			else if (tyep == MonitorTypeCode.AzureInstance) { return new TBLMonitorStatus_AzureInstance(inSqlReader); }
			else if (tyep == MonitorTypeCode.VMWatch_Azure) { return new TBLMonitorStatus_VMWatch_Azure(inSqlReader); }
			else if (tyep == MonitorTypeCode.VMWatch_Amazon) { return new TBLMonitorStatus_VMWatch_Amazon(inSqlReader); }
			else if (tyep == MonitorTypeCode.NTService) { return new TBLMonitorStatus_NTService(inSqlReader); }
			else if (tyep == MonitorTypeCode.Process) { return new TBLMonitorStatus_Process(inSqlReader); }
			else if (tyep == MonitorTypeCode.CPUBusy) { return new TBLMonitorStatus_CPUBusy(inSqlReader); }
			else if (tyep == MonitorTypeCode.PhysicalMemory) { return new TBLMonitorStatus_PhysicalMemory(inSqlReader); }
			else if (tyep == MonitorTypeCode.VirtualMemory) { return new TBLMonitorStatus_VirtualMemory(inSqlReader); }
			else if (tyep == MonitorTypeCode.DiskBusy) { return new TBLMonitorStatus_DiskBusy(inSqlReader); }
			else if (tyep == MonitorTypeCode.DiskSpace) { return new TBLMonitorStatus_DiskSpace(inSqlReader); }
			else if (tyep == MonitorTypeCode.DBSpace) { return new TBLMonitorStatus_DBSpace(inSqlReader); }
			else if (tyep == MonitorTypeCode.DBQuery) { return new TBLMonitorStatus_DBQuery(inSqlReader); }
			else if (tyep == MonitorTypeCode.Custom) { return new TBLMonitorStatus_Custom(inSqlReader); }
			else throw new DBUserException("TBLMonitorStatus MonitorType Error");
		}

		/// <summary>
		/// Objectを取得する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		/// <param name="inPrimaryKey">PrimaryKey</param>
		/// <returns>TBLMonitorStatus(監視状態) Object</returns>
		public static TBLMonitorStatus GetTBLMonitorStatus(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
		{
			// The key is quoted by SetDBString before it is formatted into c_UniqueSelect.
			return doGetTBLMonitorStatus(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
		}

		/// <summary>
		/// Objectを取得する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		/// <param name="inPrimaryKey">PrimaryKey</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		/// <returns>TBLMonitorStatus(監視状態) Object</returns>
		public static TBLMonitorStatus GetTBLMonitorStatus(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLMonitorStatus(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
		}

		/// <summary>
		/// Objectを取得する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">PrimaryKey</param>
		/// <returns>TBLMonitorStatus(監視状態) Object</returns>
		public static TBLMonitorStatus GetTBLMonitorStatus(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLMonitorStatus(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		/// <summary>
		/// Objectを取得する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">PrimaryKey</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		/// <returns>TBLMonitorStatus(監視状態) Object</returns>
		public static TBLMonitorStatus GetTBLMonitorStatus(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLMonitorStatus(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Objectを取得する（レコードをLockする）
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">PrimaryKey</param>
		/// <returns>TBLMonitorStatus(監視状態) Object</returns>
		public static TBLMonitorStatus GetTBLMonitorStatusWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			// Only a transaction owner is accepted, because the UPDLOCK in c_UniqueSelectLock
			// lasts only as long as that transaction.
			return doGetTBLMonitorStatus(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		/// <summary>
		/// Objectを取得する（レコードをLockする）
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">PrimaryKey</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		/// <returns>TBLMonitorStatus(監視状態) Object</returns>
		public static TBLMonitorStatus GetTBLMonitorStatusWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLMonitorStatus(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Objectを取得する
		/// </summary>
		/// <param name="incmd">SqlCommand</param>
		/// <returns>TBLMonitorStatus(監視状態) Object</returns>
		private static TBLMonitorStatus doGetTBLMonitorStatus(SqlCommand incmd)
		{
			// Reads at most one row. If the key matches no row, the method returns null rather
			// than throwing.
			using (SqlDataReader reader = incmd.ExecuteReader())
			{
				// HasRows lets an empty result return null before Read is tried.
				if (!reader.HasRows) { return null; }
				if (!reader.Read()) { return null; }

				return DB2Object(reader);
			}
		}

		/// <summary>
		/// 自分をInsertする
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// CommandTimeout is the default timeout inherited from the base class.
			Insert(inUCSDBConnectOwner, CommandTimeout);
		}

		/// <summary>
		/// 自分をInsertする
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			// InsertSQL runs the callback and stamps CreateTime and UpdateTime while the SQL text
			// is built. Those in-memory changes remain even if the insert then fails.
			using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
			{
				int upcount = cmd.ExecuteNonQuery();
				// Any affected-row count other than exactly one raises SQLNonQueryException
				// carrying that count.
				if (upcount == 1) { return; }
				throw new SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString());
			}
		}

		/// <summary>
		/// 自分をInsertする
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Insert(inUCSDBTransactionOwner, CommandTimeout);
		}

		/// <summary>
		/// 自分をInsertする
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upcount = cmd.ExecuteNonQuery();
				if (upcount == 1) { return; }
				throw new SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString());
			}
		}

		/// <summary>
		/// 自分をUpdateする
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		/// <param name="inUpCount">UpdateCount</param>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
		{
			Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// 自分をUpdateする
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		/// <param name="inUpCount">UpdateCount</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
			// UpdateSQL raises m_UpdateCount before the command runs. The snapshot lets a failed
			// update put the counter back, so a retry sends the same expected count.
			int wsave_UpdateCount = m_UpdateCount;
			UTCDateTime wsave_CreateTime = new UTCDateTime(m_CreateTime.DateTime);

			try
			{
				// UpdateSQL(inUpCount) writes the raised count and matches the row on inUpCount.
				// For example, a record loaded with count 4 sends SET B01903=5 WHERE B01903=4. If
				// another writer has already moved the row to 5, no row matches.
				using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
				{
					int upcount = cmd.ExecuteNonQuery();
					// Zero rows means the row is gone or its count no longer equals inUpCount.
					if (upcount != 1)
					{
						m_UpdateCount = wsave_UpdateCount;
						m_CreateTime = wsave_CreateTime;
						throw new SQLNonQueryException("Update Error : UpCount=" + upcount.ToString());
					}
				}
			}
			catch
			{
				// Also catches failures from ExecuteNonQuery itself, and the SQLNonQueryException
				// thrown above. Restoring twice in that case gives the same values.
				m_UpdateCount = wsave_UpdateCount;
				m_CreateTime = wsave_CreateTime;
				throw;
			}
		}

		/// <summary>
		/// 自分をUpdateする
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Passes the in-memory count, so the update succeeds only if the row is unchanged
			// since this object last loaded or wrote it.
			Update(inUCSDBConnectOwner, m_UpdateCount);
		}

		/// <summary>
		/// 自分をUpdateする
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">UpdateCount</param>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// 自分をUpdateする
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">UpdateCount</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// Same snapshot and restore as the connection overload, done inside the caller's
			// transaction.
			int wsave_UpdateCount = m_UpdateCount;
			UTCDateTime wsave_CreateTime = new UTCDateTime(m_CreateTime.DateTime);

			try
			{
				using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
				{
					int upcount = cmd.ExecuteNonQuery();
					if (upcount != 1)
					{
						m_UpdateCount = wsave_UpdateCount;
						m_CreateTime = wsave_CreateTime;

						throw new SQLNonQueryException("Update Error : UpCount=" + upcount.ToString());
					}
				}
			}
			catch
			{
				m_UpdateCount = wsave_UpdateCount;
				m_CreateTime = wsave_CreateTime;
				throw;
			}
		}

		/// <summary>
		/// 自分をUpdateする
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Expects the stored count to equal the in-memory count, the same as the connection
			// overload.
			Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
		}

		/// <summary>
		/// 自分をDeleteする
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		/// <param name="inUpCount">UpdateCount</param>
		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
		{
			Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// 自分をDeleteする
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		/// <param name="inUpCount">UpdateCount</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
			// Deletes only while B01903 still equals inUpCount. The local counter is not changed,
			// and zero matching rows raise SQLNonQueryException.
			using (SqlCommand cmd = GetSQLCommand("Delete from B01T WHERE B01000 = " + DBTableSQLBase.SetDBString(m_MonitorStatusID) + " and B01903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
			{
				int upcount = cmd.ExecuteNonQuery();
				if (upcount == 1) { return; }
				throw new SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString());
			}
		}

		/// <summary>
		/// 自分をDeleteする
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Uses the in-memory count as the expected row version.
			Delete(inUCSDBConnectOwner, m_UpdateCount);
		}

		/// <summary>
		/// 自分をDeleteする
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">UpdateCount</param>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// 自分をDeleteする
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">UpdateCount</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// Same check as the connection overload, run inside the caller's transaction.
			using (SqlCommand cmd = GetSQLCommand("Delete from B01T WHERE B01000 = " + DBTableSQLBase.SetDBString(m_MonitorStatusID) + " and B01903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upcount = cmd.ExecuteNonQuery();
				if (upcount == 1) { return; }
				throw new SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString());
			}
		}

		/// <summary>
		/// 自分をDeleteする
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Delete(inUCSDBTransactionOwner, m_UpdateCount);
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="inNodeID">ノードID</param>
		/// <param name="inNodeInstanceID">ノード配下インスタンスID</param>
		/// <param name="inMonitorType">監視タイプ</param>
		public TBLMonitorStatus(string inNodeID, string inNodeInstanceID, MonitorTypeCode inMonitorType)
		{
			// Gives a new record a fresh GUID, an empty key and empty data, Unknown status, the
			// initial time in every time field, and count 0.
			ClearRecord(inNodeID, inNodeInstanceID, inMonitorType);
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="inSqlReader">SqlDataReader</param>
		public TBLMonitorStatus(SqlDataReader inSqlReader)
		{
			// The reader must be positioned on a row. DB2Object passes it to each subclass
			// constructor, which then reaches this one.
			SetRecord(inSqlReader);
		}

		/// <summary>
		/// Insert SQL
		/// </summary>
		/// <returns>SQL文</returns>
		private string InsertSQL()
		{
			// Runs first, so MonitorKey and MonitorData hold their latest values when the
			// statement text is built.
			m_GetMonitorKeyAndData();

			// Creation and update times share the same instant on insert.
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime.DateTime = m_CreateTime.DateTime;

			// The column list and the values must stay in the same order. B01801 comes last and
			// receives an unquoted NULL when the instance ID is empty. m_UpdateCount is inserted
			// as it stands, which is 0 for a record made by ClearRecord.
			return
				"insert into B01T ("
					+ "B01000,B01101,B01102,B01103,B01201,B01210,"
					+ "B01301,B01311,B01321,B01331,"
					+ "B01702,B01703,B01901,B01902,B01903,B01801"
				+ ") values ("
					+ DBTableSQLBase.SetDBString(m_MonitorStatusID) + ","
					+ DBTableSQLBase.SetDBString(m_NodeID) + ","
					+ ((int)m_MonitorType).ToString() + ","
					+ DBTableSQLBase.SetDBString(m_MonitorKey) + ","
					+ ((int)m_MonitorStatusType).ToString() + ","
					+ DBTableSQLBase.SetDBString(m_MonitorData) + ","

					+ DBTableSQLBase.SetDBUTCDateTime(m_OccurredTime) + ","
					+ DBTableSQLBase.SetDBUTCDateTime(m_ErrorTime) + ","
					+ DBTableSQLBase.SetDBUTCDateTime(m_StatusUpdateTime) + ","
					+ DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTime) + ","

					+ DBTableSQLBase.SetDBInt(GetSortKey2()) + ","
					+ DBTableSQLBase.SetDBString(GetSortKey3()) + ","
					+ DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ","
					+ DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ","
					+ DBTableSQLBase.SetDBInt(m_UpdateCount) + ","
					+ UpdateStringNodeInstanceID
				+ ")";
		}

		/// <summary>
		///  Key文字列を、B01103用の16進数文字列に変換する。
		/// </summary>
		/// <param name="inKeys">Key文字列配列</param>
		public static string Keys2HexString(string[] inKeys)
		{
			// Each key is hex-encoded by ConvertMethod.String2HexString, and the pieces are joined
			// with "00". HexString2Keys splits the decoded text on '\0' to get the keys back. At
			// least one key is required, because inKeys[0] is read without a check.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// 0番目
			sb.Append(ConvertMethod.String2HexString(inKeys[0]));

			// 1番目以降
			for (int i = 1; i < inKeys.Length; i++)
			{
				// 00で文字列を連結
				sb.Append("00");
				// A key that itself holds '\0' would be split into extra pieces when read back by
				// HexString2Keys.
				sb.Append(ConvertMethod.String2HexString(inKeys[i]));
			}

			// A single key yields its hex text alone, with no "00" added.
			return sb.ToString();
		}

		/// <summary>
		/// B01103形式の16進数文字列を、文字列の配列に変換する。
		/// </summary>
		/// <param name="inHexString">16進数文字列</param>
		public static string[] HexString2Keys(string inHexString)
		{
			// Reverses Keys2HexString: the hex text is decoded, then split on NUL characters into
			// the separate keys.
			return ConvertMethod.HexString2String(inHexString).Split(new char[] { '\0' });
		}

		/// <summary>
		/// Update SQL
		/// </summary>
		/// <param name="inUpCount">UpdateCount</param>
		/// <returns>SQL文</returns>
		private string UpdateSQL(int inUpCount)
		{
			// The callback runs first. Then the counter is raised and the update time set before
			// the text is built, so SET writes the new count while WHERE checks inUpCount.
			m_GetMonitorKeyAndData();

			++m_UpdateCount;
			m_UpdateTime = UTCDateTime.NowDateTime;
			// B01000 is not in the SET list, so the key never changes. B01901 is rewritten with
			// the in-memory create time.
			return "UPDATE B01T SET "
					+ "B01101"
					+ "=" + DBTableSQLBase.SetDBString(m_NodeID) + ","
					+ "B01102"
					+ "=" + ((int)m_MonitorType).ToString() + ","
					+ "B01103"
					+ "=" + DBTableSQLBase.SetDBString(m_MonitorKey) + ","
					+ "B01201"
					+ "=" + ((int)m_MonitorStatusType).ToString() + ","
					+ "B01210"
					+ "=" + DBTableSQLBase.SetDBString(m_MonitorData) + ","
					+ "B01301"
					+ "=" + DBTableSQLBase.SetDBUTCDateTime(m_OccurredTime) + ","
					+ "B01311"
					+ "=" + DBTableSQLBase.SetDBUTCDateTime(m_ErrorTime) + ","
					+ "B01321"
					+ "=" + DBTableSQLBase.SetDBUTCDateTime(m_StatusUpdateTime) + ","
					+ "B01331"
					+ "=" + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTime) + ","
					+ "B01702"
					+ "=" + DBTableSQLBase.SetDBInt(GetSortKey2()) + ","
					+ "B01703"
					+ "=" + DBTableSQLBase.SetDBString(GetSortKey3()) + ","

					+ "B01901"
					+ "=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ","
					+ "B01902"
					+ "=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ","
					+ "B01903"
					+ "=" + DBTableSQLBase.SetDBInt(m_UpdateCount) + ","

					+ "B01801"
					+ "=" + UpdateStringNodeInstanceID
					+ " WHERE B01000 = " + DBTableSQLBase.SetDBString(m_MonitorStatusID)
					+ " and   B01903 = " + DBTableSQLBase.SetDBInt(inUpCount);
		}

		/// <summary>
		/// 監視状態クリア
		/// </summary>
		/// <param name="inNodeID">ノードID</param>
		/// <param name="inNodeInstanceID">ノード配下インスタンスID</param>
		/// <param name="inMonitorType">監視タイプ</param>
		private void ClearRecord(string inNodeID, string inNodeInstanceID, MonitorTypeCode inMonitorType)
		{
			// Each newly constructed record gets its own key from GUID.GetGUID.
			m_MonitorStatusID = GUID.GetGUID();
			m_NodeID = inNodeID;
			m_NodeInstanceID = inNodeInstanceID;
			m_MonitorType = inMonitorType;
			m_MonitorKey = string.Empty;
			// InitialDateTime in the time fields is the value the Edit* methods show as "not
			// occurred".
			m_MonitorStatusType = MonitorStatusTypeCode.Unknown;
			m_MonitorData = string.Empty;
			m_OccurredTime = UTCDateTime.InitialDateTime;
			m_ErrorTime = UTCDateTime.InitialDateTime;
			m_StatusUpdateTime = UTCDateTime.InitialDateTime;
			m_HeartBeatTime = UTCDateTime.InitialDateTime;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
		}

		/// <summary>
		/// SqlDataReaderからセット
		/// </summary>
		/// <param name="inSqlReader">SqlDataReader</param>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			// Every column named here must be in the select result, or the SqlDataReader indexer
			// throws IndexOutOfRangeException.
			m_MonitorStatusID = DBSQLControl.GetDBString(inSqlReader["B01000"]);
			m_NodeID = DBSQLControl.GetDBString(inSqlReader["B01101"]);
			m_NodeInstanceID = DBSQLControl.GetDBString(inSqlReader["B01801"]);
			m_MonitorType = (MonitorTypeCode)DBSQLControl.GetDBInt(inSqlReader["B01102"]);
			m_MonitorKey = DBSQLControl.GetDBString(inSqlReader["B01103"]);
			m_MonitorStatusType = (MonitorStatusTypeCode)DBSQLControl.GetDBInt(inSqlReader["B01201"]);
			m_MonitorData = DBSQLControl.GetDBString(inSqlReader["B01210"]);
			m_OccurredTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B01301"]);
			m_ErrorTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B01311"]);
			m_StatusUpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B01321"]);
			m_HeartBeatTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B01331"]);
			m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B01901"]);
			m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B01902"]);
			m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["B01903"]);
		}

		/// <summary>
		/// Must be called before any Insert or Update, since both SQL builders invoke the stored
		/// callback without a null check.
		/// </summary>
		protected void SetCallBack(CallBackMethod inGetMonitorKeyAndData)
		{
			m_GetMonitorKeyAndData = inGetMonitorKeyAndData;
		}

		/// <summary>
		/// 監視状態ID
		/// </summary>
		public string MonitorStatusID
		{
			get { return m_MonitorStatusID; }
		}

		/// <summary>
		/// ノードID
		/// </summary>
		public string NodeID
		{
			get { return m_NodeID; }
		}

		/// <summary>
		/// ノード配下インスタンスID
		/// </summary>
		public string NodeInstanceID
		{
			get { return m_NodeInstanceID; }
		}

		/// <summary>
		/// ノード配下インスタンスIDの取得用Where文字列
		/// </summary>
		public static string GetSelectStringNodeInstanceID(string inInstanceID)
		{
			// An empty ID becomes IS NULL, because "= NULL" never matches in SQL. This mirrors how
			// UpdateStringNodeInstanceID writes empty IDs.
			if (inInstanceID.Length == 0) return "B01801 is NULL";
			return "B01801 = " + DBTableSQLBase.SetDBString(inInstanceID);
		}

		/// <summary>
		/// ノード配下インスタンスIDの更新用文字列
		/// </summary>
		private string UpdateStringNodeInstanceID
		{
			get
			{
				// An empty ID is written as an unquoted NULL, matching the read-side filter.
				if (m_NodeInstanceID.Length == 0)
				{
					return "NULL";
				}
				else return DBTableSQLBase.SetDBString(m_NodeInstanceID);
			}
		}

		/// <summary>
		/// 監視タイプ
		/// </summary>
		public MonitorTypeCode MonitorType
		{
			get { return m_MonitorType; }
		}

		/// <summary>
		/// 監視キー
		/// </summary>
		protected string MonitorKey
		{
			// Only subclasses can set the key. The value is written to B01103 on the next Insert
			// or Update.
			get { return m_MonitorKey; }
			set { m_MonitorKey = value; }
		}

		/// <summary>
		/// 監視状態種
		/// </summary>
		public MonitorStatusTypeCode MonitorStatusType
		{
			get { return m_MonitorStatusType; }
			set { m_MonitorStatusType = value; }
		}

		/// <summary>
		/// 監視データ
		/// </summary>
		public string MonitorData
		{
			get { return m_MonitorData; }
			set { m_MonitorData = value; }
		}

		/// <summary>
		/// 発生日時（UTC）
		/// </summary>
		public UTCDateTime OccurredTime
		{
			get { return m_OccurredTime; }
			set { m_OccurredTime = value; }
		}

		public string EditOccurredTime()
		{
			// Compares with the InitialDateTime sentinel by value. An unset time gives the literal
			// text "not occurred", and any other time is shown in local display form.
			if (m_OccurredTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
			{
				return "not occurred";
			}
			else
			{
				return m_OccurredTime.ToDisplayLocalDateTime();
			}
		}

		/// <summary>
		/// エラー日時（UTC）
		/// </summary>
		public UTCDateTime ErrorTime
		{
			get { return m_ErrorTime; }
			set { m_ErrorTime = value; }
		}

		/// <summary>
		/// Uses the same sentinel rule as EditOccurredTime.
		/// </summary>
		public string EditErrorTime()
		{
			if (m_ErrorTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
			{
				return "not occurred";
			}
			else
			{
				return m_ErrorTime.ToDisplayLocalDateTime();
			}
		}

		/// <summary>
		/// ステータス変更日時（UTC）
		/// </summary>
		public UTCDateTime StatusUpdateTime
		{
			get { return m_StatusUpdateTime; }
			set { m_StatusUpdateTime = value; }
		}

		public string EditStatusUpdateTime()
		{
			// Uses the same sentinel rule as EditOccurredTime.
			if (m_StatusUpdateTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
			{
				return "not occurred";
			}
			else
			{
				return m_StatusUpdateTime.ToDisplayLocalDateTime();
			}
		}

		/// <summary>
		/// 死活確認日時（UTC）
		/// </summary>
		public UTCDateTime HeartBeatTime
		{
			get { return m_HeartBeatTime; }
			set { m_HeartBeatTime = value; }
		}

		public string EditHeartBeatTime()
		{
			// Uses the same sentinel rule as EditOccurredTime.
			if (m_HeartBeatTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
			{
				return "not occurred";
			}
			else
			{
				return m_HeartBeatTime.ToDisplayLocalDateTime();
			}
		}


		/// <summary>
		/// 作成日時（UTC）
		/// </summary>
		public UTCDateTime CreateTime
		{
			// Read-only. It changes only in ClearRecord, SetRecord and InsertSQL, and when Update
			// restores it after a failure.
			get { return m_CreateTime; }
		}

		/// <summary>
		/// 更新日時（UTC）
		/// </summary>
		public UTCDateTime UpdateTime
		{
			// Set by InsertSQL and UpdateSQL when their SQL text is built, so it changes even if
			// the write then fails.
			get { return m_UpdateTime; }
		}

		/// <summary>
		/// 更新回数
		/// </summary>
		public int UpdateCount
		{
			// This is the expected value the parameterless Update and Delete overloads send.
			get { return m_UpdateCount; }
		}

		/// <summary>
		/// ソートキー2
		/// </summary>
		public int GetJxx401()
		{
			// Returns the subclass value that is also written to B01702.
			return GetSortKey2();
		}

		/// <summary>
		/// ソートキー3
		/// </summary>
		public virtual string GetJxx403()
		{ return null; }

		/// <summary>
		/// ソートキー5
		/// </summary>
		public virtual string GetJxx405()
		{ return GetSortKey3(); }

		/// <summary>
		/// SQLで検索したMonitorStatusを配列で返す
		/// </summary>
		/// <param name="inSelect">Select文</param>
		/// <param name="inRowNumber">RowNumber</param>
		/// <param name="inOffset">Offset</param>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		/// <returns>TBLMonitorStatus Objectのリスト</returns>
		public static TBLMonitorStatus[] GetTBLMonitorStatusPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Uses the inherited default CommandTimeout.
			return GetTBLMonitorStatusPage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
		}

		/// <summary>
		/// SQLで検索したMonitorStatusを配列で返す
		/// </summary>
		/// <param name="inSelect">Select文</param>
		/// <param name="inRowNumber">RowNumber</param>
		/// <param name="inOffset">Offset</param>
		/// <param name="inUCSDBConnectOwner">DB接続オブジェクト</param>
		/// <param name="inCommandTimeout">SQLコマンドタイムアウト（秒）</param>
		/// <returns>TBLMonitorStatus Objectのリスト</returns>
		public static TBLMonitorStatus[] GetTBLMonitorStatusPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			List<TBLMonitorStatus> alist = new List<TBLMonitorStatus>();

			// PageControl.GetPageControlSelectString wraps inSelect using inRowNumber and
			// inOffset. The rows it yields must carry every column SetRecord reads.
			using (SqlCommand cmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
			{
				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					// The loop ends when Read returns false. This happens once NextResult finds no
					// further result set, or the current set has no row.
					while (reader.Read())
					{
						alist.Add(DB2Object(reader));
						// Each FETCH of the page script returns its own one-row result set, so after
						// reading a row the reader moves to the next result.
						reader.NextResult();
					}
				}
			}

			// Returns an empty array, not null, when the page has no rows.
			return alist.ToArray();
		}
	}
}
