/*
 * Maps rows of table Z41T to TBLMORelay objects and writes them back. Z41000 is the key, Z41101
 * the owner code, Z41201 the node ID, and Z41901 to Z41903 the create time, update time and update
 * count. The static Get methods run a SELECT over either a connection wrapper or a transaction
 * wrapper, and build each object through the SqlDataReader constructor, which calls SetRecord.
 * Insert, Update and Delete build SQL text from the current properties and require exactly one
 * affected row, otherwise throwing SQLNonQueryException. Update and Delete match the update count
 * as well as the key, so a row changed since it was read is left alone and the call throws.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// TBLMORelay
	/// </summary>
	public class TBLMORelay : TBLBaseCommon
	{
		//---------------------
		// SELECT
		//---------------------
		private const string			c_UniqueSelect = "Select * From Z41T Where Z41000 = {0}";
		/// <summary>
		/// Same key lookup with the UPDLOCK table hint. Inside a transaction, SQL Server holds the
		/// update lock on the matched row until that transaction ends, which is why only the
		/// transaction overloads below use it.
		/// </summary>
		private const string			c_UniqueSelectLock = "Select * From Z41T with (UPDLOCK) Where Z41000 = {0}";
		// GetTBLMORelay
		public static TBLMORelay[] GetTBLMORelays(string inSelect,UCSDBConnectCommon inUCSDBConnectCommon)
		{
			// Runs the caller's SQL text as given. Every column that SetRecord reads (Z41000,
			// Z41101, Z41201, Z41901, Z41902, Z41903) must be in the result set, or reading the
			// rows fails.
			return doGetTBLMORelays(GetSQLCommand(inSelect,inUCSDBConnectCommon));
		}
		public static TBLMORelay[] GetTBLMORelays(string inSelect,UCSDBConnectCommon inUCSDBConnectCommon,int inCommandTimeout)
		{
			return doGetTBLMORelays(GetSQLCommand(inSelect,inUCSDBConnectCommon,inCommandTimeout));
		}
		public static TBLMORelay[] GetTBLMORelays(string inSelect,UCSDBTransactionCommon inUCSDBTransactionCommon)
		{
			return doGetTBLMORelays(GetSQLCommand(inSelect,inUCSDBTransactionCommon));
		}
		public static TBLMORelay[] GetTBLMORelays(string inSelect,UCSDBTransactionCommon inUCSDBTransactionCommon,int inCommandTimeout)
		{
			return doGetTBLMORelays(GetSQLCommand(inSelect,inUCSDBTransactionCommon,inCommandTimeout));
		}
		/// <summary>
		/// Reads the whole result set, one object per row, and returns an array. No rows give an
		/// empty array, never null. The reader is disposed before returning.
		/// </summary>
		private static TBLMORelay[] doGetTBLMORelays(SqlCommand incmd)
		{
			List<TBLMORelay> x = new List<TBLMORelay>();
			using(SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				while(sqlReader.Read())
				{
					TBLMORelay lx = new TBLMORelay(sqlReader);
					x.Add(lx);
				}
			}
			return x.ToArray();
		}
		/// <summary>
		/// Looks up one row by key, passing the key through DBTableSQLBase.SetDBString into the {0}
		/// slot of c_UniqueSelect.
		/// </summary>
		public static TBLMORelay GetTBLMORelay(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey)
		{
			return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBConnectCommon));
		}
		public static TBLMORelay GetTBLMORelay(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey,int inCommandTimeout)
		{
			return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelect,DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBConnectCommon,inCommandTimeout));
		}
		public static TBLMORelay GetTBLMORelay(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
		{
			return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelect,DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBTransactionCommon));
		}
		public static TBLMORelay GetTBLMORelay(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey,int inCommandTimeout)
		{
			return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelect,DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBTransactionCommon,inCommandTimeout));
		}
		// GetTBLMORelayWithLock
		public static TBLMORelay GetTBLMORelayWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
		{
			return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBTransactionCommon));
		}
		public static TBLMORelay GetTBLMORelayWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey,int inCommandTimeout)
		{
			return doGetTBLMORelay(GetSQLCommand(string.Format(c_UniqueSelectLock,DBTableSQLBase.SetDBString(inPrimaryKey)),inUCSDBTransactionCommon,inCommandTimeout));
		}
		/// <summary>
		/// Builds an object only from the first row. It returns null when the result is empty, and
		/// ignores any further rows.
		/// </summary>
		private static TBLMORelay doGetTBLMORelay(SqlCommand incmd)
		{
			using(SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				if(! sqlReader.HasRows)
				{
					return null;
				}
				if(! sqlReader.Read())
				{
					return null;
				}
				return new TBLMORelay(sqlReader);
			}
		}
		//---------------------
		// INSERT/UPDATE/DELETE
		//---------------------
		// Insert
		public void Insert(UCSDBConnectCommon inUCSDBConnectCommon)
		{
			Insert(inUCSDBConnectCommon,CommandTimeout);
		}
		public void Insert(UCSDBConnectCommon inUCSDBConnectCommon,int inCommandTimeout)
		{
			// InsertSQL stamps CreateTime and UpdateTime while the command is being built, so
			// those properties change even when the insert then fails.
			using(SqlCommand cmd = GetSQLCommand(InsertSQL(),inUCSDBConnectCommon,inCommandTimeout))
			{
				int lx = cmd.ExecuteNonQuery();
				// Only exactly one inserted row counts as success. Any other count, such as 0,
				// throws with that count in the message.
				if( lx == 1)
				{
					return;
				}
				throw new SQLNonQueryException("Insert Error : UpCount=" + lx.ToString());
			}
		}
		public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon)
		{
			Insert(inUCSDBTransactionCommon,CommandTimeout);
		}
		public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon,int inCommandTimeout)
		{
			using(SqlCommand cmd = GetSQLCommand(InsertSQL(),inUCSDBTransactionCommon,inCommandTimeout))
			{
				int lx = cmd.ExecuteNonQuery();
				if( lx == 1)
				{
					return;
				}
				throw new SQLNonQueryException("Insert Error : UpCount=" + lx.ToString());
			}
		}
		// Update
		public void Update(UCSDBConnectCommon inUCSDBConnectCommon,int inUpCount)
		{
			Update(inUCSDBConnectCommon,inUpCount,CommandTimeout);
		}
		/// <summary>
		/// Optimistic update: inUpCount must equal the Z41903 value now in the row, normally the
		/// UpdateCount read with it. Example: a record read with UpdateCount 3 sends SET Z41903=4
		/// WHERE Z41903 = 3. If another writer already moved the row to 4, nothing matches, the
		/// call throws, and UpdateCount goes back to 3.
		/// </summary>
		public void Update(UCSDBConnectCommon inUCSDBConnectCommon,int inUpCount,int inCommandTimeout)
		{
			// Snapshot taken before UpdateSQL increments UpdateCount and replaces UpdateTime, so
			// both can be put back if the statement fails. The time is kept in a new UTCDateTime
			// built from the old DateTime value.
			int lx1 = UpdateCount;
			UTCDateTime lx2 = new UTCDateTime(UpdateTime.DateTime);
			try
			{
				using(SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount),inUCSDBConnectCommon,inCommandTimeout))
				{
					int cx1 = cmd.ExecuteNonQuery();
					// A count of 0 means the key or the update count no longer matches. The
					// properties are restored before throwing.
					if( cx1 != 1)
					{
						UpdateCount = lx1;
						UpdateTime = lx2;
						throw new SQLNonQueryException("Update Error : UpCount=" + cx1.ToString());
					}
				}
			}
			catch
			{
				// Also restores them when GetSQLCommand or ExecuteNonQuery throws, then rethrows
				// the same exception.
				UpdateCount = lx1;
				UpdateTime = lx2;
				throw;
			}
		}
		public void Update(UCSDBConnectCommon inUCSDBConnectCommon)
		{
			// Uses the in-memory UpdateCount as the expected row version, the usual case for a
			// record just read.
			Update(inUCSDBConnectCommon,UpdateCount);
		}
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon,int inUpCount)
		{
			Update(inUCSDBTransactionCommon,inUpCount,CommandTimeout);
		}
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon,int inUpCount,int inCommandTimeout)
		{
			int lx1 = UpdateCount;
			UTCDateTime lx2 = new UTCDateTime(UpdateTime.DateTime);
			try
			{
				using(SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount),inUCSDBTransactionCommon,inCommandTimeout))
				{
					int cx1 = cmd.ExecuteNonQuery();
					if( cx1 != 1)
					{
						UpdateCount = lx1;
						UpdateTime = lx2;
						throw new SQLNonQueryException("Update Error : UpCount=" + cx1.ToString());
					}
				}
			}
			catch
			{
				UpdateCount = lx1;
				UpdateTime = lx2;
				throw;
			}
		}
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon)
		{
			Update(inUCSDBTransactionCommon,UpdateCount,CommandTimeout);
		}
		// Delete
		public void Delete(UCSDBConnectCommon inUCSDBConnectCommon,int inUpCount)
		{
			Delete(inUCSDBConnectCommon,inUpCount,CommandTimeout);
		}
		/// <summary>
		/// Deletes only when both the key and the update count match. A row updated since it was
		/// read gives an affected count of 0, and the call throws.
		/// </summary>
		public void Delete(UCSDBConnectCommon inUCSDBConnectCommon,int inUpCount,int inCommandTimeout)
		{
			string lx = "Delete from Z41T where Z41000 = " + DBTableSQLBase.SetDBString(MOKeyword)
					    + " and Z41903 = " + DBTableSQLBase.SetDBInt(inUpCount);
			using(SqlCommand cmd = GetSQLCommand(lx,inUCSDBConnectCommon,inCommandTimeout))
			{
				int cx1 = cmd.ExecuteNonQuery();
				if( cx1 == 1)
				{
					return;
				}
				throw new SQLNonQueryException("Delete Error : UpCount=" + cx1.ToString());
			}
		}
		public void Delete(UCSDBConnectCommon inUCSDBConnectCommon)
		{
			Delete(inUCSDBConnectCommon,UpdateCount);
		}
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon,int inUpCount)
		{
			Delete(inUCSDBTransactionCommon,inUpCount,CommandTimeout);
		}
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon,int inUpCount,int inCommandTimeout)
		{
			string lx = "Delete from Z41T where Z41000 = " + DBTableSQLBase.SetDBString(MOKeyword)
					    + " and Z41903 = " + DBTableSQLBase.SetDBInt(inUpCount);
			using(SqlCommand cmd = GetSQLCommand(lx,inUCSDBTransactionCommon,inCommandTimeout))
			{
				int cx1 = cmd.ExecuteNonQuery();
				if( cx1 == 1)
				{
					return;
				}
				throw new SQLNonQueryException("Delete Error : UpCount=" + cx1.ToString());
			}
		}
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon)
		{
			Delete(inUCSDBTransactionCommon,UpdateCount);
		}
		//---------------------
		// コンストラクタ
		//---------------------
		public TBLMORelay()
		{
			// A new record starts with empty strings, InitialDateTime for both times and update
			// count 0. Insert writes these as they stand.
			ClearRecord();
		}
		public TBLMORelay(SqlDataReader inSqlReader)
		{
			// Fills every property from the reader's current row, so Read must already have
			// returned true.
			SetRecord(inSqlReader);
		}
		//---------------------
		// INSERT/UPDATE/DELETE SQL
		//---------------------
		// insert
		private string InsertSQL()
		{
			// Both times get the same current instant. UpdateTime keeps its object and only has
			// its DateTime set.
			CreateTime = UTCDateTime.NowDateTime;
			UpdateTime.DateTime = CreateTime.DateTime;
			// UpdateCount is inserted unchanged, so it is 0 for a record made with the default
			// constructor. Later Update and Delete calls match against that value.
			return "insert into Z41T (Z41000,Z41101,Z41201,Z41901,Z41902,Z41903) values (" + 
				DBTableSQLBase.SetDBString(MOKeyword) + "," + 
				DBTableSQLBase.SetDBString(OwnerCD) + "," + 
				DBTableSQLBase.SetDBString(NodeID) + "," + 
				DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," + 
				DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," + 
				DBTableSQLBase.SetDBInt(UpdateCount) + ")";
		}
		// update
		private string UpdateSQL(int inUpCount)
		{
			// The increment happens before the SQL is built. The SET clause therefore carries the
			// next version while the WHERE clause uses inUpCount. A failed Update restores both
			// values.
			UpdateCount = UpdateCount+1;
			UpdateTime = UTCDateTime.NowDateTime;
			// Z41000 appears only in the WHERE clause, so Update never changes the key. CreateTime
			// is written back with its current value.
			return "UPDATE Z41T SET Z41101=" + DBTableSQLBase.SetDBString(OwnerCD) + 
				",Z41201=" + DBTableSQLBase.SetDBString(NodeID) + 
				",Z41901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + 
				",Z41902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + 
				",Z41903=" + DBTableSQLBase.SetDBInt(UpdateCount) + " WHERE Z41000 = " + DBTableSQLBase.SetDBString(MOKeyword) + 
				" and   Z41903 = " + DBTableSQLBase.SetDBInt(inUpCount);
		}
		//---------------------
		// PROPERTY(フィールド操作)
		//---------------------
		// フィールドクリア
		private void ClearRecord()
		{
			MOKeyword = string.Empty;
			OwnerCD = string.Empty;
			NodeID = string.Empty;
			CreateTime = UTCDateTime.InitialDateTime;
			UpdateTime = UTCDateTime.InitialDateTime;
			UpdateCount = 0;
		}
		// フィールドセット
		// [SELECT INFORMATION_SCHEMA.Z41T]
		private void SetRecord(SqlDataReader inSqlReader)
		{
			MOKeyword = DBSQLControl.GetDBString(inSqlReader["Z41000"]);
			OwnerCD = DBSQLControl.GetDBString(inSqlReader["Z41101"]);
			NodeID = DBSQLControl.GetDBString(inSqlReader["Z41201"]);
			CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z41901"]);
			UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z41902"]);
			UpdateCount = DBSQLControl.GetDBInt(inSqlReader["Z41903"]);
		}
		
		#region フィールド
		// [Z41T.Z41000]変更リレーキーワード
		public string MOKeyword{get;set;}
		// [Code_OwnerCD][Z41T.Z41101]
		// 所有者:所有者コード
		private string m_OwnerID;
		/// <summary>
		/// Resolved from OwnerCD through Code_OwnerCD.GetID on first read and cached in m_OwnerID.
		/// A later change to OwnerCD leaves an already cached value as it is. A null result is
		/// looked up again on the next read.
		/// </summary>
		public string OwnerID
		{
			get
			{
				if(m_OwnerID == null)
				{
					m_OwnerID = Code_OwnerCD.GetID(OwnerCD);
				}
				return m_OwnerID;
			}
		}
		public string OwnerCD{get;set;}
		// [Z41T.Z41201]変更域:ノードID
		public string NodeID{get;set;}
		// [Z41T.Z41901]作成日時[NOUPDATE]
		public UTCDateTime CreateTime{get;private set;}
		// [Z41T.Z41902]更新日時
		public UTCDateTime UpdateTime{get;private set;}
		// [Z41T.Z41903]更新カウント[NOUPDATE]
		public int UpdateCount{get;private set;}
		#endregion
	}
}
