/*
 * Holds the BCL database settings from BCLDB.ini in static fields, with one value and one updated
 * flag per key. The static constructor loads the file on the first use of any member and writes
 * the file if it does not yet exist. doLoad reads every key, passing the BCL values from
 * INICommonDB_AccessInfo as defaults, and Refresh repeats that only when INIFile reports a change.
 * Setters change a field and raise its flag only when the value differs. Save writes the flagged
 * keys, saves the file and clears every flag.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// BCLDB.iniファイルを操作するクラス。
    /// </summary>
    public class INIBCLDB
    {
        #region クラス定数・static

        /// <summary>
        /// SystemCD。
        /// </summary>
        private const string c_SystemCD = "BCL";

        /// <summary>
        /// AppName。
        /// </summary>
        private const string c_AppName = "BCLDBCommon";

        /// <summary>
        /// INIファイル名。
        /// </summary>
        private const string c_FileName = "BCLDB.ini";

        /// <summary>
        /// s_INIFile。
        /// </summary>
        private static INIFile s_INIFile;

        /// <summary>
        /// 接続タイムアウト時間。
        /// </summary>
        private const string c_ConnectionTimeoutSeconds = "ConnectionTimeoutSeconds";

        /// <summary>
        /// s_ConnectionTimeoutSeconds。
        /// </summary>
        private static int s_ConnectionTimeoutSeconds;

        /// <summary>
        /// s_UpdatedConnectionTimeoutSeconds。
        /// </summary>
        private static bool s_UpdatedConnectionTimeoutSeconds;

        /// <summary>
        /// コマンドタイムアウト時間。
        /// </summary>
        private const string c_CommandTimeoutSeconds = "CommandTimeoutSeconds";

        /// <summary>
        /// s_CommandTimeoutSeconds。
        /// </summary>
        private static int s_CommandTimeoutSeconds;

        /// <summary>
        /// s_UpdatedCommandTimeoutSeconds。
        /// </summary>
        private static bool s_UpdatedCommandTimeoutSeconds;

        /// <summary>
        /// DB作成時コマンドタイムアウト時間。
        /// </summary>
        private const string c_DBCreateCommandTimeoutSeconds = "DBCreateCommandTimeoutSeconds";

        /// <summary>
        /// s_DBCreateCommandTimeoutSeconds。
        /// </summary>
        private static int s_DBCreateCommandTimeoutSeconds;

        /// <summary>
        /// s_UpdatedDBCreateCommandTimeoutSeconds。
        /// </summary>
        private static bool s_UpdatedDBCreateCommandTimeoutSeconds;

        /// <summary>
        /// DB接続プールの上限数。
        /// </summary>
        private const string c_MaxPoolSize = "MaxPoolSize";

        /// <summary>
        /// s_MaxPoolSize。
        /// </summary>
        private static int s_MaxPoolSize;

        /// <summary>
        /// s_UpdatedMaxPoolSize。
        /// </summary>
        private static bool s_UpdatedMaxPoolSize;

        /// <summary>
        /// DBFQDN。
        /// </summary>
        private const string c_DBFQDN = "DBFQDN";

        /// <summary>
        /// s_DBFQDN。
        /// </summary>
        private static string s_DBFQDN;

        /// <summary>
        /// s_UpdatedDBFQDN。
        /// </summary>
        private static bool s_UpdatedDBFQDN;

        /// <summary>
        /// DB番号。
        /// </summary>
        private const string c_DBPort = "DBPort";

        /// <summary>
        /// s_DBPort。
        /// </summary>
        private static int s_DBPort;

        /// <summary>
        /// s_UpdatedDBPort。
        /// </summary>
        private static bool s_UpdatedDBPort;

        /// <summary>
        /// DB名称。
        /// </summary>
        private const string c_DBName = "DBName";

        /// <summary>
        /// s_DBName。
        /// </summary>
        private static string s_DBName;

        /// <summary>
        /// s_UpdatedDBName。
        /// </summary>
        private static bool s_UpdatedDBName;

        /// <summary>
        /// DBユーザー。
        /// </summary>
        private const string c_DBUser = "DBUser";

        /// <summary>
        /// s_DBUser。
        /// </summary>
        private static string s_DBUser;

        /// <summary>
        /// s_UpdatedDBUser。
        /// </summary>
        private static bool s_UpdatedDBUser;

        /// <summary>
        /// DBパスワード。
        /// </summary>
        private const string c_DBPassword = "DBPassword";

        /// <summary>
        /// s_DBPassword。
        /// </summary>
        private static string s_DBPassword;

        /// <summary>
        /// s_UpdatedDBPassword。
        /// </summary>
        private static bool s_UpdatedDBPassword;

        /// <summary>
        /// クラス初期化。
        /// </summary>
        static INIBCLDB()
        {
            // Runs once, before the first access to any static member, so BCLDBConnect and
            // BCLDBCreateClass see loaded values.
            Reload();

            // When the file is missing, every updated flag is still false at this point, so Save
            // sets no key itself and only calls s_INIFile.Save.
            if (s_INIFile.INIAttribute.Exists == false)
            {
                // ファイルが存在しないなら作成する。
                Save();
            }
        }
        #endregion

        #region 操作

        /// <summary>
        /// BRGEnvironments を取得する。
        /// </summary>
        public static BRGEnvironments BRGEnvironments
        {
            get
            {
                // A new BRGEnvironments for system code BCL is built on each access. Reload uses
                // its INIFileFolderPath, and Save uses its BridgeSystemCD.
                return new BRGEnvironments(c_SystemCD);
            }
        }

        /// <summary>
        /// iniファイルの情報を読込むメソッド。
        /// 復元も兼ねる。
        /// </summary>
        public static void Reload()
        {
            // iniファイルから読み込み
            s_INIFile = new INIFile(BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
            // Replaces the INIFile object and reads all keys again, but leaves the updated flags
            // as they were. A key set before Reload and not saved is therefore still written by
            // the next Save, now with the reloaded value.
            doLoad();
        }

        /// <summary>
        /// iniファイルから値を再ロードする。
        /// ファイルが変更されていない場合は、再ロードを行わない。
        /// </summary>
        public static void Refresh()
        {
            // iniファイルから値を再ロードする。
            if (s_INIFile.Refresh() == false)
            {
                // When INIFile.Refresh reports no change, the fields keep their current values,
                // including any set through the properties but not yet saved.
                return;
            }

            doLoad();
        }

        /// <summary>
        /// 読み込みメソッド。
        /// メンバー変数へ値を設定する。
        /// </summary>
        private static void doLoad()
        {
            // The access info is disposed at the end of the block, after all nine keys have taken
            // their defaults from it.
            using (INICommonDB_AccessInfo access = new INICommonDB_AccessInfo(INICommonDB_AccessInfo.DatabaseIDCode.BCL))
            {
                // Each read passes the matching INICommonDB_AccessInfo value for the BCL database
                // as the default for that key, and it overwrites any value set earlier through the
                // property.
                s_ConnectionTimeoutSeconds = s_INIFile[c_ConnectionTimeoutSeconds].GetIntSingleValue(access.ConnectionTimeoutSeconds);
                s_CommandTimeoutSeconds = s_INIFile[c_CommandTimeoutSeconds].GetIntSingleValue(access.CommandTimeoutSeconds);
                // The ini key DBCreateCommandTimeoutSeconds takes its default from
                // CreateDBTimeoutSeconds, which has a different name on the access-info side.
                s_DBCreateCommandTimeoutSeconds = s_INIFile[c_DBCreateCommandTimeoutSeconds].GetIntSingleValue(access.CreateDBTimeoutSeconds);
                s_MaxPoolSize = s_INIFile[c_MaxPoolSize].GetIntSingleValue(access.MaxPoolSize);
                s_DBFQDN = s_INIFile[c_DBFQDN].GetStringSingleValue(access.FQDN);
                // The port is kept as an int here; BCLDBConnect converts it to a string for
                // DBConnectionSQL.
                s_DBPort = s_INIFile[c_DBPort].GetIntSingleValue(access.Port);
                s_DBName = s_INIFile[c_DBName].GetStringSingleValue(access.DBName);
                s_DBUser = s_INIFile[c_DBUser].GetStringSingleValue(access.DBUser);
                // The password is read from the same ini file as the other keys and kept in a
                // static field like them.
                s_DBPassword = s_INIFile[c_DBPassword].GetStringSingleValue(access.DBPassword);
            }
        }

        /// <summary>
        /// セーブメソッド。
        /// </summary>
        public static void Save()
        {
            // Only keys whose flag is set are written, so values never changed through a property
            // stay in the file as they are.
            if (s_UpdatedConnectionTimeoutSeconds == true)
            {
                s_INIFile[c_ConnectionTimeoutSeconds].SetIntSingleValue(s_ConnectionTimeoutSeconds);
            }

            if (s_UpdatedCommandTimeoutSeconds == true)
            {
                s_INIFile[c_CommandTimeoutSeconds].SetIntSingleValue(s_CommandTimeoutSeconds);
            }

            if (s_UpdatedDBCreateCommandTimeoutSeconds == true)
            {
                s_INIFile[c_DBCreateCommandTimeoutSeconds].SetIntSingleValue(s_DBCreateCommandTimeoutSeconds);
            }

            if (s_UpdatedMaxPoolSize == true)
            {
                s_INIFile[c_MaxPoolSize].SetIntSingleValue(s_MaxPoolSize);
            }

            if (s_UpdatedDBFQDN == true)
            {
                s_INIFile[c_DBFQDN].SetStringSingleValue(s_DBFQDN);
            }

            if (s_UpdatedDBPort == true)
            {
                s_INIFile[c_DBPort].SetIntSingleValue(s_DBPort);
            }

            if (s_UpdatedDBName == true)
            {
                s_INIFile[c_DBName].SetStringSingleValue(s_DBName);
            }

            if (s_UpdatedDBUser == true)
            {
                s_INIFile[c_DBUser].SetStringSingleValue(s_DBUser);
            }

            if (s_UpdatedDBPassword == true)
            {
                s_INIFile[c_DBPassword].SetStringSingleValue(s_DBPassword);
            }

            // The file is written once, after all flagged keys are set, using BridgeSystemCD from
            // BRGEnvironments.
            s_INIFile.Save(BRGEnvironments.BridgeSystemCD);

            // Flags are cleared only after s_INIFile.Save returns. If Save throws, they stay set
            // and the next Save writes those keys again.
            s_UpdatedConnectionTimeoutSeconds = false;
            s_UpdatedCommandTimeoutSeconds = false;
            s_UpdatedDBCreateCommandTimeoutSeconds = false;
            s_UpdatedMaxPoolSize = false;
            s_UpdatedDBFQDN = false;
            s_UpdatedDBPort = false;
            s_UpdatedDBName = false;
            s_UpdatedDBUser = false;
            s_UpdatedDBPassword = false;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 接続タイムアウト時間をPropertyで返す。
        /// (set プロパティではini ファイルへは保存されない。明示的にSaveメソッドの呼び出しが必要。)
        /// </summary>
        public static int ConnectionTimeoutSeconds
        {
            get
            {
                return s_ConnectionTimeoutSeconds;
            }

            set
            {
                // Assigning the current value does nothing. Example: with 30 stored, setting 30
                // leaves the flag false, and setting 60 raises it so the next Save writes 60.
                // Setting 60 and then 30 still leaves the flag raised, and Save writes 30.
                if (s_ConnectionTimeoutSeconds != value)
                {
                    s_ConnectionTimeoutSeconds = value;
                    s_UpdatedConnectionTimeoutSeconds = true;
                }
            }
        }

        /// <summary>
        /// コマンドタイムアウト時間をPropertyで返す。
        /// (set プロパティではini ファイルへは保存されない。明示的にSaveメソッドの呼び出しが必要。)
        /// </summary>
        public static int CommandTimeoutSeconds
        {
            get
            {
                return s_CommandTimeoutSeconds;
            }

            set
            {
                if (s_CommandTimeoutSeconds != value)
                {
                    s_CommandTimeoutSeconds = value;
                    s_UpdatedCommandTimeoutSeconds = true;
                }
            }
        }

        /// <summary>
        /// DB作成時コマンドタイムアウト時間をPropertyで返す。
        /// (set プロパティではini ファイルへは保存されない。明示的にSaveメソッドの呼び出しが必要。)
        /// </summary>
        public static int DBCreateCommandTimeoutSeconds
        {
            get
            {
                return s_DBCreateCommandTimeoutSeconds;
            }

            set
            {
                // BCLDBCreateClass.CreateDB reads this value for each of its three script
                // commands.
                if (s_DBCreateCommandTimeoutSeconds != value)
                {
                    s_DBCreateCommandTimeoutSeconds = value;
                    s_UpdatedDBCreateCommandTimeoutSeconds = true;
                }
            }
        }

        /// <summary>
        /// DB接続プールの上限数をPropertyで返す。
        /// (set プロパティではini ファイルへは保存されない。明示的にSaveメソッドの呼び出しが必要。)
        /// </summary>
        public static int MaxPoolSize
        {
            get
            {
                return s_MaxPoolSize;
            }

            set
            {
                // BCLDBConnect passes this value to DBConnectionSQL, so a change affects only
                // connections built after it.
                if (s_MaxPoolSize != value)
                {
                    s_MaxPoolSize = value;
                    s_UpdatedMaxPoolSize = true;
                }
            }
        }

        /// <summary>
        /// DBFQDNをPropertyで返す。
        /// (set プロパティではini ファイルへは保存されない。明示的にSaveメソッドの呼び出しが必要。)
        /// </summary>
        public static string DBFQDN
        {
            get
            {
                return s_DBFQDN;
            }

            set
            {
                // Strings are compared by value, so assigning an equal string does not raise the
                // flag; null and empty count as different.
                if (s_DBFQDN != value)
                {
                    s_DBFQDN = value;
                    s_UpdatedDBFQDN = true;
                }
            }
        }

        /// <summary>
        /// DBPortをPropertyで返す。
        /// (set プロパティではini ファイルへは保存されない。明示的にSaveメソッドの呼び出しが必要。)
        /// </summary>
        public static int DBPort
        {
            get
            {
                return s_DBPort;
            }

            set
            {
                // The new port is kept only in memory until Save, but BCLDBConnect reads the field
                // directly, so new connections use it before it is saved.
                if (s_DBPort != value)
                {
                    s_DBPort = value;
                    s_UpdatedDBPort = true;
                }
            }
        }

        /// <summary>
        /// DB名称をPropertyで返す。
        /// (set プロパティではini ファイルへは保存されない。明示的にSaveメソッドの呼び出しが必要。)
        /// </summary>
        public static string DBName
        {
            get
            {
                return s_DBName;
            }

            set
            {
                if (s_DBName != value)
                {
                    // DBName also names the data and log files in BCLDBCreateClass.CreateDB, so a
                    // change affects where a new database is created.
                    s_DBName = value;
                    s_UpdatedDBName = true;
                }
            }
        }

        /// <summary>
        /// DBUserをPropertyで返す。
        /// (set プロパティではini ファイルへは保存されない。明示的にSaveメソッドの呼び出しが必要。)
        /// </summary>
        public static string DBUser
        {
            get
            {
                return s_DBUser;
            }

            set
            {
                if (s_DBUser != value)
                {
                    // DBUser and DBPassword go into every BCLDBConnect and into the CreateDB
                    // scripts as {5} and {6}.
                    s_DBUser = value;
                    s_UpdatedDBUser = true;
                }
            }
        }

        /// <summary>
        /// DBPasswordをPropertyで返す。
        /// (set プロパティではini ファイルへは保存されない。明示的にSaveメソッドの呼び出しが必要。)
        /// </summary>
        public static string DBPassword
        {
            get
            {
                return s_DBPassword;
            }

            set
            {
                if (s_DBPassword != value)
                {
                    s_DBPassword = value;
                    s_UpdatedDBPassword = true;
                }
            }
        }
        #endregion
    }
}
