/*
 * Opens a SQL Server connection to the common database using the settings in
 * INICentralENV_AccessInfo, and frees it through the release callback given to DisposeBase. The
 * settings object is created on first use and then shared by all instances.
 */
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
  /// <summary>
  /// 共通DB(INICentralENV_AccessInfo のホスト、ポート、DB名、ユーザー)へのコネクションを取得する
  /// オブジェクトはネットワーク障害などを想像して内部でリリースする作りにすること
  /// </summary>
  public class UCSDBConnectCommon : lorrevia.com.Bridge.Common.DisposeBase
  {
    private static INICentralENV_AccessInfo s_INICentralENV_AccessInfo = null;
    private string m_APPName = string.Empty;
    private SqlConnection m_SQLConnection = null;

    /// <summary>
    /// 共通DBの接続設定 (初回参照時に読み込む)
    /// </summary>
    public static INICentralENV_AccessInfo INICentralENV_AccessInfo
    {
      get
      {
        if (s_INICentralENV_AccessInfo == null) { s_INICentralENV_AccessInfo = new INICentralENV_AccessInfo(); }
        return s_INICentralENV_AccessInfo;
      }
    }

    public string APPName
    {
      get { return m_APPName; }
    }

    public SqlConnection SQLConnection
    {
      get { return m_SQLConnection; }
    }

    /// <summary>
    /// 接続する
    /// </summary>
    /// <param name="inAPPName"></param>
    public UCSDBConnectCommon(string inAPPName)
    {
      SetRelease(new Bridge.Common.ReleaseMethod(Release));
      try
      {
        m_APPName = inAPPName;
        INICentralENV_AccessInfo ai = INICentralENV_AccessInfo;
        // The application name is passed to GetSQLConnectString together with host, port, database
        // name, user and password, with the port turned into a string first.
        m_SQLConnection = new SqlConnection(UCSDBConnectOwner.GetSQLConnectString(inAPPName, ai.CommonDBHost, ai.CommonDBPort.ToString(), ai.CommonDBName, ai.CommonDBUser, ai.CommonDBPassword));
        m_SQLConnection.Open();
      }
      catch
      {
        // If creating or opening the connection fails, the half-built connection is disposed and
        // the exception is rethrown, so the caller gets neither an object nor an open connection.
        if (m_SQLConnection != null)
        {
          m_SQLConnection.Dispose();
          m_SQLConnection = null;
        }
        throw;
      }
    }

    /// <summary>
    /// The field is set to null after disposing, so a second call returns at once.
    /// </summary>
    private void Release()
    {
      if (m_SQLConnection == null) { return; }

      m_SQLConnection.Dispose();
      m_SQLConnection = null;
    }
  }
}
