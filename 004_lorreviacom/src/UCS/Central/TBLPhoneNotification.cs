/*
 * Maps rows of table C21T to notification records, following the same read, insert, update and
 * delete pattern guarded by an update counter. SQL values are formatted with DBTableSQLBase, and
 * row values are read back with DBSQLControl. Five notification settings (name, interval, interval
 * target, retry count, retry interval) have no columns of their own. The private Information
 * property packs them into the single column C21101 when writing and unpacks them when a row is
 * read. Update raises the counter C21903 and refreshes UpdateTime in memory, and restores both if
 * the write does not affect exactly one row.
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
	public class TBLPhoneNotification : TBLBaseOwner
	{
		#region 抽出SQL文

		/// <summary>
		/// {0} receives the key already formatted by DBTableSQLBase.SetDBString; every
		/// GetTBLPhoneNotification overload uses this constant.
		/// </summary>
		private const string c_UniqueSelect = "Select * From C21T Where C21000 = {0}";
		/// <summary>
		/// The UPDLOCK hint holds an update lock on the matched row until the transaction ends, so
		/// this lookup exists only with transaction owners.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From C21T with (UPDLOCK) Where C21000 = {0}";


		/// <summary>
		/// inSelect runs unchanged. Each row must carry C21000 to C21003, C21101 and C21901 to
		/// C21903, because SetRecord reads those columns by name.
		/// </summary>
		public static TBLPhoneNotification[] GetTBLPhoneNotifications(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			return doGetTBLPhoneNotifications(GetSQLCommand(inSelect, inUCSDBConnectOwner));
		}

		public static TBLPhoneNotification[] GetTBLPhoneNotifications(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			return doGetTBLPhoneNotifications(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
		}

		public static TBLPhoneNotification[] GetTBLPhoneNotifications(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			return doGetTBLPhoneNotifications(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
		}

		public static TBLPhoneNotification[] GetTBLPhoneNotifications(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			return doGetTBLPhoneNotifications(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Returns an empty array when nothing matches and never returns null.
		/// </summary>
		private static TBLPhoneNotification[] doGetTBLPhoneNotifications(SqlCommand incmd)
		{
			List<TBLPhoneNotification> lis = new List<TBLPhoneNotification>();
			using (SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				while (sqlReader.Read())
				{
					TBLPhoneNotification rec = new TBLPhoneNotification(sqlReader);
					lis.Add(rec);
				}
			}
			return lis.ToArray();
		}
		#endregion

		#region ユニーク・キー抽出
		public static TBLPhoneNotification GetTBLPhoneNotification(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
		{
			return doGetTBLPhoneNotification(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
		}

		public static TBLPhoneNotification GetTBLPhoneNotification(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneNotification(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
		}

		public static TBLPhoneNotification GetTBLPhoneNotification(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLPhoneNotification(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		public static TBLPhoneNotification GetTBLPhoneNotification(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneNotification(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		public static TBLPhoneNotification GetTBLPhoneNotificationWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLPhoneNotification(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		public static TBLPhoneNotification GetTBLPhoneNotificationWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLPhoneNotification(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Gives null for a missing key and reads only the first row if more than one is returned.
		/// </summary>
		private static TBLPhoneNotification doGetTBLPhoneNotification(SqlCommand incmd)
		{
			using (SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				if (!sqlReader.HasRows) return null;
				if (!sqlReader.Read()) return null;
				return new TBLPhoneNotification(sqlReader);
			}
		}
		#endregion

		#region insert
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Insert(inUCSDBTransactionOwner, CommandTimeout);
		}

		/// <summary>
		/// Requires exactly one inserted row, otherwise SQLNonQueryException. The time stamps set
		/// by InsertSQL stay changed even when execution fails.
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

		private string InsertSQL()
		{
			// Both stamps take the same instant, so a new row's CreateTime and UpdateTime are
			// equal.
			CreateTime = UTCDateTime.NowDateTime;
			UpdateTime.DateTime = CreateTime.DateTime;

			// IsEnable is written in the string boolean form and PhoneCallType as its integer
			// value. SetRecord reads them back with the matching GetDBBoolString and GetDBInt, so
			// both sides have to change together.
			string sql =
				"insert into C21T (" +
				"C21000,C21001,C21002,C21003,C21101,C21901,C21902,C21903" +
				") values (" +
				DBTableSQLBase.SetDBString(PhoneNotificationID) + "," +
				DBTableSQLBase.SetDBString(PhoneNotificationCD) + "," +
				DBTableSQLBase.SetDBBoolString(IsEnable) + "," +
				DBTableSQLBase.SetDBInt((int)PhoneCallType) + "," +
				DBTableSQLBase.SetDBString(Information) + "," +
				DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
				DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
				DBTableSQLBase.SetDBInt(UpdateCount) +
				")";
			return sql;
		}
		#endregion

		#region update
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
		}

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// inUpCount must match the stored C21903. Example: with UpdateCount 7, the statement sets
		/// C21903=8 WHERE C21903=7. If a concurrent update has already changed the row, zero rows
		/// match, an exception is raised and UpdateCount is 7 again.
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// UpdateSQL raises UpdateCount and replaces UpdateTime before the command runs; this
			// snapshot lets a failed write undo both changes.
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
				// Restores the pre-update counter and time on any exception, then rethrows it
				// unchanged.
				UpdateCount = saveUpCount;
				UpdateTime = saveDate;
				throw;
			}
		}

		/// <summary>
		/// Has side effects: it raises UpdateCount and sets UpdateTime to now. The key C21000 only
		/// appears in the WHERE clause.
		/// </summary>
		private string UpdateSQL(int inUpCount)
		{
			UpdateCount += 1;
			UpdateTime = UTCDateTime.NowDateTime;

			string sql =
				"UPDATE C21T SET " +
				"C21001=" + DBTableSQLBase.SetDBString(PhoneNotificationCD) +
				",C21002=" + DBTableSQLBase.SetDBBoolString(IsEnable) +
				",C21003=" + DBTableSQLBase.SetDBInt((int)PhoneCallType) +
				",C21101=" + DBTableSQLBase.SetDBString(Information) +
				",C21901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) +
				",C21902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) +
				",C21903=" + DBTableSQLBase.SetDBInt(UpdateCount) +
				" WHERE C21000 = " + DBTableSQLBase.SetDBString(PhoneNotificationID) +
				" and   C21903 = " + DBTableSQLBase.SetDBInt(inUpCount);
			return sql;
		}
		#endregion

		#region Delete
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Delete(inUCSDBTransactionOwner, UpdateCount);
		}

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// Deletes only when the stored counter equals inUpCount. Delete(owner) uses the current
		/// UpdateCount, so a row changed by someone else raises SQLNonQueryException and leaves the
		/// object unchanged.
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			using (SqlCommand incmd = GetSQLCommand(
				"Delete from C21T WHERE C21000 = " + DBTableSQLBase.SetDBString(PhoneNotificationID) + " and C21903 = " + DBTableSQLBase.SetDBInt(inUpCount),
				inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upCnt = incmd.ExecuteNonQuery();
				if (upCnt == 1) return;
				throw new SQLNonQueryException("Delete Error : UpCount=" + upCnt);
			}
		}
		#endregion

		#region 基本Class
		/// <summary>
		/// Gives a new record with its own key and default settings, ready for Insert.
		/// </summary>
		public TBLPhoneNotification()
		{
			ClearRecord();
		}

		public TBLPhoneNotification(SqlDataReader inSqlReader)
		{
			SetRecord(inSqlReader);
		}

		private void ClearRecord()
		{
			// Each default instance gets a new key from GUID.GetGUID. The setter is private, so
			// only this method and SetRecord assign the ID.
			PhoneNotificationID = GUID.GetGUID();
			PhoneNotificationCD = string.Empty;
			IsEnable = true;
			PhoneCallType = PhoneCallTypeCode.Automatic;

			// These five values have no columns. The Information getter reads them on Insert and
			// Update, so they need starting values here.
			PhoneNotificationName = string.Empty;
			PhoneIntervalMinutes = 30;
			PhoneIntervalTarget = PhoneIntervalTargetCode.Any;
			PhoneRetryCount = 5;
			PhoneRetryIntervalMinutes = 0;

			CreateTime = UTCDateTime.InitialDateTime;
			UpdateTime = UTCDateTime.InitialDateTime;
			UpdateCount = 0;
		}

		/// <summary>
		/// The reader must already be on a row. The notification settings are not read
		/// individually; they come out of C21101.
		/// </summary>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			PhoneNotificationID = DBSQLControl.GetDBString(inSqlReader["C21000"]);
			PhoneNotificationCD = DBSQLControl.GetDBString(inSqlReader["C21001"]);
			IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["C21002"]);
			PhoneCallType = (PhoneCallTypeCode)DBSQLControl.GetDBInt(inSqlReader["C21003"]);

			// Assigning the private Information property fills PhoneNotificationName and the four
			// numeric settings; a malformed value makes int.Parse throw here.
			Information = DBSQLControl.GetDBString(inSqlReader["C21101"]);

			CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C21901"]);
			UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C21902"]);
			UpdateCount = DBSQLControl.GetDBInt(inSqlReader["C21903"]);
		}
		#endregion

		#region プロパティ100
		public string PhoneNotificationID { get; private set; }
		public string PhoneNotificationCD { get; set; }

		public bool IsEnable { get; set; }
		public PhoneCallTypeCode PhoneCallType { get; set; }

		public UTCDateTime CreateTime { get; private set; }
		public UTCDateTime UpdateTime { get; private set; }
		public int UpdateCount { get; private set; }

		//***************************プロパティ*********************************
		private string Information
		{
			get
			{
				// Packs the five settings in a fixed order: name, interval, target as an integer,
				// retry count, retry interval. With the defaults this gives the items "", "30",
				// the integer of Any, "5", "0", which are then encoded with Base64Extension. The
				// setter relies on this same order.
				BSTRX src = new BSTRX(5);
				src[0] = PhoneNotificationName;
				src[1] = PhoneIntervalMinutes.ToString();
				src[2] = ((int)PhoneIntervalTarget).ToString();
				src[3] = PhoneRetryCount.ToString();
				src[4] = PhoneRetryIntervalMinutes.ToString();
				return src.Base64Extension;
			}
			set
			{
				// Items 0 to 3 are read unconditionally and parsed as integers where numeric, so a
				// value with fewer items or non-numeric text throws.
				BSTRX wx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
				PhoneNotificationName = wx[0];
				PhoneIntervalMinutes = int.Parse(wx[1]);
				PhoneIntervalTarget = (PhoneIntervalTargetCode)int.Parse(wx[2]);
				PhoneRetryCount = int.Parse(wx[3]);
				// A four-item value is still accepted; the retry interval then falls back to 0.
				if (wx.Items.Length > 4)
				{
					PhoneRetryIntervalMinutes = int.Parse(wx[4]);
				}
				else
				{
					PhoneRetryIntervalMinutes = 0;
				}
			}
		}

		public string PhoneNotificationName { get; set; }
		public int PhoneIntervalMinutes { get; set; }
		public PhoneIntervalTargetCode PhoneIntervalTarget { get; set; }
		public int PhoneRetryCount { get; set; }
		public int PhoneRetryIntervalMinutes { get; set; }
		#endregion
	}
}
