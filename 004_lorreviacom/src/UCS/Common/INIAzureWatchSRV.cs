/*
 * Loads the Azure watch service settings from UCSAzureWatchSRV.ini: boot and quick startup waits,
 * the watch and error-notification intervals, four multi-line error messages, the worker thread
 * count and interval, and an allowed-seconds value for a creating status. The static constructor
 * builds the default message arrays first and then calls Reload, which opens the file and runs
 * Load to copy each key into a static field, using a fallback when the key gives nothing. Setters
 * store a value and raise a per-key flag only when it differs from the current one. Save writes
 * just the flagged keys, saves the file and clears the flags. The public %HostedServiceName%,
 * %DeploymentSlot% and %RoleName% constants are the tokens embedded in the default messages, so
 * callers can find and replace them.
 */
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// Azure稼働監視サービスのiniファイルを操作するクラス
    /// </summary>
    public class INIAzureWatchSRV
    {
        /// <summary>
        /// INIファイル
        /// </summary>
        private static INIFile s_INIFile;


        #region Keyword


        /// <summary>
        /// サービス起動待ち時間(秒) - 起動
        /// </summary>
        private const string c_ServiceStartWaitSeconds_Boot = "ServiceStartWaitSeconds_Boot";

        /// <summary>
        /// 初期値 - サービス起動待ち時間(秒) - 起動
        /// </summary>
        private static int s_ServiceStartWaitSeconds_Boot;

        /// <summary>
        /// 初期値 - サービス起動待ち時間(秒) - 起動 - 更新区分
        /// </summary>
        private static bool s_UpdatedServiceStartWaitSeconds_Boot;


        /// <summary>
        /// サービス起動待ち時間 - 起動（短時間版）
        /// </summary>
        private const string c_ServiceStartWaitSeconds_Quick = "ServiceStartWaitSeconds_Quick";

        /// <summary>
        /// 初期値 - サービス起動待ち時間（短時間）
        /// </summary>
        private static int s_ServiceStartWaitSeconds_Quick;

        /// <summary>
        /// 初期値 - サービス起動待ち時間（短時間） - 更新区分
        /// </summary>
        private static bool s_UpdatedServiceStartWaitSeconds_Quick;


        /// <summary>
        /// Azure監視間隔(秒)
        /// </summary>
        private const string c_AzureWatchIntervalSeconds = "AzureWatchIntervalSeconds";

        /// <summary>
        /// 初期値 - Azure監視間隔(秒)
        /// </summary>
        private static int s_AzureWatchIntervalSeconds;

        /// <summary>
        /// 初期値 - Azure監視間隔(秒) - 更新区分
        /// </summary>
        private static bool s_UpdatedAzureWatchIntervalSeconds;


        /// <summary>
        /// Azureエラー通知間隔(秒)
        /// </summary>
        private const string c_AzureErrorMessageSendIntervalSeconds = "AzureErrorMessageSendIntervalSeconds";

        /// <summary>
        /// 初期値 - Azureエラー通知間隔(秒)
        /// </summary>
        private static int s_AzureErrorMessageSendIntervalSeconds;

        /// <summary>
        /// 初期値 - Azureエラー通知間隔(秒) - 更新区分
        /// </summary>
        private static bool s_UpdatedAzureErrorMessageSendIntervalSeconds;


        /// <summary>
        /// メッセージ置換文字列 - ホストサービス名
        /// </summary>
        public const string c_ChangeString_HostedServiceName = "%HostedServiceName%";

        /// <summary>
        /// メッセージ置換文字列 - デプロイスロット
        /// </summary>
        public const string c_ChangeString_DeploymentSlot = "%DeploymentSlot%";

        /// <summary>
        /// メッセージ置換文字列 - ロール名
        /// </summary>
        public const string c_ChangeString_RoleName = "%RoleName%";


        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:10
        /// </summary>
        private const string c_Messages_010 = "Messages_010";

        /// <summary>
        /// 初期値 - Azureエラー通知メッセージ - 制御区分値:10
        /// </summary>
        private static string[] s_DefaultMessages_010;

        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:10
        /// </summary>
        private static string[] s_Messages_010;

        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:10 - 更新区分
        /// </summary>
        private static bool s_UpdatedMessages_010;


        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:20
        /// </summary>
        private const string c_Messages_020 = "Messages_020";

        /// <summary>
        /// 初期値 - Azureエラー通知メッセージ - 制御区分値:20
        /// </summary>
        private static string[] s_DefaultMessages_020;

        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:20
        /// </summary>
        private static string[] s_Messages_020;

        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:20 - 更新区分
        /// </summary>
        private static bool s_UpdatedMessages_020;


        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:30
        /// </summary>
        private const string c_Messages_030 = "Messages_030";

        /// <summary>
        /// 初期値 - Azureエラー通知メッセージ - 制御区分値:30
        /// </summary>
        private static string[] s_DefaultMessages_030;

        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:30
        /// </summary>
        private static string[] s_Messages_030;

        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:30 - 更新区分
        /// </summary>
        private static bool s_UpdatedMessages_030;


        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:40
        /// </summary>
        private const string c_Messages_040 = "Messages_040";

        /// <summary>
        /// 初期値 - Azureエラー通知メッセージ - 制御区分値:40
        /// </summary>
        private static string[] s_DefaultMessages_040;

        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:40
        /// </summary>
        private static string[] s_Messages_040;

        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:40 - 更新区分
        /// </summary>
        private static bool s_UpdatedMessages_040;

        /// <summary>
        /// ワーカースレッド数
        /// </summary>
        private const string c_WorkerThreadCount = "WorkerThreadCount";

        /// <summary>
        /// ワーカースレッド数
        /// </summary>
        private static int s_WorkerThreadCount;

        /// <summary>
        /// ワーカースレッド数 - 更新区分
        /// </summary>
        private static bool s_UpdatedWorkerThreadCount;

        /// <summary>
        /// ワーカースレッド稼働間隔(ミリ秒)
        /// </summary>
        private const string c_WorkerThreadIntervalMilliseconds = "WorkerThreadIntervalMilliseconds";

        /// <summary>
        /// ワーカースレッド稼働間隔(ミリ秒)
        /// </summary>
        private static int s_WorkerThreadIntervalMilliseconds;

        /// <summary>
        /// ワーカースレッド稼働間隔(ミリ秒) - 更新区分
        /// </summary>
        private static bool s_UpdatedWorkerThreadIntervalMilliseconds;


        /// <summary>
        /// 最終健康監視日とサービス起動日の時差を確認する基準となる、最終監視日からみた基準日 - 作成状態
        /// </summary>
        private const string c_CreatingStatusAllowedSeconds = "CreatingStatusAllowedSeconds";

        /// <summary>
        /// 最終健康監視日とサービス起動日の時差を確認する基準となる、最終監視日からみた基準日 - 作成状態
        /// </summary>
        private static int s_CreatingStatusAllowedSeconds;

        /// <summary>
        /// 最終健康監視日とサービス起動日の時差を確認する基準となる、最終監視日からみた基準日 - 作成状態 - 更新区分
        /// </summary>
        private static bool s_UpdatedCreatingStatusAllowedSeconds;

        #endregion


        #region プロパティ

        /// <summary>
        /// INIFile取得
        /// </summary>
        public static INIFile INIFile
        {
            get
            {
                // Returns the object created by the latest Reload; a reference taken before a
                // later Reload keeps pointing at the replaced object.
                return s_INIFile;
            }
        }

        /// <summary>
        /// サービス起動待ち時間(秒) - 起動
        /// </summary>
        public static int ServiceStartWaitSeconds_Boot
        {
            set
            {
                // Same change check as every int setter in this class: assigning the current value
                // leaves the flag false, so Save does not rewrite the key.
                if (s_ServiceStartWaitSeconds_Boot != value)
                {
                    s_ServiceStartWaitSeconds_Boot = value;
                    s_UpdatedServiceStartWaitSeconds_Boot = true;
                }
            }
            get { return s_ServiceStartWaitSeconds_Boot; }
        }


        /// <summary>
        /// サービス起動待ち時間 - 起動（短時間版）
        /// </summary>
        public static int ServiceStartWaitSeconds_Quick
        {
            set
            {
                if (s_ServiceStartWaitSeconds_Quick != value)
                {
                    s_ServiceStartWaitSeconds_Quick = value;
                    s_UpdatedServiceStartWaitSeconds_Quick = true;
                }
            }
            get { return s_ServiceStartWaitSeconds_Quick; }
        }


        /// <summary>
        /// Azure監視間隔(秒)
        /// </summary>
        public static int AzureWatchIntervalSeconds
        {
            set
            {
                if (s_AzureWatchIntervalSeconds != value)
                {
                    s_AzureWatchIntervalSeconds = value;
                    s_UpdatedAzureWatchIntervalSeconds = true;
                }
            }
            get { return s_AzureWatchIntervalSeconds; }
        }

        /// <summary>
        /// Azureエラー通知間隔(秒)
        /// </summary>
        public static int AzureErrorMessageSendIntervalSeconds
        {
            set
            {
                if (s_AzureErrorMessageSendIntervalSeconds != value)
                {
                    s_AzureErrorMessageSendIntervalSeconds = value;
                    s_UpdatedAzureErrorMessageSendIntervalSeconds = true;
                }
            }
            get { return s_AzureErrorMessageSendIntervalSeconds; }
        }


        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:10
        /// </summary>
        public static string[] Messages_010
        {
            set
            {
                // The arrays are compared through CheckMethod.CompareStrings and not by reference,
                // so whether a new array flags the key depends on that method's result and not on
                // the array being a different object.
                if (CheckMethod.CompareStrings(s_Messages_010, value) == false)
                {
                    // The caller's array is kept as it is and not copied, so later edits to its
                    // elements change what this property returns without raising the flag.
                    s_Messages_010 = value;
                    s_UpdatedMessages_010 = true;
                }
            }
            get { return s_Messages_010; }
        }

        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:20
        /// </summary>
        public static string[] Messages_020
        {
            set
            {
                if (CheckMethod.CompareStrings(s_Messages_020, value) == false)
                {
                    s_Messages_020 = value;
                    s_UpdatedMessages_020 = true;
                }
            }
            get { return s_Messages_020; }
        }

        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:30
        /// </summary>
        public static string[] Messages_030
        {
            set
            {
                if (CheckMethod.CompareStrings(s_Messages_030, value) == false)
                {
                    s_Messages_030 = value;
                    s_UpdatedMessages_030 = true;
                }
            }
            get { return s_Messages_030; }
        }

        /// <summary>
        /// Azureエラー通知メッセージ - 制御区分値:40
        /// </summary>
        public static string[] Messages_040
        {
            set
            {
                if (CheckMethod.CompareStrings(s_Messages_040, value) == false)
                {
                    s_Messages_040 = value;
                    s_UpdatedMessages_040 = true;
                }
            }
            get { return s_Messages_040; }
        }


        /// <summary>
        /// ワーカースレッド数
        /// </summary>
        public static int WorkerThreadCount
        {
            // A changed thread count is only stored here and written by Save; nothing in this
            // class passes it to running threads.
            set
            {
                if (s_WorkerThreadCount != value)
                {
                    s_WorkerThreadCount = value;
                    s_UpdatedWorkerThreadCount = true;
                }
            }
            get { return s_WorkerThreadCount; }
        }

        /// <summary>
        /// ワーカースレッド稼働間隔(ミリ秒)
        /// </summary>
        public static int WorkerThreadIntervalMilliseconds
        {
            set
            {
                if (s_WorkerThreadIntervalMilliseconds != value)
                {
                    s_WorkerThreadIntervalMilliseconds = value;
                    s_UpdatedWorkerThreadIntervalMilliseconds = true;
                }
            }
            get { return s_WorkerThreadIntervalMilliseconds; }
        }


        /// <summary>
        /// 最終健康監視日とサービス起動日の時差を確認する基準となる、最終監視日からみた基準日 - 作成状態
        /// </summary>
        public static int CreatingStatusAllowedSeconds
        {
            set
            {
                if (s_CreatingStatusAllowedSeconds != value)
                {
                    s_CreatingStatusAllowedSeconds = value;
                    s_UpdatedCreatingStatusAllowedSeconds = true;
                }
            }
            get { return s_CreatingStatusAllowedSeconds; }
        }


        #endregion

        /// <summary>
        /// コンストラクター
        /// </summary>
        static INIAzureWatchSRV()
        {
            // 保存予定を削除
            s_UpdatedServiceStartWaitSeconds_Boot = false;
            s_UpdatedServiceStartWaitSeconds_Quick = false;
            s_UpdatedAzureWatchIntervalSeconds = false;
            s_UpdatedAzureErrorMessageSendIntervalSeconds = false;

            // The defaults must exist before Reload at the end of this constructor, because Load
            // hands them to SetMessage as fallbacks. Message 10 is a single line with no tokens.
            s_DefaultMessages_010 = new string[] { "Certificate Not Found" };
            s_UpdatedMessages_010 = false;
            // Lines after the first carry tokens; for example, the second line of message 20 reads
            // HostedServiceName:%HostedServiceName% until a caller replaces the token.
            s_DefaultMessages_020 = new string[] { "DeploymentSlot Not Found", "HostedServiceName:" + c_ChangeString_HostedServiceName, "DeploymentSlot:" + c_ChangeString_DeploymentSlot };
            s_UpdatedMessages_020 = false;
            // Messages 30 and 40 add a RoleName line, so each has four lines against three for
            // message 20.
            s_DefaultMessages_030 = new string[] { "Role Not Found(in Service Configuration)", "HostedServiceName:" + c_ChangeString_HostedServiceName, "DeploymentSlot:" + c_ChangeString_DeploymentSlot, "RoleName:" + c_ChangeString_RoleName };
            s_UpdatedMessages_030 = false;
            s_DefaultMessages_040 = new string[] { "Role Not Found", "HostedServiceName:" + c_ChangeString_HostedServiceName, "DeploymentSlot:" + c_ChangeString_DeploymentSlot, "RoleName:" + c_ChangeString_RoleName };
            s_UpdatedMessages_040 = false;

            // 保存予定を削除
            s_UpdatedWorkerThreadCount = false;
            s_UpdatedWorkerThreadIntervalMilliseconds = false;

            // 保存予定を削除
            s_UpdatedCreatingStatusAllowedSeconds = false;

            // Called last, so the file is read with every default array already in place.
            Reload();
        }


        #region 関数

        /// <summary>
        /// iniファイル読込
        /// </summary>
        public static void Reload()
        {
            // iniファイルの読込
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, "UCSAzureWatchSRV.ini", false);

            // Load reads from the INIFile just created, so it must come after the assignment
            // above.
            Load();
        }

        /// <summary>
        /// ロード
        /// </summary>
        private static void Load()
        {
            // Fallbacks are a 60 s boot wait, a 10 s quick wait, a 300 s watch interval and an
            // 1800 s (30 minute) error-notification interval.
            s_ServiceStartWaitSeconds_Boot = s_INIFile[c_ServiceStartWaitSeconds_Boot].GetIntSingleValue(60);
            s_ServiceStartWaitSeconds_Quick = s_INIFile[c_ServiceStartWaitSeconds_Quick].GetIntSingleValue(10);
            s_AzureWatchIntervalSeconds = s_INIFile[c_AzureWatchIntervalSeconds].GetIntSingleValue(300);
            s_AzureErrorMessageSendIntervalSeconds = s_INIFile[c_AzureErrorMessageSendIntervalSeconds].GetIntSingleValue(1800);

            // Each message comes from its key's parameter lines when there are any, and otherwise
            // from the matching default array.
            s_Messages_010 = SetMessage(c_Messages_010, s_DefaultMessages_010);
            s_Messages_020 = SetMessage(c_Messages_020, s_DefaultMessages_020);
            s_Messages_030 = SetMessage(c_Messages_030, s_DefaultMessages_030);
            s_Messages_040 = SetMessage(c_Messages_040, s_DefaultMessages_040);

            // Worker fallbacks are 10 threads and 1000 ms between runs.
            s_WorkerThreadCount = s_INIFile[c_WorkerThreadCount].GetIntSingleValue(10);
            s_WorkerThreadIntervalMilliseconds = s_INIFile[c_WorkerThreadIntervalMilliseconds].GetIntSingleValue(1000);

            // The allowed-seconds value falls back to 600 s, or 10 minutes.
            s_CreatingStatusAllowedSeconds = s_INIFile[c_CreatingStatusAllowedSeconds].GetIntSingleValue(600);

            // 保存予定を削除
            doClearUpdate();
        }

        /// <summary>
        /// Chooses between the file's lines and a fallback for one message key. The indexer result
        /// is used without a null check, so the code relies on s_INIFile returning an entry with a
        /// non-null Params for any keyword asked for.
        /// </summary>
        private static string[] SetMessage(string inKeyword, string[] inDefaultMessages)
        {
            if(s_INIFile[inKeyword].Params.Length == 0)
            {
                // Returns the default array instance itself and not a copy, so the message field
                // and the default share one array until a setter replaces it.
                return inDefaultMessages;
            }
            // The indexer is read a second time, and the array that Params gives is stored
            // directly in the message field.
            return s_INIFile[inKeyword].Params;
        }

        /// <summary>
        /// クリア
        /// </summary>
        private static void doClearUpdate()
        {
            // Resets all eleven flags; both Load and Save end here, at the points where the fields
            // match the file.
            s_UpdatedServiceStartWaitSeconds_Boot = false;
            s_UpdatedServiceStartWaitSeconds_Quick = false;
            s_UpdatedAzureWatchIntervalSeconds = false;
            s_UpdatedAzureErrorMessageSendIntervalSeconds = false;

            s_UpdatedMessages_010 = false;
            s_UpdatedMessages_020 = false;
            s_UpdatedMessages_030 = false;
            s_UpdatedMessages_040 = false;

            s_UpdatedWorkerThreadCount = false;
            s_UpdatedWorkerThreadIntervalMilliseconds = false;

            s_UpdatedCreatingStatusAllowedSeconds = false;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public static void Save()
        {
            // Only flagged keys are touched, so a value that came from a fallback and was never
            // set through a property stays out of the file, and the fallback applies again on the
            // next load.
            if (s_UpdatedServiceStartWaitSeconds_Boot == true) s_INIFile[c_ServiceStartWaitSeconds_Boot].SetIntSingleValue(s_ServiceStartWaitSeconds_Boot);
            if (s_UpdatedServiceStartWaitSeconds_Quick == true) s_INIFile[c_ServiceStartWaitSeconds_Quick].SetIntSingleValue(s_ServiceStartWaitSeconds_Quick);
            if (s_UpdatedAzureWatchIntervalSeconds == true) s_INIFile[c_AzureWatchIntervalSeconds].SetIntSingleValue(s_AzureWatchIntervalSeconds);
            if (s_UpdatedAzureErrorMessageSendIntervalSeconds == true) s_INIFile[c_AzureErrorMessageSendIntervalSeconds].SetIntSingleValue(s_AzureErrorMessageSendIntervalSeconds);

            // A message array replaces the whole parameter list of its key; for example, assigning
            // a one-line array leaves the key with one line.
            if (s_UpdatedMessages_010 == true) s_INIFile[c_Messages_010].Params = s_Messages_010;
            if (s_UpdatedMessages_020 == true) s_INIFile[c_Messages_020].Params = s_Messages_020;
            if (s_UpdatedMessages_030 == true) s_INIFile[c_Messages_030].Params = s_Messages_030;
            if (s_UpdatedMessages_040 == true) s_INIFile[c_Messages_040].Params = s_Messages_040;

            if (s_UpdatedWorkerThreadCount == true) s_INIFile[c_WorkerThreadCount].SetIntSingleValue(s_WorkerThreadCount);
            if (s_UpdatedWorkerThreadIntervalMilliseconds == true) s_INIFile[c_WorkerThreadIntervalMilliseconds].SetIntSingleValue(s_WorkerThreadIntervalMilliseconds);

            // If s_INIFile.Save below throws, doClearUpdate is not reached and the flags stay set,
            // so a later Save writes the same keys again.
            if (s_UpdatedCreatingStatusAllowedSeconds == true) s_INIFile[c_CreatingStatusAllowedSeconds].SetIntSingleValue(s_CreatingStatusAllowedSeconds);

            // iniファイルを保存
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // 保存予定を削除
            doClearUpdate();
        }

        #endregion
    }
}
