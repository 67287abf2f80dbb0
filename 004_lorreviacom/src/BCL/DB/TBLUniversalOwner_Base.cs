/*
 * Maps one row of table U01T to an object: it builds INSERT, UPDATE and DELETE text from its
 * fields, loads them from a reader or an encoded string, and packs them into a 13-field
 * Base64Extension string. Each constructor hands the three SQL builders, ClearRecord and
 * RecoverMethod to SetInterface, calls Clear, and then loads data if it has any. Every SQL builder
 * first saves the update count and both timestamps so RecoverMethod can put them back, then stamps
 * new values. UPDATE and DELETE match on the saved count, so they match no row if another writer
 * changed it first. The empty SetValue, GetValue and ClearValue hooks let subclasses sync extra
 * state around each load, save and clear.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
	public class TBLUniversalOwner_Base : DBTableSQL
	{
		public TBLUniversalOwner_Base()
			: base()
		{
			// The same five callbacks are registered in every constructor, before Clear and before
			// any data is loaded.
			SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			Clear();
		}

		public TBLUniversalOwner_Base(DBReaderBase inReader)
			: base(inReader)
		{
			SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			Clear();

			// Fields come from the reader's current row, and SetRecord ends by calling SetValue.
			SetRecord(inReader);
		}

		/// <summary>
		/// Snapshot taken by each SQL builder and restored by RecoverMethod; the saved count is
		/// also the expected U01903 value in WHERE clauses.
		/// </summary>
		int m_RecoverUpCount;
		UTCDateTime m_RecoverCreateDate;
		UTCDateTime m_RecoverUpDateDate;

		string m_OwnerID;
		string m_OwnerCD;
		string m_OwnerName;
		BillingTypeCode m_BillingType;
		string m_BillingCD;
		string m_DepartmentID;
		UTCDateTime m_OwnerStartTime;
		UTCDateTime m_OwnerEndTime;
		string m_Information;
		UTCDateTime m_CreateTime;
		UTCDateTime m_UpdateTime;
		int m_UpdateCount;


		protected virtual void ClearRecord()
		{
			m_OwnerID = string.Empty;
			m_OwnerCD = string.Empty;
			m_OwnerName = string.Empty;
			// A cleared record defaults to SDE billing with NoCharge true.
			m_BillingType = BillingTypeCode.SDE;
			m_BillingCD = string.Empty;
			m_DepartmentID = string.Empty;
			m_OwnerStartTime = UTCDateTime.InitialDateTime;
			m_OwnerEndTime = UTCDateTime.InitialDateTime;
			m_Information = string.Empty;
			NoCharge = true;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;

			// The subclass hook runs last, after the base fields are reset.
			ClearValue();
		}

		protected virtual string InsertSQL()
		{
			// GetValue runs before the snapshot so subclasses can move their values into fields
			// first.
			GetValue();

			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			// An insert sets CreateTime to now and UpdateTime to a copy of the same instant, and
			// writes the count unchanged.
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);

			// OwnerName uses the UNICODE Base64 extension encoder and BillingCD and Information
			// use the plain one; the billing type is written as its integer value.
			return
				"INSERT INTO U01T (" +
				"U01000," +
				"U01001," +
				"U01002," +
				"U01201," +
				"U01202," +
				"U01203," +
				"U01301," +
				"U01302," +
				"U01800," +
				"U01801," +
				"U01901," +
				"U01902," +
				"U01903" +
				") VALUES (" +
				DBTableSQLBase.SetDBString(m_OwnerID) + "," +
				DBTableSQLBase.SetDBString(m_OwnerCD) + "," +
				DBTableSQLBase.SetDBBase64ExtensionString_UNICODE(m_OwnerName) + "," +
				((int) m_BillingType).ToString() + "," +
				DBTableSQLBase.SetDBBase64ExtensionString(m_BillingCD) + "," +
				DBTableSQLBase.SetDBString(m_DepartmentID) + "," +
				DBTableSQLBase.SetDBUTCDateTime(m_OwnerStartTime) + "," +
				DBTableSQLBase.SetDBUTCDateTime(m_OwnerEndTime) + "," +
				DBTableSQLBase.SetDBBase64ExtensionString(m_Information) + "," +
				DBTableSQLBase.SetDBBoolString(NoCharge) + "," +
				DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
				DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
				DBTableSQLBase.SetDBInt(m_UpdateCount) +
				")";
		}

		protected virtual string UpdateSQL()
		{
			GetValue();

			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			// For example, a record read with count 4 saves 4, writes 5 to U01903, and matches
			// only WHERE U01903 = 4, so if another writer already raised the row's count, no row
			// matches.
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;

			return
				"UPDATE U01T SET " +
				"U01001=" + DBTableSQLBase.SetDBString(m_OwnerCD) + "," +
				"U01002=" + DBTableSQLBase.SetDBBase64ExtensionString_UNICODE(m_OwnerName) + "," +
				"U01201=" + ((int) m_BillingType).ToString() + "," +
				"U01202=" + DBTableSQLBase.SetDBBase64ExtensionString(m_BillingCD) + "," +
				"U01203=" + DBTableSQLBase.SetDBString(m_DepartmentID) + "," +
				"U01301=" + DBTableSQLBase.SetDBUTCDateTime(m_OwnerStartTime) + "," +
				"U01302=" + DBTableSQLBase.SetDBUTCDateTime(m_OwnerEndTime) + "," +
				"U01800=" + DBTableSQLBase.SetDBBase64ExtensionString(m_Information) + "," +
				"U01801=" + DBTableSQLBase.SetDBBoolString(NoCharge) + "," +
				"U01901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
				"U01902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
				"U01903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
				" WHERE U01000 = " + DBTableSQLBase.SetDBString(m_OwnerID) + " AND U01903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		protected virtual string DeleteSQL()
		{
			GetValue();

			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			m_UpdateCount++;

			// As in UpdateSQL, the row is deleted only if its stored count still equals the count
			// saved before the increment.
			return
				"DELETE FROM U01T " +
				" WHERE U01000 = " + DBTableSQLBase.SetDBString(m_OwnerID) + " AND U01903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		protected virtual void SetRecord(DBReaderBase inReader)
		{
			m_OwnerID = inReader.GetDBString("U01000");
			m_OwnerCD = inReader.GetDBString("U01001");
			m_OwnerName = inReader.GetDBString("U01002");
			// Names stored with a [U] or [8] prefix are decoded, and others are kept as read.
			if ( m_OwnerName.StartsWith("[U]") || m_OwnerName.StartsWith("[8]"))
				m_OwnerName = ConvertMethod.Base64Extension2String(m_OwnerName);

			// Codes 9900, 9910 and 9920 become Sales, SDE and Internal with NoCharge forced true,
			// ignoring U01801. Any other value is cast straight to the enum, and NoCharge comes
			// from U01801, or false when it is null.
			int billType = inReader.GetDBInt("U01201");
			if (billType == 9900)
			{
				m_BillingType = BillingTypeCode.Sales;
				NoCharge = true;
			}
			else if (billType == 9910)
			{
				m_BillingType = BillingTypeCode.SDE;
				NoCharge = true;
			}
			else if (billType == 9920)
			{
				m_BillingType = BillingTypeCode.Internal;
				NoCharge = true;
			}
			else
			{
				m_BillingType = (BillingTypeCode)billType;
				NoCharge = inReader.GetDBBoolString_Null("U01801", false);
			}

			m_BillingCD = inReader.GetDBBase64ExtensionString("U01202");
			m_DepartmentID = inReader.GetDBString("U01203");
			m_OwnerStartTime = inReader.GetDBUTCDateTime("U01301");
			m_OwnerEndTime = inReader.GetDBUTCDateTime("U01302");
			// A null Information column becomes an empty string.
			m_Information = inReader.GetDBBase64ExtensionString_Null("U01800", string.Empty);
			m_CreateTime = inReader.GetDBUTCDateTime("U01901");
			m_UpdateTime = inReader.GetDBUTCDateTime("U01902");
			m_UpdateCount = inReader.GetDBInt("U01903");

			SetValue();
		}

		// 他テーブルの値セット等
		protected virtual void SetValue()
		{

		}

		// 他テーブルの値取得
		protected virtual void GetValue()
		{

		}

		// 値クリア
		protected virtual void ClearValue()
		{

		}

		// リカバリ時処理
		protected virtual void RecoverMethod()
		{
			// Restores the snapshot taken by the last SQL builder, undoing its count and timestamp
			// changes; the owner fields keep their current values.
			m_UpdateCount = m_RecoverUpCount;
			m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}

		public virtual void Refresh(DBConnectionBase inConnection)
		{
			TBLUniversalOwner record;
			// Reloads by OwnerID and throws DBUserException when no row exists.
			record = TBLUniversalOwner.GetTBLUniversalOwner(m_OwnerID, inConnection);
			if (record == null)
				throw (new DBUserException("Refresh Error -- Data Not Found"));
			SetRefresh(record);
		}

		public virtual void RefreshWithLock(DBConnectionBase inConnection)
		{
			TBLUniversalOwner record;
			// Same as Refresh but reads through the locking query.
			record = TBLUniversalOwner.GetTBLUniversalOwnerWithLock(m_OwnerID, inConnection);
			if (record == null)
				throw (new DBUserException("Refresh Error -- Data Not Found"));
			SetRefresh(record);
		}

		public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
		{
			TBLUniversalOwner record;
			record = TBLUniversalOwner.GetTBLUniversalOwner(m_OwnerID, inConnection);
			if (record == null)
				return false;
			// Returns false without copying anything when the row is missing or its count differs
			// from the one held here, so local edits are kept.
			if (m_UpdateCount != record.UpdateCount)
				return false;
			SetRefresh(record);
			return true;
		}

		public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
		{
			TBLUniversalOwner record;
			record = TBLUniversalOwner.GetTBLUniversalOwnerWithLock(m_OwnerID, inConnection);
			if (record == null)
				return false;
			if (m_UpdateCount != record.UpdateCount)
				return false;
			SetRefresh(record);
			return true;
		}

		/// <summary>
		/// Copies every base field from a freshly read record, then runs SetValue as the other
		/// loaders do.
		/// </summary>
		void SetRefresh(TBLUniversalOwner inTBLUniversalOwner)
		{
			m_OwnerID = inTBLUniversalOwner.OwnerID;
			m_OwnerCD = inTBLUniversalOwner.OwnerCD;
			m_OwnerName = inTBLUniversalOwner.OwnerName;
			m_BillingType = inTBLUniversalOwner.BillingType;
			m_BillingCD = inTBLUniversalOwner.BillingCD;
			m_DepartmentID = inTBLUniversalOwner.DepartmentID;
			m_OwnerStartTime = inTBLUniversalOwner.OwnerStartTime;
			m_OwnerEndTime = inTBLUniversalOwner.OwnerEndTime;
			m_Information = inTBLUniversalOwner.Information;
			NoCharge = inTBLUniversalOwner.NoCharge;
			m_CreateTime = inTBLUniversalOwner.CreateTime;
			m_UpdateTime = inTBLUniversalOwner.UpdateTime;
			m_UpdateCount = inTBLUniversalOwner.UpdateCount;

			// 他テーブルの値セット
			SetValue();
		}

		public TBLUniversalOwner_Base(string inEncodedObject)
			: base()
		{
			SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			Clear();

			// Decodes a string in the form produced by EncodedObject.
			SetRecord(inEncodedObject);
		}

		public virtual string EncodedObject
		{
			get
			{
				return GetRecord();
			}
			protected set
			{
				SetRecord(value);
			}
		}
		string GetRecord()
		{
			GetValue();

			// The field order 0 to 12 must match SetRecord(string); times keep milliseconds and
			// NoCharge is stored as bool text.
			BSTRX record = new BSTRX(13);

			record[0] = m_OwnerID;
			record[1] = m_OwnerCD;
			record[2] = m_OwnerName;
			record[3] = Convert.ToString((int)m_BillingType);
			record[4] = m_BillingCD;
			record[5] = m_DepartmentID;
			record[6] = m_OwnerStartTime.SaveDateTimeWithMillisec;
			record[7] = m_OwnerEndTime.SaveDateTimeWithMillisec;
			record[8] = m_Information;
			record[9] = NoCharge.ToString();
			record[10] = m_CreateTime.SaveDateTimeWithMillisec;
			record[11] = m_UpdateTime.SaveDateTimeWithMillisec;
			record[12] = m_UpdateCount.ToString();
			return record.Base64Extension;
		}
		void SetRecord(string inBase64)
		{
			BSTRX record = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
			m_OwnerID = record[0];
			m_OwnerCD = record[1];
			m_OwnerName = record[2];
			// int.Parse and bool.Parse throw on a malformed field, leaving the earlier fields
			// already overwritten.
			m_BillingType = (BillingTypeCode)int.Parse(record[3]);
			m_BillingCD = record[4];
			m_DepartmentID = record[5];
			m_OwnerStartTime = new UTCDateTime(record[6]);
			m_OwnerEndTime = new UTCDateTime(record[7]);
			m_Information = record[8];
			NoCharge = bool.Parse(record[9]);
			m_CreateTime = new UTCDateTime(record[10]);
			m_UpdateTime = new UTCDateTime(record[11]);
			m_UpdateCount = int.Parse(record[12]);
			SetValue();
		}
		public virtual string OwnerID
		{
			get
			{
				return m_OwnerID;
			}
			set
			{
				m_OwnerID = value;
			}
		}
		public virtual string OwnerCD
		{
			get
			{
				return m_OwnerCD;
			}
			set
			{
				m_OwnerCD = value;
			}
		}
		public virtual string OwnerName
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
		public virtual BillingTypeCode BillingType
		{
			get
			{
				return m_BillingType;
			}
			set
			{
				m_BillingType = value;
			}
		}
		public virtual string BillingCD
		{
			get
			{
				return m_BillingCD;
			}
			set
			{
				m_BillingCD = value;
			}
		}
		public virtual string DepartmentID
		{
			get
			{
				return m_DepartmentID;
			}
			set
			{
				m_DepartmentID = value;
			}
		}
		public virtual UTCDateTime OwnerStartTime
		{
			get
			{
				return m_OwnerStartTime;
			}
			set
			{
				m_OwnerStartTime = value;
			}
		}
		public virtual UTCDateTime OwnerEndTime
		{
			get
			{
				return m_OwnerEndTime;
			}
			set
			{
				m_OwnerEndTime = value;
			}
		}
		public virtual string Information
		{
			get
			{
				return m_Information;
			}
			set
			{
				m_Information = value;
			}
		}
		/// <summary>
		/// NoCharge is an auto-property with no m_ field, so ClearRecord, the loaders and
		/// SetRefresh assign it directly.
		/// </summary>
		public virtual bool NoCharge
		{
			get;
			set;
		}
		/// <summary>
		/// Create time, update time and count are read-only here; only the SQL builders, the
		/// loaders and RecoverMethod change them.
		/// </summary>
		public virtual UTCDateTime CreateTime
		{
			get
			{
				return m_CreateTime;
			}
		}
		public virtual UTCDateTime UpdateTime
		{
			get
			{
				return m_UpdateTime;
			}
		}
		public virtual int UpdateCount
		{
			get
			{
				return m_UpdateCount;
			}
		}
	}
}
