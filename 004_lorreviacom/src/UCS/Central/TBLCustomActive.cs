/*
 * Maps one row of table J97T, a per-month record of hourly activity flags for a node instance, an
 * activity type and five custom keys, and provides static queries, counting helpers and insert,
 * update and delete. Rows are read through a SqlDataReader into SetRecord, which unpacks the
 * stored binary column into one bool per hour. InsertSQL and UpdateSQL pack those bools back into
 * bytes before writing, so flags changed through the indexers or ActiveBitOn are saved by the next
 * write. Update and Delete treat column J97903 as an optimistic version counter: the statement
 * matches only the row whose counter equals the expected value, and any other count of affected
 * rows raises SQLNonQueryException. The billing count loads a month's Watching and Processing
 * rows, clears Watching hours already covered by a matching Processing row, and then totals each
 * set with HourlyCount.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	public class TBLCustomActive : TBLBaseOwner
	{
		/// <summary>
		/// Primary-key lookup on J97000; {0} receives the SQL literal built by SetDBString.
		/// </summary>
		private const string c_UniqueSelect = "Select * From J97T Where J97000 = {0}";
		/// <summary>
		/// Same lookup with an UPDLOCK hint, so inside a transaction SQL Server keeps the row
		/// update-locked until commit or rollback, and another session cannot change it between
		/// this read and a later Update.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From J97T with (UPDLOCK) Where J97000 = {0}";

		/// <summary>
		/// GUID string created in ClearRecord or read from J97000; the key used by lookups, updates
		/// and deletes.
		/// </summary>
		private string						m_CustomActiveID;
		private string						m_NodeID;
		private string						m_NodeInstanceID;
		/// <summary>
		/// Year and month of the action time, stored in J97101 and J97102 and used as query
		/// filters; for new records they fix how many days the flag arrays cover.
		/// </summary>
		private int							m_Year;
		private int							m_Month;
		private CustomActiveTypeCode		m_CustomActiveType;
		private string						m_CustomKey1;
		private string						m_CustomKey2;
		private string						m_CustomKey3;
		private string						m_CustomKey4;
		private string						m_CustomKey5;
		private string						m_CustomOrderName;
		private string						m_CustomKeyString;
		/// <summary>
		/// Packed form of the hour flags as stored in J97201: three bytes, or 24 bits, per day of
		/// the month, most significant bit first.
		/// </summary>
		private byte[]						m_ActiveBitBase;
		/// <summary>
		/// One flag per hour at index (day-1)*24 + hour; the working copy callers change, kept in
		/// step with m_ActiveBitBase only by doBit2Bool on read and doBool2Bit on write.
		/// </summary>
		private bool[]						m_ActiveBitOn;
		private	UTCDateTime					m_CreateTime;
		private UTCDateTime					m_UpdateTime;
		/// <summary>
		/// Version counter stored in J97903; matched in the WHERE clause of updates and deletes and
		/// raised by one on each update.
		/// </summary>
		private int							m_UpdateCount;

		/// <summary>
		/// Counts hours for one node, month and activity type across all matching rows, without the
		/// Watching/Processing check-off that the billing variant applies.
		/// </summary>
		public static HourlyCount GetHourlyWatchCount(TBLNode inTBLNode, int inYYYY, int inMM, CustomActiveTypeCode inCustomActiveType, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			TBLCustomActive[]	inTBLCustomActives = GetTBLCustomActives(
				"Select * From J97T" 
					+ " Where J97001 = "	+ DBControl.SetDBString(inTBLNode.NodeID) 
					+ " and J97101 = "		+ DBControl.SetDBInt(inYYYY) 
					+ " and J97102 = "		+ DBControl.SetDBInt(inMM) 
					+ " and J97103 = "		+ DBControl.SetDBInt((int)inCustomActiveType),
					inUCSDBConnectOwner);

			return doGetHourlyInstanceCount(inTBLNode, inYYYY, inMM, inTBLCustomActives);
		}
		/// <summary>
		/// Reads both Watching and Processing rows for the node and month inside the caller's
		/// transaction. Watching hours that a matching Processing row also has set are cleared in
		/// memory before counting, so such an hour is counted only as Processing. The cleared flags
		/// are not written back unless a caller later updates those objects.
		/// </summary>
		public static void GetHourlyWatchCount4Billing(TBLNode inTBLNode, int inYYYY, int inMM, UCSDBTransactionOwner inUCSDBTransactionOwner, out HourlyCount outCustom0_HourlyCount, out HourlyCount outCustom1_HourlyCount)
		{
			TBLCustomActive[]	custom0_TBLCustomActives = GetTBLCustomActives(
				"Select * From J97T" 
					+ " Where J97001 = "	+ DBControl.SetDBString(inTBLNode.NodeID) 
					+ " and J97101 = "		+ DBControl.SetDBInt(inYYYY) 
					+ " and J97102 = "		+ DBControl.SetDBInt(inMM) 
					+ " and J97103 = "		+ DBControl.SetDBInt(((int)CustomActiveTypeCode.Watching)),
					inUCSDBTransactionOwner);

			TBLCustomActive[]	custom1_TBLCustomActives = GetTBLCustomActives(
				"Select * From J97T" 
					+ " Where J97001 = "	+ DBControl.SetDBString(inTBLNode.NodeID) 
					+ " and J97101 = "		+ DBControl.SetDBInt(inYYYY) 
					+ " and J97102 = "		+ DBControl.SetDBInt(inMM) 
					+ " and J97103 = "		+ DBControl.SetDBInt(((int)CustomActiveTypeCode.Processing)),
					inUCSDBTransactionOwner);

			// Each Processing row checks off at most one Watching row.
			foreach (TBLCustomActive inCustom1_TBLCustomActive in custom1_TBLCustomActives)
			{
				doCheckOffCustom0(custom0_TBLCustomActives, inCustom1_TBLCustomActive);
			}
	
			outCustom0_HourlyCount = doGetHourlyInstanceCount(inTBLNode, inYYYY, inMM, custom0_TBLCustomActives);
			outCustom1_HourlyCount = doGetHourlyInstanceCount(inTBLNode, inYYYY, inMM, custom1_TBLCustomActives);
		}
		/// <summary>
		/// Finds the first Watching row whose instance and all five keys equal the Processing
		/// row's, using string equality, so null and empty differ. It clears each hour that the
		/// Processing row has set; for example, Processing on at 5 and 6 and Watching on at 4 and 5
		/// leaves Watching on only at 4. ActiveBitOn returns the object's own array, so the change
		/// lands in the caller's array.
		/// </summary>
		private static void doCheckOffCustom0(TBLCustomActive[] inCustom0_TBLCustomActives, TBLCustomActive inCustom1_TBLCustomActive)
		{
			foreach (TBLCustomActive inCustom0_TBLCustomActive in inCustom0_TBLCustomActives)
			{
				if ((inCustom0_TBLCustomActive.NodeInstanceID != inCustom1_TBLCustomActive.NodeInstanceID)
					|| (inCustom0_TBLCustomActive.CustomKey1	!= inCustom1_TBLCustomActive.CustomKey1)
					|| (inCustom0_TBLCustomActive.CustomKey2	!= inCustom1_TBLCustomActive.CustomKey2)
					|| (inCustom0_TBLCustomActive.CustomKey3	!= inCustom1_TBLCustomActive.CustomKey3)
					|| (inCustom0_TBLCustomActive.CustomKey4	!= inCustom1_TBLCustomActive.CustomKey4)
					|| (inCustom0_TBLCustomActive.CustomKey5	!= inCustom1_TBLCustomActive.CustomKey5))
				{
					continue;
				}

				// Walks the Processing row's length and uses the same positions in the Watching
				// array, so the Watching array must be at least as long or
				// IndexOutOfRangeException is thrown.
				for (int count = 0; count < inCustom1_TBLCustomActive.ActiveBitOn.Length; count++)
				{
					if (inCustom1_TBLCustomActive.ActiveBitOn[count])
					{
						inCustom0_TBLCustomActive.ActiveBitOn[count] = false;
					}
				}
				// Stops after the first match, so further Watching rows with the same keys are
				// left untouched.
				break;
			}
		}
		/// <summary>
		/// Builds an HourlyCount for the month and passes it each row's flag array. For a
		/// multi-instance node, rows with an empty NodeInstanceID are skipped, so only per-instance
		/// rows contribute; for other nodes every row counts.
		/// </summary>
		private static HourlyCount doGetHourlyInstanceCount(TBLNode inTBLNode, int inYYYY, int inMM, TBLCustomActive[] inTBLCustomActives)
		{
			HourlyCount	outHourlyCount = new HourlyCount(inYYYY, inMM);

			foreach (TBLCustomActive inTBLCustomActive in inTBLCustomActives)
			{
				if (inTBLNode.IsMultiInstanceNode
					&& (inTBLCustomActive.NodeInstanceID.Length == 0))
				{
					continue;
				}

				outHourlyCount.AddRecord(inTBLCustomActive.ActiveBitOn);
			}
			return outHourlyCount;
		}

		public static TBLCustomActive[] GetTBLCustomActives(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Overloads differ only in the owner, plain connection or transaction, and an optional
			// timeout; all map rows through doGetTBLCustomActives.
			return doGetTBLCustomActives(GetSQLCommand(inSelect, inUCSDBConnectOwner));
		}
		public static TBLCustomActive[] GetTBLCustomActives(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			return doGetTBLCustomActives(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
		}
		public static TBLCustomActive[] GetTBLCustomActives(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			return doGetTBLCustomActives(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
		}
		public static TBLCustomActive[] GetTBLCustomActives(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			return doGetTBLCustomActives(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
		}
		/// <summary>
		/// Maps every returned row in reader order; an empty result gives an empty array, not null.
		/// The reader is disposed on return.
		/// </summary>
		private static TBLCustomActive[] doGetTBLCustomActives(SqlCommand incmd) 
		{
			List<TBLCustomActive> outCollection = new List<TBLCustomActive>();

			using (SqlDataReader inSqlReader = incmd.ExecuteReader())
			{
				while (inSqlReader.Read())
				{	
					TBLCustomActive	inTBLCustomActive = new TBLCustomActive(inSqlReader);
					outCollection.Add(inTBLCustomActive);
				}
				return outCollection.ToArray();
			}
		}

		/// <summary>
		/// Primary-key lookups; they return null when no row matches.
		/// </summary>
		public static TBLCustomActive GetTBLCustomActive(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
		}
		public static TBLCustomActive GetTBLCustomActive(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
		}
		public static TBLCustomActive GetTBLCustomActive(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}
		public static TBLCustomActive GetTBLCustomActive(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}
		/// <summary>
		/// Locking variants that use c_UniqueSelectLock; only transaction owners are accepted.
		/// </summary>
		public static TBLCustomActive GetTBLCustomActiveWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}
		public static TBLCustomActive GetTBLCustomActiveWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}
		/// <summary>
		/// HasRows and Read both guard the empty case; only the first row is mapped, even if more
		/// match.
		/// </summary>
		private static TBLCustomActive doGetTBLCustomActive(SqlCommand incmd) 
		{
			using (SqlDataReader inSqlReader = incmd.ExecuteReader())
			{
				if (!inSqlReader.HasRows)
				{
					return null;
				}
				if (!inSqlReader.Read())
				{
					return null;
				}
				return new TBLCustomActive(inSqlReader);
			}
		}

		/// <summary>
		/// Returns an open reader for arbitrary selects; the caller owns it and must dispose it.
		/// </summary>
		public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect)
		{
			return GetSQLCommand(inSelect, inUCSDBConnectOwner).ExecuteReader();
		}
		public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect, int inCommandTimeout)
		{
			return GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout).ExecuteReader();
		}
		public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect)
		{
			return GetSQLCommand(inSelect, inUCSDBTransactionOwner).ExecuteReader();
		}
		public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect, int inCommandTimeout)
		{
			return GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout).ExecuteReader();
		}

		/// <summary>
		/// Insert overloads without a timeout use the inherited CommandTimeout.
		/// </summary>
		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			Insert(inUCSDBConnectOwner, CommandTimeout);
		}
		/// <summary>
		/// InsertSQL first packs the flags and stamps the create and update times. Exactly one row
		/// must be affected, or SQLNonQueryException is thrown; the stamped times are not reset on
		/// failure.
		/// </summary>
		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			using (SqlCommand sqlcmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
			{	
				int	upcount = sqlcmd.ExecuteNonQuery();
				if (upcount != 1)
				{
					throw new SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString());
				}
			}
		}

		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Insert(inUCSDBTransactionOwner, CommandTimeout);
		}
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			using (SqlCommand sqlcmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
			{	
				int	upcount = sqlcmd.ExecuteNonQuery();
				if (upcount != 1)
				{
					throw new SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString());
				}
			}
		}

		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
		{
			Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		}
		/// <summary>
		/// Optimistic update where inUpCount is the counter value expected in the database.
		/// UpdateSQL raises m_UpdateCount and sets m_UpdateTime before the statement runs, so both
		/// are saved first and restored when no row matches or anything throws, which leaves the
		/// object ready for a retry. Example: with m_UpdateCount 3 and inUpCount 3 the statement
		/// sets J97903=4 where J97903=3, and on failure the field returns to 3.
		/// </summary>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
			int				oldUpdateCount = m_UpdateCount;
			UTCDateTime		oldUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);

			try
			{
				using (SqlCommand sqlcmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
				{	
					int	upcount = sqlcmd.ExecuteNonQuery();
					if (upcount != 1)
					{
						// Restored here and again in the catch below, since this throw is caught
						// there before it is rethrown; the second restore writes the same values.
						m_UpdateCount = oldUpdateCount;
						m_UpdateTime = oldUpdateTime;
						throw new SQLNonQueryException("Update Error : UpCount=" + upcount.ToString());
					}
				}
			}
			catch
			{
				m_UpdateCount = oldUpdateCount;
				m_UpdateTime = oldUpdateTime;
				throw;
			}
		}
		/// <summary>
		/// Uses the in-memory counter as the expected version, which is correct after a load or
		/// after this object's last successful write.
		/// </summary>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			Update(inUCSDBConnectOwner, m_UpdateCount);
		}

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			int				oldUpdateCount = m_UpdateCount;
			UTCDateTime		oldUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
			
			try
			{
				using (SqlCommand sqlcmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
				{	
					int	upcount = sqlcmd.ExecuteNonQuery();
					if (upcount != 1)
					{
						m_UpdateCount = oldUpdateCount;
						m_UpdateTime = oldUpdateTime;
						throw new SQLNonQueryException("Update Error : UpCount=" + upcount.ToString());
					}
				}
			}
			catch
			{
				m_UpdateCount = oldUpdateCount;
				m_UpdateTime = oldUpdateTime;
				throw;
			}
		}
		/// <summary>
		/// Same as the connection form but passes CommandTimeout explicitly.
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
		}

		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
		{
			Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		}
		/// <summary>
		/// Deletes only when J97903 equals inUpCount; zero rows, because the counter moved or the
		/// row is gone, or more than one row throws SQLNonQueryException. No in-memory state
		/// changes.
		/// </summary>
		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
			using (SqlCommand sqlcmd = GetSQLCommand("Delete from J97T where J97000 = " + DBTableSQLBase.SetDBString(m_CustomActiveID) + " and J97903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
			{	
				int	upcount = sqlcmd.ExecuteNonQuery();
				if (upcount != 1)
				{
					throw new SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString());
				}
			}
		}
		/// <summary>
		/// Uses the in-memory counter as the expected version.
		/// </summary>
		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			Delete(inUCSDBConnectOwner, m_UpdateCount);
		}

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			using (SqlCommand sqlcmd = GetSQLCommand("Delete from J97T where J97000 = " + DBTableSQLBase.SetDBString(m_CustomActiveID) + " and J97903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
			{	
				int	upcount = sqlcmd.ExecuteNonQuery();
				if (upcount != 1)
				{
					throw new SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString());
				}
			}
		}
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Delete(inUCSDBTransactionOwner, m_UpdateCount);
		}

		/// <summary>
		/// Creates a new unsaved record with a fresh GUID and all flags off; call Insert to store
		/// it.
		/// </summary>
		public TBLCustomActive(string inNodeID, string inNodeInstanceID, UTCDateTime inActionLocalTime, CustomActiveTypeCode inCustomActiveType, string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
			string inCustomOrderName, string inCustomKeyString)
		{
			ClearRecord(inNodeID, inNodeInstanceID, inActionLocalTime, inCustomActiveType, inCustomKey1, inCustomKey2, inCustomKey3, inCustomKey4, inCustomKey5, inCustomOrderName, inCustomKeyString);
		}
		/// <summary>
		/// Builds the object from the reader's current row, so the reader must already be
		/// positioned by Read.
		/// </summary>
		public TBLCustomActive(SqlDataReader inSqlReader)
		{
			SetRecord(inSqlReader);
		}

		/// <summary>
		/// Has side effects and runs just before an insert: it packs the flags, sets m_CreateTime
		/// to now and copies that instant into m_UpdateTime, so both columns get the same time.
		/// m_UpdateCount is written as it stands, 0 for a record from the first constructor.
		/// </summary>
		private string InsertSQL()
		{
			doBool2Bit();
			m_CreateTime			= UTCDateTime.NowDateTime;
			m_UpdateTime.DateTime	= m_CreateTime.DateTime;

			return "insert into J97T (J97000,J97001,J97002,J97101,J97102,J97103,J97151,J97152,J97153,J97154,J97155,J97161,J97162,J97201,J97901,J97902,J97903) values ("
				+ DBTableSQLBase.SetDBString(m_CustomActiveID)						+ ","
				+ DBTableSQLBase.SetDBString(m_NodeID)								+ ","
				+ DBTableSQLBase.SetDBString(m_NodeInstanceID)						+ ","
				+ DBTableSQLBase.SetDBInt(m_Year)									+ ","
				+ DBTableSQLBase.SetDBInt(m_Month)									+ ","
				+ DBTableSQLBase.SetDBInt((int)m_CustomActiveType)					+ ","
				+ DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey1)		+ ","
				+ DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey2)		+ ","
				+ DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey3)		+ ","
				+ DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey4)		+ ","
				+ DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey5)		+ ","
				+ DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomOrderName)	+ ","
				+ DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKeyString)	+ ","
				+ DBTableSQLBase.SetDBBinary(m_ActiveBitBase)						+ ","
				+ DBTableSQLBase.SetDBUTCDateTime(m_CreateTime)						+ ","
				+ DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime)						+ ","
				+ DBTableSQLBase.SetDBInt(m_UpdateCount)
				+ ")";
		}
		/// <summary>
		/// Has side effects that Update undoes on failure: it packs the flags, increments
		/// m_UpdateCount and sets m_UpdateTime. SET writes the new counter while WHERE checks
		/// inUpCount; J97000 and the create time J97901 are left unchanged.
		/// </summary>
		private string UpdateSQL(int inUpCount)
		{
			doBool2Bit();
			m_UpdateCount++;
			m_UpdateTime	= UTCDateTime.NowDateTime;

			return "UPDATE J97T SET "
				+ "J97001=" + DBTableSQLBase.SetDBString(m_NodeID)
				+ ",J97002=" + DBTableSQLBase.SetDBString(m_NodeInstanceID)
				+ ",J97101=" + DBTableSQLBase.SetDBInt(m_Year)
				+ ",J97102=" + DBTableSQLBase.SetDBInt(m_Month)
				+ ",J97103=" + DBTableSQLBase.SetDBInt((int)m_CustomActiveType)
				+ ",J97151=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey1)
				+ ",J97152=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey2)
				+ ",J97153=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey3)
				+ ",J97154=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey4)
				+ ",J97155=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey5)
				+ ",J97161=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomOrderName)
				+ ",J97162=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKeyString)
				+ ",J97201=" + DBTableSQLBase.SetDBBinary(m_ActiveBitBase)
				+ ",J97902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime)
				+ ",J97903=" + DBTableSQLBase.SetDBInt(m_UpdateCount)
				+ " WHERE J97000 = "	+ DBTableSQLBase.SetDBString(m_CustomActiveID)
				+ " and   J97903 = "		+ DBTableSQLBase.SetDBInt(inUpCount);
		}

		/// <summary>
		/// Year and month come from inActionLocalTime, and the flag arrays are sized to that
		/// month's days. Example: a February 2024 time gives 29 days, so 87 bytes and 696 flags; a
		/// 31-day month gives 93 bytes and 744 flags.
		/// </summary>
		private void ClearRecord(string inNodeID, string inNodeInstanceID, UTCDateTime inActionLocalTime, CustomActiveTypeCode inCustomActiveType, string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
			string inCustomOrderName, string inCustomKeyString)
		{
			m_CustomActiveID		= GUID.GetGUID();
			m_NodeID				= inNodeID;
			m_NodeInstanceID		= inNodeInstanceID;
			m_Year					= inActionLocalTime.DateTime.Year;
			m_Month					= inActionLocalTime.DateTime.Month;
			m_CustomActiveType		= inCustomActiveType;
			m_CustomKey1			= inCustomKey1;
			m_CustomKey2			= inCustomKey2;
			m_CustomKey3			= inCustomKey3;
			m_CustomKey4			= inCustomKey4;
			m_CustomKey5			= inCustomKey5;
			m_CustomOrderName		= inCustomOrderName;
			m_CustomKeyString		= inCustomKeyString;
			
			int	monthDay			= DateTime.DaysInMonth(inActionLocalTime.DateTime.Year, inActionLocalTime.DateTime.Month);
			m_ActiveBitBase			= new byte[monthDay * 3];
			m_ActiveBitOn			= new bool[monthDay * 24];

			for (int count = 0; count < m_ActiveBitOn.Length; count++)
			{
				m_ActiveBitOn[count] = false;
			}

			// Placeholders until InsertSQL stamps real times.
			m_CreateTime			= UTCDateTime.InitialDateTime;
			m_UpdateTime			= UTCDateTime.InitialDateTime;
			m_UpdateCount			= 0;
		}
		/// <summary>
		/// Columns are read by name, so their order in the select does not matter. The flag array
		/// length comes from the stored byte count at 8 flags per byte, so MonthDay reflects what
		/// was stored rather than the calendar.
		/// </summary>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			m_CustomActiveID		= DBSQLControl.GetDBString(inSqlReader["J97000"]);
			m_NodeID				= DBSQLControl.GetDBString(inSqlReader["J97001"]);
			m_NodeInstanceID		= DBSQLControl.GetDBString(inSqlReader["J97002"]);
			m_Year					= DBSQLControl.GetDBInt(inSqlReader["J97101"]);
			m_Month					= DBSQLControl.GetDBInt(inSqlReader["J97102"]);
			m_CustomActiveType		= (CustomActiveTypeCode)(DBSQLControl.GetDBInt_Null(inSqlReader["J97103"], 200));
			m_CustomKey1			= DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97151"]);
			m_CustomKey2			= DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97152"]);
			m_CustomKey3			= DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97153"]);
			m_CustomKey4			= DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97154"]);
			m_CustomKey5			= DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97155"]);
			m_CustomOrderName		= DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97161"]);
			m_CustomKeyString		= DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97162"]);
			m_ActiveBitBase			= DBSQLControl.GetDBBinary(inSqlReader["J97201"]);
			// Must be allocated before doBit2Bool, which writes into it.
			m_ActiveBitOn			= new bool[m_ActiveBitBase.Length * 8];

			doBit2Bool();

			m_CreateTime			= DBSQLControl.GetDBUTCDateTime(inSqlReader["J97901"]);
			m_UpdateTime			= DBSQLControl.GetDBUTCDateTime(inSqlReader["J97902"]);
			m_UpdateCount			= DBSQLControl.GetDBInt(inSqlReader["J97903"]);
		}
		/// <summary>
		/// Unpacks each byte into eight flags, high bit first: mask 0x80 of byte b is flag 8b and
		/// mask 0x01 is flag 8b+7. Example: a first byte of 0xA0 turns on flags 0 and 2, which are
		/// day 1, hours 0 and 2.
		/// </summary>
		private void doBit2Bool()
		{
			for (int berCount = 0; berCount < m_ActiveBitBase.Length; berCount++)
			{
				int	boolbaecount = berCount * 8;
			
				m_ActiveBitOn[boolbaecount + 0] = doCheckBitOn(m_ActiveBitBase[berCount], 0x80);
				m_ActiveBitOn[boolbaecount + 1] = doCheckBitOn(m_ActiveBitBase[berCount], 0x40);
				m_ActiveBitOn[boolbaecount + 2] = doCheckBitOn(m_ActiveBitBase[berCount], 0x20);
				m_ActiveBitOn[boolbaecount + 3] = doCheckBitOn(m_ActiveBitBase[berCount], 0x10);
				m_ActiveBitOn[boolbaecount + 4] = doCheckBitOn(m_ActiveBitBase[berCount], 0x08);
				m_ActiveBitOn[boolbaecount + 5] = doCheckBitOn(m_ActiveBitBase[berCount], 0x04);
				m_ActiveBitOn[boolbaecount + 6] = doCheckBitOn(m_ActiveBitBase[berCount], 0x02);
				m_ActiveBitOn[boolbaecount + 7] = doCheckBitOn(m_ActiveBitBase[berCount], 0x01);
			}
		}
		/// <summary>
		/// True when the masked bit is set; every mask passed here has a single bit.
		/// </summary>
		private bool doCheckBitOn(byte inByte, byte inMask)
		{
			if ((inByte & inMask) == 0)			{	return false;	}
			return true;
		}
		/// <summary>
		/// Inverse of doBit2Bool. It loops over the byte array, so m_ActiveBitOn must hold at least
		/// 8 flags per byte, and flags beyond 8 times the byte count are not stored. Example: flags
		/// 0 and 2 set in the first group give the byte 0xA0.
		/// </summary>
		private void doBool2Bit()
		{
			for (int berCount = 0; berCount < m_ActiveBitBase.Length; berCount++)
			{
				byte	outByte			= 0x00;
				int	boolbaecount	= berCount * 8;
			
				if(m_ActiveBitOn[boolbaecount + 0])		{	outByte |= 0x80;	}
				if(m_ActiveBitOn[boolbaecount + 1])		{	outByte |= 0x40;	}
				if(m_ActiveBitOn[boolbaecount + 2])		{	outByte |= 0x20;	}
				if(m_ActiveBitOn[boolbaecount + 3])		{	outByte |= 0x10;	}
				if(m_ActiveBitOn[boolbaecount + 4])		{	outByte |= 0x08;	}
				if(m_ActiveBitOn[boolbaecount + 5])		{	outByte |= 0x04;	}
				if(m_ActiveBitOn[boolbaecount + 6])		{	outByte |= 0x02;	}
				if(m_ActiveBitOn[boolbaecount + 7])		{	outByte |= 0x01;	}

				m_ActiveBitBase[berCount]	= outByte;
			}
		}

		#region set/get
		public string CustomActiveID
		{
			get
			{
				return m_CustomActiveID;
			}
		}
		public string NodeID
		{
			get
			{
				return m_NodeID;
			}
		}
		public string NodeInstanceID
		{
			get
			{
				return m_NodeInstanceID;
			}
		}

		public int Year
		{
			get
			{
				return m_Year;
			}
		}
		public int Month
		{
			get
			{
				return m_Month;
			}
		}
		public CustomActiveTypeCode CustomActiveType
		{
			get
			{
				return m_CustomActiveType;
			}
		}

		public string CustomKey1
		{
			get
			{
				return m_CustomKey1;
			}
		}
		public string CustomKey2
		{
			get
			{
				return m_CustomKey2;
			}
		}
		public string CustomKey3
		{
			get
			{
				return m_CustomKey3;
			}
		}
		public string CustomKey4
		{
			get
			{
				return m_CustomKey4;
			}
		}
		public string CustomKey5
		{
			get
			{
				return m_CustomKey5;
			}
		}
		/// <summary>
		/// Settable, unlike the keys, so it can be changed and then saved by Update.
		/// </summary>
		public string CustomOrderName
		{
			get
			{
				return m_CustomOrderName;
			}
			set
			{
				m_CustomOrderName = value;
			}
		}
		public string CustomKeyString
		{
			get
			{
				return m_CustomKeyString;
			}
			set
			{
				m_CustomKeyString = value;
			}
		}

		/// <summary>
		/// Returns the live array, not a copy; changes made through it are saved by the next Insert
		/// or Update.
		/// </summary>
		public bool[] ActiveBitOn
		{
			get
			{
				return m_ActiveBitOn;
			}
		}
		/// <summary>
		/// Raw flag access by flat index; an index out of range throws IndexOutOfRangeException.
		/// </summary>
		public bool this[int inIndex]
		{
			get
			{
				return m_ActiveBitOn[inIndex];
			}
			set
			{
				m_ActiveBitOn[inIndex] = value;
			}
		}
		/// <summary>
		/// Days covered, derived from the flag count; for example, 744 flags give 31.
		/// </summary>
		public int MonthDay
		{
			get
			{
				return m_ActiveBitOn.Length / 24;
			}
		}
		/// <summary>
		/// The day is 1-based and the hour 0-based, from 0 to 23.
		/// </summary>
		public bool this[int inDayCount, int inHourCount]
		{
			get
			{
				return m_ActiveBitOn[GetIndex(inDayCount, inHourCount)];
			}
			set
			{
				m_ActiveBitOn[GetIndex(inDayCount, inHourCount)] = value;
			}
		}
		/// <summary>
		/// Example: day 2, hour 5 gives 1*24+5 = 29. There is no range check, so hour 24 of day 1
		/// maps to the same flag as hour 0 of day 2.
		/// </summary>
		private int GetIndex(int inDayCount, int inHourCount)
		{
			return (inDayCount-1)*24 + inHourCount;
		}

		public UTCDateTime CreateTime
		{
			get
			{
				return m_CreateTime;
			}
		}
		public UTCDateTime UpdateTime
		{
			get
			{
				return m_UpdateTime;
			}
		}
		/// <summary>
		/// The counter after the last load or successful update; Update and Delete use it as the
		/// default expected version.
		/// </summary>
		public int UpdateCount
		{
			get
			{
				return m_UpdateCount;
			}
		}
		#endregion
	}
}
