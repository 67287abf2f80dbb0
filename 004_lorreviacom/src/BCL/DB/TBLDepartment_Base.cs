/*
 * Maps one department row of table U03T to fields, builds the INSERT, UPDATE and DELETE statements
 * for it, and converts it to and from a Base64Extension string. Each constructor passes the SQL
 * builders, ClearRecord and RecoverMethod to the base class through SetInterface, then calls
 * Clear. A reader or encoded string is then loaded over the cleared fields. Every SQL builder
 * first calls GetValue and saves the update count and both timestamps into the m_Recover fields,
 * and RecoverMethod copies them back. SetValue, GetValue and ClearValue are empty hooks that a
 * subclass overrides to keep its own fields in step with the columns.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.BCL.DB
{
	public class TBLDepartment_Base : DBTableSQL
	{
		/// <summary>
		/// Each SQL builder copies the count and timestamps here before changing them.
		/// RecoverMethod restores from these copies, and UpdateSQL and DeleteSQL also use
		/// m_RecoverUpCount as the expected count in their WHERE clause.
		/// </summary>
		private int						m_RecoverUpCount;
		private UTCDateTime				m_RecoverCreateDate;
		private UTCDateTime				m_RecoverUpDateDate;
		private string					m_DepartmentID;							// 部署ID
		private string					m_DepartmentCD;							// 部署コード
		private string					m_DepartmentName;						// 部署名称
		private string					m_MailAddressString;					// メールアドレス
		private string					m_FilePassword;							// ファイルパスワード
		private UTCDateTime				m_CreateTime;							// 作成日時
		private UTCDateTime				m_UpdateTime;							// 更新日時(必須)
		private int						m_UpdateCount;							// 更新回数(必須)

		public TBLDepartment_Base() : base()
		{
			SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL),
							new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
			Clear();
		}
		// リーダによる初期設定
		public TBLDepartment_Base(DBReaderBase inReader) : base(inReader)
		{
			SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL),
							new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
			Clear();
			// SetRecord runs after Clear and overwrites all eight column fields with the row's
			// values.
			SetRecord(inReader);
		}

		protected virtual void ClearRecord()
		{
			// A cleared record gets a fresh GUID as its ID rather than an empty string, so
			// InsertSQL can write U03000 without the caller assigning one.
			m_DepartmentID = GUID.GetGUID();
			m_DepartmentCD = string.Empty;
			m_DepartmentName = string.Empty;
			m_MailAddressString = string.Empty;
			m_FilePassword = string.Empty;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
			ClearValue();
		}
		protected virtual string InsertSQL()
		{
			// GetValue comes first so a subclass can push its own fields into the base fields
			// before they are backed up and written.
			GetValue();
			// バックアップを取る
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			// 作成日時
			m_CreateTime = UTCDateTime.NowDateTime;
			// 最終更新日時
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);

			// An insert leaves the update count unchanged, which is 0 for a cleared record, and
			// sets the creation and update times to the same instant. The name uses the Unicode
			// Base64Extension encoder, while the other strings use SetDBString.
			string		aSQLCOMMAND = "INSERT INTO U03T (U03000,U03001,U03101,U03102,U03103,U03901,U03902,U03903) " +
									"VALUES (" + DBTableSQLBase.SetDBString(m_DepartmentID) + "," + DBTableSQLBase.SetDBString(m_DepartmentCD) + "," + DBTableSQLBase.SetDBBase64ExtensionString_UNICODE(m_DepartmentName) + "," + DBTableSQLBase.SetDBString(m_MailAddressString) + "," + DBTableSQLBase.SetDBString(m_FilePassword) + "," + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," + DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
			return(aSQLCOMMAND);
		}
		protected virtual string UpdateSQL()
		{
			GetValue();
			// バックアップを取る
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			// 更新回数
			m_UpdateCount = m_UpdateCount + 1;
			// 最終更新日時
			m_UpdateTime = UTCDateTime.NowDateTime;

			// The WHERE clause matches the ID and the count from before the increment. For
			// example, a record read with count 4 is written with 5 only if U03903 is still 4, so
			// a row that another writer changed meanwhile is not matched.
			string		aSQLCOMMAND = "UPDATE U03T " +
									 "SET U03001=" + DBTableSQLBase.SetDBString(m_DepartmentCD) + ",U03101=" + DBTableSQLBase.SetDBBase64ExtensionString_UNICODE(m_DepartmentName) + ",U03102=" + DBTableSQLBase.SetDBString(m_MailAddressString) + ",U03103=" + DBTableSQLBase.SetDBString(m_FilePassword) + ",U03901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ",U03902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ",U03903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
									 " WHERE U03000 = " + DBTableSQLBase.SetDBString(m_DepartmentID) +
									 " AND U03903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);

			return(aSQLCOMMAND);
		}
		protected virtual string DeleteSQL()
		{
			GetValue();
			// バックアップを取る
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			// 更新回数
			m_UpdateCount = m_UpdateCount + 1;

			// The delete is guarded by the same pre-increment count check as the update; the
			// incremented count stays only in memory.
			string		aSQLCOMMAND = "DELETE FROM U03T " +
									 " WHERE U03000 = " + DBTableSQLBase.SetDBString(m_DepartmentID) +
									 " AND U03903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);

			return(aSQLCOMMAND);
		}
		// リーダによってレコードをセットする
		protected virtual void SetRecord(DBReaderBase inReader)
		{
			m_DepartmentID = inReader.GetDBString("U03000");												// 部署ID
			m_DepartmentCD = inReader.GetDBString("U03001");												// 部署コード
			m_DepartmentName = inReader.GetDBBase64ExtensionString("U03101");								// 部署名称
			m_MailAddressString = inReader.GetDBString("U03102");											// メールアドレス
			m_FilePassword = inReader.GetDBString("U03103");												// ファイルパスワード
			m_CreateTime = inReader.GetDBUTCDateTime("U03901");												// 作成日時
			m_UpdateTime = inReader.GetDBUTCDateTime("U03902");												// 更新日時(必須)
			m_UpdateCount = inReader.GetDBInt("U03903");													// 更新回数(必須)

			SetValue();
		}
		protected virtual void SetValue()
		{
		}
		protected virtual void GetValue()
		{
		}
		protected virtual void ClearValue()
		{
		}
		// データインの復元メソッド
		protected virtual void RecoverMethod()
		{
			// int	型の復元
			m_UpdateCount = m_RecoverUpCount;
			// UTCDateTime 型の復元
			m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			// Only the count and the two timestamps are restored; the other fields keep whatever
			// the caller set.
			m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}
		public virtual void	Refresh(DBConnectionBase inConnection)
		{
			TBLDepartment	aTBLDepartment;

			// Reloads by m_DepartmentID through TBLDepartment. It throws DBUserException when no
			// row is found, which leaves the fields unchanged.
			aTBLDepartment = TBLDepartment.GetTBLDepartment(m_DepartmentID, inConnection);
			if (aTBLDepartment == null) {
				throw new DBUserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(aTBLDepartment);
		}
		public virtual void	RefreshWithLock(DBConnectionBase inConnection)
		{
			TBLDepartment	aTBLDepartment;

			aTBLDepartment = TBLDepartment.GetTBLDepartmentWithLock(m_DepartmentID, inConnection);
			if (aTBLDepartment == null) {
				throw new DBUserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(aTBLDepartment);
		}
		/// <summary>
		/// Returns false instead of throwing, both when the row is gone and when its count differs
		/// from this object's, so a record changed elsewhere is not copied over local values.
		/// Fields are copied only when the result is true.
		/// </summary>
		public virtual bool	RefreshWithCheck(DBConnectionBase inConnection)
		{
			TBLDepartment	aTBLDepartment;

			aTBLDepartment = TBLDepartment.GetTBLDepartment(m_DepartmentID, inConnection);
			if (aTBLDepartment == null) {
				return(false);
			}
			if (m_UpdateCount != aTBLDepartment.UpdateCount) {
				return(false);
			}
			SetRefresh(aTBLDepartment);

			return(true);
		}
		public virtual bool	RefreshWithLockCheck(DBConnectionBase inConnection)
		{
			TBLDepartment	aTBLDepartment;

			aTBLDepartment = TBLDepartment.GetTBLDepartmentWithLock(m_DepartmentID, inConnection);
			if (aTBLDepartment == null) {
				return(false);
			}
			if (m_UpdateCount != aTBLDepartment.UpdateCount) {
				return(false);
			}
			SetRefresh(aTBLDepartment);

			return(true);
		}
		/// <summary>
		/// Copies every column field from the freshly loaded record and then calls SetValue, the
		/// same ending as SetRecord.
		/// </summary>
		private void SetRefresh(TBLDepartment inTBLDepartment)
		{
			m_DepartmentID = inTBLDepartment.DepartmentID;
			m_DepartmentCD = inTBLDepartment.DepartmentCD;
			m_DepartmentName = inTBLDepartment.DepartmentName;
			m_MailAddressString = inTBLDepartment.MailAddressString;
			m_FilePassword = inTBLDepartment.FilePassword;
			m_CreateTime = inTBLDepartment.CreateTime;
			m_UpdateTime = inTBLDepartment.UpdateTime;
			m_UpdateCount = inTBLDepartment.UpdateCount;
			SetValue();
		}
		/************************************************************************************/
		/*	Create By Member Xml Data														*/
		/************************************************************************************/
		public TBLDepartment_Base(string inEncodedObject) : base()
		{
			SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL),
							new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
			Clear();
			SetRecord(inEncodedObject);
		}
		public virtual string	EncodedObject
		{
			// Getting calls GetValue before encoding, and setting calls SetValue after decoding,
			// so subclass fields travel with the string.
			get { return(GetRecord()); }
			set { SetRecord(value); }
		}
		private string	GetRecord()
		{
			GetValue();
			// Eight slots, in the same order that SetRecord(string) reads them back. Times are
			// stored via SaveDateTimeWithMillisec and parsed back by the UTCDateTime string
			// constructor.
			BSTRX			aStrX = new BSTRX(8);

			aStrX[0] = m_DepartmentID;
			aStrX[1] = m_DepartmentCD;
			aStrX[2] = m_DepartmentName;
			aStrX[3] = m_MailAddressString;
			aStrX[4] = m_FilePassword;
			aStrX[5] = m_CreateTime.SaveDateTimeWithMillisec;
			aStrX[6] = m_UpdateTime.SaveDateTimeWithMillisec;
			aStrX[7] = m_UpdateCount.ToString();

			return(aStrX.Base64Extension);
		}
		private void	SetRecord(string inBase64)
		{
			BSTRX		aStrX = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);

			m_DepartmentID = aStrX[0];
			m_DepartmentCD = aStrX[1];
			m_DepartmentName = aStrX[2];
			m_MailAddressString = aStrX[3];
			m_FilePassword = aStrX[4];
			m_CreateTime = new UTCDateTime(aStrX[5]);
			m_UpdateTime = new UTCDateTime(aStrX[6]);
			// int.Parse throws if slot 7 is not a number, and by then the earlier fields have
			// already been overwritten.
			m_UpdateCount = int.Parse(aStrX[7]);
			SetValue();
		}
		//**********
		//	Define
		//**********
		public virtual string DepartmentID
		{
			get { return(m_DepartmentID); }
			set { m_DepartmentID = value; }
		}
		public virtual string DepartmentCD
		{
			get { return(m_DepartmentCD); }
			set { m_DepartmentCD = value; }
		}
		public virtual string DepartmentName
		{
			get { return(m_DepartmentName); }
			set { m_DepartmentName = value; }
		}
		public virtual string MailAddressString
		{
			get { return(m_MailAddressString); }
			set { m_MailAddressString = value; }
		}
		public virtual string FilePassword
		{
			get { return(m_FilePassword); }
			set { m_FilePassword = value; }
		}
		/// <summary>
		/// CreateTime, UpdateTime and UpdateCount have no setters. They change only through the SQL
		/// builders, loading, refreshing and RecoverMethod.
		/// </summary>
		public virtual UTCDateTime CreateTime
		{
			get { return(m_CreateTime); }
		}
		public virtual UTCDateTime UpdateTime
		{
			get { return(m_UpdateTime); }
		}
		public virtual int UpdateCount
		{
			get { return(m_UpdateCount); }
		}
	}
}
