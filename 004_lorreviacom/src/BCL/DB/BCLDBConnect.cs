/*
 * Builds the SQL connection for the BCL database from INIBCLDB settings and passes them to
 * DBConnectionSQL; the second constructor takes the host and port from the caller instead.
 */
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// BCLのDB接続クラス。
    /// </summary>
    public class BCLDBConnect : DBConnectionSQL
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="inAPPName">アプリケーション名称。</param>
        public BCLDBConnect(string inAPPName)
            : base(
                inAPPName,
                INIBCLDB.DBFQDN,
                INIBCLDB.DBPort.ToString(),
                INIBCLDB.DBName,
                INIBCLDB.ConnectionTimeoutSeconds,
                INIBCLDB.MaxPoolSize,
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword
                )
        {
            // Set after the base constructor runs, so commands on this connection use
            // CommandTimeoutSeconds from BCLDB.ini.
            CommandTimeout = INIBCLDB.CommandTimeoutSeconds;
        }

        /// <summary>
        /// コンストラクタ。接続先指定。
        /// </summary>
        /// <param name="inAPPName">アプリケーション名称。</param>
        /// <param name="inDBFQDN">接続先DBの名称(FQDN名またはIPアドレス)。</param>
        /// <param name="inDBPort">接続先DBの番号。</param>
        public BCLDBConnect(string inAPPName, string inDBFQDN, int inDBPort)
            : base(
                inAPPName,
                inDBFQDN,
                inDBPort.ToString(),
                INIBCLDB.DBName,
                INIBCLDB.ConnectionTimeoutSeconds,
                INIBCLDB.MaxPoolSize,
                INIBCLDB.DBUser,
                INIBCLDB.DBPassword
                )
        {
            // The caller supplies the host and port, while the database name, pool size, user and
            // password still come from INIBCLDB.
            CommandTimeout = INIBCLDB.CommandTimeoutSeconds;
        }

        #endregion
    }
}
