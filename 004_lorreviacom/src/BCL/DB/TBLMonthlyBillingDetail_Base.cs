/*
 * Holds one row of the U12T table in fields, builds the INSERT, UPDATE and DELETE text for it, and
 * reloads it from a reader or from a fresh query by detail ID. Both constructors hand the three
 * SQL builders, ClearRecord and RecoverMethod to the DBTableSQL base before calling Clear. Each
 * SQL builder first calls GetValue so a subclass can pack its own values into Information. It then
 * snapshots the update count and both timestamps so RecoverMethod can put them back. UPDATE and
 * DELETE match on the update count held before the call, so a row that another writer changed in
 * between is not touched.
 */
using System;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.BCL.DB
{
	/// <summary>
	/// 月額課金詳細テーブル を操作するクラス の基底クラスです。
	/// </summary>
	public class TBLMonthlyBillingDetail_Base : DBTableSQL
	{
		/// <summary>
		/// コードファイル生成時に入力したデータベース更新回数
		/// </summary>
		private int m_RecoverUpCount;

		/// <summary>
		/// コードファイル生成時に入力した登録日時
		/// </summary>
		private UTCDateTime m_RecoverCreateDate;

		/// <summary>
		/// コードファイル生成時に入力した更新日時
		/// </summary>
		private UTCDateTime m_RecoverUpDateDate;

		/// <summary>
		/// 月額課金詳細ID のメンバー変数
		/// </summary>
		private string m_MonthlyBillingDetailID;

		/// <summary>
		/// 月額課金ID のメンバー変数
		/// </summary>
		private string m_MonthlyOwnerBillingID;

		/// <summary>
		/// 課金対象アプリ種別 のメンバー変数
		/// </summary>
		private BillingAppTypeCode m_BillingAppType;

		/// <summary>
		/// 作成者区分 のメンバー変数
		/// </summary>
		private DataCreatorTypeCode m_DataCreatorType;

		/// <summary>
		/// 課金 のメンバー変数
		/// </summary>
		private int m_Billing;

		/// <summary>
		/// 登録日時 のメンバー変数
		/// </summary>
		private UTCDateTime m_CreateTime;

		/// <summary>
		/// 更新日時 のメンバー変数
		/// </summary>
		private UTCDateTime m_UpdateTime;

		/// <summary>
		/// データベース更新回数 のメンバー変数
		/// </summary>
		private int m_UpdateCount;

		/// <summary>
		/// 課金名(1024文字以内) のメンバー変数
		/// </summary>
		protected string m_BillingName;

		/// <summary>
		/// 備考(2048文字以内) のメンバー変数
		/// </summary>
		protected string m_Remarks;

		/// <summary>
		/// 月額課金詳細テーブル を操作するクラス の基底クラスのコンストラクタです。
		/// </summary>
		public TBLMonthlyBillingDetail_Base()
		{
			this.SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			this.Clear();
		}

		/// <summary>
		/// 月額課金詳細テーブル を操作するクラス の基底クラスのコンストラクタです。
		/// </summary>
		public TBLMonthlyBillingDetail_Base(DBReaderBase inReader)
			: base(inReader)
		{
			this.SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
			this.Clear();
			// Fills the fields from the reader's current row, replacing the defaults set by the
			// line above.
			this.SetRecord(inReader);
		}

		#region パブリックプロパティ

		/// <summary>
		/// 月額課金詳細ID のプロパティです。
		/// </summary>
		public virtual string MonthlyBillingDetailID
		{
			get { return m_MonthlyBillingDetailID; }
		}

		/// <summary>
		/// 月額課金ID のプロパティです。
		/// </summary>
		public virtual string MonthlyOwnerBillingID
		{
			get { return m_MonthlyOwnerBillingID; }
			set { m_MonthlyOwnerBillingID = value; }
		}

		/// <summary>
		/// 顧客コード のプロパティです。
		/// </summary>
		public virtual string AppOwnerCD
		{
			get;
			set;
		}

		/// <summary>
		/// ノードコード のプロパティです。
		/// </summary>
		public virtual string NodeCD
		{
			get;
			// Set only inside this class, by ClearRecord, SetRecord and SetRefresh.
			private set;
		}

		/// <summary>
		/// 課金対象アプリ種別 のプロパティです。
		/// </summary>
		public virtual BillingAppTypeCode BillingAppType
		{
			get { return m_BillingAppType; }
			set { m_BillingAppType = value; }
		}

		/// <summary>
		/// 作成者区分 のプロパティです。
		/// </summary>
		public virtual DataCreatorTypeCode DataCreatorType
		{
			get { return m_DataCreatorType; }
			set { m_DataCreatorType = value; }
		}

		/// <summary>
		/// 課金 のプロパティです。
		/// </summary>
		public virtual int Billing
		{
			get { return m_Billing; }
			set { m_Billing = value; }
		}

		/// <summary>
		/// 拡張情報 のプロパティです。
		/// </summary>
		protected virtual string Information
		{
			// Raw text stored in U12200; subclasses keep their own values here through GetValue
			// and SetValue, and both SQL builders write it as it stands.
			get;
			set;
		}

		/// <summary>
		/// 登録日時 のプロパティです。
		/// </summary>
		public virtual UTCDateTime CreateTime
		{
			get { return m_CreateTime; }
		}

		/// <summary>
		/// 更新日時 のプロパティです。
		/// </summary>
		public virtual UTCDateTime UpdateTime
		{
			get { return m_UpdateTime; }
		}

		/// <summary>
		/// 更新回数 のプロパティです。
		/// </summary>
		public virtual int UpdateCount
		{
			get { return m_UpdateCount; }
		}

		#endregion

		#region プロテクトメソッド

		/// <summary>
		/// テーブルのメモリ上でのクリア
		/// </summary>
		protected virtual void ClearRecord()
		{
			// Each cleared record gets a new GUID as its key, so an object that was never loaded
			// inserts under its own fresh U12000 value.
			m_MonthlyBillingDetailID = GUID.GetGUID();
			m_MonthlyOwnerBillingID = string.Empty;
			AppOwnerCD = string.Empty;
			// These defaults (BCL, Fixer) differ from the Monitor fallback that SetRecord uses for
			// an unknown stored app type.
			m_BillingAppType = BillingAppTypeCode.BCL;
			NodeCD = string.Empty;
			m_DataCreatorType = DataCreatorTypeCode.Fixer;
			m_Billing = 0;
			m_BillingName = string.Empty;
			m_Remarks = string.Empty;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;

			// Runs last so a subclass resets its own extra fields after the base fields are
			// cleared.
			ClearValue();
		}

		/// <summary>
		/// テーブルに定義された Insert文を作成します。
		/// </summary>
		protected virtual string InsertSQL()
		{
			// GetValue must run before the string is built, so that Information already holds the
			// subclass values written to U12200.
			GetValue();
		
			// The snapshot is taken before the timestamps change, so RecoverMethod can restore the
			// values held before this call.
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			m_CreateTime = UTCDateTime.NowDateTime;
			// Copying the creation time makes both timestamps of a new row equal; the update count
			// is written unchanged, which is 0 after a clear.
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);

			return "INSERT INTO U12T" + 
				" (" +
				"U12000," + 
				"U12001," + 
				"U12010," + 
				"U12011," + 
				"U12012," + 
				"U12051," + 
				"U12101," + 
				"U12102," + 
				"U12104," + 
				"U12200," + 
				"U12901," + 
				"U12902," + 
				"U12903)" +
				" VALUES " +
				"(" +
				SetDBString(m_MonthlyBillingDetailID) + "," + 
				SetDBString(m_MonthlyOwnerBillingID) + "," + 
				SetDBString(AppOwnerCD) + "," + 
				SetDBInt((int)m_BillingAppType) + "," + 
				SetDBString(NodeCD) + "," + 
				SetDBInt((int)m_DataCreatorType) + "," + 
				SetDBInt(m_Billing) + "," + 
				SetDBBase64ExtensionString_UNICODE(string.Empty) + "," + 
				SetDBBase64ExtensionString_UNICODE(string.Empty) + "," + 
				SetDBString(Information) + "," + 
				SetDBUTCDateTime(m_CreateTime) + "," + 
				SetDBUTCDateTime(m_UpdateTime) + "," + 
				SetDBInt(m_UpdateCount) + 
				")";
		}

		/// <summary>
		/// テーブルに定義された Update文を作成します。
		/// </summary>
		protected virtual string UpdateSQL()
		{
			GetValue();
			
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			// Example: a row read with count 3 is written as U12903=4 but matched WHERE U12903 =
			// 3, so if another writer has already moved it to 4, no row is updated.
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;

			return "UPDATE U12T SET " +
				"U12001=" + SetDBString(m_MonthlyOwnerBillingID) + "," + 
				"U12010=" + SetDBString(AppOwnerCD) + "," + 
				"U12011=" + SetDBInt((int)m_BillingAppType) + "," + 
				"U12012=" + SetDBString(NodeCD) + "," + 
				"U12051=" + SetDBInt((int)m_DataCreatorType) + "," + 
				"U12101=" + SetDBInt(m_Billing) + "," + 
				"U12102=" + SetDBBase64ExtensionString_UNICODE(string.Empty) + "," + 
				"U12104=" + SetDBBase64ExtensionString_UNICODE(string.Empty) + "," + 
				"U12200=" + SetDBString(Information) + "," + 
				"U12901=" + SetDBUTCDateTime(m_CreateTime) + "," + 
				"U12902=" + SetDBUTCDateTime(m_UpdateTime) + "," + 
				"U12903=" + SetDBInt(m_UpdateCount) + 
				" WHERE " + 
				"U12000 = " + SetDBString(m_MonthlyBillingDetailID) +
				" AND " + 
				"U12903 = " + SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// テーブルに定義された Delete文を作成します。
		/// </summary>
		protected virtual string DeleteSQL()
		{
			GetValue();
 
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			// The WHERE uses the snapshot taken above, so a row whose count changed since it was
			// read is left in place; RecoverMethod can undo the raised in-memory count.
			m_UpdateCount++;

			return "DELETE FROM U12T " + 
				" WHERE " + 
				"U12000 = " + SetDBString(m_MonthlyBillingDetailID) +
				" AND " + 
				"U12903 = " + SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// リーダーからメンバ変数にデータを設定します
		/// </summary>
		protected virtual void SetRecord(DBReaderBase inReader)
		{
			m_MonthlyBillingDetailID = inReader.GetDBString("U12000");
			m_MonthlyOwnerBillingID = inReader.GetDBString("U12001");
			AppOwnerCD = inReader.GetDBString("U12010");
			int tmp_BillingAppType = inReader.GetDBInt("U12011");
			// An unknown stored number falls back to Monitor instead of being cast;
			// DataCreatorType below is cast with no such check, so any integer is kept.
			if (EnumMethod.IsDefined_Number<BillingAppTypeCode>(tmp_BillingAppType))
			{
				m_BillingAppType = (BillingAppTypeCode)tmp_BillingAppType;
			}
			else
			{
				m_BillingAppType = BillingAppTypeCode.Monitor;
			}
			// A NULL in U12012 becomes an empty string, as does a NULL in U12200 for Information
			// below.
			NodeCD = inReader.GetDBString_Null("U12012", string.Empty);
			m_DataCreatorType = (DataCreatorTypeCode)inReader.GetDBInt("U12051");
			m_Billing = inReader.GetDBInt("U12101");
			Information = inReader.GetDBString_Null("U12200", string.Empty);
			m_CreateTime = inReader.GetDBUTCDateTime("U12901");
			m_UpdateTime = inReader.GetDBUTCDateTime("U12902");
			m_UpdateCount = inReader.GetDBInt("U12903");
			m_BillingName = inReader.GetDBBase64ExtensionString("U12102");
			m_Remarks = inReader.GetDBBase64ExtensionString("U12104");

			// SetValue runs last so a subclass unpacks Information only after it has been read.
			SetValue();
		}

		/// <summary>
		/// テーブルの拡張情報に対して値を設定します。
		/// </summary>
		protected virtual void SetValue()
		{
		}

		/// <summary>
		/// テーブルの拡張情報に対して値を取得します。
		/// </summary>
		protected virtual void GetValue()
		{
		}

		/// <summary>
		/// テーブルの拡張情報に対して値をクリアします。
		/// </summary>
		protected virtual void ClearValue()
		{
		}

		/// <summary>
		/// メモリに記録されている情報を保存時情報に復元します。
		/// </summary>
		protected virtual void RecoverMethod()
		{
			// Puts back the count and timestamps captured by the most recent InsertSQL, UpdateSQL
			// or DeleteSQL call.
			m_UpdateCount = m_RecoverUpCount;
			m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}
		#endregion

		#region パブリックメソッド
		/// <summary>
		/// データベースからレコードを取得し、メモリ上に設定し直します
		/// </summary>
		public virtual void Refresh(DBConnectionBase inConnection)
		{
			// Reads the row that has the current detail ID and copies it over every field; a
			// missing row throws DBUserException and leaves the object unchanged.
			TBLMonthlyBillingDetail result = TBLMonthlyBillingDetail.GetTBLMonthlyBillingDetail(m_MonthlyBillingDetailID, inConnection);
			if (result == null)
			{
				throw new DBUserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(result);
		}

		/// <summary>
		/// ロックを取りつつデータベースからレコードを取得し、メモリ上に設定し直します
		/// </summary>
		/// <param name="inConnection">データベース</param>
		public virtual void RefreshWithLock(DBConnectionBase inConnection)
		{
			// Same flow as Refresh, but the row is read through the locking lookup.
			TBLMonthlyBillingDetail result = TBLMonthlyBillingDetail.GetTBLMonthlyBillingDetailWithLock(m_MonthlyBillingDetailID, inConnection);
			if (result == null)
			{
				throw new DBUserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(result);
		}

		/// <summary>
		/// データベースからレコードを取得し、メモリ上に設定し直します
		/// 取得後、データの整合性チェックを行います
		/// </summary>
		/// <param name="inConnection">データベース</param>
		public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
		{
			TBLMonthlyBillingDetail result = TBLMonthlyBillingDetail.GetTBLMonthlyBillingDetail(m_MonthlyBillingDetailID, inConnection);
			if (result == null)
			{
				return false;
			}

			// A different count means the stored row changed since this object last saw it, so
			// false is returned and memory keeps the older values; for example, memory holding 2
			// and the database holding 3 gives false.
			if (m_UpdateCount != result.UpdateCount)
			{
				return false;
			}

			SetRefresh(result);
			return true;
		}

		/// <summary>
		/// ロックを取りつつデータベースからレコードを取得し、メモリ上に設定し直します
		/// 取得後、データの整合性チェックを行います
		/// </summary>
		/// <param name="inConnection">データベース</param>
		public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
		{
			TBLMonthlyBillingDetail result = TBLMonthlyBillingDetail.GetTBLMonthlyBillingDetailWithLock(m_MonthlyBillingDetailID, inConnection);
			if (result == null)
			{
				return false;
			}

			// Same count check as RefreshWithCheck, applied to the row read with a lock.
			if (m_UpdateCount != result.UpdateCount)
			{
				return false;
			}

			SetRefresh(result);
			return true;
		}

		/// <summary>
		/// Copies every field from a freshly read object, including the protected BillingName and
		/// Remarks, then calls SetValue so subclass values are rebuilt from the copied Information.
		/// </summary>
		private void SetRefresh(TBLMonthlyBillingDetail inTBLMonthlyBillingDetail)
		{
			m_MonthlyBillingDetailID = inTBLMonthlyBillingDetail.MonthlyBillingDetailID;
			m_MonthlyOwnerBillingID = inTBLMonthlyBillingDetail.MonthlyOwnerBillingID;
			AppOwnerCD = inTBLMonthlyBillingDetail.AppOwnerCD;
			m_BillingAppType = inTBLMonthlyBillingDetail.BillingAppType;
			NodeCD = inTBLMonthlyBillingDetail.NodeCD;
			m_DataCreatorType = inTBLMonthlyBillingDetail.DataCreatorType;
			m_Billing = inTBLMonthlyBillingDetail.Billing;
			Information = inTBLMonthlyBillingDetail.Information;
			m_CreateTime = inTBLMonthlyBillingDetail.CreateTime;
			m_UpdateTime = inTBLMonthlyBillingDetail.UpdateTime;
			m_UpdateCount = inTBLMonthlyBillingDetail.UpdateCount;
			m_BillingName = inTBLMonthlyBillingDetail.m_BillingName;
			m_Remarks = inTBLMonthlyBillingDetail.m_Remarks;

			SetValue();
		}
		#endregion
	}

}
