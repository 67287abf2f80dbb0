/*
 * Maps one row of table B01T to fields and builds the SQL to insert, update or delete it. Each
 * constructor registers those builders, plus ClearRecord and RecoverMethod, with DBTableSQL
 * through SetInterface. Rows come from a DBReaderBase, from an eight-item Base64 BSTRX string, or
 * from a freshly fetched copy during Refresh. Every load path ends by calling the virtual
 * SetValue, and every SQL or encoding path first calls GetValue, so a derived class can keep extra
 * values packed in Information. Update and delete use the update count for optimistic concurrency,
 * and the Recover fields hold the pre-statement count and timestamps for RecoverMethod.
 */
using System;

using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
public class TBLAmazonCertificate_Base : DBTableSQL
{
	/// <summary>
	///  テーブル名
	/// </summary>
	protected const string c_TableName = "B01T";

	/// <summary>
	///  証明書の管理ID 列名
	/// </summary>
	protected const string c_PrimaryName = "B01000";

	/// <summary>
	///  アクセスキーID 列名
	/// </summary>
	protected const string c_AccessKeyIDName = "B01001";

	/// <summary>
	///  変更前シークレットアクセスキー 列名
	/// </summary>
	protected const string c_SecretAccessKeyName = "B01002";

	/// <summary>
	///  AWSアカウントのcanonicalURI 列名
	/// </summary>
	protected const string c_OwnerIDName = "B01101";

	/// <summary>
	///  インフォメーション 列名
	/// </summary>
	protected const string c_InformationName = "B01801";

	/// <summary>
	///  作成日時 列名
	/// </summary>
	protected const string c_CreateTimeName = "B01901";

	/// <summary>
	///  更新日時 列名
	/// </summary>
	protected const string c_UpdateTimeName = "B01902";

	/// <summary>
	///  更新カウント 列名
	/// </summary>
	protected const string c_UpdateCountName = "B01903";

	/// <summary>
	///  更新前_更新カウント
	/// </summary>
	private int m_RecoverUpCount;

	/// <summary>
	///  更新前_作成日
	/// </summary>
	private UTCDateTime m_RecoverCreateDate;
	
	/// <summary>
	///  更新前_更新日
	/// </summary>
	private UTCDateTime m_RecoverUpDateDate;
	/// <summary>
	///  コンストラクタ
	/// </summary>
	public TBLAmazonCertificate_Base()
	{
		// The delegates are bound to virtual methods, so overrides in a derived class are the ones
		// DBTableSQL calls.
		SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
		Clear();
	}

	/// <summary>
	///  コンストラクタ(Readerよりロード)
	/// </summary>
	public TBLAmazonCertificate_Base(DBReaderBase inReader)
		: base(inReader)
	{
		SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
		Clear();
		SetRecord(inReader);
	}

	/// <summary>
	///  レコードのクリア
	/// </summary>
	protected virtual void ClearRecord()
	{
		// A new record gets a fresh GUID as its key, so an object made with the parameterless
		// constructor can be inserted without assigning an ID; AmazonCertificateID has no setter.
		m_AmazonCertificateID = GUID.GetGUID();
		m_AccessKeyID = string.Empty;
		m_SecretAccessKey = string.Empty;
		m_OwnerID = string.Empty;
		m_Information = string.Empty;
		m_CreateTime = UTCDateTime.InitialDateTime;
		m_UpdateTime = UTCDateTime.InitialDateTime;
		m_UpdateCount = 0;
		// ClearValue runs last so a derived class resets its own values after the base fields are
		// emptied.
		ClearValue();
	}

	/// <summary>
	///  INSERT SQLを作成
	/// </summary>
	protected virtual string InsertSQL()
	{
		// GetValue first packs derived values into m_Information so the statement carries them.
		GetValue();
		// The count and both timestamps are copied before they change so RecoverMethod can put
		// them back.
		m_RecoverUpCount = m_UpdateCount;
		m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
		m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
		// Create and update time share the same instant. The update count is inserted unchanged,
		// which is 0 for a record that came from ClearRecord.
		m_CreateTime = UTCDateTime.NowDateTime;
		m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
		return "INSERT INTO " + c_TableName + " (" + c_PrimaryName + "," + c_AccessKeyIDName + "," + c_SecretAccessKeyName + "," + c_OwnerIDName + "," + c_InformationName + "," + c_CreateTimeName + "," + c_UpdateTimeName + "," + c_UpdateCountName + ")"
			+ " VALUES ("
			+ DBTableSQLBase.SetDBString(m_AmazonCertificateID) + ","
			+ DBTableSQLBase.SetDBString(m_AccessKeyID) + ","
			+ DBTableSQLBase.SetDBString(m_SecretAccessKey) + ","
			+ DBTableSQLBase.SetDBString(m_OwnerID) + ","
			+ DBTableSQLBase.SetDBString(m_Information) + ","
			+ DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ","
			+ DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," 
			+ DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
	}

	/// <summary>
	///  UPDATE SQLを作成
	/// </summary>
	protected virtual string UpdateSQL()
	{
		GetValue();
		m_RecoverUpCount = m_UpdateCount;
		m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
		m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
		// Optimistic concurrency: a row read with count 3 is written with count 4 under WHERE
		// count = 3. If another writer has already moved it to 4, no row matches.
		m_UpdateCount += 1;
		m_UpdateTime = UTCDateTime.NowDateTime;
		return "UPDATE " + c_TableName
				+ " SET "
				+ c_AccessKeyIDName + "=" + DBTableSQLBase.SetDBString(m_AccessKeyID)
				+ "," + c_SecretAccessKeyName + "=" + DBTableSQLBase.SetDBString(m_SecretAccessKey)
				+ "," + c_OwnerIDName + "=" + DBTableSQLBase.SetDBString(m_OwnerID)
				+ "," + c_InformationName + "=" + DBTableSQLBase.SetDBString(m_Information)
				+ "," + c_CreateTimeName + "=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime)
				+ "," + c_UpdateTimeName + "=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime)
				+ "," + c_UpdateCountName + "=" + DBTableSQLBase.SetDBInt(m_UpdateCount)
				+ " WHERE " + c_PrimaryName + " = " + DBTableSQLBase.SetDBString(m_AmazonCertificateID)
				+ " AND " + c_UpdateCountName + " = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
	}

	/// <summary>
	///  DELETE SQLを作成
	/// </summary>
	protected virtual string DeleteSQL()
	{
		GetValue();
		m_RecoverUpCount = m_UpdateCount;
		m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
		m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
		// Delete also raises the count and filters on the old one, but leaves the timestamps as
		// they were.
		m_UpdateCount += 1;
		return "DELETE" + " FROM " + c_TableName
				+ " "
				+ " WHERE " + c_PrimaryName + " = " + DBTableSQLBase.SetDBString(m_AmazonCertificateID)
				+ " AND " + c_UpdateCountName + " = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
	}

	/// <summary>
	///  データセット
	/// </summary>
	protected virtual void SetRecord(DBReaderBase inReader)
	{
		// Every column is read before SetValue, since a derived SetValue may depend on
		// AmazonCertificateID as well as on Information.
		m_AmazonCertificateID = inReader.GetDBString(c_PrimaryName);
		m_AccessKeyID = inReader.GetDBString(c_AccessKeyIDName);
		m_SecretAccessKey = inReader.GetDBString(c_SecretAccessKeyName);
		m_OwnerID = inReader.GetDBString(c_OwnerIDName);
		m_Information = inReader.GetDBString(c_InformationName);
		m_CreateTime = inReader.GetDBUTCDateTime(c_CreateTimeName);
		m_UpdateTime = inReader.GetDBUTCDateTime(c_UpdateTimeName);
		m_UpdateCount = inReader.GetDBInt(c_UpdateCountName);
		//値セット
		SetValue();

	}

	/// <summary>
	///  値セット
	/// </summary>
	protected virtual void SetValue()
	{}
	/// <summary>
	///  値取得
	/// </summary>
	protected virtual void GetValue()
	{}

	/// <summary>
	///  値クリア
	/// </summary>
	protected virtual void ClearValue()
	{}


	/// <summary>
	///  直前の状態にリカバー
	/// </summary>
	protected virtual void RecoverMethod()
	{
		// Restores only the count and timestamps saved by the last InsertSQL, UpdateSQL or
		// DeleteSQL; other fields, including anything GetValue packed into Information, keep their
		// current values. For example, after UpdateSQL moved the count from 3 to 4, this returns
		// it to 3.
		m_UpdateCount =	m_RecoverUpCount;
		m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
		m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
	}


	/// <summary>
	/// DBより情報をリフレッシュする
	/// </summary>
	public virtual void Refresh(DBConnectionBase inConnection)
	{
		// The fetch uses the derived class's static query, keyed by this object's ID. A missing
		// row is an error here, unlike in RefreshWithCheck.
		TBLAmazonCertificate Row = TBLAmazonCertificate.GetTBLAmazonCertificate(m_AmazonCertificateID, inConnection);
		if (Row == null)
		{
			throw new UserException("Refresh Error -- Data Not Found");
		}
        SetRefresh(Row);
	}

	/// <summary>
	/// DBより情報をリフレッシュしロックする
	/// </summary>
	public virtual void RefreshWithLock(DBConnectionBase inConnection)
	{
		// GetTBLAmazonCertificateWithLock throws a UserException when the connection has no open
		// transaction.
		TBLAmazonCertificate Row = TBLAmazonCertificate.GetTBLAmazonCertificateWithLock(m_AmazonCertificateID, inConnection);
		if (Row == null)
		{
			throw new UserException("Refresh Error -- Data Not Found");
		}
        SetRefresh(Row);
	}

	/// <summary>
	/// チェックありDBより情報をリフレッシュする
	/// </summary>
	public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
	{
		TBLAmazonCertificate Row = TBLAmazonCertificate.GetTBLAmazonCertificate(m_AmazonCertificateID, inConnection);
		if (Row == null)
		{
			return false;
		}
		// A differing count means the stored row has changed since this object last read or wrote
		// it. The object is then left untouched and false is returned, the same result as for a
		// missing row.
		if (m_UpdateCount != Row.UpdateCount)
		{
			return false;
		}
        SetRefresh(Row);
		return true;
	}

	/// <summary>
	/// チェックありDBより情報をリフレッシュしロックする
	/// </summary>
	public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
	{
		TBLAmazonCertificate Row = TBLAmazonCertificate.GetTBLAmazonCertificateWithLock(m_AmazonCertificateID, inConnection);
		if (Row == null)
		{
			return false;
		}
		if (m_UpdateCount != Row.UpdateCount)
		{
			return false;
		}
        SetRefresh(Row);
		return true;
	}

    /// <summary>
    /// Copies every column from the fetched row and reruns SetValue; the Recover fields are left
    /// unchanged.
    /// </summary>
    private void SetRefresh(TBLAmazonCertificate inTBLAmazonCertificate)
    {
            m_AmazonCertificateID = inTBLAmazonCertificate.AmazonCertificateID;

		    m_AccessKeyID = inTBLAmazonCertificate.AccessKeyID;

		    m_SecretAccessKey = inTBLAmazonCertificate.SecretAccessKey_OldVersion;

		    m_OwnerID = inTBLAmazonCertificate.OwnerID;

		    m_Information = inTBLAmazonCertificate.Information;

		    m_CreateTime = inTBLAmazonCertificate.CreateTime;

		    m_UpdateTime = inTBLAmazonCertificate.UpdateTime;

		    m_UpdateCount = inTBLAmazonCertificate.UpdateCount;

        SetValue();
    }

	/// <summary>
	///  コンストラクタ(Row Base64)
	/// </summary>
	public TBLAmazonCertificate_Base(string inEncodedObject)
	{
		SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
		Clear();
		SetRecord(inEncodedObject);
	}

	/// <summary>
	///  レコードのエンコード
	/// </summary>
	public virtual string EncodedObject
	{
		get
		{
			// Reading EncodedObject runs GetValue, so derived values are packed into Information
			// before encoding.
			return GetRecord();
		}
		set
		{
			// Setting EncodedObject replaces every column field and reruns SetValue, without the
			// Clear that the string constructor performs first.
			SetRecord(value);
		}
	}

	/// <summary>
	///  レコードのエンコード
	/// </summary>
	private string GetRecord()
	{
		GetValue();
		// The item order here must match the indexes read in SetRecord(string). Timestamps are
		// stored with milliseconds and the count as decimal text.
		BSTRX BSTRXPacked = new BSTRX(8);
		BSTRXPacked[0] = m_AmazonCertificateID;
		BSTRXPacked[1] = m_AccessKeyID;
		BSTRXPacked[2] = m_SecretAccessKey;
		BSTRXPacked[3] = m_OwnerID;
		BSTRXPacked[4] = m_Information;
		BSTRXPacked[5] = m_CreateTime.SaveDateTimeWithMillisec;
		BSTRXPacked[6] = m_UpdateTime.SaveDateTimeWithMillisec;
		BSTRXPacked[7] = m_UpdateCount.ToString();
		return BSTRXPacked.Base64Extension;
	}

	/// <summary>
	///  レコードのデコード
	/// </summary>
	private void SetRecord(string inBase64)
	{
		BSTRX BSTRXPacked = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
		m_AmazonCertificateID = BSTRXPacked[0];
		m_AccessKeyID = BSTRXPacked[1];
		m_SecretAccessKey = BSTRXPacked[2];
		m_OwnerID = BSTRXPacked[3];
		m_Information = BSTRXPacked[4];
		m_CreateTime = new UTCDateTime(BSTRXPacked[5]);
		m_UpdateTime = new UTCDateTime(BSTRXPacked[6]);
		// int.Parse throws FormatException or OverflowException if item 7 is not a valid int.
		m_UpdateCount = int.Parse(BSTRXPacked[7]);
		//値セット
		SetValue();
	}

	/// <summary>
	///  証明書の管理ID
	/// </summary>
	public virtual string AmazonCertificateID
	{
		get
		{
			return m_AmazonCertificateID;
		}
	}

	/// <summary>
	///  アクセスキーID
	/// </summary>
	public virtual string AccessKeyID
	{
		get
		{
			return m_AccessKeyID;
		}
		set
		{
			m_AccessKeyID = value;
		}
	}

	/// <summary>
	///  変更前シークレットアクセスキー
	/// </summary>
	public virtual string SecretAccessKey_OldVersion
	{
		// This property is the B01002 column, separate from the derived class's SecretAccessKey,
		// which travels inside Information.
		get
		{
			return m_SecretAccessKey;
		}
		set
		{
			m_SecretAccessKey = value;
		}
	}

	/// <summary>
	///  AWSアカウントのcanonicalURI
	/// </summary>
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

	/// <summary>
	///  インフォメーション
	/// </summary>
	protected virtual string Information
	{
		// Protected, so only derived classes read or replace the packed string.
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
	///  作成日時
	/// </summary>
	public virtual UTCDateTime CreateTime
	{
		get
		{
			return m_CreateTime;
		}
	}

	/// <summary>
	///  更新日時
	/// </summary>
	public virtual UTCDateTime UpdateTime
	{
		get
		{
			return m_UpdateTime;
		}
	}

	/// <summary>
	///  更新カウント
	/// </summary>
	public virtual int UpdateCount
	{
		// No setter: the count changes only through UpdateSQL, DeleteSQL, loading and
		// RecoverMethod.
		get
		{
			return m_UpdateCount;
		}
	}

	/// <summary>
	///  証明書の管理ID
	/// </summary>
	private string m_AmazonCertificateID;

	/// <summary>
	///  アクセスキーID
	/// </summary>
	private string m_AccessKeyID;

	/// <summary>
	///  変更前シークレットアクセスキー
	/// </summary>
	private string m_SecretAccessKey;

	/// <summary>
	///  AWSアカウントのcanonicalURI
	/// </summary>
	private string m_OwnerID;

	/// <summary>
	///  インフォメーション
	/// </summary>
	private string m_Information;

	/// <summary>
	///  作成日時
	/// </summary>
	private UTCDateTime m_CreateTime;

	/// <summary>
	///  更新日時
	/// </summary>
	private UTCDateTime m_UpdateTime;

	/// <summary>
	///  更新カウント
	/// </summary>
	private int m_UpdateCount;

}
}
