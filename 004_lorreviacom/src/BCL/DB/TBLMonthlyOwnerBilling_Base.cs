/*
 * Maps one U11T row to fields and builds the INSERT, UPDATE and DELETE text, with the builders
 * registered as callbacks on the DBTableSQL base in every constructor. Each builder first calls
 * the GetValue hook, then saves the update count and timestamps into recover fields before
 * changing them, so RecoverMethod can put them back. Updates and deletes carry an optimistic
 * check: their WHERE requires the stored update count to still equal the one this object held.
 * Rows arrive from a reader, from a fresh lookup in the Refresh family, or from a packed string
 * via EncodedObject, and each path ends in the SetValue hook.
 */
using System;
using System.Data.SqlTypes;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB {
	public class TBLMonthlyOwnerBilling_Base : DBTableSQL {
		/// <summary>
		/// The three recover fields hold the count and timestamps as they were before a statement.
		/// Each SQL builder writes them, and only RecoverMethod reads them.
		/// </summary>
		private int m_RecoverUpCount;
		private UTCDateTime m_RecoverCreateDate;
		private UTCDateTime m_RecoverUpDateDate;
		/// <summary>
		/// Primary key U11000. It gets a new GUID in ClearRecord and is otherwise only replaced by
		/// loading or refresh, never by a setter.
		/// </summary>
		private string m_MonthlyOwnerBillingID;
		private string m_DepartmentID;
		private string m_OwnerID;
		private BillingTypeCode m_BillingType;
		/// <summary>
		/// Written through SetDBBase64ExtensionString into U11102 and read back with
		/// GetDBBase64ExtensionString; the derived class's cost-transfer methods give it a prefixed
		/// layout.
		/// </summary>
		private string m_BillingCD;
		/// <summary>
		/// Persisted as the decimal text of the enum value, quoted as a string, unlike BillingType
		/// and SDELinkType, which are written as bare ints.
		/// </summary>
		private BillingStatusCode m_BillingStatus;
		private string m_UsageMonth;
		private int m_TotalBilling;
		private SDELinkTypeCode m_SDELinkType;
		private UTCDateTime m_CreateTime;
		private UTCDateTime m_UpdateTime;
		/// <summary>
		/// Version number for optimistic concurrency. UpdateSQL and DeleteSQL raise it and compare
		/// the old value in their WHERE; RefreshWithCheck and RefreshWithLockCheck compare it
		/// against the stored row.
		/// </summary>
		private int m_UpdateCount;

		public TBLMonthlyOwnerBilling_Base() {
			// The five callbacks are registered first, then Clear resets the object.
			SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL), new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
			Clear();	//Clear呼出追加
		}

		public TBLMonthlyOwnerBilling_Base(DBReaderBase inReader) : base(inReader) {
			SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL), new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
			Clear();	//Clear呼出追加
			// SetRecord overwrites all twelve stored fields from the current reader row, after the
			// reset.
			SetRecord(inReader);
		}

		/// <summary>
		/// 各値初期化
		/// </summary>
		protected virtual void ClearRecord() {
			// Each call hands out a new GUID key, so a new object can be inserted without
			// assigning an ID.
			m_MonthlyOwnerBillingID = GUID.GetGUID();
			m_DepartmentID = string.Empty;
			m_OwnerID = string.Empty;
			m_BillingType = BillingTypeCode.Internal;
			m_BillingCD = string.Empty;
			m_BillingStatus = BillingStatusCode.NotConfirmed;
			m_UsageMonth = string.Empty;
			m_TotalBilling = 0;
			m_SDELinkType = SDELinkTypeCode.NotSDE;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
			// The ClearValue hook runs last, after the stored fields have their defaults.
			ClearValue();
		}

		/// <summary>
		/// Insert用SQL文作成
		/// </summary>
		/// <returns>Insert用SQL文</returns>
		protected virtual string InsertSQL() {
			// GetValue lets a derived class copy edited values into the stored fields before they
			// are written into SQL.
			GetValue();

			// The old count and times are saved before they change, so RecoverMethod can restore
			// them.
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			// Create and update times get the same instant. UpdateCount is written unchanged,
			// which is 0 for an object fresh from ClearRecord.
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);

			// The column list and the VALUES list must stay in the same order.
			return "INSERT INTO U11T (" + 
				"U11000,U11001,U11002,U11101,U11102,U11151,U11201,U11202,U11301,U11901,U11902,U11903) VALUES (" + 
				DBTableSQLBase.SetDBString(m_MonthlyOwnerBillingID) + "," +
				DBTableSQLBase.SetDBString(m_DepartmentID) + "," +
				DBTableSQLBase.SetDBString(m_OwnerID) + "," +
				((int)m_BillingType).ToString() + "," +
				DBTableSQLBase.SetDBBase64ExtensionString(m_BillingCD) + "," +
				DBTableSQLBase.SetDBString(((int)m_BillingStatus).ToString()) + "," +
				DBTableSQLBase.SetDBString(m_UsageMonth) + "," +
				DBTableSQLBase.SetDBInt(m_TotalBilling) + "," +
				((int)m_SDELinkType).ToString() + "," +
				DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
				DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
				DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
		}

		/// <summary>
		/// Update用SQL文作成
		/// </summary>
		/// <returns>Update用SQL文</returns>
		protected virtual string UpdateSQL() {
			GetValue();

			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			// Example: loaded count 4 → recover value 4, written value 5, WHERE U11903 = 4. If
			// another writer already moved the row to 5, no row matches and this update changes
			// nothing.
			m_UpdateCount ++;
			m_UpdateTime = UTCDateTime.NowDateTime;

			// U11000 appears only in the WHERE, never in SET, so the key cannot change through an
			// update. U11901 is rewritten with the create time already held.
			return "UPDATE U11T SET " + 
				"U11001=" + DBTableSQLBase.SetDBString(m_DepartmentID) + "," +
				"U11002=" + DBTableSQLBase.SetDBString(m_OwnerID) + "," +
				"U11101=" + ((int)m_BillingType).ToString() + "," +
				"U11102=" + DBTableSQLBase.SetDBBase64ExtensionString(m_BillingCD) + "," +
				"U11151=" + DBTableSQLBase.SetDBString(((int)m_BillingStatus).ToString()) + "," +
				"U11201=" + DBTableSQLBase.SetDBString(m_UsageMonth) + "," +
				"U11202=" + DBTableSQLBase.SetDBInt(m_TotalBilling) + "," +
				"U11301=" + ((int)m_SDELinkType).ToString() + "," +
				"U11901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
				"U11902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
				"U11903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) + " WHERE " +
				"U11000 = " + DBTableSQLBase.SetDBString(m_MonthlyOwnerBillingID) + " AND " +
				"U11903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// Delete用SQL文作成
		/// </summary>
		/// <returns>Delete用SQL文</returns>
		protected virtual string DeleteSQL() {
			GetValue();

			// Same version check as UpdateSQL: the delete matches only a row whose U11903 still
			// equals the count this object holds.
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			// The count is raised in memory only, since the statement sets no columns; the saved
			// value above lets RecoverMethod put it back.
			m_UpdateCount ++;

			return "DELETE FROM U11T " + 
				" WHERE " +
				"U11000 = " + DBTableSQLBase.SetDBString(m_MonthlyOwnerBillingID) + " AND " +
				"U11903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// SQLReader内容退避
		/// </summary>
		/// <param name="inReader">Row</param>
		protected virtual void SetRecord(DBReaderBase inReader) {
			m_MonthlyOwnerBillingID = inReader.GetDBString("U11000");
			m_DepartmentID = inReader.GetDBString("U11001");
			m_OwnerID = inReader.GetDBString("U11002");
			m_BillingType = (BillingTypeCode)inReader.GetDBInt("U11101");
			m_BillingCD = inReader.GetDBBase64ExtensionString("U11102");
			// The status column holds digits as text; int.Parse throws FormatException on anything
			// else, including a null from the reader.
			m_BillingStatus = (BillingStatusCode)int.Parse(inReader.GetDBString("U11151"));
			m_UsageMonth = inReader.GetDBString("U11201");
			m_TotalBilling = inReader.GetDBInt("U11202");
			m_SDELinkType = (SDELinkTypeCode)inReader.GetDBInt("U11301");
			m_CreateTime = inReader.GetDBUTCDateTime("U11901");
			m_UpdateTime = inReader.GetDBUTCDateTime("U11902");
			m_UpdateCount = inReader.GetDBInt("U11903");

			// SetValue runs after all twelve fields are loaded, so a derived class sees a complete
			// row.
			SetValue();
		}

		/// <summary>
		/// DB格納値→編集値
		/// </summary>
		protected virtual void SetValue() {
		}

		/// <summary>
		/// 編集値→DB格納値
		/// </summary>
		protected virtual void GetValue() {
		}

		/// <summary>
		/// 編集値初期化
		/// </summary>
		protected virtual void ClearValue() {
		}

		/// <summary>
		/// オブジェクトの復旧
		/// </summary>
		protected virtual void RecoverMethod() {
			// Only the count and the two timestamps are restored; all other fields keep whatever
			// was last set.
			m_UpdateCount = m_RecoverUpCount;
			m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}

		/// <summary>
		/// リフレッシュ
		/// </summary>
		/// <param name="inConnection">接続</param>
		public virtual void Refresh(DBConnectionBase inConnection) {
			// Reloads by primary key and overwrites every stored field, discarding unsaved edits.
			// A row that no longer exists throws DBUserException.
			TBLMonthlyOwnerBilling delObj = TBLMonthlyOwnerBilling.GetTBLMonthlyOwnerBilling(m_MonthlyOwnerBillingID, inConnection);
			if (delObj == null) {
				throw new DBUserException("Refresh Error -- Data Not Found");
			}

			SetRefresh(delObj);
		}

		/// <summary>
		/// リフレッシュ(With Lock)
		/// </summary>
		/// <param name="inConnection">接続</param>
		public virtual void RefreshWithLock(DBConnectionBase inConnection) {
			// Same as Refresh, but through the locking lookup, which throws DBUserException when
			// the connection is not in a transaction.
			TBLMonthlyOwnerBilling delObj = TBLMonthlyOwnerBilling.GetTBLMonthlyOwnerBillingWithLock(m_MonthlyOwnerBillingID, inConnection);
			if (delObj == null) {
				throw new DBUserException("Refresh Error -- Data Not Found");
			}

			SetRefresh(delObj);
		}

		/// <summary>
		/// リフレッシュ(WithCheck)
		/// </summary>
		/// <param name="inConnection">接続</param>
		public virtual bool RefreshWithCheck(DBConnectionBase inConnection) {
			TBLMonthlyOwnerBilling delObj = TBLMonthlyOwnerBilling.GetTBLMonthlyOwnerBilling(m_MonthlyOwnerBillingID, inConnection);
			if (delObj == null) {
				return false;
			}
			// A different UpdateCount means the stored row has another version than this object.
			// The method returns false and leaves the object untouched, where Refresh would
			// overwrite it.
			if (m_UpdateCount != delObj.UpdateCount) {
				return false;
			}

			SetRefresh(delObj);
			return true;
		}

		/// <summary>
		/// リフレッシュ(WithLockCheck)
		/// </summary>
		/// <param name="inConnection">接続</param>
		public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection) {
			TBLMonthlyOwnerBilling delObj = TBLMonthlyOwnerBilling.GetTBLMonthlyOwnerBillingWithLock(m_MonthlyOwnerBillingID, inConnection);
			if (delObj == null) {
				return false;
			}
			if (m_UpdateCount != delObj.UpdateCount) {
				return false;
			}

			SetRefresh(delObj);
			return true;
		}

		private void SetRefresh(TBLMonthlyOwnerBilling inTBLMonthlyOwnerBilling) {
			// Copies all twelve stored fields, but not the recover fields, then runs SetValue as
			// the loading paths do.
			m_MonthlyOwnerBillingID = inTBLMonthlyOwnerBilling.MonthlyOwnerBillingID;
			m_DepartmentID = inTBLMonthlyOwnerBilling.DepartmentID;
			m_OwnerID = inTBLMonthlyOwnerBilling.OwnerID;
			m_BillingType = inTBLMonthlyOwnerBilling.BillingType;
			m_BillingCD = inTBLMonthlyOwnerBilling.BillingCD;
			m_BillingStatus = inTBLMonthlyOwnerBilling.BillingStatus;
			m_UsageMonth = inTBLMonthlyOwnerBilling.UsageMonth;
			m_TotalBilling = inTBLMonthlyOwnerBilling.TotalBilling;
			m_SDELinkType = inTBLMonthlyOwnerBilling.SDELinkType;
			m_CreateTime = inTBLMonthlyOwnerBilling.CreateTime;
			m_UpdateTime = inTBLMonthlyOwnerBilling.UpdateTime;
			m_UpdateCount = inTBLMonthlyOwnerBilling.UpdateCount;

			SetValue();
		}

		/// <summary>
		/// Accepts a string produced by EncodedObject, using the same register-then-Clear order as
		/// the other constructors.
		/// </summary>
		public TBLMonthlyOwnerBilling_Base(string inEncodedObject) {
			SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL), new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
			Clear();	//Clear呼出追加
			SetRecord(inEncodedObject);
		}

		public virtual string EncodedObject {
			get {
				return GetRecord();
			}
			set {
				SetRecord(value);
			}
		}

		private string GetRecord() {
			GetValue();
			// Twelve slots in column order; every index must match SetRecord(string) exactly.
			BSTRX retObj = new BSTRX(12);
			retObj[0] = m_MonthlyOwnerBillingID;
			retObj[1] = m_DepartmentID;
			retObj[2] = m_OwnerID;
			retObj[3] = Convert.ToString((int)m_BillingType);
			// BillingCD is encoded by itself before the whole record is packed, and
			// SetRecord(string) decodes it separately after unpacking.
			retObj[4] = ConvertMethod.String2Base64Extension(m_BillingCD);
			retObj[5] = ((int)m_BillingStatus).ToString();
			retObj[6] = m_UsageMonth;
			retObj[7] = m_TotalBilling.ToString();
			retObj[8] = Convert.ToString((int)m_SDELinkType);
			retObj[9] = m_CreateTime.SaveDateTimeWithMillisec;
			retObj[10] = m_UpdateTime.SaveDateTimeWithMillisec;
			retObj[11] = m_UpdateCount.ToString();

			return retObj.Base64Extension;
		}

		private void SetRecord(string inBase64) {
			// Reverses GetRecord. The numeric slots go through int.Parse, so a malformed string
			// throws FormatException, and the recover fields are not part of the string.
			BSTRX saveObj = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
			m_MonthlyOwnerBillingID = saveObj[0];
			m_DepartmentID = saveObj[1];
			m_OwnerID = saveObj[2];
			m_BillingType = (BillingTypeCode)int.Parse(saveObj[3]);
			m_BillingCD = ConvertMethod.Base64Extension2String(saveObj[4]);
			m_BillingStatus = (BillingStatusCode)int.Parse(saveObj[5]);
			m_UsageMonth = saveObj[6];
			m_TotalBilling = int.Parse(saveObj[7]);
			m_SDELinkType = (SDELinkTypeCode)int.Parse(saveObj[8]);
			m_CreateTime = new UTCDateTime(saveObj[9]);
			m_UpdateTime = new UTCDateTime(saveObj[10]);
			m_UpdateCount = int.Parse(saveObj[11]);

			SetValue();
		}

		/// <summary>
		/// 月次顧客請求ID
		/// </summary>
		public virtual string MonthlyOwnerBillingID {
			// No setter: the key changes only through ClearRecord, loading, or SetRefresh.
			get {
				return m_MonthlyOwnerBillingID;
			}
		}

		/// <summary>
		/// 支社
		/// </summary>
		public virtual string DepartmentID {
			get {
				return m_DepartmentID;
			}
			set {
				m_DepartmentID = value;
			}
		}

		/// <summary>
		/// 顧客
		/// </summary>
		public virtual string OwnerID {
			get {
				return m_OwnerID;
			}
			set {
				m_OwnerID = value;
			}
		}

		/// <summary>
		/// 請求先区分
		/// </summary>
		public virtual BillingTypeCode BillingType {
			get {
				return m_BillingType;
			}
			set {
				m_BillingType = value;
			}
		}

		/// <summary>
		/// 課金先コード
		/// </summary>
		public virtual string BillingCD {
			get {
				return m_BillingCD;
			}
			set {
				m_BillingCD = value;
			}
		}

		/// <summary>
		/// 請求状態
		/// </summary>
		public virtual BillingStatusCode BillingStatus {
			get {
				return m_BillingStatus;
			}
			set {
				m_BillingStatus = value;
			}
		}

		/// <summary>
		/// 利用年月
		/// </summary>
		public virtual string UsageMonth {
			get {
				return m_UsageMonth;
			}
			set {
				m_UsageMonth = value;
			}
		}

		/// <summary>
		/// 合計
		/// </summary>
		public virtual int TotalBilling {
			get {
				return m_TotalBilling;
			}
			set {
				m_TotalBilling = value;
			}
		}

		/// <summary>
		/// SDE出力区分
		/// </summary>
		public virtual SDELinkTypeCode SDELinkType {
			get {
				return m_SDELinkType;
			}
			set {
				m_SDELinkType = value;
			}
		}

		/// <summary>
		/// 作成日時
		/// </summary>
		public virtual UTCDateTime CreateTime {
			// CreateTime, UpdateTime and UpdateCount have no setters; only the SQL builders, the
			// loading paths, SetRefresh and RecoverMethod change them.
			get {
				return m_CreateTime;
			}
		}

		/// <summary>
		/// 更新日時
		/// </summary>
		public virtual UTCDateTime UpdateTime {
			get {
				return m_UpdateTime;
			}
		}

		/// <summary>
		/// 更新番号
		/// </summary>
		public virtual int UpdateCount {
			get {
				return m_UpdateCount;
			}
		}
	}
}
