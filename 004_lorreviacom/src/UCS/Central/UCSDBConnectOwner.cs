/*
 * Opens and holds one SqlConnection to an owner database, built from a TBLOwner row, a TBLSharedDB
 * row or explicit host details. Both row-based constructors chain into the six-string constructor.
 * That constructor registers Release with the DisposeBase base, resolves the host to IPv4, builds
 * the connection string and opens it. Only after that do the chaining constructors record the
 * owner or shared-DB row. ChangeOwner then lets a shared-DB connection take on another owner's
 * identity without reconnecting.
 */
using System.Data.SqlClient;

using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
  /// <summary>
  /// TBLOwnerまたはFQDN、PORT、DBNAME、User、Passで、コネクションを取得する
  /// Shared_DBの場合は万が一、別のOwner_DBに接続すると重大な２次障害になる
  /// オブジェクトはネットワーク障害などを想像して内部でリリースする作りにすること
  /// </summary>
  public class UCSDBConnectOwner : lorrevia.com.Bridge.Common.DisposeBase
  {
    /// <summary>
    /// The owner fields hold what the caller supplied; they are not read back from the database.
    /// </summary>
    private TBLOwner m_TBLOwner = null;
    private string m_OwnerCD = string.Empty;
    private bool m_IsSharedOwnerDB = false;
    private SqlConnection m_SQLConnection = null;

    //===============================================================

    /// <summary>
    /// 共有DBの場合にのみ 別のTBLOwnerに変更する
    /// </summary>
    /// <param name="inNewTBLOwner"></param>
    public void ChangeOwner(TBLOwner inNewTBLOwner)
    {
      // Three checks must pass in order. Both the current and the new owner must be shared, this
      // object must have been built from a TBLOwner, and the OwnerDB_FQDN strings must match
      // exactly.
      if (m_IsSharedOwnerDB == false || inNewTBLOwner.IsSharedOwnerDB == false) { throw new Bridge.DB.DBUserException("Not Shared DB/UCSDBConnectOwner.ChangeTBLOwner"); }
      if (m_TBLOwner == null) { throw new Bridge.DB.DBUserException("Not Shared DB/UCSDBConnectOwner.ChangeTBLOwner"); }
      if (inNewTBLOwner.OwnerDB_FQDN != m_TBLOwner.OwnerDB_FQDN) { throw new Bridge.DB.DBUserException("DB FQDN Not Equal/UCSDBConnectOwner.ChangeTBLOwner"); }

      // The open connection is reused as is; only the identity fields change, and
      // m_IsSharedOwnerDB stays true.
      m_TBLOwner = inNewTBLOwner;
      m_OwnerCD = inNewTBLOwner.OwnerCD;
    }

    /// <summary>
    /// この値はDBの実際の値ではない
    /// </summary>
    public TBLOwner TBLOwner
    {
      get { return m_TBLOwner; }
    }

    /// <summary>
    /// この値はDBの実際の値ではない
    /// </summary>
    public string OwnerCD
    {
      get { return m_OwnerCD; }
    }

    /// <summary>
    /// この値はDBの実際の値ではない / 共有OwnerならTrue
    /// </summary>
    public bool IsSharedOwnerDB
    {
      get { return m_IsSharedOwnerDB; }
    }

    public SqlConnection SQLConnection
    {
      get { return m_SQLConnection; }
    }

    /// <summary>
    /// 利用可能なら値が入る / 利用不可能の場合はNULL
    /// </summary>
    public TBLSharedDB TBLSharedDB { get; private set; } = null;

    //===============================================================

    /// <summary>
    /// TBLOwnerから接続する
    /// </summary>
    /// <param name="inAPPName"></param>
    /// <param name="inTBLOwner"></param>
    public UCSDBConnectOwner(string inAPPName, TBLOwner inTBLOwner)
      : this(inAPPName, inTBLOwner.OwnerDB_FQDN, inTBLOwner.OwnerDB_Port, inTBLOwner.OwnerDB_DBName, inTBLOwner.OwnerDB_UserCD, inTBLOwner.OwnerDB_Password)
    {
      // These run after the chained constructor has reset the fields to null, empty and false.
      // Setting them here is what keeps the row's values.
      m_TBLOwner = inTBLOwner;
      m_OwnerCD = inTBLOwner.OwnerCD;
      m_IsSharedOwnerDB = inTBLOwner.IsSharedOwnerDB;
    }


    /// <summary>
    /// TBLSharedDBから接続する
    /// </summary>
    /// <param name="inAPPName"></param>
    /// <param name="inTBLSharedDB"></param>
    public UCSDBConnectOwner(string inAPPName, TBLSharedDB inTBLSharedDB)
      : this(inAPPName, inTBLSharedDB.FQDN, inTBLSharedDB.Port.ToString(), inTBLSharedDB.DBName, inTBLSharedDB.UserCD, inTBLSharedDB.Password)
    {
      // This is the only place TBLSharedDB is set. The owner fields stay empty and IsSharedOwnerDB
      // stays false, so ChangeOwner throws on such objects.
      TBLSharedDB = inTBLSharedDB;
    }

    /// <summary>
    /// 接続する
    /// </summary>
    /// <param name="inAPPName"></param>
    /// <param name="inFQDN"></param>
    /// <param name="inPort"></param>
    /// <param name="inDBName"></param>
    /// <param name="inDBUser"></param>
    /// <param name="inDBPassword"></param>
    public UCSDBConnectOwner(string inAPPName, string inFQDN, string inPort, string inDBName, string inDBUser, string inDBPassword)
    {
      // Release is registered before opening, so the base can dispose the connection later.
      SetRelease();
      try
      {
        m_TBLOwner = null;
        m_OwnerCD = string.Empty;
        m_IsSharedOwnerDB = false;
        // The connection string is built from the resolved IPv4 address, not from the name passed
        // in.
        string tmpIP4Addr = Bridge.Common.IPEnvironments.GetIPAddr4Access(inFQDN);

        m_SQLConnection = new SqlConnection(GetSQLConnectString(inAPPName, tmpIP4Addr, inPort, inDBName, inDBUser, inDBPassword));
        m_SQLConnection.Open();
      }
      catch
      {
        // On any failure the half-built connection is disposed and cleared. The bare throw then
        // rethrows the original exception with its stack trace.
        if (m_SQLConnection != null)
        {
          m_SQLConnection.Dispose();
          m_SQLConnection = null;
        }
        throw;
      }
    }

    /// <summary>
    /// This method is static and needs no instance. The connection timeout and maximum pool size
    /// come from UCSDBConnectCommon.INICentralENV_AccessInfo, not from the parameters.
    /// </summary>
    public static string GetSQLConnectString(string inAPPName, string inFQDN, string inPort, string inDBName, string inDBUser, string inDBPassword)
    {
      return Bridge.DB.DBConnectionSQL.GetDBConnectString(
        inAPPName,
        inFQDN,
        inPort,
        inDBName,
        UCSDBConnectCommon.INICentralENV_AccessInfo.ConnectionTimeoutSeconds,
        UCSDBConnectCommon.INICentralENV_AccessInfo.MaxPoolSize,
        inDBUser,
        inDBPassword
        );
    }

    //======================================================================= 共通

    private void SetRelease()
    {
      SetRelease(new Bridge.Common.ReleaseMethod(Release));
    }

    private void Release()
    {
      // This check makes a second call a no-op after the connection has been cleared.
      if (m_SQLConnection == null) { return; }

      m_SQLConnection.Dispose();
      m_SQLConnection = null;
    }
  }
}
