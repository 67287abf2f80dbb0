/*
 * Extends the row class for table B01T with three values packed into its Information column: a
 * certificate name, a credential password and an encrypted secret access key. GetValue packs them
 * into a Base64 BSTRX before SQL is built or the row is encoded. SetValue unpacks them after a row
 * is loaded, decrypting the key with a CryptoP2 keyed by the certificate ID and the password.
 * Static query methods run SQL through DBTableSQLBase.GetTBL with Creator building each row, then
 * cast the results to this type.
 */
using System.Collections.Generic;
using System.Linq;

using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
public class TBLAmazonCertificate : TBLAmazonCertificate_Base
{
	/// <summary>
	///  コンストラクタ
	/// </summary>
	public TBLAmazonCertificate() : base()
	{}

	/// <summary>
	///  コンストラクタ(Readerよりロード)
	/// </summary>
	public TBLAmazonCertificate(DBReaderBase inReader) : base(inReader)
	{}

	/// <summary>
	///  コンストラクタ(Row Base64)
	/// </summary>
	public TBLAmazonCertificate(string inEncodedObject) : base(inEncodedObject)
	{}




	/// <summary>
	///  値クリア
	/// </summary>
	protected override void ClearValue()
	{
		// Runs from the base ClearRecord after a fresh GUID is assigned, and from SetValue when
		// Information is empty.
		AmazonCertificateName = string.Empty;

		CredentialPassword = string.Empty;

		SecretAccessKey = string.Empty;
	}

	/// <summary>
	///  値取得
	/// </summary>
	protected override void GetValue()
	{
		BSTRX Packed = new BSTRX(3);

        Packed[0] = AmazonCertificateName;
        Packed[1] = CredentialPassword;
        // The key is encrypted with a CryptoP2 built from the current AmazonCertificateID and
        // CredentialPassword, so changing the password before the next write encrypts the key
        // under the new pair.
        Packed[2] = SecretAccessKeyEncoder.Encode(SecretAccessKey);

        // Information is the string the base class writes to the B01801 column. That is why the
        // base calls GetValue first in InsertSQL, UpdateSQL, DeleteSQL and GetRecord.
        Information = Packed.Base64Extension;
	}

	/// <summary>
	///  値設定
	/// </summary>
	protected override void SetValue()
	{
		// An empty Information resets all three values through ClearValue instead of being parsed.
		if (Information.Length == 0)
        {
            ClearValue();
            return;
        }

        BSTRX Packed = new BSTRX(Information, BSTRX.StringStyle.Base64Extension);

        AmazonCertificateName = Packed[0];

        // A packed string with a single item holds only the certificate name; the password and key
        // are then left empty.
        if (Packed.Items.Length > 1) // for Backward Compatibility
        {
            // The password must be assigned before the decode below, because
            // SecretAccessKeyEncoder reads CredentialPassword, and the AmazonCertificateID the
            // base has already loaded, when it is built.
            CredentialPassword = Packed[1];

            SecretAccessKey = SecretAccessKeyEncoder.Decode(Packed[2]);
        }
        else
        {
            CredentialPassword = string.Empty;

            SecretAccessKey = string.Empty;
        }
    }



    /// <summary>
    /// 証明書の管理名
    /// </summary>
    public string AmazonCertificateName { get; set; }

	/// <summary>
	///  証明書取扱い時に使用するパスワード
	/// </summary>
    public string CredentialPassword { get; set; }

	/// <summary>
	///  シークレットアクセスキー
	/// </summary>
    public string SecretAccessKey { get; set; }




    /// <summary>
    /// A new encoder is built on every access, so it always reflects the current ID and password.
    /// The fixed string appended after them is part of the key material for both Encode and Decode.
    /// </summary>
    private CryptoP2 SecretAccessKeyEncoder
    {
        get
        {
	        return new CryptoP2(AmazonCertificateID + CredentialPassword + "SECRET_ACCESS_KEY_SALT_PLACEHOLDER");
        }
    }




	/// <summary>
	/// 指定条件に合致するレコードの取得
	/// </summary>
	/// <param name="inSelect">条件文</param>
	/// <param name="inConnection">コネクション</param>
	/// <returns> レコード集合体</returns>
	public static TBLAmazonCertificate[] GetTBLAmazonCertificates(string inSelect, DBConnectionBase inConnection)
	{
		//取得したテーブルをクラスに変換して返す
		return doGetTBLAmazonCertificates(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator));
	}

	/// <summary>
	/// 指定条件に合致するレコードの取得
	/// </summary>
	/// <param name="inSelect">条件文</param>
	/// <param name="inConnection">コネクション</param>
	/// <param name="inCommandTimeout">コマンドタイムアウト(秒)</param>
	/// <returns> レコード集合体</returns>
	public static TBLAmazonCertificate[] GetTBLAmazonCertificates(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
	{
		//取得したテーブルをクラスに変換して返す
		return doGetTBLAmazonCertificates(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
	}

	/// <summary>
	/// 指定条件に合致するレコードの取得
	/// </summary>
	/// <param name="inPrimaryKey">プライマリーキー</param>
	/// <param name="inConnection">コネクション</param>
	/// <returns> レコード</returns>
	public static TBLAmazonCertificate GetTBLAmazonCertificate(string inPrimaryKey, DBConnectionBase inConnection)
	{
		// c_UniqueSelect is formatted with the table name, the key column and the key quoted by
		// SetDBString. The result is null unless exactly one row comes back.
		return doGetTBLAmazonCertificate(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, c_TableName, c_PrimaryName, DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
	}

	/// <summary>
	/// 指定条件に合致するレコードの取得
	/// </summary>
	/// <param name="inPrimaryKey">プライマリーキー</param>
	/// <param name="inConnection">コネクション</param>
	/// <param name="inCommandTimeout">コマンドタイムアウト(秒)</param>
	/// <returns> レコード</returns>
	public static TBLAmazonCertificate GetTBLAmazonCertificate(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
	{
		return doGetTBLAmazonCertificate(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, c_TableName, c_PrimaryName, DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
	}

	/// <summary>
	/// 指定条件に合致するレコードの取得して更新排他を行う
	/// </summary>
	/// <param name="inPrimaryKey">プライマリーキー</param>
	/// <param name="inConnection">コネクション</param>
	/// <returns> レコード</returns>
	public static TBLAmazonCertificate GetTBLAmazonCertificateWithLock(string inPrimaryKey, DBConnectionBase inConnection)
	{
		// Outside a transaction the locking select is refused with a UserException before any SQL
		// is sent.
		if (!inConnection.InTransaction)
		{
			throw new UserException("Transaction Error");
		}
		return doGetTBLAmazonCertificate(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, c_TableName, c_PrimaryName, DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
	}

	/// <summary>
	///指定条件に合致するレコードの取得して更新排他を行う
	/// </summary>
	/// <param name="inPrimaryKey">プライマリーキー</param>
	/// <param name="inConnection">コネクション</param>
	/// <param name="inCommandTimeout">コマンドタイムアウト(秒)</param>
	/// <returns> レコード</returns>
	public static TBLAmazonCertificate GetTBLAmazonCertificateWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
	{
		if (!inConnection.InTransaction)
		{
			throw new UserException("Transaction Error");
		}
		return doGetTBLAmazonCertificate(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, c_TableName, c_PrimaryName, DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
	}

	/// <summary>
	/// 指定条件に合致するレコードとオフセットを指定して取得する
	/// </summary>
	/// <param name="inSelect">条件文</param>
	/// <param name="inRowNumber">取得行数</param>
	/// <param name="inOffset">取得開始行番号</param>
	/// <param name="inConnection">DBコネクション</param>
	/// <returns>レコードの集合体</returns>
	public static TBLAmazonCertificate[] GetTBLAmazonCertificatesPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
	{
		//取得したテーブルをクラスに変換して返す
		return doGetTBLAmazonCertificates(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
	}

	/// <summary>
	/// 指定条件に合致するレコードとオフセットを指定して取得する
	/// </summary>
	/// <param name="inSelect">条件文</param>
	/// <param name="inRowNumber">取得行数</param>
	/// <param name="inOffset">取得開始行番号</param>
	/// <param name="inConnection">DBコネクション</param>
	/// <param name="inCommandTimeout">コマンドタイムアウト(秒)</param>
	/// <returns>レコードの集合体</returns>
	public static TBLAmazonCertificate[] GetTBLAmazonCertificatesPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
	{
		//取得したテーブルをクラスに変換して返す
		return doGetTBLAmazonCertificates(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
	}

	/// <summary>
	/// 取得したテーブルをクラスに変換する
	/// </summary>
	/// <param name="inTableBases">DBテーブル</param>
	/// <returns>レコードの集合体</returns>
	private static TBLAmazonCertificate[] doGetTBLAmazonCertificates(DBTableBase[] inTableBases)
	{
			//取得したテーブルをクラスに変換して返す
			System.Collections.Generic.List<TBLAmazonCertificate> TBLAmazonCertificates = new System.Collections.Generic.List<TBLAmazonCertificate>();
			// Each entry was built by Creator, so the cast holds for rows from these queries; an
			// empty input gives an empty array.
			foreach (DBTableBase DBObj in inTableBases)
			{
				TBLAmazonCertificates.Add((TBLAmazonCertificate)DBObj);
			}
			return TBLAmazonCertificates.ToArray();
	}

	/// <summary>
	/// 取得したテーブルをクラスに変換する
	/// </summary>
	/// <param name="inTableBases">DBテーブル</param>
	/// <returns>レコード</returns>
	private static TBLAmazonCertificate doGetTBLAmazonCertificate(DBTableBase[] inTableBases)
	{
			DBTableBase dbTableBase;
			//取得したテーブルをクラスに変換して返す
			if (inTableBases.Length == 1)
			{
				dbTableBase = inTableBases[0];
				return (TBLAmazonCertificate)dbTableBase;
			}
			else
			{
				// Zero rows and more than one row both give null, so callers cannot tell a missing
				// key from a duplicated one.
				return null;
			}
	}
	/// <summary>
	/// レコードからオブジェクト生成
	/// </summary>
	/// <param name="inReader">DBReaderインスタンス</param>
	/// <returns>TBLAmazonCertificate 生成オブジェクト</returns>
	private static TBLAmazonCertificate Creator(DBReaderBase inReader)
	{
		// Passed to GetTBL as the row factory. The reader constructor loads the columns and then
		// runs SetValue to unpack Information.
		return new TBLAmazonCertificate(inReader);
	}
}
}
