/*
 * Maps one row of table D01T to an object holding an ID, owner, code, name, generation limit,
 * current data ID, two UTC timestamps and an update counter. Rows come in through a database
 * reader, an encoded string or Refresh, and each of these paths ends by calling the SetValue hook.
 * The SQL builders and GetRecord begin by calling GetValue, so a derived class can bring its own
 * values into the fields before they are written out. InsertSQL, UpdateSQL and DeleteSQL first
 * copy the counter and timestamps into the recovery fields, and RecoverMethod writes those values
 * back. Updates and deletes match the row on both the ID and the counter read earlier, so they
 * only reach a row whose stored counter has not moved.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class TBLINIStore_Base : lorrevia.com.Bridge.DB.DBTableSQL
	{
		// 復元用
		private int m_RecoverUpCount;
		/// <summary>
		/// Together with m_RecoverUpCount, these hold the counter and timestamps from just before
		/// the latest InsertSQL, UpdateSQL or DeleteSQL call; they are not part of the encoded
		/// string and are not changed by any loader.
		/// </summary>
		private lorrevia.com.Bridge.Common.UTCDateTime m_RecoverCreateDate;
		private lorrevia.com.Bridge.Common.UTCDateTime m_RecoverUpDateDate;

		// フィールド
		private string m_INIStoreID;
		private string m_OwnerID;
		private string m_INIStoreCD;
		private string m_INIStoreName;
		private int m_MaxGenCount;
		private string m_CurrentINIDataID;
		private lorrevia.com.Bridge.Common.UTCDateTime m_CreateTime;
		private lorrevia.com.Bridge.Common.UTCDateTime m_UpdateTime;
		/// <summary>
		/// Row version: UpdateSQL and DeleteSQL increment it and match on its old value, InsertSQL
		/// writes it as it stands, and ClearRecord resets it to 0.
		/// </summary>
		private int m_UpdateCount;

		/// <summary>
		/// Builds a blank object: hands the three SQL builders, ClearRecord and RecoverMethod to
		/// SetInterface as delegates, then calls Clear.
		/// </summary>
		public TBLINIStore_Base()
		{
			SetInterface(new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(InsertSQL),new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(UpdateSQL),new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(DeleteSQL),new lorrevia.com.Bridge.DB.DBTableBase.ClearCallBackDelegate(ClearRecord),new lorrevia.com.Bridge.DB.DBTableBase.RecoverCallBackDelegate(RecoverMethod));
			Clear();
		}

		/// <summary>
		/// Same delegate setup and Clear as the parameterless constructor, then SetRecord reads
		/// every column of the reader's current row over the cleared fields.
		/// </summary>
		public TBLINIStore_Base(lorrevia.com.Bridge.DB.DBReaderBase inReader)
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
			m_INIStoreID = GUID.GetGUID();
			// Unlike the fields reset here, the ID just above takes a value from GUID.GetGUID
			// rather than an empty string.
			m_OwnerID = string.Empty;
			m_INIStoreCD = string.Empty;
			m_INIStoreName = string.Empty;
			m_MaxGenCount = 0;
			m_CurrentINIDataID = string.Empty;
			m_CreateTime = lorrevia.com.Bridge.Common.UTCDateTime.InitialDateTime;
			m_UpdateTime = lorrevia.com.Bridge.Common.UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
			// ClearValue runs last so an override sees the fields already reset.
			ClearValue();
		}

		/// <summary>
		/// Builds the INSERT for all nine columns. Both timestamps are set to one current time
		/// before the string is built, so the SQL carries them. The name goes through
		/// SetDBBase64ExtensionString_UNICODE while the other strings use SetDBString.
		/// </summary>
		protected virtual string InsertSQL()
		{
			// 以前の情報を退避する
			GetValue();
			// The snapshot is taken before any field changes, so RecoverMethod can undo the new
			// timestamps if the statement does not go through.
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new lorrevia.com.Bridge.Common.UTCDateTime(m_UpdateTime.DateTime);

			// システム日付を取得し、作成日付に設定する
			m_CreateTime = UTCDateTime.NowDateTime;
			// 更新日時は作成日時と同値
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);

			// インサートSQLを生成する
			return "INSERT INTO D01T (D01000,D01001,D01101,D01201,D01301,D01302,D01901,D01902,D01903) VALUES (" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_INIStoreID) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_OwnerID) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_INIStoreCD) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBBase64ExtensionString_UNICODE(m_INIStoreName) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_MaxGenCount) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_CurrentINIDataID) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
		}

		/// <summary>
		/// Updates every column except the ID, matching on the ID and on the counter as it was
		/// before this call. For example, a row read with counter 3 gives SET ... D01903=4 ...
		/// WHERE D01000 = id AND D01903 = 3, which matches no row once the stored counter is no
		/// longer 3. The in-memory counter and update time change here, before the statement runs.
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
			return "UPDATE D01T SET D01001=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_OwnerID) + ",D01101=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_INIStoreCD) + ",D01201=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBBase64ExtensionString_UNICODE(m_INIStoreName) + ",D01301=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_MaxGenCount) + ",D01302=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_CurrentINIDataID) + ",D01901=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ",D01902=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ",D01903=" + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_UpdateCount) + " WHERE D01000 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_INIStoreID) + " AND D01903 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// Matches on the ID and old counter in the same way as UpdateSQL; the in-memory counter is
		/// still incremented, which RecoverMethod can undo.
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
			return "DELETE FROM D01T " + " WHERE D01000 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBString(m_INIStoreID) + " AND D01903 = " + lorrevia.com.Bridge.DB.DBTableSQLBase.SetDBInt(m_RecoverUpCount);
		}

		/// <summary>
		/// Reads each column by name into its field; the name is read with
		/// GetDBBase64ExtensionString, the counterpart of the encoding used by InsertSQL and
		/// UpdateSQL.
		/// </summary>
		protected virtual void SetRecord(lorrevia.com.Bridge.DB.DBReaderBase inReader)
		{
			m_INIStoreID = inReader.GetDBString("D01000");
			m_OwnerID = inReader.GetDBString("D01001");
			m_INIStoreCD = inReader.GetDBString("D01101");
			m_INIStoreName = inReader.GetDBBase64ExtensionString("D01201");
			m_MaxGenCount = inReader.GetDBInt("D01301");
			m_CurrentINIDataID = inReader.GetDBString("D01302");
			m_CreateTime = inReader.GetDBUTCDateTime("D01901");
			m_UpdateTime = inReader.GetDBUTCDateTime("D01902");
			m_UpdateCount = inReader.GetDBInt("D01903");
			// SetValue is called only after all nine fields are filled.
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
			// Restores the counter and both timestamps saved by the last SQL builder, e.g. a
			// counter of 4 goes back to 3 after UpdateSQL; every other field keeps its current
			// value, and new UTCDateTime instances are built from the saved DateTime values.
			m_UpdateCount = m_RecoverUpCount;
			// 日付を再生成する
			m_UpdateTime = new lorrevia.com.Bridge.Common.UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new lorrevia.com.Bridge.Common.UTCDateTime(m_RecoverCreateDate.DateTime);
		}

		/// <summary>
		/// Reloads every field from the stored record with this object's ID, fetched through
		/// TBLINIStore.GetTBLINIStore, and throws UserException when that returns null; the counter
		/// is not compared first.
		/// </summary>
		public virtual void Refresh(lorrevia.com.Bridge.DB.DBConnectionBase inConnection)
		{
			TBLINIStore tblObj = TBLINIStore.GetTBLINIStore(m_INIStoreID,inConnection);
			if (tblObj == null)
				throw new lorrevia.com.Bridge.Common.UserException("Refresh Error -- Data Not Found");
			SetRefresh(tblObj);
		}

		/// <summary>
		/// Copies all nine properties of the fetched object and then calls SetValue; the recovery
		/// fields stay as they were.
		/// </summary>
		private void SetRefresh(TBLINIStore inTBLINIStore)
		{
			m_INIStoreID = inTBLINIStore.INIStoreID;
			m_OwnerID = inTBLINIStore.OwnerID;
			m_INIStoreCD = inTBLINIStore.INIStoreCD;
			m_INIStoreName = inTBLINIStore.INIStoreName;
			m_MaxGenCount = inTBLINIStore.MaxGenCount;
			m_CurrentINIDataID = inTBLINIStore.CurrentINIDataID;
			m_CreateTime = inTBLINIStore.CreateTime;
			m_UpdateTime = inTBLINIStore.UpdateTime;
			m_UpdateCount = inTBLINIStore.UpdateCount;
			SetValue();
		}

		/// <summary>
		/// Builds the object from a string in the form produced by EncodedObject; int.Parse in
		/// SetRecord throws FormatException if a numeric slot holds other text.
		/// </summary>
		public TBLINIStore_Base(string inEncodedObject)
		{
			SetInterface(new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(InsertSQL),new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(UpdateSQL),new lorrevia.com.Bridge.DB.DBTableBase.DBCallBackDelegate(DeleteSQL),new lorrevia.com.Bridge.DB.DBTableBase.ClearCallBackDelegate(ClearRecord),new lorrevia.com.Bridge.DB.DBTableBase.RecoverCallBackDelegate(RecoverMethod));
			Clear();
			SetRecord(inEncodedObject);
		}

		/// <summary>
		/// Reading serialises the nine fields through GetRecord; assigning overwrites all of them,
		/// ID and counter included, through SetRecord.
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
		/// Slots 0 to 8 follow the field order and must stay in step with SetRecord: the name goes
		/// through String2Base64Extension, the integers through ToString, and the timestamps
		/// through SaveDateTimeWithMillisec so that milliseconds are kept.
		/// </summary>
		private string GetRecord()
		{
			GetValue();
			lorrevia.com.Bridge.Common.BSTRX encodeString = new lorrevia.com.Bridge.Common.BSTRX(9);
			encodeString[0] = m_INIStoreID;
			encodeString[1] = m_OwnerID;
			encodeString[2] = m_INIStoreCD;
			encodeString[3] = lorrevia.com.Bridge.Common.ConvertMethod.String2Base64Extension(m_INIStoreName);
			encodeString[4] = m_MaxGenCount.ToString();
			encodeString[5] = m_CurrentINIDataID;
			encodeString[6] = m_CreateTime.SaveDateTimeWithMillisec;
			encodeString[7] = m_UpdateTime.SaveDateTimeWithMillisec;
			encodeString[8] = m_UpdateCount.ToString();
			return encodeString.Base64Extension;
		}

		/// <summary>
		/// Reverses GetRecord slot by slot; slots 4 and 8 are parsed with int.Parse.
		/// </summary>
		private void SetRecord(string inBase64)
		{
			lorrevia.com.Bridge.Common.BSTRX decodeString = new lorrevia.com.Bridge.Common.BSTRX(inBase64, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);
			m_INIStoreID = decodeString[0];
			m_OwnerID = decodeString[1];
			m_INIStoreCD = decodeString[2];
			m_INIStoreName = lorrevia.com.Bridge.Common.ConvertMethod.Base64Extension2String(decodeString[3]);
			m_MaxGenCount = int.Parse(decodeString[4]);
			m_CurrentINIDataID = decodeString[5];
			m_CreateTime = new lorrevia.com.Bridge.Common.UTCDateTime(decodeString[6]);
			m_UpdateTime = new lorrevia.com.Bridge.Common.UTCDateTime(decodeString[7]);
			m_UpdateCount = int.Parse(decodeString[8]);
			SetValue();
		}

		/// <summary>
		/// No setter: the ID changes only through ClearRecord, the two SetRecord overloads and
		/// SetRefresh.
		/// </summary>
		public virtual string INIStoreID {
			get
			{
				return m_INIStoreID;
			}
		}
		/// <summary>
		/// OwnerID, INIStoreCD, MaxGenCount and CurrentINIDataID can be set only from the same
		/// assembly, whereas INIStoreName has a public setter.
		/// </summary>
		public virtual string OwnerID {
			get
			{
				return m_OwnerID;
			}
			 internal set
			{
				m_OwnerID = value;
			}
		}
		public virtual string INIStoreCD {
			get
			{
				return m_INIStoreCD;
			}
			 internal set
			{
				m_INIStoreCD = value;
			}
		}
		public virtual string INIStoreName {
			get
			{
				return m_INIStoreName;
			}
			 set
			{
				m_INIStoreName = value;
			}
		}
		public virtual int MaxGenCount {
			get
			{
				return m_MaxGenCount;
			}
			 internal set
			{
				m_MaxGenCount = value;
			}
		}
		public virtual string CurrentINIDataID {
			get
			{
				return m_CurrentINIDataID;
			}
			 internal set
			{
				m_CurrentINIDataID = value;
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
