/*
 * Creates the BCL database from three SQL scripts embedded in this assembly. CreateDB builds the
 * file paths from a folder and INIBCLDB.DBName and asks GetSQL for each script with the same seven
 * values. It then runs the scripts in order on one connection opened with the DB-creation
 * connection string from INICommonDB. GetSQL reads a resource as Shift_JIS, keeps the lines
 * CheckSql accepts and fills {0} to {6} with string.Format.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using TextReader = lorrevia.com.Bridge.Common.TextReader;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// DB作成クラス。
    /// </summary>
    public class BCLDBCreateClass
    {
        #region メンバ

        /// <summary>
        /// DB初期サイズ(MB)。
        /// </summary>
        private static int s_DBSizeMB = 1024;

        /// <summary>
        /// LOG初期サイズ(MB)。
        /// </summary>
        private static int s_DBLogSizeMB = 512;

        #endregion

        #region プロパティ

        /// <summary>
        /// DB初期サイズ(MB)。
        /// </summary>
        public static int DBSizeMB
        {
            get
            {
                return s_DBSizeMB;
            }
            set
            {
                // CreateDB reads this field when it builds the scripts, so a new size must be set
                // before that call. The value then stays for later calls in the process.
                s_DBSizeMB = value;
            }
        }

        /// <summary>
        /// LOG初期サイズ(MB)。
        /// </summary>
        public static int DBLosSizeMB
        {
            get
            {
                return s_DBLogSizeMB;
            }
            set
            {
                // The log size follows the same rule: set it before CreateDB.
                s_DBLogSizeMB = value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// DBを作成する。
        /// </summary>
        /// <param name="inFolderPath">DBファイル作成先ディレクトリ。</param>
        public static void CreateDB(string inFolderPath)
        {
            //-------
            // SQL文
            //-------
            string dbPath = Path.Combine(inFolderPath, INIBCLDB.DBName + ".mdf");
            // The data and log files go in the same folder and are named after DBName: for DBName
            // X, the files are X.mdf and X_log.ldf.
            string lodPath = Path.Combine(inFolderPath, INIBCLDB.DBName + "_log.ldf");
            // Every script gets the same arguments in the same order. In each of the three files,
            // {0} is the DB name, {1} the data path, {2} the data size, {3} the log path, {4} the
            // log size, {5} the user and {6} the password.
            StringBuilder sql = GetSQL("lorrevia.com.BCL.DB.CreateDB.sql", INIBCLDB.DBName, dbPath, s_DBSizeMB.ToString(), lodPath, s_DBLogSizeMB.ToString(), INIBCLDB.DBUser, INIBCLDB.DBPassword);
            StringBuilder sql2 = GetSQL("lorrevia.com.BCL.DB.CreateUser.sql", INIBCLDB.DBName, dbPath, s_DBSizeMB.ToString(), lodPath, s_DBLogSizeMB.ToString(), INIBCLDB.DBUser, INIBCLDB.DBPassword);
            StringBuilder sql3 = GetSQL("lorrevia.com.BCL.DB.CreateTBL.sql", INIBCLDB.DBName, dbPath, s_DBSizeMB.ToString(), lodPath, s_DBLogSizeMB.ToString(), INIBCLDB.DBUser, INIBCLDB.DBPassword);

            //-------
            // DB生成時専用の接続文字列を取得する。
            //-------
            INICommonDB iniDB = new INICommonDB();
            // This connection string comes from INICommonDB's creation settings, not from
            // BCLDBConnect, and its host and port are taken from INIBCLDB.
            string connectString = iniDB.GetDBCreateConnectString("BCLDBCreateClass", INIBCLDB.DBFQDN, INIBCLDB.DBPort);

            //-------
            // 実行
            //-------
            using (SqlConnection sqlConnection = new SqlConnection(connectString))
            {
                // The three commands run in order on this one connection. If one throws, the later
                // ones do not run and the exception leaves CreateDB.
                sqlConnection.Open();

                SqlCommand sqlCommand = new SqlCommand(sql.ToString(), sqlConnection);
                sqlCommand.CommandTimeout = INIBCLDB.DBCreateCommandTimeoutSeconds;
                sqlCommand.ExecuteNonQuery();

                SqlCommand sqlCommand2 = new SqlCommand(sql2.ToString(), sqlConnection);
                sqlCommand2.CommandTimeout = INIBCLDB.DBCreateCommandTimeoutSeconds;
                sqlCommand2.ExecuteNonQuery();

                SqlCommand sqlCommand3 = new SqlCommand(sql3.ToString(), sqlConnection);
                sqlCommand3.CommandTimeout = INIBCLDB.DBCreateCommandTimeoutSeconds;
                sqlCommand3.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SQL文字列を取得する。
        /// </summary>
        /// <param name="inResource">リソース名称</param>
        /// <param name="inDBName">DB名称</param>
        /// <param name="inDBPath">DBファイルパス</param>
        /// <param name="inDBSize">DBサイズ(MB)</param>
        /// <param name="inLogPath">Logファイルパス</param>
        /// <param name="inLogSize">Logサイズ(MB)</param>
        /// <param name="inUserName">ユーザー名称</param>
        /// <param name="inPassword">ユーザーパスワード</param>
        /// <returns>SQL文字列</returns>
        private static StringBuilder GetSQL(string inResource, string inDBName, string inDBPath, string inDBSize, string inLogPath, string inLogSize, string inUserName, string inPassword)
        {
            StringBuilder sql = new StringBuilder();
            using (TextReader textReader = new TextReader(Assembly.GetExecutingAssembly(), inResource, TextEncode.Shift_JIS))
            {
                while (textReader.Read())
                {
                    // Lines are trimmed before checking, so indentation is dropped and a GO or //
                    // line with leading spaces is still recognized.
                    string line = textReader.Line.Trim();
                    if (CheckSql(line) == true)
                    {
                        // string.Format treats braces as placeholders, so a literal { or } in a
                        // script must be written doubled; a single one throws FormatException.
                        sql.Append(string.Format(line, inDBName, inDBPath, inDBSize, inLogPath, inLogSize, inUserName, inPassword) + Environment.NewLine);
                    }
                }
            }

            return sql;
        }

        /// <summary>
        /// SQLのチェック。
        /// </summary>
        /// <param name="inSQL">チェックするSQL。</param>
        /// <returns>True.OK、False.NG。</returns>
        private static bool CheckSql(string inSQL)
        {
            //---
            // 長さ
            //---
            if (inSQL.Length == 0)
            {
                return false;
            }

            //---
            // GO
            //---
            if (inSQL == "GO")
            {
                // GO is a batch separator for client tools, not T-SQL, so it is dropped. Only the
                // exact uppercase word is matched, so "go" or "GO;" are kept. All remaining lines
                // of a script run as one batch.
                return false;
            }

            //---
            // コメント
            //---
            if (inSQL.StartsWith("//") == true)
            {
                // Only lines starting with // are dropped; lines with -- comments are kept and
                // sent to the server.
                return false;
            }

            return true;
        }
        #endregion
    }
}
