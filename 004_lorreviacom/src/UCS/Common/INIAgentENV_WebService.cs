/*
 * Holds the web-service call settings (call timeout, retry count, retry base interval and random
 * range, and the direct-request retry count and wait) as static fields loaded from
 * UCSAgentENV_WebService.ini in the shared INI folder. The static constructor calls Reload, so the
 * first use of any member reads the file. doLoad copies each key into its field with a fallback
 * and then clears every pending-save flag. Property setters change a field and raise its flag only
 * when the value differs. Save writes back just the flagged keys, saves the file and clears the
 * flags, and Refresh reloads only when the INIFile reports a change.
 */
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.UCS.Common
{
    public class INIAgentENV_WebService
    {
        #region 設定-ファイル名

        /// <summary>
        /// Bare file name; Reload joins it with INISystem.INIFileFolderPath when it builds the
        /// INIFile.
        /// </summary>
        private const string c_FileName = "UCSAgentENV_WebService.ini";
        /// <summary>
        /// Replaced on each Reload and shared by doLoad, Refresh and Save, so all three act on the
        /// most recently created file object.
        /// </summary>
        private static INIFile s_INIFile;

        #endregion


        #region 設定-KeyWord

        // WebServiceコール時のタイムアウト
        private const string c_WebServiceTimeoutMilliseconds = "WebServiceTimeoutMilliseconds";
        private static int s_WebServiceTimeoutMilliseconds;
        /// <summary>
        /// Each value field has a matching flag, and Save checks only the flag, so a value that
        /// came from the file or from a fallback is never written back unless a setter changed it.
        /// </summary>
        private static bool s_UpdatedWebServiceTimeoutMilliseconds;

        // WebServiceコール失敗時のリトライ回数（初回施行分を含まないため設定が0の時は1回実施）
        private const string c_WebServiceRetryCount = "WebServiceRetryCount";
        private static int s_WebServiceRetryCount;
        private static bool s_UpdatedWebServiceRetryCount;

        // WebServiceコール失敗時-リトライ間隔（ミリ秒）
        // リトライ回数分の間隔は以下のように求める
        //   基準値×指定リトライ回数*(指定リトライ回数)+ランダム値×指定リトライ回数*(指定リトライ回数)
        private const string c_WebServiceRetryBaseMilliSeconds = "WebServiceRetryBaseMilliSeconds";
        private static int s_WebServiceRetryBaseMilliSeconds;
        private static bool s_UpdatedWebServiceRetryBaseMilliSeconds;

        // WebServiceコール失敗時-リトライ間隔（ミリ秒）-ランダム値（INT型）- 最小値
        private const string c_WebServiceRetryRandomMinimumValue = "WebServiceRetryRandomMinimumValue";
        private static int s_WebServiceRetryRandomMinimumValue;
        private static bool s_UpdatedWebServiceRetryRandomMinimumValue;

        // WebServiceコール失敗時-リトライ間隔（ミリ秒）-ランダム値（INT型）- 最大値
        private const string c_WebServiceRetryRandomMaximumValue = "WebServiceRetryRandomMaximumValue";
        private static int s_WebServiceRetryRandomMaximumValue;
        private static bool s_UpdatedWebServiceRetryRandomMaximumValue;

        // IIS11402(509への直通Httpリクエスト) リトライ回数
        private const string c_MonitorDirectRetryMaximumCount = "MonitorDirectRetryMaximumCount";
        private static int s_MonitorDirectRetryMaximumCount;
        private static bool s_UpdatedMonitorDirectRetryMaximumCount;

        // IIS11402(509への直通Httpリクエスト) リトライ間隔（ミリ秒）
        private const string c_MonitorDirectRetryWaitMilliSeconds = "MonitorDirectRetryWaitMilliSeconds";
        private static int s_MonitorDirectRetryWaitMilliSeconds;
        private static bool s_UpdatedMonitorDirectRetryWaitMilliSeconds;

        #endregion


        #region プロパティ

        public static INIFile INIFile
        {
            get { return s_INIFile; }
        }

        public static int WebServiceTimeoutMilliseconds
        {
            get { return s_WebServiceTimeoutMilliseconds; }
            set
            {
                // Comparing before assigning means that setting the current value again leaves the
                // flag false, so Save skips this key; every setter below follows the same pattern.
                if (s_WebServiceTimeoutMilliseconds != value)
                {
                    s_WebServiceTimeoutMilliseconds = value;
                    s_UpdatedWebServiceTimeoutMilliseconds = true;
                }
            }
        }

        public static int WebServiceRetryCount
        {
            get { return s_WebServiceRetryCount; }
            set
            {
                if (s_WebServiceRetryCount != value)
                {
                    s_WebServiceRetryCount = value;
                    s_UpdatedWebServiceRetryCount = true;
                }
            }
        }

        public static int WebServiceRetryBaseMilliSeconds
        {
            get { return s_WebServiceRetryBaseMilliSeconds; }
            set
            {
                if (s_WebServiceRetryBaseMilliSeconds != value)
                {
                    s_WebServiceRetryBaseMilliSeconds = value;
                    s_UpdatedWebServiceRetryBaseMilliSeconds = true;
                }
            }
        }

        public static int WebServiceRetryRandomMinimumValue
        {
            get { return s_WebServiceRetryRandomMinimumValue; }
            set
            {
                if (s_WebServiceRetryRandomMinimumValue != value)
                {
                    s_WebServiceRetryRandomMinimumValue = value;
                    s_UpdatedWebServiceRetryRandomMinimumValue = true;
                }
            }
        }

        public static int WebServiceRetryRandomMaximumValue
        {
            get { return s_WebServiceRetryRandomMaximumValue; }
            set
            {
                if (s_WebServiceRetryRandomMaximumValue != value)
                {
                    s_WebServiceRetryRandomMaximumValue = value;
                    s_UpdatedWebServiceRetryRandomMaximumValue = true;
                }
            }
        }


        public static int MonitorDirectRetryMaximumCount
        {
            get { return s_MonitorDirectRetryMaximumCount; }
            set
            {
                if (s_MonitorDirectRetryMaximumCount != value)
                {
                    s_MonitorDirectRetryMaximumCount = value;
                    s_UpdatedMonitorDirectRetryMaximumCount = true;
                }
            }
        }

        public static int MonitorDirectRetryWaitMilliSeconds
        {
            get { return s_MonitorDirectRetryWaitMilliSeconds; }
            set
            {
                if (s_MonitorDirectRetryWaitMilliSeconds != value)
                {
                    s_MonitorDirectRetryWaitMilliSeconds = value;
                    s_UpdatedMonitorDirectRetryWaitMilliSeconds = true;
                }
            }
        }

        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        static INIAgentENV_WebService()
        {
            // A static constructor runs once, before the first use of any static member, so the
            // settings are already loaded when callers first read them.
            Reload();
        }


        /// <summary>
        /// 読込
        /// </summary>
        public static void Reload()
        {
            // iniファイルの読込
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);

            // doLoad reads every key from s_INIFile, so it has to run after the new INIFile is
            // assigned.
            doLoad();
        }

        /// <summary>
        /// Overwrites every field from the file, so a value set through a property but not yet
        /// saved is lost, and its flag is cleared along with the others.
        /// </summary>
        private static void doLoad()
        {
            // The argument is the fallback for this key; with no timeout set, the field becomes
            // 60000 ms.
            s_WebServiceTimeoutMilliseconds = s_INIFile[c_WebServiceTimeoutMilliseconds].GetIntSingleValue(60000); // デフォルト=1分（60秒*1000=60000ミリ秒）
            // The remaining fallbacks are a retry count of 1, a base of 500 ms and a random range
            // from 2 to 10.
            s_WebServiceRetryCount = s_INIFile[c_WebServiceRetryCount].GetIntSingleValue(1);
            s_WebServiceRetryBaseMilliSeconds = s_INIFile[c_WebServiceRetryBaseMilliSeconds].GetIntSingleValue(500);
            s_WebServiceRetryRandomMinimumValue = s_INIFile[c_WebServiceRetryRandomMinimumValue].GetIntSingleValue(2);
            s_WebServiceRetryRandomMaximumValue = s_INIFile[c_WebServiceRetryRandomMaximumValue].GetIntSingleValue(10);

            // Direct-request retries fall back to 3 tries with 500 ms between them.
            s_MonitorDirectRetryMaximumCount = s_INIFile[c_MonitorDirectRetryMaximumCount].GetIntSingleValue(3);
            s_MonitorDirectRetryWaitMilliSeconds = s_INIFile[c_MonitorDirectRetryWaitMilliSeconds].GetIntSingleValue(500);

            // Save対象をクリア
            doClearUpdate();
        }

        /// <summary>
        /// Resets all seven flags; it is called after loading and after saving, the two points
        /// where the fields and the file agree.
        /// </summary>
        private static void doClearUpdate()
        {
            s_UpdatedWebServiceTimeoutMilliseconds = false;
            s_UpdatedWebServiceRetryCount = false;
            s_UpdatedWebServiceRetryBaseMilliSeconds = false;
            s_UpdatedWebServiceRetryRandomMinimumValue = false;
            s_UpdatedWebServiceRetryRandomMaximumValue = false;

            s_UpdatedMonitorDirectRetryMaximumCount = false;
            s_UpdatedMonitorDirectRetryWaitMilliSeconds = false;
        }



        /// <summary>
        /// 更新日時により再読込
        /// </summary>
        public static void Refresh()
        {
            // iniファイルの更新日確認
            if (s_INIFile.Refresh() == false)
            {
                // When the file is unchanged, the current fields stay as they are, including
                // property changes that have not been saved.
                return;
            }

            doLoad();
        }


        /// <summary>
        /// 保存
        /// </summary>
        public static void Save()
        {
            // The first five keys are written as strings through ToString and the last two through
            // SetIntSingleValue; keys that are not flagged keep whatever the file already had,
            // which may be nothing at all.
            if(s_UpdatedWebServiceTimeoutMilliseconds == true) s_INIFile[c_WebServiceTimeoutMilliseconds].SingleValue = s_WebServiceTimeoutMilliseconds.ToString();
            if (s_UpdatedWebServiceRetryCount == true) s_INIFile[c_WebServiceRetryCount].SingleValue = s_WebServiceRetryCount.ToString();
            if (s_UpdatedWebServiceRetryBaseMilliSeconds == true) s_INIFile[c_WebServiceRetryBaseMilliSeconds].SingleValue = s_WebServiceRetryBaseMilliSeconds.ToString();
            if (s_UpdatedWebServiceRetryRandomMinimumValue == true) s_INIFile[c_WebServiceRetryRandomMinimumValue].SingleValue = s_WebServiceRetryRandomMinimumValue.ToString();
            if (s_UpdatedWebServiceRetryRandomMaximumValue == true) s_INIFile[c_WebServiceRetryRandomMaximumValue].SingleValue = s_WebServiceRetryRandomMaximumValue.ToString();

            // If s_INIFile.Save below throws, doClearUpdate is not reached and the flags stay set,
            // so a later Save writes the same keys again.
            if (s_UpdatedMonitorDirectRetryMaximumCount == true) s_INIFile[c_MonitorDirectRetryMaximumCount].SetIntSingleValue(s_MonitorDirectRetryMaximumCount);
            if (s_UpdatedMonitorDirectRetryWaitMilliSeconds == true) s_INIFile[c_MonitorDirectRetryWaitMilliSeconds].SetIntSingleValue(s_MonitorDirectRetryWaitMilliSeconds);

            // INIファイルを保存
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // Save対象をクリア
            doClearUpdate();
        }
    }
}
