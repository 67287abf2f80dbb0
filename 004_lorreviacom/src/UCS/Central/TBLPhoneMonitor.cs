/*
 * Maps rows of table D99T to in-memory records and writes them back. The static getters build a
 * command through the inherited GetSQLCommand, either on a plain connection or inside a
 * transaction, and turn each result row into an object with SetRecord. Insert, Update and Delete
 * change exactly one row keyed by D99000. Update and Delete also require the stored update counter
 * D99903 to still equal an expected value. Any other affected-row count raises
 * SQLNonQueryException. Update raises the counter and refreshes UpdateTime in memory, and puts
 * both back if the write fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using lorrevia.com.Bridge;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	public class TBLPhoneMonitor : TBLBaseOwner
	{
		#region 抽出SQL文

		/// <summary>
		/// {0} receives the key already formatted by DBControl.SetDBString, so the constant adds no
		/// quoting of its own; every GetTBLPhoneMonitor overload uses it.
		/// </summary>
		private const string c_UniqueSelect = "Select * From D99T Where D99000 = {0}";
		/// <summary>
		/// Same lookup with SQL Server's UPDLOCK hint, which holds an update lock on the row until
		/// the enclosing transaction ends; this is why only the transaction overloads use it.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From D99T with (UPDLOCK) Where D99000 = {0}";

		/// <summary>
		/// inSelect is a complete query that runs as given. Every returned row must include all
		/// nine D99 columns that SetRecord reads by name, or the reader's indexer throws.
		/// </summary>
		public static TBLPhoneMonitor[] GetTBLPhoneMonitors(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			return doGetTBLPhoneMonitors(GetSQLCommand(inSelect, inUCSDBConnectOwner));
		}

		public static TBLPhoneMonitor[] GetTBLPhoneMonitors(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			return doGetTBLPhoneMonitors(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
		}

		public static TBLPhoneMonitor[] GetTBLPhoneMonitors(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			return doGetTBLPhoneMonitors(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
		}

		public static TBLPhoneMonitor[] GetTBLPhoneMonitors(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			return doGetTBLPhoneMonitors(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Builds one record per row in reader order and returns them as an array; a query with no
		/// rows gives an empty array, not null.
		/// </summary>
		private static TBLPhoneMonitor[] doGetTBLPhoneMonitors(SqlCommand incmd)
		{
			List<TBLPhoneMonitor> lis = new List<TBLPhoneMonitor>();
			using (SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				while (sqlReader.Read())
				{
					TBLPhoneMonitor rec = new TBLPhoneMonitor(sqlReader);
					lis.Add(rec);
				}
			}
			return lis.ToArray();
		}

		#endregion

		#region ユニーク・キー抽出

		public static TBLPhoneMonitor GetTBLPhoneMonitor(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
		{
			return doGetTBLPhoneMonitor(GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
		}

		public static TBLPhoneMonitor GetTBLPhoneMonitor(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneMonitor(GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
		}

		public static TBLPhoneMonitor GetTBLPhoneMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLPhoneMonitor(GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		public static TBLPhoneMonitor GetTBLPhoneMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneMonitor(GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		public static TBLPhoneMonitor GetTBLPhoneMonitorWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLPhoneMonitor(GetSQLCommand(string.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		public static TBLPhoneMonitor GetTBLPhoneMonitorWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneMonitor(GetSQLCommand(string.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Returns null when the key matches no row; if several rows came back, only the first
		/// would be turned into a record.
		/// </summary>
		private static TBLPhoneMonitor doGetTBLPhoneMonitor(SqlCommand incmd)
		{
			using (SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				if (!sqlReader.HasRows) return null;
				if (!sqlReader.Read()) return null;
				return new TBLPhoneMonitor(sqlReader);
			}
		}

		#endregion

		#region insert

		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Insert(inUCSDBTransactionOwner, CommandTimeout);
		}

		/// <summary>
		/// Anything other than exactly one inserted row raises SQLNonQueryException. InsertSQL
		/// stamps the times while the statement is being built, so those in-memory stamps change
		/// even if execution then fails.
		/// </summary>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			using (SqlCommand incmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upCnt = incmd.ExecuteNonQuery();
				if (upCnt == 1) return;
				throw new SQLNonQueryException("Insert Error : UpCount=" + upCnt);
			}
		}

		/*************/
		/* ＳＱＬ生成 */
		/*************/

		private string InsertSQL()
		{
			// Both stamps receive the same instant, so a freshly inserted row has CreateTime equal
			// to UpdateTime; UpdateCount is written as it stands, which is 0 after the default
			// constructor.
			CreateTime = UTCDateTime.NowDateTime;
			UpdateTime.DateTime = CreateTime.DateTime;

			string sql =
				"insert into D99T (" +
				"D99000,D99001,D99002,D99101,D99102,D99201,D99901,D99902,D99903" +
				") values (" +
				DBControl.SetDBString(PhoneIncidentID) + "," +
				DBControl.SetDBString(OwnerCD) + "," +
				DBControl.SetDBString(PhoneHistoryID) + "," +
				DBControl.SetDBInt(RetryCount) + "," +
				DBControl.SetDBUTCDateTime_Null(NextRunTime) + "," +
				DBControl.SetDBBool(CancelRequest) + "," +
				DBControl.SetDBUTCDateTime(CreateTime) + "," +
				DBControl.SetDBUTCDateTime(UpdateTime) + "," +
				DBControl.SetDBInt(UpdateCount) +
				")";
			return sql;
		}
		#endregion


		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
		}

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// Optimistic concurrency: inUpCount is the counter the caller expects in D99903. Example:
		/// a record read with UpdateCount 3 sends SET D99903=4 ... AND D99903=3. If another writer
		/// has already moved the row to 4, zero rows match, SQLNonQueryException is raised and
		/// UpdateCount goes back to 3.
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// The snapshot is taken before UpdateSQL runs, because UpdateSQL raises the counter
			// and replaces UpdateTime in memory; the new UTCDateTime keeps the old instant apart
			// from the object being replaced.
			int saveUpCount = UpdateCount;
			UTCDateTime saveDate = new UTCDateTime(UpdateTime.DateTime);
			try
			{
				using (SqlCommand incmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
				{
					int upCnt = incmd.ExecuteNonQuery();
					if (upCnt != 1)
					{
						UpdateCount = saveUpCount;
						UpdateTime = saveDate;
						throw new SQLNonQueryException("Update Error : UpCount=" + upCnt);
					}
				}
			}
			catch
			{
				// Any failure, including timeouts or connection errors, restores the in-memory
				// counter and timestamp before rethrowing, so the object still matches the stored
				// row.
				UpdateCount = saveUpCount;
				UpdateTime = saveDate;
				throw;
			}
		}

		/// <summary>
		/// Changes UpdateCount and UpdateTime as a side effect. The key D99000 appears only in the
		/// WHERE clause and is never changed by an update.
		/// </summary>
		private string UpdateSQL(int inUpCount)
		{
			UpdateCount += 1;
			UpdateTime = UTCDateTime.NowDateTime;

			string sql =
				"UPDATE D99T SET " +
				"D99001=" + DBControl.SetDBString(OwnerCD) +
				",D99002=" + DBControl.SetDBString(PhoneHistoryID) +
				",D99101=" + DBControl.SetDBInt(RetryCount) +
				",D99102=" + DBControl.SetDBUTCDateTime_Null(NextRunTime) +
				",D99201=" + DBControl.SetDBBool(CancelRequest) +
				",D99901=" + DBControl.SetDBUTCDateTime(CreateTime) +
				",D99902=" + DBControl.SetDBUTCDateTime(UpdateTime) +
				",D99903=" + DBControl.SetDBInt(UpdateCount) +
				" WHERE D99000 = " + DBControl.SetDBString(PhoneIncidentID) +
				" and   D99903 = " + DBControl.SetDBInt(inUpCount);
			return sql;
		}

		#region 削除
		/*************/
		/* ＳＱＬ生成 */
		/*************/

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Delete(inUCSDBTransactionOwner, UpdateCount);
		}

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// Uses the same counter check as Update. Delete(owner) passes the current UpdateCount, so
		/// a row changed elsewhere since it was read raises SQLNonQueryException instead of being
		/// deleted. No in-memory state changes here.
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			using (SqlCommand incmd = GetSQLCommand(
				"Delete from D99T where D99000 = " + DBControl.SetDBString(PhoneIncidentID) + " and D99903 = " + DBControl.SetDBInt(inUpCount),
				inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upCnt = incmd.ExecuteNonQuery();
				if (upCnt == 1) return;
				throw new SQLNonQueryException("Delete Error : UpCount=" + upCnt);
			}
		}

		#endregion

		#region 基本Class

		public TBLPhoneMonitor()
		{
			ClearRecord();
		}
		/// <summary>
		/// Copies the reader's current row, so the caller must already have advanced the reader
		/// with Read().
		/// </summary>
		public TBLPhoneMonitor(SqlDataReader inSqlReader)
		{
			SetRecord(inSqlReader);
		}
		/// <summary>
		/// Sets up a blank record. PhoneIncidentID starts empty and Insert writes it to D99000 as
		/// it is, so callers set it before inserting.
		/// </summary>
		private void ClearRecord()
		{
			//テーブルフィールドのクリア
			PhoneIncidentID = string.Empty;
			OwnerCD = string.Empty;
			PhoneHistoryID = string.Empty;
			RetryCount = 0;
			NextRunTime = UTCDateTime.InitialDateTime;
			CancelRequest = false;
			CreateTime = UTCDateTime.InitialDateTime;
			UpdateTime = UTCDateTime.InitialDateTime;
			UpdateCount = 0;
		}

		// データリードの単純な対応
		private void SetRecord(SqlDataReader inSqlReader)
		{
			PhoneIncidentID = DBControl.GetDBString(inSqlReader["D99000"]);
			OwnerCD = DBControl.GetDBString(inSqlReader["D99001"]);
			PhoneHistoryID = DBControl.GetDBString(inSqlReader["D99002"]);
			RetryCount = DBControl.GetDBInt(inSqlReader["D99101"]);
			NextRunTime = DBControl.GetDBUTCDateTime_Null(inSqlReader["D99102"]);
			CancelRequest = DBControl.GetDBBool(inSqlReader["D99201"]);
			CreateTime = DBControl.GetDBUTCDateTime(inSqlReader["D99901"]);
			UpdateTime = DBControl.GetDBUTCDateTime(inSqlReader["D99902"]);
			UpdateCount = DBControl.GetDBInt(inSqlReader["D99903"]);
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 発生ＩＤ
		/// </summary>
		public string PhoneIncidentID { get; set; }

		/// <summary>
		/// オーナー
		/// </summary>
		public string OwnerCD { get; set; }

		/// <summary>
		/// Derived from OwnerCD through Code_OwnerCD.GetID each time it is read; it is not stored
		/// in D99T and has no setter.
		/// </summary>
		public string OwnerID
		{
			get { return Code_OwnerCD.GetID(OwnerCD); }
		}

		/// <summary>
		/// 架電履歴ＩＤ
		/// </summary>
		public string PhoneHistoryID { get; set; }

		/// <summary>
		/// リトライ回数
		/// </summary>
		public int RetryCount { get; set; }

		/// <summary>
		/// 次回実行日時（ＮＵＬＬは登録前を表す）
		/// </summary>
		public UTCDateTime NextRunTime { get; set; }

		/// <summary>
		/// キャンセル要求
		/// </summary>
		public bool CancelRequest { get; set; }

		/// <summary>
		/// 作成日時
		/// </summary>
		public UTCDateTime CreateTime { get; private set; }

		/// <summary>
		/// 更新日時
		/// </summary>
		public UTCDateTime UpdateTime { get; private set; }

		/// <summary>
		/// 更新カウンタ
		/// </summary>
		public int UpdateCount { get; private set; }
		#endregion

	}
}
