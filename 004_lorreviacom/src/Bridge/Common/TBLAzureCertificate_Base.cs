/*
 * Maps one row of table A01T to fields and supplies DBTableSQL with callbacks that build INSERT,
 * UPDATE and DELETE statement text. It can reload from the database through TBLAzureCertificate
 * lookups and round-trip every field through a Base64-extension string. Optimistic concurrency
 * rests on the UpdateCount column A01903: update and delete only match a row whose stored count
 * equals the one this object holds, and each SQL builder first snapshots the count and timestamps
 * so RecoverMethod can put them back. SetValue, GetValue and ClearValue are empty hooks: SetValue
 * runs after fields are loaded, GetValue before they are read out, and ClearValue after defaults
 * are set.
 */
using System;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
	#region テーブル
	/// <summary>
    /// TBLAzureCertificate の基底クラスです。
	/// </summary>
	public class TBLAzureCertificate_Base : DBTableSQL
	{
		/// <summary>
		/// This is the snapshot of the count and both timestamps, taken by every SQL builder before
		/// it changes them and restored by RecoverMethod.
		/// </summary>
		private int m_RecoverUpCount;
		private UTCDateTime m_RecoverCreateDate;
		private UTCDateTime m_RecoverUpDateDate;
		/// <summary>
		/// AzureCertificateID		キー
		/// </summary>
		private string m_AzureCertificateID;
		/// <summary>
		/// AzureCertificateData		AzureCertificateData
		/// </summary>
		private byte[] m_AzureCertificateData;
		/// <summary>
		/// AzurePfxData		AzurePfxData
		/// </summary>
		private byte[] m_AzurePfxData;
		/// <summary>
		/// OwnerID		オーナーID
		/// </summary>
		private string m_OwnerID;
		/// <summary>
		/// Information		情報
		/// </summary>
		private string m_Information;
		/// <summary>
		/// CreateTime		生成年月日
		/// </summary>
		private UTCDateTime m_CreateTime;
		/// <summary>
		/// UpdateTime		修正年月日
		/// </summary>
		private UTCDateTime m_UpdateTime;
		/// <summary>
		/// UpdateCount		修正回数
		/// </summary>
		private int m_UpdateCount;

		/// <summary>
		/// 初期化
		/// </summary>
		public TBLAzureCertificate_Base() : base()
		{
			// Hands the base class the three SQL builders plus the clear and recover hooks; every
			// constructor repeats this same registration before Clear().
			SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL), new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
			Clear();
		}

		/// <summary>
		/// DBから初期化
		/// </summary>
		/// <param name="inReader">DataReader</param>
		public TBLAzureCertificate_Base(DBReaderBase inReader) : base(inReader)
		{
			SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL), new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
			Clear();
			// Clear() supplies the defaults first, and SetRecord then overwrites every column with
			// the reader's values.
			SetRecord(inReader);
		}

		protected virtual void ClearRecord()
		{
            // A cleared record gets a fresh GUID as its key, so an inserted record has a generated
            // ID; the key has no public setter.
            m_AzureCertificateID = GUID.GetGUID();
			// Empty arrays rather than null, so the SQL and hex conversions always receive an
			// array.
			m_AzureCertificateData = new byte[0];
			m_AzurePfxData = new byte[0];
			m_OwnerID = string.Empty;
			m_Information = string.Empty;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
			ClearValue();
		}

		protected virtual string InsertSQL()
		{
			// GetValue runs first so a subclass can push its own state into the fields before they
			// are written into SQL.
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			// Both timestamps are set to the same moment. UpdateCount is inserted unchanged, which
			// is 0 for a cleared record.
			m_CreateTime = UTCDateTime.NowDateTime;
			// A separate instance is built from the same DateTime, so the two fields do not share
			// one object.
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
			return
                "INSERT INTO A01T (A01000,A01101,A01102,A01201,A01301,A01901,A01902,A01903)" +
				" VALUES (" +
				// AzureCertificateID
				DBTableSQLBase.SetDBString(m_AzureCertificateID) + "," +
				// AzureCertificateData
				DBTableSQLBase.SetDBBinary(m_AzureCertificateData) + "," +
				// AzurePfxData
				DBTableSQLBase.SetDBBinary(m_AzurePfxData) + "," +
				// OwnerID
				DBTableSQLBase.SetDBString(m_OwnerID) + "," +
				// Information
				DBTableSQLBase.SetDBString(m_Information) + "," +
				// CreateTime
				DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
				// UpdateTime
				DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
				// UpdateCount
				DBTableSQLBase.SetDBInt(m_UpdateCount) +
				")";
		}

		protected virtual string UpdateSQL()
		{
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			// The new count is written while the WHERE clause keeps the old one. For example, when
			// the row is read with count 3, the statement sets A01903=4 WHERE A01903=3, so if
			// another writer has already raised it to 4, no row matches.
			++m_UpdateCount;
			m_UpdateTime = UTCDateTime.NowDateTime;
			return
			    "UPDATE A01T SET" +
				// AzureCertificateData
				" A01101=" + DBTableSQLBase.SetDBBinary(m_AzureCertificateData) +
				// AzurePfxData
				",A01102=" + DBTableSQLBase.SetDBBinary(m_AzurePfxData) +
				// OwnerID
				",A01201=" + DBTableSQLBase.SetDBString(m_OwnerID) +
				// Information
				",A01301=" + DBTableSQLBase.SetDBString(m_Information) +
				// CreateTime
				",A01901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
				// UpdateTime
				",A01902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
				// UpdateCount
				",A01903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
				" WHERE A01000 = " + DBTableSQLBase.SetDBString(m_AzureCertificateID) + " AND A01903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		protected virtual string DeleteSQL()
		{
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
			// The count is raised locally, but the statement matches on the pre-increment value:
			// with count 5 it deletes WHERE A01903 = 5.
			++m_UpdateCount;
			return
			    "DELETE FROM A01T " +
				" WHERE A01000 = " + DBTableSQLBase.SetDBString(m_AzureCertificateID) + " AND A01903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// レコードを設定する
		/// </summary>
		/// <param name="inReader">DataReader</param>
		protected virtual void SetRecord(DBReaderBase inReader)
		{
			m_AzureCertificateID = inReader.GetDBString("A01000");
			m_AzureCertificateData = inReader.GetDBBinary("A01101");
			m_AzurePfxData = inReader.GetDBBinary("A01102");
			m_OwnerID = inReader.GetDBString("A01201");
			m_Information = inReader.GetDBString("A01301");
			m_CreateTime = inReader.GetDBUTCDateTime("A01901");
			m_UpdateTime = inReader.GetDBUTCDateTime("A01902");
			m_UpdateCount = inReader.GetDBInt("A01903");
			// SetValue runs only after every column is assigned, so the subclass sees a complete
			// record.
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

		protected virtual void RecoverMethod()
		{
			// The count and timestamps return to the values held before the last SQL builder ran;
			// the other fields are not touched.
			m_UpdateCount = m_RecoverUpCount;
			m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}

		/// <summary>
		/// 最新データに更新する　既存データなしはException
		/// </summary>
		/// <param name="inConnection">DBコネクション</param>
		public virtual void Refresh(DBConnectionBase inConnection)
		{
			// The lookup uses the current key; if the row no longer exists, this throws instead of
			// leaving the fields as they are.
			TBLAzureCertificate aTBLAzureCertificate = TBLAzureCertificate.GetTBLAzureCertificate(m_AzureCertificateID, inConnection);
			if (aTBLAzureCertificate == null)
			{
				throw new UserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(aTBLAzureCertificate);
		}

		/// <summary>
		/// 最新データに更新する ロックします 既存データなしはException
		/// </summary>
		/// <param name="inConnection">DBコネクション</param>
		public virtual void RefreshWithLock(DBConnectionBase inConnection)
		{
			TBLAzureCertificate aTBLAzureCertificate = TBLAzureCertificate.GetTBLAzureCertificateWithLock(m_AzureCertificateID, inConnection);
			if (aTBLAzureCertificate == null)
			{
				throw new UserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(aTBLAzureCertificate);
		}

		/// <summary>
		/// 最新データに更新する 既存データなし、更新データアリはFalse
		/// </summary>
		/// <param name="inConnection">DBコネクション</param>
		/// <returns>FALSEの場合不正終了</returns>
		public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
		{
			TBLAzureCertificate aTBLAzureCertificate = TBLAzureCertificate.GetTBLAzureCertificate(m_AzureCertificateID, inConnection);
			if (aTBLAzureCertificate == null)
			{
				return false;
			}
			// The fields stay untouched when the stored count differs: with 2 held locally and 3
			// in the table, the result is false.
			if (m_UpdateCount != aTBLAzureCertificate.UpdateCount)
			{
				return false;
			}
			SetRefresh(aTBLAzureCertificate);
			return true;
		}

		/// <summary>
		/// 最新データに更新する ロックします 既存データなし、更新データアリはFalse
		/// </summary>
		/// <param name="inConnection">DBコネクション</param>
		/// <returns>FALSEの場合不正終了</returns>
		public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
		{
			// This is the same check as RefreshWithCheck, but it reads through the locking lookup.
			TBLAzureCertificate aTBLAzureCertificate = TBLAzureCertificate.GetTBLAzureCertificateWithLock(m_AzureCertificateID, inConnection);
			if (aTBLAzureCertificate == null)
			{
				return false;
			}
			if (m_UpdateCount != aTBLAzureCertificate.UpdateCount)
			{
				return false;
			}
			SetRefresh(aTBLAzureCertificate);
			return true;
		}

		/// <summary>
		/// データを更新
		/// </summary>
		/// <param name="inTBLAzureCertificate">AzureCertificate</param>
		private void SetRefresh(TBLAzureCertificate inTBLAzureCertificate)
		{
			// AzureCertificateID キー
			m_AzureCertificateID = inTBLAzureCertificate.AzureCertificateID; 
			// AzureCertificateData AzureCertificateData
			m_AzureCertificateData = inTBLAzureCertificate.AzureCertificateData; 
			// AzurePfxData AzurePfxData
			m_AzurePfxData = inTBLAzureCertificate.AzurePfxData; 
			// OwnerID オーナーID
			m_OwnerID = inTBLAzureCertificate.OwnerID; 
			// Information 情報
			m_Information = inTBLAzureCertificate.Information; 
			// CreateTime 生成年月日
			m_CreateTime = inTBLAzureCertificate.CreateTime; 
			// UpdateTime 修正年月日
			m_UpdateTime = inTBLAzureCertificate.UpdateTime; 
			// UpdateCount 修正回数
			m_UpdateCount = inTBLAzureCertificate.UpdateCount;
			// SetValue lets a subclass rebuild its own state from the reloaded fields.
			SetValue();
		}
        #endregion

		#region Base64変換
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="inEncodedObject">EncodedObject</param>
		public TBLAzureCertificate_Base(string inEncodedObject)
		{
			SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL), new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
			Clear();
			// The decoded string overwrites all eight fields that Clear() just defaulted,
			// including the key.
			SetRecord(inEncodedObject);
		}

		/// <summary>
		/// エンコードされたオブジェクトの取得（更新のみ）
		/// </summary>
		/// <returns>エンコードされたオブジェクト</returns>
		public virtual string EncodedObject
		{
			get
			{
				// Reading the property runs GetValue through GetRecord, so subclass state is
				// included in the encoding.
				return GetRecord();
			}
			set
			{
				SetRecord(value);
			}
		}

		/// <summary>
		/// 全フィールドをBase64拡張にして、カンマで結合した文字列を返します。
		/// </summary>
		/// <returns>全フィールドをBase64拡張にして、カンマで結合した文字列。</returns>
		private string GetRecord()
		{
			GetValue();
			// There are eight slots in a fixed order, and SetRecord reads the same indices back,
			// so both methods must change together.
			BSTRX aBSTRX = new BSTRX(8);
			// AzureCertificateID　
			aBSTRX[0] = m_AzureCertificateID;
			// AzureCertificateData　
			aBSTRX[1] = ConvertMethod.Byte2HexString(m_AzureCertificateData);
			// AzurePfxData　
			aBSTRX[2] = ConvertMethod.Byte2HexString(m_AzurePfxData);
			// OwnerID　
			aBSTRX[3] = m_OwnerID;
			// Information　
			aBSTRX[4] = m_Information;
			// CreateTime　
			aBSTRX[5] = m_CreateTime.SaveDateTimeWithMillisec;
			// UpdateTime　
			aBSTRX[6] = m_UpdateTime.SaveDateTimeWithMillisec;
			// UpdateCount　
			aBSTRX[7] = m_UpdateCount.ToString();
			// Binary columns travel as hex strings, timestamps with milliseconds, and the count as
			// decimal text.
			return aBSTRX.Base64Extension;
		}

		/// <summary>
		/// Base64拡張で値を設定します。
		/// </summary>
		/// <param name="inBase64">Base64拡張の値</param>
		private void SetRecord(string inBase64)
		{
			// Slot 7 goes through int.Parse, so an encoded string whose count is not an integer
			// throws.
			BSTRX aBSTRX = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
			// AzureCertificateID　
			m_AzureCertificateID = aBSTRX[0];
			// AzureCertificateData　
			m_AzureCertificateData = ConvertMethod.HexString2Byte(aBSTRX[1]);
			// AzurePfxData　
			m_AzurePfxData = ConvertMethod.HexString2Byte(aBSTRX[2]);
			// OwnerID　
			m_OwnerID = aBSTRX[3];
			// Information　
			m_Information = aBSTRX[4];
			// CreateTime　
			m_CreateTime = new UTCDateTime(aBSTRX[5]);
			// UpdateTime　
			m_UpdateTime = new UTCDateTime(aBSTRX[6]);
			// UpdateCount　
			m_UpdateCount = int.Parse(aBSTRX[7]);
			// SetValue runs after every slot has been decoded, matching the database load path.
			SetValue();
		}
		#endregion

		#region プロパティ宣言
		//AzureCertificateID　キー
		public virtual string AzureCertificateID
		{
			get
			{
				// The key is read-only and changes only through Clear, a database load, a refresh
				// or a decoded string.
				return m_AzureCertificateID;
			}
		}
		//AzureCertificateData　AzureCertificateData
		protected virtual byte[] AzureCertificateData
		{
			get
			{
				return m_AzureCertificateData;
			}
			set
			{
				m_AzureCertificateData = value;
			}
		}
		//AzurePfxData　AzurePfxData
		public virtual byte[] AzurePfxData
		{
			get
			{
				return m_AzurePfxData;
			}
			set
			{
				m_AzurePfxData = value;
			}
		}
		//OwnerID　オーナーID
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
		//Information　情報
		protected virtual string Information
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
		//CreateTime　生成年月日
		public virtual UTCDateTime CreateTime
		{
			get
			{
				// CreateTime has no setter; InsertSQL stamps it with the current time.
				return m_CreateTime;
			}
		}
		//UpdateTime　修正年月日
		public virtual UTCDateTime UpdateTime
		{
			get
			{
				return m_UpdateTime;
			}
		}
		//UpdateCount　修正回数
		public virtual int UpdateCount
		{
			get
			{
				// The count is only changed by the SQL builders, RecoverMethod and the load paths,
				// which keeps the WHERE checks consistent.
				return m_UpdateCount;
			}
		}
		#endregion
	}
}
