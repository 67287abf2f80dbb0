/*
 * Wraps two INI files as typed settings objects. INIAgentSRV reads every key of UCSAgentSRV.ini
 * once in its constructor, choosing defaults by the EnableWebAgent value it reads first. It keeps
 * one update flag per key, which property setters raise only on a real change, and Save writes
 * just the flagged keys before clearing the flags. INIUCSAPIConfig keeps one shared instance
 * behind a named WaitMutex, and GetInstance reloads UCSAPIConfig.ini once the deadline derived
 * from Mode403RefreshIntervalMilliseconds has passed. Both classes clear their flags after
 * loading, so freshly read values are not written back as changes.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// 処理概要　：　
    /// <code>
    /// UCSAgentSRV.iniをラップして使いやすくします。
    /// 
    /// 使用方法
    /// 
    /// プロパティーに対し、getすると設定値を取得します。
    /// プロパティーに対し、setすると設定値を変更し、設定されてた値が変化した場合は、変更したと覚える。
    /// Saveメソッドを呼び出すと、変更されたプロパティーがUCSAgentSRV.iniが変更されます。
    /// （UCSAgentSRV.ini上では、指定したセクションへ変更されたら保存されます。
    /// （完了処理はしません）
    /// 
    /// 変更したプロパティ－のデフォルト値は覚えていません。
    /// 変更後にUCSAgentSRV.iniの変更をキャンセルするには、インスタンスを残しておき
    /// プロパティーのセットのみで変更前の値に設定してください。
    /// </code>
    /// </summary>
    public class INIAgentSRV
    {
        /// <summary>
        /// <para>UCSAgent動作用設定情報の管理クラス</para>
        /// </summary>
        /// <remarks>更新日：2012/10/29（Mon）<br/>
        /// </remarks>
        /// <value><para>なし</para></value>
        /// <returns>なし</returns>
        /// <exception cref="">なし</exception>

        #region インスタンス変数の定義(I)########

        /// <summary>
        /// INIFile参照
        /// </summary>
        private INIFile m_INIFile = null;
        /// <summary>
        /// Exposes the underlying INIFile. Save ends with m_INIFile.Save, so edits made through
        /// this reference are handed to that same call.
        /// </summary>
        public INIFile INIFile { get { return m_INIFile; } }
        #region サービスの起動待ち時間(秒)
        /// <summary>
        /// サービスの起動待ち時間(秒)
        /// </summary>
        private const string c_ServiceStartWaitSeconds_Boot = "ServiceStartWaitSeconds_Boot";
        /// <summary>
        /// サービスの起動待ち時間(秒)
        /// Boot条件に使います。
        /// </summary>
        private Int32 m_ServiceStartWaitSeconds_Boot = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedServiceStartWaitSeconds_Boot = false;
        /// <summary>
        /// サービスの起動待ち時間(秒)
        /// </summary>
        private const string c_ServiceStartWaitSeconds_Quick = "ServiceStartWaitSeconds_Quick";
        /// <summary>
        /// サービスの起動待ち時間(秒)
        /// <para>Quickは既存のサービスがあった場合に、サービスが完了するまで待ちます。</para>
        /// </summary>
        private Int32 m_ServiceStartWaitSeconds_Quick = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedServiceStartWaitSeconds_Quick = false;
        #endregion
        #region 監視待ち時間(ミリ秒)
        /// <summary>
        /// 監視待ち時間(ミリ秒)
        /// </summary>
        private const string c_MonitorIntervalMilliSeconds = "MonitorIntervalMilliSeconds";
        /// <summary>
        /// 監視待ち時間(ミリ秒)
        /// </summary>
        private Int32 m_MonitorIntervalMilliSeconds = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedMonitorIntervalMilliSeconds = false;
        #endregion
        #region 監視ファイル無変化のディレー時間(秒)
        /// <summary>
        /// 監視ファイル無変化のディレー時間(秒)
        /// </summary>
        private const string c_MonitorDelayTimeSeconds = "MonitorDelayTimeSeconds";
        /// <summary>
        /// 監視ファイル無変化のディレー時間(秒)
        /// </summary>
        private Int32 m_MonitorDelayTimeSeconds = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedMonitorDelayTimeSeconds = false;
        #endregion
        #region 失敗時のリトライ最小時間(ミリ秒)
        /// <summary>
        /// 失敗時のリトライ最小時間(ミリ秒)
        /// </summary>
        private const string c_MonitorRetryMinimumMilliSeconds = "MonitorRetryMinimumMilliSeconds";
        /// <summary>
        /// 失敗時のリトライ最小時間(ミリ秒)
        /// </summary>
        private Int32 m_MonitorRetryMinimumMilliSeconds = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedMonitorRetryMinimumMilliSeconds = false;
        #endregion
        #region 失敗時のリトライ増分時間(ミリ秒)
        /// <summary>
        /// 失敗時のリトライ増分時間(ミリ秒)
        /// </summary>
        private const string c_MonitorRetryIncrementMilliSeconds = "MonitorRetryIncrementMilliSeconds";
        /// <summary>
        /// 失敗時のリトライ増分時間(ミリ秒)
        /// </summary>
        private Int32 m_MonitorRetryIncrementMilliSeconds = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedMonitorRetryIncrementMilliSeconds = false;
        #endregion
        #region 失敗時のリトライ最大時間(ミリ秒)
        /// <summary>
        /// 失敗時のリトライ最大時間(ミリ秒)
        /// </summary>
        private const string c_MonitorRetryMaximumMilliSeconds = "MonitorRetryMaximumMilliSeconds";
        /// <summary>
        /// 失敗時のリトライ最大時間(ミリ秒)
        /// </summary>
        private Int32 m_MonitorRetryMaximumMilliSeconds = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedMonitorRetryMaximumMilliSeconds = false;
        #endregion
        #region 失敗時のリトライランダム値最小値
        /// <summary>
        /// 失敗時のリトライランダム値最小値
        /// </summary>
        private const string c_MonitorRetryRandomMinimumValue = "MonitorRetryRandomMinimumValue";
        /// <summary>
        /// 失敗時のリトライランダム値最小値
        /// </summary>
        private Int32 m_MonitorRetryRandomMinimumValue = 1;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedMonitorRetryRandomMinimumValue = false;
        #endregion
        #region 失敗時のリトライランダム値最大値
        /// <summary>
        /// 失敗時のリトライランダム値最大値
        /// </summary>
        private const string c_MonitorRetryRandomMaximumValue = "MonitorRetryRandomMaximumValue";
        /// <summary>
        /// 失敗時のリトライランダム値最大値
        /// </summary>
        private Int32 m_MonitorRetryRandomMaximumValue = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedMonitorRetryRandomMaximumValue = false;
        #endregion

        #region バッチ最大ファイル数(ファイル)
        /// <summary>
        /// バッチ最大ファイル数(ファイル)
        /// </summary>
        private const string c_MaximumBatchCount = "MaximumBatchCount";
        /// <summary>
        /// バッチ最大ファイル数(ファイル)
        /// </summary>
        private Int32 m_MaximumBatchCount = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedMaximumBatchCount = false;
        #endregion
        #region バッチ最大ファイル数の割合（パーセント）
        /// <summary>
        /// バッチ最大ファイル数の割合（パーセント）
        /// </summary>
        private const string c_MaximumBatchCount_Percent = "MaximumBatchCount_Percent";
        /// <summary>
        /// バッチ最大ファイル数の割合（パーセント）
        /// </summary>
        private Int32 m_MaximumBatchCount_Percent = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedMaximumBatchCount_Percent = false;

        #endregion
        #region バッチ最大ファイル数の上限値
        /// <summary>
        /// バッチ最大ファイル数の上限値
        /// </summary>
        private const string c_MaximumBatchCount_UpperLimit = "MaximumBatchCount_UpperLimit";
        /// <summary>
        /// バッチ最大ファイル数の上限値
        /// </summary>
        private Int32 m_MaximumBatchCount_UpperLimit = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedMaximumBatchCount_UpperLimit = false;
        #endregion
        #region バッチ最大ファイル数の取得
        /// <summary>
        /// バッチ最大ファイル数の取得
        /// </summary>
        /// <remarks>
        /// <para>[引数]inFileCount:監視フォルダ配下の全ファイル数</para>
        /// <para>[戻り値]バッチ最大ファイル数</para>
        /// <para>バッチ最大ファイル数 ＝ （監視フォルダ配下の全ファイル数 × n%）</para>
        /// <para>但し、バッチ最大ファイル数のカウント値の最小値より小さい場合は、
        /// バッチ最大ファイル数 ＝ バッチ最大ファイル数のカウント値の最小値となる。</para>
        /// <para>また、バッチ最大ファイル数のカウント値の上限値より大きい場合は、
        /// 　　バッチ最大ファイル数 ＝ バッチ最大ファイル数のカウント値の上限値となる。</para>
        /// </remarks>
        public Int32 GetMaximumBatchCount(Int32 inFileCount)
        {
            // Reads the settings through the properties, so values changed but not yet saved
            // already apply. With the server defaults (MaximumBatchCount 20, percent 10, upper
            // limit 200), 500 files give 5000 here.
            Int32 lMaximumBatchCount = inFileCount * MaximumBatchCount_Percent;
            // Integer division truncates: 500 files give 50, and 155 files give 1550 / 100 = 15.
            lMaximumBatchCount = lMaximumBatchCount / 100;
            // Raises the result to the MaximumBatchCount floor. Under the server defaults, 100
            // files give 10, which becomes 20; an empty folder (0 files) also yields the floor.
            if(lMaximumBatchCount < MaximumBatchCount )
            {
                lMaximumBatchCount = MaximumBatchCount;
            }
            // The upper limit is checked after the floor, so it wins when MaximumBatchCount
            // exceeds MaximumBatchCount_UpperLimit. For example, 5000 files give 500, which is
            // returned as 200 under the server defaults.
            if (lMaximumBatchCount > MaximumBatchCount_UpperLimit)
            {
                // With the web-agent defaults (floor 10, percent 10, limit 50), 300 files give 30
                // and 1000 files are capped at 50.
                return MaximumBatchCount_UpperLimit;
            }
            // Values between the floor and the limit pass through unchanged, such as 50 for 500
            // files.
            return lMaximumBatchCount;
        }
        #endregion
        #region バッチ最大間隔(ミリ秒)
        /// <summary>
        /// バッチ最大間隔(ミリ秒)
        /// </summary>
        private const string c_MaximumBatchIntervalMilliseconds = "MaximumBatchIntervalMilliseconds";
        /// <summary>
        /// バッチ最大間隔(ミリ秒)
        /// </summary>
        private Int32 m_MaximumBatchIntervalMilliseconds = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedMaximumBatchIntervalMilliseconds = false;
        #endregion
        #region Webエージェント使用の有無
        /// <summary>
        /// Webエージェント使用の有無
        /// </summary>
        private const string c_EnableWebAgent = "EnableWebAgent";
        /// <summary>
        /// Webエージェント使用の有無
        /// </summary>
        private Boolean m_EnableWebAgent = false;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedEnableWebAgent = false;
        #endregion
        #region 高信頼有無
        /// <summary>
        /// 高信頼有無
        /// </summary>
        private const string c_EnableAnother = "EnableAnother";
        /// <summary>
        /// 高信頼有無
        /// </summary>
        private Boolean m_EnableAnother = false;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedEnableAnother = false;
        #endregion
        #region インテリジェント有無
        /// <summary>
        /// インテリジェント有無
        /// </summary>
        private const string c_EnableIntelligence = "EnableIntelligence";
        /// <summary>
        /// インテリジェント有無
        /// </summary>
        private Boolean m_EnableIntelligence = false;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedEnableIntelligence = false;
        #endregion
        /// <summary>
        /// ワーカスレッド数
        /// </summary>
        private const string c_WorkerThreadCount = "WorkerThreadCount";
        /// <summary>
        /// ワーカスレッド数
        /// </summary>
        private Int32 m_WorkerThreadCount = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedWorkerThreadCount = false;
        #region ワーカスレッドの処理間隔(ミリ秒)
        /// <summary>
        /// ワーカスレッドの処理間隔(ミリ秒)
        /// </summary>
        private const string c_WorkerThreadIntervalMilliseconds = "WorkerThreadIntervalMilliseconds";
        /// <summary>
        /// ワーカスレッドの処理間隔(ミリ秒)
        /// </summary>
        private Int32 m_WorkerThreadIntervalMilliseconds = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean m_UpdatedWorkerThreadIntervalMilliseconds = false;
        #endregion


        #region 監視ファイルの遅延エラー確認間隔(秒)
        /// <summary>
        /// 監視ファイルの遅延エラー確認間隔(秒)
        /// </summary>
        private const string c_MonitorFileDelayCheckIntervalSeconds = "MonitorFileDelayCheckIntervalSeconds";
        /// <summary>
        /// 監視ファイルの遅延エラー確認間隔(秒)
        /// </summary>
        private Int32 m_MonitorFileDelayCheckIntervalSeconds = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean s_UpdatedMonitorFileDelayCheckIntervalSeconds = false;
        #endregion
        #region 監視ファイルの遅延エラー送信間隔(分)
        /// <summary>
        /// 監視ファイルの遅延エラー送信間隔(分)
        /// </summary>
        private const string c_MonitorFileDelayErrorSendIntervalMinutes = "MonitorFileDelayErrorSendIntervalMinutes";
        /// <summary>
        /// 監視ファイルの遅延エラー送信間隔(分)
        /// </summary>
        private Int32 m_MonitorFileDelayErrorSendIntervalMinutes = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean s_UpdatedMonitorFileDelayErrorSendIntervalMinutes = false;
        #endregion
        #region 監視ファイルの遅延とみなされる時間(秒)
        /// <summary>
        /// 監視ファイルの遅延とみなされる時間(秒)
        /// </summary>
        private const string c_MonitorFileDelayTimeSeconds = "MonitorFileDelayTimeSeconds";
        /// <summary>
        /// 監視ファイルの遅延とみなされる時間(秒)
        /// </summary>
        private Int32 m_MonitorFileDelayTimeSeconds = 0;
        /// <summary>
        /// update flag
        /// </summary>
        private Boolean s_UpdatedMonitorFileDelayTimeSeconds = false;
        #endregion
        #endregion

        #region プロパティー定義(P)##############
        #region サービスの起動待ち時間(秒)
        /// <summary>
        /// サービスの起動待ち時間(秒)
        /// Boot用
        /// </summary>
        public Int32 ServiceStartWaitSeconds_Boot
        {
            get
            {
                // Starts as the value doLoad read, with 10 seconds as the default handed to the
                // reader.
                return m_ServiceStartWaitSeconds_Boot;
            }
            set
            {
                // The update flag is raised only when the value actually changes, so assigning the
                // current value does not make Save write this key. Assigning a new value and then
                // the old one keeps the flag set, and Save then writes the restored value.
                if (m_ServiceStartWaitSeconds_Boot != value)
                {
                    m_ServiceStartWaitSeconds_Boot = value;
                    m_UpdatedServiceStartWaitSeconds_Boot = true;
                }
            }
        }
        /// <summary>
        /// サービスの起動待ち時間(秒)
        /// Quick用
        /// </summary>
        public Int32 ServiceStartWaitSeconds_Quick
        {
            get
            {
                // Loaded with 0 as its default, unlike the Boot wait of 10.
                return m_ServiceStartWaitSeconds_Quick;
            }
            set
            {
                // Same change-only rule as the Boot setter; Save writes
                // ServiceStartWaitSeconds_Quick only after this flag is raised.
                if (m_ServiceStartWaitSeconds_Quick != value)
                {
                    m_ServiceStartWaitSeconds_Quick = value;
                    m_UpdatedServiceStartWaitSeconds_Quick = true;
                }
            }
        }
        #endregion
        #region 監視待ち時間(ミリ秒)
        /// <summary>
        /// 監視待ち時間(ミリ秒)
        /// </summary>
        public Int32 MonitorIntervalMilliSeconds
        {
            get
            {
                // Loaded with a default of 1000 when EnableWebAgent was read as true and 500
                // otherwise.
                return m_MonitorIntervalMilliSeconds;
            }
            set
            {
                // Changing this after construction only marks it for Save; no reload of other
                // values happens.
                if (m_MonitorIntervalMilliSeconds != value)
                {
                    m_MonitorIntervalMilliSeconds = value;
                    m_UpdatedMonitorIntervalMilliSeconds = true;
                }
            }
        }
        #endregion
        #region 監視ファイル無変化のディレー時間(秒)
        /// <summary>
        /// 監視ファイル無変化のディレー時間(秒)
        /// </summary>
        public Int32 MonitorDelayTimeSeconds
        {
            get
            {
                // Default 0 seconds, for both agent types.
                return m_MonitorDelayTimeSeconds;
            }
            set
            {
                if (m_MonitorDelayTimeSeconds != value)
                {
                    m_MonitorDelayTimeSeconds = value;
                    m_UpdatedMonitorDelayTimeSeconds = true;
                }
            }
        }
        #endregion
        #region 失敗時のリトライ最小時間(ミリ秒)
        /// <summary>
        /// 失敗時のリトライ最小時間(ミリ秒)
        /// </summary>
        public Int32 MonitorRetryMinimumMilliSeconds
        {
            get
            {
                // Retry minimum, default 10000 ms.
                return m_MonitorRetryMinimumMilliSeconds;
            }
            set
            {
                if (m_MonitorRetryMinimumMilliSeconds != value)
                {
                    m_MonitorRetryMinimumMilliSeconds = value;
                    m_UpdatedMonitorRetryMinimumMilliSeconds = true;
                }
            }
        }
        #endregion
        #region 失敗時のリトライ増分時間(ミリ秒)
        /// <summary>
        /// 失敗時のリトライ増分時間(ミリ秒)
        /// </summary>
        public Int32 MonitorRetryIncrementMilliSeconds
        {
            get
            {
                // Retry increment, default 5000 ms.
                return m_MonitorRetryIncrementMilliSeconds;
            }
            set
            {
                if (m_MonitorRetryIncrementMilliSeconds != value)
                {
                    m_MonitorRetryIncrementMilliSeconds = value;
                    m_UpdatedMonitorRetryIncrementMilliSeconds = true;
                }
            }
        }
        #endregion
        #region 失敗時のリトライ最大時間(ミリ秒)
        /// <summary>
        /// 失敗時のリトライ最大時間(ミリ秒)
        /// </summary>
        public Int32 MonitorRetryMaximumMilliSeconds
        {
            get
            {
                // Retry maximum, default 60000 ms. None of the three retry values is checked
                // against the others here.
                return m_MonitorRetryMaximumMilliSeconds;
            }
            set
            {
                if (m_MonitorRetryMaximumMilliSeconds != value)
                {
                    m_MonitorRetryMaximumMilliSeconds = value;
                    m_UpdatedMonitorRetryMaximumMilliSeconds = true;
                }
            }
        }
        #endregion
        #region 失敗時のリトライランダム値最小値
        /// <summary>
        /// 失敗時のリトライランダム値最小値
        /// </summary>
        public Int32 MonitorRetryRandomMinimumValue
        {
            get
            {
                // Default 1 from doLoad, matching the field initializer.
                return m_MonitorRetryRandomMinimumValue;
            }
            set
            {
                if (m_MonitorRetryRandomMinimumValue != value)
                {
                    m_MonitorRetryRandomMinimumValue = value;
                    m_UpdatedMonitorRetryRandomMinimumValue = true;
                }
            }
        }
        #endregion
        #region 失敗時のリトライランダム値最大値
        /// <summary>
        /// 失敗時のリトライランダム値最大値
        /// </summary>
        public Int32 MonitorRetryRandomMaximumValue
        {
            get
            {
                // Default 10 from doLoad. Nothing here keeps it at or above the random minimum.
                return m_MonitorRetryRandomMaximumValue;
            }
            set
            {
                if (m_MonitorRetryRandomMaximumValue != value)
                {
                    m_MonitorRetryRandomMaximumValue = value;
                    m_UpdatedMonitorRetryRandomMaximumValue = true;
                }
            }
        }
        #endregion
        #region バッチ最大ファイル数(ファイル)
        /// <summary>
        /// バッチ最大ファイル数(ファイル)
        /// </summary>
        public Int32 MaximumBatchCount
        {
            get
            {
                // Used by GetMaximumBatchCount as the lower bound on the computed batch size.
                return m_MaximumBatchCount;
            }
            set
            {
                if (m_MaximumBatchCount != value)
                {
                    m_MaximumBatchCount = value;
                    m_UpdatedMaximumBatchCount = true;
                }
            }
        }
        #endregion
        #region バッチ最大ファイル数の割合（パーセント）
        /// <summary>
        /// バッチ最大ファイル数の割合（パーセント）
        /// <para>デフォルトは10</para>
        /// </summary>
        public Int32 MaximumBatchCount_Percent
        {
            get
            {
                // GetMaximumBatchCount multiplies the file count by this value and divides by 100;
                // for example, 25 with 400 files gives 100 before the bounds apply.
                return m_MaximumBatchCount_Percent;
            }
            set
            {
                if (m_MaximumBatchCount_Percent != value)
                {
                    m_MaximumBatchCount_Percent = value;
                    m_UpdatedMaximumBatchCount_Percent = true;
                }
            }
        }
        
        #endregion
        #region バッチ最大ファイル数の上限値
        /// <summary>
        /// バッチ最大ファイル数の上限値
        /// <para>デフォルトは200</para>
        /// </summary>
        public Int32 MaximumBatchCount_UpperLimit
        {
            get
            {
                // The final cap in GetMaximumBatchCount, applied even when it is below
                // MaximumBatchCount.
                return m_MaximumBatchCount_UpperLimit;
            }
            set
            {
                if (m_MaximumBatchCount_UpperLimit != value)
                {
                    m_MaximumBatchCount_UpperLimit = value;
                    m_UpdatedMaximumBatchCount_UpperLimit = true;
                }
            }
        }
        #endregion
        #region バッチ最大間隔(ミリ秒)
        /// <summary>
        /// バッチ最大間隔(ミリ秒)
        /// </summary>
        public Int32 MaximumBatchIntervalMilliseconds
        {
            get
            {
                // Default 2000 ms for a web agent and 500 ms otherwise.
                return m_MaximumBatchIntervalMilliseconds;
            }
            set
            {
                if (m_MaximumBatchIntervalMilliseconds != value)
                {
                    m_MaximumBatchIntervalMilliseconds = value;
                    m_UpdatedMaximumBatchIntervalMilliseconds = true;
                }
            }
        }
        #endregion
        #region Webエージェント使用の有無

        /// <summary>
        /// Webエージェント使用の有無
        /// </summary>
        public Boolean UpdateEnebleWebAgent { get { return m_UpdatedEnableWebAgent; } }
        /// <summary>
        /// Webエージェント使用の有無
        /// </summary>
        public Boolean EnableWebAgent
        {
            get
            {
                // Read once in doLoad to pick the defaults of other keys. Changing it later leaves
                // the other settings as loaded; only a new instance reading the saved file chooses
                // defaults by the new value.
                return m_EnableWebAgent;
            }
            set
            {
                if (m_EnableWebAgent != value)
                {
                    m_EnableWebAgent = value;
                    // This flag is what UpdateEnebleWebAgent returns, so that property reads true
                    // from this change until Save or construction clears it.
                    m_UpdatedEnableWebAgent = true;
                }
            }
        }
        #endregion
        #region 高信頼有無
        /// <summary>
        /// 高信頼有無
        /// </summary>
        public Boolean UpdatedEnableAnother { get { return m_UpdatedEnableAnother; } }
        /// <summary>
        /// 高信頼有無
        /// </summary>
        public Boolean EnableAnother
        {
            get
            {
                return m_EnableAnother;
            }
            set
            {
                if (m_EnableAnother != value)
                {
                    m_EnableAnother = value;
                    // UpdatedEnableAnother reports this flag until the next Save clears it.
                    m_UpdatedEnableAnother = true;
                }
            }
        }
        #endregion
        #region インテリジェント有無(2014/11/26～)

        /// <summary>
        /// インテリジェント有無
        /// </summary>
        public Boolean UpdatedEnableIntelligence { get { return m_UpdatedEnableIntelligence; } }
        /// <summary>
        /// インテリジェント有無
        /// </summary>
        public Boolean EnableIntelligence
        {
            get
            {
                return m_EnableIntelligence;
            }
            set
            {
                if (m_EnableIntelligence != value)
                {
                    m_EnableIntelligence = value;
                    // UpdatedEnableIntelligence reports this flag until the next Save clears it.
                    m_UpdatedEnableIntelligence = true;
                }
            }
        }
        #endregion
        #region ワーカスレッド数
        /// <summary>
        /// ワーカスレッド数
        /// </summary>
        public Int32 WorkerThreadCount
        {
            get
            {
                // Default 1 for a web agent, otherwise four per logical processor.
                return m_WorkerThreadCount;
            }
            set
            {
                if (m_WorkerThreadCount != value)
                {
                    m_WorkerThreadCount = value;
                    m_UpdatedWorkerThreadCount = true;
                }
            }
        }
        #endregion
        #region ワーカスレッドの処理間隔(ミリ秒)
        /// <summary>
        /// ワーカスレッドの処理間隔(ミリ秒)
        /// </summary>
        public Int32 WorkerThreadIntervalMilliseconds
        {
            get
            {
                // Default 1000 ms, for both agent types.
                return m_WorkerThreadIntervalMilliseconds;
            }
            set
            {
                if (m_WorkerThreadIntervalMilliseconds != value)
                {
                    m_WorkerThreadIntervalMilliseconds = value;
                    m_UpdatedWorkerThreadIntervalMilliseconds = true;
                }
            }
        }
        #endregion
        #region 監視ファイルの遅延エラー確認間隔(秒)
        /// <summary>
        /// 監視ファイルの遅延エラー確認間隔(秒)
        /// </summary>
        public Int32 MonitorFileDelayCheckIntervalSeconds
        {
            get { return m_MonitorFileDelayCheckIntervalSeconds; }
            // The s_-prefixed flag is an instance field, cleared by doClearUpdate and read by Save
            // like the m_ flags.
            set { if (m_MonitorFileDelayCheckIntervalSeconds != value) { m_MonitorFileDelayCheckIntervalSeconds = value; s_UpdatedMonitorFileDelayCheckIntervalSeconds = true; } }
        }
        #endregion
        #region 監視ファイルの遅延エラー送信間隔(分)
        /// <summary>
        /// 監視ファイルの遅延エラー送信間隔(分)
        /// </summary>
        public Int32 MonitorFileDelayErrorSendIntervalMinutes
        {
            get { return m_MonitorFileDelayErrorSendIntervalMinutes; }
            // Minutes, unlike the seconds of the neighbouring delay settings; default 15.
            set { if (m_MonitorFileDelayErrorSendIntervalMinutes != value) { m_MonitorFileDelayErrorSendIntervalMinutes = value; s_UpdatedMonitorFileDelayErrorSendIntervalMinutes = true; } }
        }
        #endregion

        #region 監視ファイルの遅延とみなされる時間(秒)
        /// <summary>
        /// 監視ファイルの遅延とみなされる時間(秒)
        /// </summary>
        public Int32 MonitorFileDelayTimeSeconds
        {
            get { return m_MonitorFileDelayTimeSeconds; }
            // Default 180 seconds for a web agent and 600 otherwise.
            set { if (m_MonitorFileDelayTimeSeconds != value) { m_MonitorFileDelayTimeSeconds = value; s_UpdatedMonitorFileDelayTimeSeconds = true; } }
        }
        #endregion
        #endregion

        #region コンストラクタ、デストラクタ#####
        // new呼び出し時に動作する関数です。
        public INIAgentSRV()
        {
            // Opens UCSAgentSRV.ini in INISystem.INIFileFolderPath. The settings are copied into
            // fields here, so later changes to the file do not reach an existing instance's
            // properties.
            m_INIFile = new INIFile(
                INISystem.INIFileFolderPath,
                "UCSAgentSRV.ini",
                false);
            // Must run after m_INIFile is assigned, because every read goes through it.
            doLoad();

        }
        #endregion

        #region 内部処理########################
        /// <summary>
        /// INIファイルの読み込みを行います
        /// 
        /// INIファイルの読み込みを行います。
        /// 読み込みのみを行うため、保存処理には内部処理で更新処理のフラグを見て
        /// Saveメソッドで処理を行います。
        /// </summary>
        private void doLoad()
        {
            // EnableWebAgent is read first because the GetDefault methods called below branch on
            // m_EnableWebAgent. Moving this line later would give every web-agent default its
            // server-agent value.
            m_EnableWebAgent = m_INIFile[c_EnableWebAgent].GetBoolSingleValue(false);
            // The number after each key name is the default passed to the reader: 10 seconds for
            // Boot and 0 for Quick.
            m_ServiceStartWaitSeconds_Boot = m_INIFile[c_ServiceStartWaitSeconds_Boot].GetIntSingleValue(10);
            m_ServiceStartWaitSeconds_Quick = m_INIFile[c_ServiceStartWaitSeconds_Quick].GetIntSingleValue(0);
            // Default from GetDefaultMonitorIntervalMilliseconds: 1000 ms for a web agent, 500 ms
            // otherwise.
            m_MonitorIntervalMilliSeconds = m_INIFile[c_MonitorIntervalMilliSeconds].GetIntSingleValue(GetDefaultMonitorIntervalMilliSeconds());
            m_MonitorDelayTimeSeconds = m_INIFile[c_MonitorDelayTimeSeconds].GetIntSingleValue(0);
            // Retry timing defaults are a 10000 ms minimum, a 5000 ms increment and a 60000 ms
            // maximum.
            m_MonitorRetryMinimumMilliSeconds = m_INIFile[c_MonitorRetryMinimumMilliSeconds].GetIntSingleValue(10000);
            m_MonitorRetryIncrementMilliSeconds = m_INIFile[c_MonitorRetryIncrementMilliSeconds].GetIntSingleValue(5000);
            m_MonitorRetryMaximumMilliSeconds = m_INIFile[c_MonitorRetryMaximumMilliSeconds].GetIntSingleValue(60000);
            // The random value range defaults to 1 through 10.
            m_MonitorRetryRandomMinimumValue = m_INIFile[c_MonitorRetryRandomMinimumValue].GetIntSingleValue(1);
            m_MonitorRetryRandomMaximumValue = m_INIFile[c_MonitorRetryRandomMaximumValue].GetIntSingleValue(10);
            // Both flags default to false.
            m_EnableAnother = m_INIFile[c_EnableAnother].GetBoolSingleValue(false);
            m_EnableIntelligence = m_INIFile[c_EnableIntelligence].GetBoolSingleValue(false);
            // Batch defaults come from the web-agent-dependent helpers: count 10 or 20, percent 10
            // either way, upper limit 50 or 200, interval 2000 or 500 ms.
            m_MaximumBatchCount = m_INIFile[c_MaximumBatchCount].GetIntSingleValue(GetDefaultMaximumBatchCount());
            m_MaximumBatchCount_Percent = m_INIFile[c_MaximumBatchCount_Percent].GetIntSingleValue(GetDefaultMaximumBatchCount_Percent());
            m_MaximumBatchCount_UpperLimit = m_INIFile[c_MaximumBatchCount_UpperLimit].GetIntSingleValue(GetDefaultMaximumBatchCount_UpperLimit());
            m_MaximumBatchIntervalMilliseconds = m_INIFile[c_MaximumBatchIntervalMilliseconds].GetIntSingleValue(GetDefaultMaximumBatchIntervalMilliseconds());
            // The worker count default depends on the agent type and, for a server agent, on the
            // processor count.
            m_WorkerThreadCount = m_INIFile[c_WorkerThreadCount].GetIntSingleValue(GetDefaultWorkerThreadCount());
            m_WorkerThreadIntervalMilliseconds = m_INIFile[c_WorkerThreadIntervalMilliseconds].GetIntSingleValue(1000);
            // By default the delay check runs every 15 seconds and the error send every 15
            // minutes; the delay threshold is 180 or 600 seconds.
            m_MonitorFileDelayCheckIntervalSeconds = m_INIFile[c_MonitorFileDelayCheckIntervalSeconds].GetIntSingleValue(15);
            m_MonitorFileDelayErrorSendIntervalMinutes = m_INIFile[c_MonitorFileDelayErrorSendIntervalMinutes].GetIntSingleValue(15);
            m_MonitorFileDelayTimeSeconds = m_INIFile[c_MonitorFileDelayTimeSeconds].GetIntSingleValue(GetDefaultMonitorFileDelayTimeSeconds());
            // The fields were written directly rather than through the setters, yet the flags are
            // cleared here too, so a Save straight after construction writes none of the wrapped
            // keys.
            doClearUpdate();
        }
        /// <summary>
        /// 更新フラグをクリアします
        /// 
        /// 更新フラグクリア
        /// </summary>
        private void doClearUpdate()
        {
            // update flag
            m_UpdatedServiceStartWaitSeconds_Boot = false;
            // Every flag that Save checks is reset. A flag added to Save but left out here would
            // stay set after its first change and be rewritten on each later Save.
            m_UpdatedServiceStartWaitSeconds_Quick = false;
            m_UpdatedMonitorIntervalMilliSeconds = false;
            m_UpdatedMonitorDelayTimeSeconds = false;
            m_UpdatedMonitorRetryMinimumMilliSeconds = false;
            m_UpdatedMonitorRetryIncrementMilliSeconds = false;
            m_UpdatedMonitorRetryMaximumMilliSeconds = false;
            m_UpdatedMonitorRetryRandomMinimumValue = false;
            m_UpdatedMonitorRetryRandomMaximumValue = false;
            m_UpdatedMaximumBatchCount = false;
            m_UpdatedMaximumBatchCount_Percent = false;
            m_UpdatedMaximumBatchCount_UpperLimit = false;
            m_UpdatedMaximumBatchIntervalMilliseconds = false;
            m_UpdatedEnableWebAgent = false;
            m_UpdatedEnableAnother = false;
            m_UpdatedEnableIntelligence = false;
            m_UpdatedWorkerThreadCount = false;
            m_UpdatedWorkerThreadIntervalMilliseconds = false;
            // update flag
            s_UpdatedMonitorFileDelayCheckIntervalSeconds = false;
            // The three s_ flags are instance fields too and are reset alongside the rest.
            s_UpdatedMonitorFileDelayErrorSendIntervalMinutes = false;
            s_UpdatedMonitorFileDelayTimeSeconds = false;
        }
        /// <summary>
        /// デフォルトの監視待ち時間(ミリ秒)を取得します 
        /// <para>【3.13にて新規追加】（since 3.13 2014/12/08(Mon)）</para>
        /// </summary>
        /// <remarks>
        /// <para>Webエージェント連携設定[y]の場合は設定が読み込まれないため、
        /// イニシャル値であるサーバエージェントの場合のデフォルト値を
        /// 設定する。</para>
        /// </remarks>
        /// <returns></returns>
        private int GetDefaultMonitorIntervalMilliSeconds()
        {
            // Chooses between web-agent and server-agent defaults from m_EnableWebAgent as read in
            // doLoad; later changes through the EnableWebAgent property do not rerun these
            // helpers.
            if (m_EnableWebAgent)
            {
                return 1000;
            }
            return 500;
        }
        /// <summary>
        /// デフォルトのバッチ最大ファイル数(ファイル)を取得します 
        /// <para>【3.13にて新規追加】（since 3.13 2014/12/08(Mon)）</para>
        /// </summary>
        /// <remarks>
        /// <para>Webエージェント連携設定[y]の場合は設定が読み込まれないため、
        /// イニシャル値であるサーバエージェントの場合のデフォルト値を
        /// 設定する。</para>
        /// </remarks>
        /// <returns></returns>
        private int GetDefaultMaximumBatchCount()
        {
            // Web agent 10 files, server 20; this value is the floor that GetMaximumBatchCount
            // applies.
            if (m_EnableWebAgent)
            {
                return 10;
            }
            return 20;
        }
        /// <summary>
        /// デフォルトのバッチ最大ファイル数の割合（パーセント）を取得します 
        /// <para>【5.14にて新規追加】（since 5.14 2015/05/20(Wed)）</para>
        /// </summary>
        /// <remarks>
        /// <para>Webエージェント連携設定[y]の場合は設定が読み込まれないため、
        /// イニシャル値であるサーバエージェントの場合のデフォルト値を
        /// 設定する。</para>
        /// </remarks>
        /// <returns></returns>
        private int GetDefaultMaximumBatchCount_Percent()
        {
            // Both branches return 10, so the percent default does not depend on the agent type.
            if (m_EnableWebAgent)
            {
                return 10;
            }
            return 10;
        }
        /// <summary>
        /// デフォルトのバッチ最大ファイル数の上限値を取得します 
        /// <para>【5.14にて新規追加】（since 5.14 2015/05/20(Wed)）</para>
        /// </summary>
        /// <remarks>
        /// <para>Webエージェント連携設定[y]の場合は設定が読み込まれないため、
        /// イニシャル値であるサーバエージェントの場合のデフォルト値を
        /// 設定する。</para>
        /// </remarks>
        /// <returns></returns>
        private int GetDefaultMaximumBatchCount_UpperLimit()
        {
            // Web agent 50, server 200; this is the cap GetMaximumBatchCount applies last.
            if (m_EnableWebAgent)
            {
                return 50;
            }
            return 200;
        }
        /// <summary>
        /// デフォルトのバッチ最大間隔(ミリ秒)を取得します 
        /// <para>【3.13にて新規追加】（since 3.13 2014/12/08(Mon)）</para>
        /// </summary>
        /// <remarks>
        /// <para>Webエージェント連携設定[y]の場合は設定が読み込まれないため、
        /// イニシャル値であるサーバエージェントの場合のデフォルト値を
        /// 設定する。</para>
        /// </remarks>
        /// <returns></returns>
        private int GetDefaultMaximumBatchIntervalMilliseconds()
        {
            // 2000 ms for a web agent, 500 ms otherwise.
            if (m_EnableWebAgent)
            {
                return 2000;
            }
            return 500;
        }
        /// <summary>
        /// デフォルトのワーカースレッド数を取得します 
        /// <para>【3.13にて新規追加】（since 3.13 2014/12/08(Mon)）</para>
        /// </summary>
        /// <remarks>
        /// <para>Webエージェント連携設定[y]の場合は設定が読み込まれないため、
        /// イニシャル値であるサーバエージェントの場合のデフォルト値を
        /// 設定する。</para>
        /// </remarks>
        /// <returns></returns>
        private int GetDefaultWorkerThreadCount()
        {
            // A web agent gets a single worker thread. Otherwise it is four per logical processor,
            // so an Environment.ProcessorCount of 8 gives 32.
            if (m_EnableWebAgent)
            {
                return 1;
            }
            return Environment.ProcessorCount * 4;
        }
        /// <summary>
        /// デフォルトの監視ファイルの遅延とみなされる時間(秒)を取得します 
        /// </summary>
        /// <remarks>
        /// <para>Webエージェント連携設定[y]の場合は設定が読み込まれないため、
        /// イニシャル値であるサーバエージェントの場合のデフォルト値を
        /// 設定する。</para>
        /// </remarks>
        /// <returns></returns>
        private int GetDefaultMonitorFileDelayTimeSeconds()
        {
            // 180 seconds for a web agent, 600 otherwise.
            if (m_EnableWebAgent)
            {
                return 180;
            }
            return 600;
        }
        /// <summary>
        /// INIファイルの更新処理を行います
        /// 
        /// INIファイルの情報より、
        /// ファイルに更新があった物に関して更新をして保存処理をします。
        /// </summary>
        public void Save()
        {
            // Each key is written only when a setter raised its flag since construction or the
            // last Save; keys left unchanged keep whatever the file holds.
            if (m_UpdatedServiceStartWaitSeconds_Boot)
            {
                m_INIFile[c_ServiceStartWaitSeconds_Boot].SetIntSingleValue(m_ServiceStartWaitSeconds_Boot);
            }
            if (m_UpdatedServiceStartWaitSeconds_Quick)
            {
                m_INIFile[c_ServiceStartWaitSeconds_Quick].SetIntSingleValue(m_ServiceStartWaitSeconds_Quick);
            }
            if (m_UpdatedMonitorIntervalMilliSeconds)
            {
                m_INIFile[c_MonitorIntervalMilliSeconds].SetIntSingleValue(m_MonitorIntervalMilliSeconds);
            }
            if (m_UpdatedMonitorDelayTimeSeconds)
            {
                m_INIFile[c_MonitorDelayTimeSeconds].SetIntSingleValue(m_MonitorDelayTimeSeconds);
            }
            if (m_UpdatedMonitorRetryMinimumMilliSeconds)
            {
                m_INIFile[c_MonitorRetryMinimumMilliSeconds].SetIntSingleValue(m_MonitorRetryMinimumMilliSeconds);
            }
            if (m_UpdatedMonitorRetryIncrementMilliSeconds)
            {
                m_INIFile[c_MonitorRetryIncrementMilliSeconds].SetIntSingleValue(m_MonitorRetryIncrementMilliSeconds);
            }
            if (m_UpdatedMonitorRetryMaximumMilliSeconds)
            {
                m_INIFile[c_MonitorRetryMaximumMilliSeconds].SetIntSingleValue(m_MonitorRetryMaximumMilliSeconds);
            }
            if (m_UpdatedMonitorRetryRandomMinimumValue)
            {
                m_INIFile[c_MonitorRetryRandomMinimumValue].SetIntSingleValue(m_MonitorRetryRandomMinimumValue);
            }
            if (m_UpdatedMonitorRetryRandomMaximumValue)
            {
                m_INIFile[c_MonitorRetryRandomMaximumValue].SetIntSingleValue(m_MonitorRetryRandomMaximumValue);
            }
            if (m_UpdatedMaximumBatchCount)
            {
                m_INIFile[c_MaximumBatchCount].SetIntSingleValue(m_MaximumBatchCount);
            }
            if (m_UpdatedMaximumBatchCount_Percent)
            {
                m_INIFile[c_MaximumBatchCount_Percent].SetIntSingleValue(m_MaximumBatchCount_Percent);
            }
            if (m_UpdatedMaximumBatchCount_UpperLimit)
            {
                m_INIFile[c_MaximumBatchCount_UpperLimit].SetIntSingleValue(m_MaximumBatchCount_UpperLimit);
            }
            if (m_UpdatedMaximumBatchIntervalMilliseconds)
            {
                m_INIFile[c_MaximumBatchIntervalMilliseconds].SetIntSingleValue(m_MaximumBatchIntervalMilliseconds);
            }
            // Bool keys go through SetBoolSingleValue, and integer keys through SetIntSingleValue.
            if (m_UpdatedEnableWebAgent)
            {
                m_INIFile[c_EnableWebAgent].SetBoolSingleValue(m_EnableWebAgent);
            }
            if (m_UpdatedEnableAnother)
            {
                m_INIFile[c_EnableAnother].SetBoolSingleValue(m_EnableAnother);
            }
            if (m_UpdatedEnableIntelligence)
            {
                m_INIFile[c_EnableIntelligence].SetBoolSingleValue(m_EnableIntelligence);
            }
            if (m_UpdatedWorkerThreadCount)
            {
                m_INIFile[c_WorkerThreadCount].SetIntSingleValue(m_WorkerThreadCount);
            }
            if (m_UpdatedWorkerThreadIntervalMilliseconds)
            {
                m_INIFile[c_WorkerThreadIntervalMilliseconds].SetIntSingleValue(m_WorkerThreadIntervalMilliseconds);
            }
            // The s_ flags guard their keys exactly like the m_ flags above.
            if (s_UpdatedMonitorFileDelayCheckIntervalSeconds)
            {
                m_INIFile[c_MonitorFileDelayCheckIntervalSeconds].SetIntSingleValue(m_MonitorFileDelayCheckIntervalSeconds);
            }
            if (s_UpdatedMonitorFileDelayErrorSendIntervalMinutes)
            {
                m_INIFile[c_MonitorFileDelayErrorSendIntervalMinutes].SetIntSingleValue(m_MonitorFileDelayErrorSendIntervalMinutes);
            }
            if (s_UpdatedMonitorFileDelayTimeSeconds)
            {
                m_INIFile[c_MonitorFileDelayTimeSeconds].SetIntSingleValue(m_MonitorFileDelayTimeSeconds);
            }
            // All queued values go out in one m_INIFile.Save call with UCSEnvironments.SystemCD;
            // this call runs even when no flag is set.
            m_INIFile.Save(UCSEnvironments.SystemCD);
            // Flags are cleared only after the save call, so if m_INIFile.Save throws, they stay
            // set and a later Save writes the same keys again.
            doClearUpdate();
        }
        #endregion
    }
    /// <summary>
    /// <para>UCSAPIの動作を制御するも後zっ空間を管理します。</para>
    /// <para/>
    /// <para>アクセス要求が来た時に、当クラスの内容を確認します。</para>
    /// <para/>
    /// <para>(Mode403:false or Mode403:true,Mode403RefreshIntervalMilliseconds
    /// ミリ秒以内の場合、処理を実施します。</para>
    /// <para/>
    /// <para>Mode403:trueの場合、403エラーを返し、
    /// Mode403RefreshIntervalMilliseconds以降のアクセスは処理を実施します。</para>
    /// </summary>
    /// 
    /// <remarks>
    /// 
    /// 非権威担保</br>
    /// 非復全担保</br>
    /// 非障害担保</br>
    /// 非性能担保</br>
    /// 非全国通用</br>
    /// 非多拠点対応</br>
    /// 非プロセス間グローバル（ローカルコンピュータで通用）</br>
    /// 非使用者権限保護（どの権限でも通用）</br>
    /// 非複数動作保護（コンピュータ単位で動く同一プログラムはすべて該当）</br>
    /// 非他プロセス通信保護（別プロセスでも通用）</br>
    /// 非CPUマルチスレッド対応（マルチスレッド自動リソース解放しない、ライン保証しない）</br>
    /// </remarks>
    public class INIUCSAPIConfig
    {
        #region 定数
        /// <summary>
        /// Name passed to WaitMutex in both the creation path and the refresh path of GetInstance.
        /// </summary>
        private const string c_INIUCSAPIConfigMutexString = "lorrevia.com.UCS.Common.INIUCSAPIConfig.GetInstance";
        private const string c_FileName = "UCSAPIConfig.ini";
        #endregion

        #region 静的領域
        /// <summary>
        /// The shared instance and the time after which GetInstance reloads it. s_NextTime is
        /// assigned before s_INIUCSAPIConfig, so the refresh path finds it set.
        /// </summary>
        private static INIUCSAPIConfig s_INIUCSAPIConfig = null;
        private static UTCDateTime s_NextTime = null;
        /// <summary>
        /// <para>スレッドに安起動な方法で、INIUCSAPIConfigのインスタンスを取得します。</para>
        /// </summary>
        public static INIUCSAPIConfig GetInstance()
        {
            // Null is tested before and again after taking the mutex, so a caller that finds the
            // instance already created after entering skips creating another.
            if (s_INIUCSAPIConfig == null)
            {
                using (WaitMutex lWaitMutex = new WaitMutex(
                    c_INIUCSAPIConfigMutexString, WaitMutex.MutexRangeCode.Process))
                {
                    if (s_INIUCSAPIConfig == null)
                    {
                        INIUCSAPIConfig lINIUCSAPIConfig = new INIUCSAPIConfig();
                        // The next refresh time is set from the new instance's
                        // Mode403RefreshIntervalMilliseconds before the instance is published.
                        // With the default of 5000 ms, the first reload happens on a call made
                        // more than five seconds after creation.
                        doSetNextTime(lINIUCSAPIConfig);
                        s_INIUCSAPIConfig = lINIUCSAPIConfig;
                    }
                }
            }
            else
            { // ここから下はリフレッシュ用
                // The refresh time is checked again inside the mutex, so a caller that enters
                // after another has already moved the deadline forward skips the reload.
                if (doCheckRefreshTime())
                {
                    using (WaitMutex lWaitMutex = new WaitMutex(
                        c_INIUCSAPIConfigMutexString, WaitMutex.MutexRangeCode.Process))
                    {
                        if (doCheckRefreshTime())
                        {
                            // The return value of Refresh is ignored. The deadline moves forward
                            // whether or not the file changed, using the interval just loaded.
                            s_INIUCSAPIConfig.Refresh();
                            doSetNextTime(s_INIUCSAPIConfig);
                        }
                    }
                }
            }
            // Every caller gets the same shared instance, so property changes made by one caller
            // are visible to all.
            return INIUCSAPIConfig.s_INIUCSAPIConfig;
        }
        /// <summary>
        /// 現在時間とリフレッシュする時間を比較して、
        /// リフレッシュ時間をすぎていたら、Trueを返します。
        /// </summary>
        private static bool doCheckRefreshTime()
        {
            // True only when the current UTC time is strictly later than s_NextTime; at exactly
            // the deadline this returns false.
            if (UTCDateTime.NowDateTime.DateTime > s_NextTime.DateTime)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 次の更新時間を設定します。
        /// リフレッシュ間隔ミリ秒をすぎさせておきます。
        /// </summary>
        private static void doSetNextTime(lorrevia.com.UCS.Common.INIUCSAPIConfig inINIUCSAPIConfig)
        {
            // Adds the interval to the current UTC time. An interval of 0 or less puts the
            // deadline at or before now, so later calls attempt a refresh.
            s_NextTime = new UTCDateTime(
                UTCDateTime.NowDateTime.DateTime.AddMilliseconds(inINIUCSAPIConfig.Mode403RefreshIntervalMilliseconds));
        }
        #endregion
        #region プロパティー
        /// <summary>
        /// INIFileインスタンスを取得します。
        /// </summary>
        public INIFile INIFile
        {
            get;
            private set;
        }

        /// <summary>
        /// <para>trueにすると、403エラーを返すようになります</para>
        /// </summary>
        public Boolean Mode403
        {
            get
            {
                // Defaults to false when loaded.
                return m_Mode403;
            }
            set
            {
                // The flag is raised only on a real change. doLoad also goes through this setter,
                // which is why doClean follows the loads.
                if (m_Mode403 != value)
                {
                    m_Mode403 = value;
                    m_UpdateMode403 = true;
                }
            }
        }
        /// <summary>
        /// <para>Mode403が無効にして、アクセスを処理を実施してから、</para>
        /// <para>この時間(ミリ秒)になると、再度Mode403を有効にして、リクエストの処理を行います。</para>
        /// </summary>
        public Int32 Mode403RefreshIntervalMilliseconds
        {
            get
            {
                // Also sets how long GetInstance waits between reload checks, through
                // doSetNextTime.
                return m_Mode403RefreshIntervalMilliseconds;
            }
            set
            {
                // A change here affects the refresh deadline only at the next doSetNextTime, not
                // the deadline already set.
                if (m_Mode403RefreshIntervalMilliseconds != value)
                {
                    m_Mode403RefreshIntervalMilliseconds = value;
                    m_UpdateMode403RefreshIntervalMilliseconds = true;
                }
            }
        }
        /// <summary>
        /// <para>最後に、iniファイルを読んだ時間</para>
        /// </summary>
        public UTCDateTime LastRefreshTime
        {
            // Set at the end of each doLoad, so it advances on construction and on a Refresh that
            // returns true, but not when Refresh finds nothing new.
            get;
            private set;
        }
        #endregion
        #region インスタンス変数
        private Boolean m_UpdateMode403 = false;
        private Boolean m_Mode403 = false;
        private const String c_Mode403 = "Mode403";
        private Boolean m_UpdateMode403RefreshIntervalMilliseconds = false;
        private Int32 m_Mode403RefreshIntervalMilliseconds = 0;
        private const String c_Mode403RefreshIntervalMilliseconds = "Mode403RefreshIntervalMilliseconds";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// インスタンスを作成します。
        /// </summary>
        public INIUCSAPIConfig()
        {
            // Loads immediately, so the properties hold the file values as soon as the constructor
            // returns.
            INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }
        #endregion
        #region メソッド
        private void doLoad()
        {
            // Values are assigned through the properties, which raise update flags. Mode403
            // defaults to false and the interval to 5000 ms.
            Mode403 = INIFile[c_Mode403].GetBoolSingleValue(false);
            Mode403RefreshIntervalMilliseconds = INIFile[c_Mode403RefreshIntervalMilliseconds].GetIntSingleValue(5000);
            // Clearing the flags right after the loads stops Save from writing the just-read
            // values back as changes.
            doClean();
            // Recorded after the flags are cleared, marking when this load finished.
            LastRefreshTime = UTCDateTime.NowDateTime;
        }
        private void doClean()
        {
            m_UpdateMode403 = false;
            m_UpdateMode403RefreshIntervalMilliseconds = false;
        }
        /// <summary>
        /// 設定値を更新します。
        /// 更新する値が無い場合は、falseを返します。
        /// やってる値が更新された場合は、true
        /// </summary>
        public Boolean Refresh()
        {
            // INIFile.Refresh decides whether anything is reloaded. When it returns false, the
            // properties keep their current values, including unsaved changes.
            if (!INIFile.Refresh())
            {
                return false;
            }
            // A successful refresh overwrites any unsaved property changes and clears their flags,
            // so those changes are lost unless Save ran first.
            doLoad();
            return true;
        }

        #region 恒久的に保存する場合
        /// <summary>
        /// 恒久的に保存する場合に使用する。
        /// </summary>
        public void Save()
        {
            // Only keys whose flags are set are written, following the same change-only rule as
            // INIAgentSRV.Save.
            if (m_UpdateMode403)
            {
                INIFile[c_Mode403].SetBoolSingleValue(Mode403);
            }
            if (m_UpdateMode403RefreshIntervalMilliseconds)
            {
                INIFile[c_Mode403RefreshIntervalMilliseconds]
                    .SetIntSingleValue(Mode403RefreshIntervalMilliseconds);
            }
            // Called with UCSEnvironments.SystemCD even when no flag is set; the flags are cleared
            // only after it returns.
            INIFile.Save(UCSEnvironments.SystemCD);
            doClean();
        }
        #endregion
        #endregion
    }
}
