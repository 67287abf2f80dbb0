/*
 * Reads five folder paths from the machine registry under the key named by
 * UCSEnvironments.SystemCD and keeps them in static fields. The properties only return what the
 * last Refresh stored. Nothing reads the registry on its own, so every property is an empty string
 * until Refresh has run once. A call to Refresh overwrites all five values, and any value absent
 * from the registry becomes string.Empty rather than null.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// レジストリ(HKLM の UCS キー)に置かれたフォルダ設定を取得するクラスです。
    /// 値が無い項目は空文字列になります。
    /// </summary>
    public class RegEnvironments
    {
        #region レジストリの項目名
        /// <summary>
        /// Value names read under the UCS key. Each constant feeds exactly one of the static fields
        /// below.
        /// </summary>
        private const string c_UCSRootFolderPath = "UCSRootFolderPath";
        private const string c_INIFileFolderPath = "INIFileFolderPath";
        private const string c_PoolFolderPath = "PoolFolderPath";
        private const string c_MailFolderPath = "MailFolderPath";
        private const string c_StatisticsFolderPath = "StatisticsFolderPath";
        #endregion

        #region プロパティ
        /// <summary>
        /// Static cache shared by the whole process. Each field starts as string.Empty so that
        /// reads before the first Refresh never return null.
        /// </summary>
        private static string s_UCSRootFolderPath = string.Empty;
        private static string s_INIFileFolderPath = string.Empty;
        private static string s_PoolFolderPath = string.Empty;
        private static string s_MailFolderPath = string.Empty;
        private static string s_StatisticsFolderPath = string.Empty;

        /// <summary>
        /// UCSルートフォルダ
        /// </summary>
        public static string UCSRootFolderPath
        {
            get { return s_UCSRootFolderPath; }
        }

        /// <summary>
        /// INIファイルフォルダ
        /// </summary>
        public static string INIFileFolderPath
        {
            get { return s_INIFileFolderPath; }
        }

        /// <summary>
        /// プールフォルダ
        /// </summary>
        public static string PoolFolderPath
        {
            get { return s_PoolFolderPath; }
        }

        /// <summary>
        /// メールフォルダ
        /// </summary>
        public static string MailFolderPath
        {
            get { return s_MailFolderPath; }
        }

        /// <summary>
        /// 統計フォルダ
        /// </summary>
        public static string StatisticsFolderPath
        {
            get { return s_StatisticsFolderPath; }
        }
        #endregion

        /// <summary>
        /// レジストリから読み直します。
        /// </summary>
        public static void Refresh()
        {
            // Opens the Machine hive at the key for SystemCD ("UCS"). The using block disposes the
            // reader once the five values are copied out.
            using (RegReader wReader = new RegReader(RegBase.RegTypeCode.Machine, UCSEnvironments.SystemCD))
            {
                // Passing string.Empty as the default means an absent value clears the cached path
                // instead of keeping an older one.
                s_UCSRootFolderPath = wReader.GetString(c_UCSRootFolderPath, string.Empty);
                s_INIFileFolderPath = wReader.GetString(c_INIFileFolderPath, string.Empty);
                s_PoolFolderPath = wReader.GetString(c_PoolFolderPath, string.Empty);
                s_MailFolderPath = wReader.GetString(c_MailFolderPath, string.Empty);
                s_StatisticsFolderPath = wReader.GetString(c_StatisticsFolderPath, string.Empty);
            }
        }
    }
}
