/*
 * Builds the central environment's database settings by looking up each value in
 * INICentralENV.INIFile under a fixed key name. Each lookup is given a default from an
 * INICommonDB_AccessInfo opened for the UCSCommon database. That fallback object lives only inside
 * a using block in the constructor, so every value is copied out before it is disposed. The
 * long-update timeout is the one exception: its default is derived from the command timeout just
 * read, not from the common settings. All properties are set only in the constructor.
 */
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    public class INICentralENV_AccessInfo
    {
        /// <summary>
        /// These strings are the key names looked up in the INI file; what matters is the text of
        /// each string, not the identifier spelling.
        /// </summary>
        private const string c_ConneectionTimeoutSeconds = "ConnectionTimeoutSeconds";				// 2017/06/28
        private const string c_CommandTimeoutSeconds = "CommandTimeoutSeconds";
        private const string c_LongUpdateCommandTimeoutSeconds = "LongUpdateCommandTimeoutSeconds";
        private const string c_DBCreateCommandTimeoutSeconds = "DBCreateCommandTimeoutSeconds";	// 命令全体のタイムアウト秒数
        private const string c_MaxPoolSize = "MaxPoolSize";
        private const string c_CommonDBHost = "CommonDBHost";
        private const string c_CommonDBPort = "CommonDBPort";
        private const string c_CommonDBName = "CommonDBName";
        private const string c_CommonDBUser = "CommonDBUser";
        private const string c_CommonDBPassword = "CommonDBPassword";

        /// <summary>
        /// 接続タイムアウト秒数
        /// </summary>
        public int ConnectionTimeoutSeconds { get; private set; }
        /// <summary>
        /// 命令タイムアウト秒数
        /// </summary>
        public int CommandTimeoutSeconds { get; private set; }
        /// <summary>
        /// 長い更新の命令タイムアウト秒数
        /// </summary>
        public int LongUpdateCommandTimeoutSeconds { get; private set; }
        /// <summary>
        /// データベース作成命令のタイムアウト秒数
        /// </summary>
        public int DBCreateCommandTimeoutSeconds { get; private set; }
        /// <summary>
        /// プール数の上限
        /// </summary>
        public int MaxPoolSize { get; private set; }
        /// <summary>
        /// 共通データベースのホスト
        /// </summary>
        public string CommonDBHost { get; private set; }
        /// <summary>
        /// 共通データベースのポート番号
        /// </summary>
        public int CommonDBPort { get; private set; }
        /// <summary>
        /// 共通データベース名
        /// </summary>
        public string CommonDBName { get; private set; }
        /// <summary>
        /// 共通データベースのユーザ
        /// </summary>
        public string CommonDBUser { get; private set; }
        /// <summary>
        /// 共通データベースのパスワード
        /// </summary>
        public string CommonDBPassword { get; private set; }
        /// <summary>
        /// INIファイルがINICommonDB_AccessInfoと重複しているものを読み込む
        /// </summary>
        public INICentralENV_AccessInfo()
        {
            // The instance is used only to supply defaults and is disposed as soon as the
            // constructor has read every value.
            using (lorrevia.com.Bridge.DB.INICommonDB_AccessInfo ai =
                new lorrevia.com.Bridge.DB.INICommonDB_AccessInfo(
                                            lorrevia.com.Bridge.DB.INICommonDB_AccessInfo.DatabaseIDCode.UCSCommon))
            {
                // The ai value passed in is the default for this key; the same pattern applies to
                // every line below except the long-update timeout.
                ConnectionTimeoutSeconds = INICentralENV.INIFile[c_ConneectionTimeoutSeconds].GetIntSingleValue(ai.ConnectionTimeoutSeconds);	// 2017/06/28
                CommandTimeoutSeconds = INICentralENV.INIFile[c_CommandTimeoutSeconds].GetIntSingleValue(ai.CommandTimeoutSeconds);
                // This must stay after the CommandTimeoutSeconds line because its default is that
                // value doubled; for example, a command timeout of 30 gives a default of 60.
                LongUpdateCommandTimeoutSeconds = INICentralENV.INIFile[c_LongUpdateCommandTimeoutSeconds].GetIntSingleValue(this.CommandTimeoutSeconds * 2);
                DBCreateCommandTimeoutSeconds = INICentralENV.INIFile[c_DBCreateCommandTimeoutSeconds].GetIntSingleValue(ai.CreateDBTimeoutSeconds);
                MaxPoolSize = INICentralENV.INIFile[c_MaxPoolSize].GetIntSingleValue(ai.MaxPoolSize);
                // The default host comes from ai.FQDN, while the key name here is CommonDBHost.
                CommonDBHost = INICentralENV.INIFile[c_CommonDBHost].GetStringSingleValue(ai.FQDN);
                CommonDBPort = INICentralENV.INIFile[c_CommonDBPort].GetIntSingleValue(ai.Port);
                CommonDBName = INICentralENV.INIFile[c_CommonDBName].GetStringSingleValue(ai.DBName);
                CommonDBUser = INICentralENV.INIFile[c_CommonDBUser].GetStringSingleValue(ai.DBUser);
                CommonDBPassword = INICentralENV.INIFile[c_CommonDBPassword].GetStringSingleValue(ai.DBPassword);
            }
        }
    }
}
