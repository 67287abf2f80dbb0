/*
 * Maps one row of table D11T to an object holding a memo ID, owner, use type, expiry time, memo
 * text, two UTC timestamps and an update counter. The SQL builders and GetRecord call GetValue
 * first, and each SQL builder saves the counter and timestamps for RecoverMethod. Loading from a
 * reader, an encoded string or a refresh ends in SetValue. Updates and deletes match both the ID
 * and the counter read earlier, so they only touch an unchanged row. Four refresh methods reload
 * the stored row, with or without a row lock and with or without first comparing counters.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class TBLMemoStore_Base : lorrevia.com.Bridge.DB.DBTableSQL
	{
		// 復元用
		private int m_RecoverUpCount;
		/// <summary>
		/// Together with m_RecoverUpCount, these hold the counter and timestamps from just before
		/// the latest SQL builder call, for RecoverMethod to put back.
		/// </summary>
		private lorrevia.com.Bridge.Common.UTCDateTime m_RecoverCreateDate;
		private lorrevia.com.Bridge.Common.UTCDateTime m_RecoverUpDateDate;

		// フィールド
		private string m_MemoID;
		private string m_OwnerID;
		/// <summary>
		/// Kept in the database and in the encoded string as the enum's integer value.
		/// </summary>
		private UseTypeCode m_UseType;
		private lorrevia.com.Bridge.Common.UTCDateTime m_ExpireTime;
		private string m_MemoData;
		private lorrevia.com.Bridge.Common.UTCDateTime m_CreateTime;
		private lorrevia.com.Bridge.Common.UTCDateTime m_UpdateTime;
		/// <summary>
		/// Row version incremented by UpdateSQL and DeleteSQL and matched on its previous value;
		/// ClearRecord sets it to 0 and InsertSQL writes it unchanged.
		/// </summary>
		private int m_UpdateCount;

		/// <summary>
		/// Builds a blank object: hands the three SQL builders, ClearRecord and RecoverMethod to
		/// SetInterface as delegates, then calls Clear.
		/// </summary>
		public TBLMemoStore_Base()
		{
			SetInterface(new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(InsertSQL),new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(UpdateSQL),new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(DeleteSQL),new lorrevia.com.Bridge.DB.DBTableBase.ClearCallBackDelegate(ClearRecord),new lorrevia.com.Bridge.DB.DBTableBase.RecoverCallBackDelegate(RecoverMethod));
			Clear();
		}

		/// <summary>
		/// Same setup and Clear as the parameterless constructor, followed by SetRecord over the
		/// reader's current row.
		/// </summary>
		public TBLMemoStore_Base(lorrevia.com.Bridge.DB.DBReaderBase inReader)
			: base(inReader)
		{
			SetInterface(new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(InsertSQL),new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(UpdateSQL),new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(DeleteSQL),new lorrevia.com.Bridge.DB.DBTableBase.ClearCallBackDelegate(ClearRecord),new lorrevia.com.Bridge.DB.DBTableBase.RecoverCallBackDelegate(RecoverMethod));
			Clear();
			SetRecord(inReader);
		}

		// フィールド変数を初期値でセット
		protected virtual void ClearRecord()
		{
			// 初期値をセット
			m_MemoID = string.Empty;
			// The ID just above starts as an empty string; nothing in this class generates one,
			// and MemoID has a public setter.
			m_OwnerID = string.Empty;
			// Defaults are use type DIRMemoStore and an expiry of UTCDateTime.MaxDateTime.
			m_UseType = UseTypeCode.DIRMemoStore;
			m_ExpireTime = lorrevia.com.Bridge.Common.UTCDateTime.MaxDateTime;
			m_MemoData = string.Empty;
			m_CreateTime = lorrevia.com.Bridge.Common.UTCDateTime.InitialDateTime;
			m_UpdateTime = lorrevia.com.Bridge.Common.UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
			ClearValue();
		}

		/// <summary>
		/// Builds the INSERT for all eight columns after stamping both timestamps with one current
		/// time. The use type is written as a bare integer, and the memo text goes through plain
		/// SetDBString.
		/// </summary>
		protected virtual string InsertSQL()
		{
			// 以前の情報を退避する
			GetValue();
			// The snapshot is taken before the timestamps change, so RecoverMethod can restore the
			// earlier values.
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_UpdateTime.DateTime);

			// システム日付を取得し、作成日付に設定する
			m_CreateTime = UTCDateTime.NowDateTime;
			// 更新日時は作成日時と同値
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);

			// インサートSQLを生成する
			return "INSERT INTO D11T (D11000,D11001,D11101,D11201,D11301,D11901,D11902,D11903) VALUES (" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_MemoID) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_OwnerID) + "," + ((int)m_UseType).ToString() + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_ExpireTime) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_MemoData) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
		}

		/// <summary>
		/// Updates every column except the ID, matching on the ID and the pre-call counter. For
		/// example, counter 5 gives SET ... D11903=6 ... AND D11903 = 5, so no row changes if
		/// someone else has already moved the stored counter. The in-memory counter and update time
		/// change before the statement runs.
		/// </summary>
		protected virtual string UpdateSQL()
		{
			// 以前の情報を退避する
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_UpdateTime.DateTime);

			// 更新回数をインクリメントする
			m_UpdateCount++;
			// システム日付を取得し、更新日付に設定する
			m_UpdateTime = UTCDateTime.NowDateTime;

			// アップデートSQLを生成する
			return "UPDATE D11T SET D11001=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_OwnerID) + ",D11101=" + ((int)m_UseType).ToString() + ",D11201=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_ExpireTime) + ",D11301=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_MemoData) + ",D11901=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ",D11902=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ",D11903=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_UpdateCount) + " WHERE D11000 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_MemoID) + " AND D11903 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// Deletes by ID and old counter like UpdateSQL; the in-memory counter is incremented even
		/// though the row is removed, and RecoverMethod can undo that.
		/// </summary>
		protected virtual string DeleteSQL()
		{
			// 以前の情報を退避する
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_UpdateTime.DateTime);

			// 更新回数をインクリメントする
			m_UpdateCount++;

			// デリートSQLを生成する
			return "DELETE FROM D11T " + " WHERE D11000 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_MemoID) + " AND D11903 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// The use type integer is cast to UseTypeCode; C# does not check that the value is a
		/// defined member.
		/// </summary>
		protected virtual void SetRecord(lorrevia.com.Bridge.DB.DBReaderBase inReader)
		{
			m_MemoID = inReader.GetDBString("D11000");
			m_OwnerID = inReader.GetDBString("D11001");
			m_UseType = (UseTypeCode)inReader.GetDBInt("D11101");
			m_ExpireTime = inReader.GetDBUTCDateTime("D11201");
			m_MemoData = inReader.GetDBString("D11301");
			m_CreateTime = inReader.GetDBUTCDateTime("D11901");
			m_UpdateTime = inReader.GetDBUTCDateTime("D11902");
			m_UpdateCount = inReader.GetDBInt("D11903");
			SetValue();
		}

		// オブジェクトに変換メソッド
		protected virtual void SetValue()
		{}

		// オブジェクトに変換メソッド
		protected virtual void GetValue()
		{}

		// オブジェクトに変換メソッド
		protected virtual void ClearValue()
		{}

		/// <summary>
		/// 内部用 Recover Method
		/// </summary>
		protected virtual void RecoverMethod()
		{
			// Puts back the counter and both timestamps saved by the last SQL builder, e.g. 6
			// returns to 5 after UpdateSQL; the other fields keep their current values.
			m_UpdateCount = m_RecoverUpCount;
			// 日付を再生成する
			m_UpdateTime = new lorrevia.com.Bridge.Common.UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new lorrevia.com.Bridge.Common.UTCDateTime(m_RecoverCreateDate.DateTime);
		}

		/// <summary>
		/// Reloads all fields from the stored row with this MemoID and throws UserException when
		/// GetTBLMemoStore returns null; counters are not compared.
		/// </summary>
		public virtual void Refresh(lorrevia.com.Bridge.DB.DBConnectionBase inConnection)
		{
			TBLMemoStore tblObj = TBLMemoStore.GetTBLMemoStore(m_MemoID,inConnection);
			if (tblObj == null)
				throw new lorrevia.com.Bridge.Common.UserException("Refresh Error -- Data Not Found");
			SetRefresh(tblObj);
		}

		/// <summary>
		/// 指定された DBConnectionBase オブジェクトにあるレコードによって
		/// CurrentDataSet の値を更新します。
		/// ロック有りのため、処理後は必ずCommit/Rollbackを行う必要があります。
		/// </summary>
		public virtual void RefreshWithLock(lorrevia.com.Bridge.DB.DBConnectionBase inConnection)
		{
			// GetTBLMemoStoreWithLock throws UserException before any lookup when the connection
			// has no transaction.
			TBLMemoStore tblObj = TBLMemoStore.GetTBLMemoStoreWithLock(m_MemoID,inConnection);
			if (tblObj == null)
				throw new lorrevia.com.Bridge.Common.UserException("Refresh Error -- Data Not Found");
			SetRefresh(tblObj);
		}

		/// <summary>
		/// 指定された DBConnectionBase オブジェクトにあるレコードによって
		/// CurrentDataSet の値をチェック付きで更新します。
		/// </summary>
		public virtual bool RefreshWithCheck(lorrevia.com.Bridge.DB.DBConnectionBase inConnection)
		{
			TBLMemoStore tblObj = TBLMemoStore.GetTBLMemoStore(m_MemoID,inConnection);
			if (tblObj == null)
				return false;
			// Refuses to overwrite when the stored counter differs from the one held here: a local
			// 2 against a stored 3 returns false and leaves every field as it was.
			if (m_UpdateCount != tblObj.UpdateCount)
				return false;
			SetRefresh(tblObj);
			return true;
		}

		/// <summary>
		/// 指定された DBConnectionBase オブジェクトにあるレコードによって
		/// CurrentDataSet の値をロック有りでチェック付きで更新します。
		/// ロック有りのため、処理後は必ずCommit/Rollbackを行う必要があります。
		/// </summary>
		public virtual bool RefreshWithLockCheck(lorrevia.com.Bridge.DB.DBConnectionBase inConnection)
		{
			// Same counter check as RefreshWithCheck but done through the locking lookup, so it
			// also throws when there is no transaction.
			TBLMemoStore tblObj = TBLMemoStore.GetTBLMemoStoreWithLock(m_MemoID,inConnection);
			if (tblObj == null)
				return false;
			if (m_UpdateCount != tblObj.UpdateCount)
				return false;
			SetRefresh(tblObj);
			return true;
		}

		/// <summary>
		/// Copies all eight properties of the fetched object and then calls SetValue; the recovery
		/// fields are untouched.
		/// </summary>
		private void SetRefresh(TBLMemoStore inTBLMemoStore)
		{
			m_MemoID = inTBLMemoStore.MemoID;
			m_OwnerID = inTBLMemoStore.OwnerID;
			m_UseType = inTBLMemoStore.UseType;
			m_ExpireTime = inTBLMemoStore.ExpireTime;
			m_MemoData = inTBLMemoStore.MemoData;
			m_CreateTime = inTBLMemoStore.CreateTime;
			m_UpdateTime = inTBLMemoStore.UpdateTime;
			m_UpdateCount = inTBLMemoStore.UpdateCount;
			SetValue();
		}

		/// <summary>
		/// Builds the object from a string in the form produced by EncodedObject.
		/// </summary>
		public TBLMemoStore_Base(string inEncodedObject)
		{
			SetInterface(new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(InsertSQL),new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(UpdateSQL),new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(DeleteSQL),new lorrevia.com.Bridge.DB.DBTableBase.ClearCallBackDelegate(ClearRecord),new lorrevia.com.Bridge.DB.DBTableBase.RecoverCallBackDelegate(RecoverMethod));
			Clear();
			SetRecord(inEncodedObject);
		}

		/// <summary>
		/// Reading serialises through GetRecord; assigning overwrites every field, ID and counter
		/// included, through SetRecord.
		/// </summary>
		public virtual string EncodedObject
		{
			get
			{
				return GetRecord();
			}
			set
			{
				SetRecord(value);
			}
		}

		/// <summary>
		/// Slots 0 to 7 must stay in step with SetRecord: the use type is written as its integer,
		/// the memo text as is, and the timestamps through SaveDateTimeWithMillisec so that
		/// milliseconds are kept.
		/// </summary>
		private string GetRecord()
		{
			GetValue();
			lorrevia.com.Bridge.Common.BSTRX encodeString = new lorrevia.com.Bridge.Common.BSTRX(8);
			encodeString[0] = m_MemoID;
			encodeString[1] = m_OwnerID;
			encodeString[2] = Convert.ToString((int)(m_UseType));
			encodeString[3] = m_ExpireTime.SaveDateTimeWithMillisec;
			encodeString[4] = m_MemoData;
			encodeString[5] = m_CreateTime.SaveDateTimeWithMillisec;
			encodeString[6] = m_UpdateTime.SaveDateTimeWithMillisec;
			encodeString[7] = m_UpdateCount.ToString();
			return encodeString.Base64Extension;
		}

		/// <summary>
		/// Reverses GetRecord slot by slot; int.Parse on slots 2 and 7 throws FormatException for
		/// non-numeric text.
		/// </summary>
		private void SetRecord(string inBase64)
		{
			lorrevia.com.Bridge.Common.BSTRX decodeString = new lorrevia.com.Bridge.Common.BSTRX(inBase64, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);
			m_MemoID = decodeString[0];
			m_OwnerID = decodeString[1];
			m_UseType = (UseTypeCode)int.Parse(decodeString[2]);
			m_ExpireTime = new lorrevia.com.Bridge.Common.UTCDateTime(decodeString[3]);
			m_MemoData = decodeString[4];
			m_CreateTime = new lorrevia.com.Bridge.Common.UTCDateTime(decodeString[5]);
			m_UpdateTime = new lorrevia.com.Bridge.Common.UTCDateTime(decodeString[6]);
			m_UpdateCount = int.Parse(decodeString[7]);
			SetValue();
		}

		/// <summary>
		/// MemoID, OwnerID, UseType, ExpireTime and MemoData all have public setters; changing
		/// MemoID changes which row UpdateSQL, DeleteSQL and the refresh methods address.
		/// </summary>
		public virtual string MemoID {
			get
			{
				return m_MemoID;
			}
			 set
			{
				m_MemoID = value;
			}
		}
		public virtual string OwnerID {
			get
			{
				return m_OwnerID;
			}
			 set
			{
				m_OwnerID = value;
			}
		}
		public virtual UseTypeCode UseType {
			get
			{
				return m_UseType;
			}
			 set
			{
				m_UseType = value;
			}
		}
		public virtual lorrevia.com.Bridge.Common.UTCDateTime ExpireTime {
			get
			{
				return m_ExpireTime;
			}
			 set
			{
				m_ExpireTime = value;
			}
		}
		public virtual string MemoData {
			get
			{
				return m_MemoData;
			}
			 set
			{
				m_MemoData = value;
			}
		}
		/// <summary>
		/// CreateTime, UpdateTime and UpdateCount have no setters; only the SQL builders,
		/// RecoverMethod and the loaders change them.
		/// </summary>
		public virtual lorrevia.com.Bridge.Common.UTCDateTime CreateTime {
			get
			{
				return m_CreateTime;
			}
		}
		public virtual lorrevia.com.Bridge.Common.UTCDateTime UpdateTime {
			get
			{
				return m_UpdateTime;
			}
		}
		public virtual int UpdateCount {
			get
			{
				return m_UpdateCount;
			}
		}
	}
}
