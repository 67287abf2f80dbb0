/*
 * Loads a fixed set of timing, thread-count, mail, phone, transport and WebHook settings from the
 * INI file named by c_FileName into private fields, exposes them as properties, and writes back
 * only the ones changed since the last load or save. A single instance is built lazily through
 * INIInstance, and its constructor and Reload both run doLoad, which rereads each key with a
 * fallback value and then lowers the change flags through doClearUpdate. Each setter stores its
 * value and raises that setting's own flag when the value differs, or on every assignment for the
 * three address arrays. Save walks the flags, writes the flagged keys into the INIFile, calls
 * INIFile.Save, and then lowers the flags again. The two password keys pass through CryptoP2,
 * built from the matching user name, on the way in and on the way out, so each user name and
 * password pair is tied together in both directions.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Mail;


namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// UCSConditionSRV.iniファイルにアクセスするクラスです。
    /// </summary>
    public class INIConditionSRV
    {
        /// <summary>
        /// Holds the one instance handed out by INIInstance. It stays null until the first read of
        /// that property and nothing in this class sets it back to null, so Reload refreshes this
        /// same object rather than replacing it, and callers that cached the reference keep seeing
        /// current values.
        /// </summary>
        private static INIConditionSRV s_INIConditionSRV = null;


        /// <summary>
        /// UCSの動作条件(各種タイミングについて)を保持したINIファイル名
        /// </summary>
        public const string c_FileName = "UCSConditionSRV.ini";
        /// <summary>
        /// The INIFile object that doLoad opened most recently. Save writes flagged keys into it
        /// and then calls its Save. doLoad replaces it with a new INIFile on each call, so anything
        /// changed directly on the previous object through the INIFile property is left behind
        /// after Reload.
        /// </summary>
        private INIFile m_INIFile = null;


        /// <summary>
        /// Key name shared by the read in doLoad and the write in Save. Because both directions use
        /// this one constant, changing its text renames the key for reading and writing together,
        /// and a value still stored under the old name in the file is no longer read.
        /// </summary>
        private const string c_ServiceStartWaitSeconds_Boot = "ServiceStartWaitSeconds_Boot";
        /// <summary>
        /// Seconds. doLoad offers 10 as the fallback, so without an entry in the file the boot-time
        /// wait is ten seconds, against a fallback of 0 for the quick-start wait in
        /// m_ServiceStartWaitSeconds_Quick.
        /// </summary>
        private int m_ServiceStartWaitSeconds_Boot;
        /// <summary>
        /// OS起動から、このサービスが起動する際に待機する時間(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "ServiceStartWaitSeconds_Boot" です。<br/>
        /// </summary>
        public int ServiceStartWaitSeconds_Boot
        {
            get
            {
                return m_ServiceStartWaitSeconds_Boot;
            }
            set
            {
                // Only a real change raises the flag. Worked case: loaded value 10, setting 20
                // stores 20 and raises the flag, then setting 10 again stores 10 but leaves the
                // flag raised, so Save still writes 10 even though it matches what was loaded.
                if (m_ServiceStartWaitSeconds_Boot != value)
                {
                    m_ServiceStartWaitSeconds_Boot = value;
                    // Marks the key for the next Save. The flag is lowered only by doClearUpdate,
                    // which runs at the end of doLoad and at the end of Save, so a value set
                    // between two Save calls is written exactly by the next one.
                    m_UpdatedServiceStartWaitSeconds_Boot = true;
                }
            }
        }
        /// <summary>
        /// Change flag paired with m_ServiceStartWaitSeconds_Boot. Each stored setting in this
        /// class has one such bool, and Save checks it before writing that key, leaving unflagged
        /// keys in the INIFile as they were when loaded.
        /// </summary>
        private bool m_UpdatedServiceStartWaitSeconds_Boot;


        private const string c_ServiceStartWaitSeconds_Quick = "ServiceStartWaitSeconds_Quick";
        /// <summary>
        /// Seconds. doLoad offers 0, so unless the file holds a value the configured quick-start
        /// wait is zero seconds, ten seconds shorter than the boot-time fallback.
        /// </summary>
        private int m_ServiceStartWaitSeconds_Quick;
        /// <summary>
        /// このサービスが起動する際に待機する時間(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "ServiceStartWaitSeconds_Quick" です。<br/>
        /// </summary>
        public int ServiceStartWaitSeconds_Quick
        {
            get
            {
                return m_ServiceStartWaitSeconds_Quick;
            }
            set
            {
                // Same change test as the other int setters: assigning the value already held
                // leaves the flag as it was, so repeated writes of an unchanged value cause no key
                // to be written by Save.
                if (m_ServiceStartWaitSeconds_Quick != value)
                {
                    m_ServiceStartWaitSeconds_Quick = value;
                    m_UpdatedServiceStartWaitSeconds_Quick = true;
                }
            }
        }
        private bool m_UpdatedServiceStartWaitSeconds_Quick;


        private const string c_OwnerRefreshIntervalSeconds = "OwnerRefreshIntervalSeconds";
        /// <summary>
        /// Seconds. The fallback in doLoad is 300, which is five minutes; the value is written back
        /// with SetIntSingleValue, matching the GetIntSingleValue used to read it.
        /// </summary>
        private int m_OwnerRefreshIntervalSeconds;
        /// <summary>
        /// サービスの引き受け情報の更新間隔(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "OwnerRefreshIntervalSeconds" です。<br/>
        /// </summary>
        public int OwnerRefreshIntervalSeconds
        {
            get
            {
                return m_OwnerRefreshIntervalSeconds;
            }
            set
            {
                // A change here raises only m_UpdatedOwnerRefreshIntervalSeconds; no other setting
                // in this class is tied to this one, so Save writes this key alone.
                if (m_OwnerRefreshIntervalSeconds != value)
                {
                    m_OwnerRefreshIntervalSeconds = value;
                    m_UpdatedOwnerRefreshIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedOwnerRefreshIntervalSeconds;


        private const string c_RemoveThreadIntervalSeconds = "RemoveThreadIntervalSeconds";
        /// <summary>
        /// Seconds. The fallback in doLoad is 60, one minute.
        /// </summary>
        private int m_RemoveThreadIntervalSeconds;
        /// <summary>
        /// 削除スレッドの動作間隔(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "RemoveThreadIntervalSeconds" です。<br/>
        /// </summary>
        public int RemoveThreadIntervalSeconds
        {
            get
            {
                return m_RemoveThreadIntervalSeconds;
            }
            set
            {
                if (m_RemoveThreadIntervalSeconds != value)
                {
                    m_RemoveThreadIntervalSeconds = value;
                    m_UpdatedRemoveThreadIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedRemoveThreadIntervalSeconds;


        private const string c_BridgeFileIntervalHours = "BridgeFileIntervalHours";
        /// <summary>
        /// Hours. The fallback of 24 is one day. The keep limits that follow are counted in days,
        /// so a reader comparing them has to convert: the 5-day log limit is 120 hours, five times
        /// this interval.
        /// </summary>
        private int m_BridgeFileIntervalHours;
        /// <summary>
        /// Log、Temp、Accessファイルの削除を実行する間隔時間(単位:Hours)取得/設定<br/>
        /// 取得対象のINI項目名は "BridgeFileIntervalHours" です。<br/>
        /// </summary>
        public int BridgeFileIntervalHours
        {
            get
            {
                return m_BridgeFileIntervalHours;
            }
            set
            {
                if (m_BridgeFileIntervalHours != value)
                {
                    m_BridgeFileIntervalHours = value;
                    m_UpdatedBridgeFileIntervalHours = true;
                }
            }
        }
        private bool m_UpdatedBridgeFileIntervalHours;


        private const string c_BridgeLogFileKeepLimitDays = "BridgeLogFileKeepLimitDays";
        /// <summary>
        /// Days. The fallback is 5, which is 120 hours.
        /// </summary>
        private int m_BridgeLogFileKeepLimitDays;
        /// <summary>
        /// Logファイルを残す期間(単位:Days)取得/設定<br/>
        /// 取得対象のINI項目名は "BridgeLogFileKeepLimitDays" です。<br/>
        /// </summary>
        public int BridgeLogFileKeepLimitDays
        {
            get
            {
                return m_BridgeLogFileKeepLimitDays;
            }
            set
            {
                if (m_BridgeLogFileKeepLimitDays != value)
                {
                    m_BridgeLogFileKeepLimitDays = value;
                    m_UpdatedBridgeLogFileKeepLimitDays = true;
                }
            }
        }
        private bool m_UpdatedBridgeLogFileKeepLimitDays;


        private const string c_BridgeTempFileKeepLimitDays = "BridgeTempFileKeepLimitDays";
        /// <summary>
        /// Days. The fallback is 2, which is 48 hours, the shortest of the three day-based keep
        /// limits in this group.
        /// </summary>
        private int m_BridgeTempFileKeepLimitDays;
        /// <summary>
        /// Tempファイルを残す期間(単位:Days)取得/設定<br/>
        /// 取得対象のINI項目名は "BridgeTempFileKeepLimitDays" です。<br/>
        /// </summary>
        public int BridgeTempFileKeepLimitDays
        {
            get
            {
                return m_BridgeTempFileKeepLimitDays;
            }
            set
            {
                if (m_BridgeTempFileKeepLimitDays != value)
                {
                    m_BridgeTempFileKeepLimitDays = value;
                    m_UpdatedBridgeTempFileKeepLimitDays = true;
                }
            }
        }
        private bool m_UpdatedBridgeTempFileKeepLimitDays;


        private const string c_BridgeAccessLogFileKeepLimitDays = "BridgeAccessLogFileKeepLimitDays";
        /// <summary>
        /// Days. The fallback is 90, which is 2160 hours, eighteen times the 5-day log limit and
        /// forty-five times the 2-day temp limit.
        /// </summary>
        private int m_BridgeAccessLogFileKeepLimitDays;
        /// <summary>
        /// Accessログファイルを残す期間(単位:Days)取得/設定<br/>
        /// 取得対象のINI項目名は "BridgeAccessLogFileKeepLimitDays" です。<br/>
        /// </summary>
        public int BridgeAccessLogFileKeepLimitDays
        {
            get
            {
                return m_BridgeAccessLogFileKeepLimitDays;
            }
            set
            {
                if (m_BridgeAccessLogFileKeepLimitDays != value)
                {
                    m_BridgeAccessLogFileKeepLimitDays = value;
                    m_UpdatedBridgeAccessLogFileKeepLimitDays = true;
                }
            }
        }
        private bool m_UpdatedBridgeAccessLogFileKeepLimitDays;


        private const string c_MonitorFileIntervalMinutes = "MonitorFileIntervalMinutes";
        /// <summary>
        /// Minutes. The fallback is 60, one hour, while the keep limits that follow are counted in
        /// hours.
        /// </summary>
        private int m_MonitorFileIntervalMinutes;
        /// <summary>
        /// Monitorファイルの削除を実行する間隔時間(単位:Minutes)取得/設定<br/>
        /// 取得対象のINI項目名は "MonitorFileIntervalMinutes" です。<br/>
        /// </summary>
        public int MonitorFileIntervalMinutes
        {
            get
            {
                return m_MonitorFileIntervalMinutes;
            }
            set
            {
                if (m_MonitorFileIntervalMinutes != value)
                {
                    m_MonitorFileIntervalMinutes = value;
                    m_UpdatedMonitorFileIntervalMinutes = true;
                }
            }
        }
        private bool m_UpdatedMonitorFileIntervalMinutes;


        private const string c_MonitorFileKeepLimitHours = "MonitorFileKeepLimitHours";
        /// <summary>
        /// Hours. The fallback is 6, six times the 60-minute default of MonitorFileIntervalMinutes.
        /// </summary>
        private int m_MonitorFileKeepLimitHours;
        /// <summary>
        /// Monitorファイルを残す期間(単位:Hours)取得/設定<br/>
        /// 取得対象のINI項目名は "MonitorFileKeepLimitHours" です。<br/>
        /// </summary>
        public int MonitorFileKeepLimitHours
        {
            get
            {
                return m_MonitorFileKeepLimitHours;
            }
            set
            {
                if (m_MonitorFileKeepLimitHours != value)
                {
                    m_MonitorFileKeepLimitHours = value;
                    m_UpdatedMonitorFileKeepLimitHours = true;
                }
            }
        }
        private bool m_UpdatedMonitorFileKeepLimitHours;


        private const string c_ExceptionMonitorFileKeepLimitHours = "ExceptionMonitorFileKeepLimitHours";
        /// <summary>
        /// Hours. The fallback is 240, which is ten days and forty times the 6-hour limit for
        /// ordinary Monitor files.
        /// </summary>
        private int m_ExceptionMonitorFileKeepLimitHours;
        /// <summary>
        /// 例外発生時のMonitorファイルを残す期間(単位:Hours)取得/設定<br/>
        /// 取得対象のINI項目名は "ExceptionMonitorFileKeepLimitHours" です。<br/>
        /// </summary>
        public int ExceptionMonitorFileKeepLimitHours
        {
            get
            {
                return m_ExceptionMonitorFileKeepLimitHours;
            }
            set
            {
                if (m_ExceptionMonitorFileKeepLimitHours != value)
                {
                    m_ExceptionMonitorFileKeepLimitHours = value;
                    m_UpdatedExceptionMonitorFileKeepLimitHours = true;
                }
            }
        }
        private bool m_UpdatedExceptionMonitorFileKeepLimitHours;


        private const string c_StatisticsRemoveMonitorFileIntervalMinutes = "StatisticsRemoveMonitorFileIntervalMinutes";
        /// <summary>
        /// Minutes. The fallback is 30, half the 60-minute default of MonitorFileIntervalMinutes.
        /// </summary>
        private int m_StatisticsRemoveMonitorFileIntervalMinutes;
        /// <summary>
        /// 統計値抽出のMonitorファイルの削除を実行する間隔時間(単位:Minutes)取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsRemoveMonitorFileIntervalMinutes" です。<br/>
        /// </summary>
        public int StatisticsRemoveMonitorFileIntervalMinutes
        {
            get
            {
                return m_StatisticsRemoveMonitorFileIntervalMinutes;
            }
            set
            {
                if (m_StatisticsRemoveMonitorFileIntervalMinutes != value)
                {
                    m_StatisticsRemoveMonitorFileIntervalMinutes = value;
                    m_UpdatedStatisticsRemoveMonitorFileIntervalMinutes = true;
                }
            }
        }
        private bool m_UpdatedStatisticsRemoveMonitorFileIntervalMinutes;


        private const string c_StatisticsRemoveFileKeepLimitHours = "StatisticsRemoveFileKeepLimitHours";
        /// <summary>
        /// Hours. The fallback is 48, two days.
        /// </summary>
        private int m_StatisticsRemoveFileKeepLimitHours;
        /// <summary>
        /// 統計値抽出ファイルを残す期間(単位:Hours)取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsRemoveFileKeepLimitHours" です。<br/>
        /// </summary>
        public int StatisticsRemoveFileKeepLimitHours
        {
            get
            {
                return m_StatisticsRemoveFileKeepLimitHours;
            }
            set
            {
                if (m_StatisticsRemoveFileKeepLimitHours != value)
                {
                    m_StatisticsRemoveFileKeepLimitHours = value;
                    m_UpdatedStatisticsRemoveFileKeepLimitHours = true;
                }
            }
        }
        private bool m_UpdatedStatisticsRemoveFileKeepLimitHours;


        private const string c_MaximumKeepLimitHours = "MaximumKeepLimitHours";
        /// <summary>
        /// Hours. The fallback is 10000, about 416.7 days (10000 / 24). It is the largest default
        /// keep limit in this class; for comparison the 90-day access log limit is 2160 hours and
        /// the exception Monitor limit is 240 hours.
        /// </summary>
        private int m_MaximumKeepLimitHours;
        /// <summary>
        /// ファイルを残す最大期間(単位:Hours)取得/設定<br/>
        /// 取得対象のINI項目名は "MaximumKeepLimitHours" です。<br/>
        /// </summary>
        public int MaximumKeepLimitHours
        {
            get
            {
                return m_MaximumKeepLimitHours;
            }
            set
            {
                if (m_MaximumKeepLimitHours != value)
                {
                    m_MaximumKeepLimitHours = value;
                    m_UpdatedMaximumKeepLimitHours = true;
                }
            }
        }
        private bool m_UpdatedMaximumKeepLimitHours;


        private const string c_UseSMTP = "UseSMTP";
        /// <summary>
        /// Read with GetBoolSingleValue and a fallback of false, written back with
        /// SetBoolSingleValue. doLoad reads it after the other SMTP keys while Save writes it
        /// before them; no other value is derived from it, so neither order matters.
        /// </summary>
        private bool m_UseSMTP;
        /// <summary>
        /// メール送信にSMTPを使用するかどうかの設定。<br/>
        /// SMTPを使用する場合True、使用しない場合はFalse。<br/>
        /// 取得対象のINI項目名は "UseSMTP" です。<br/>
        /// </summary>
        public bool UseSMTP
        {
            get
            {
                return m_UseSMTP;
            }
            set
            {
                // Bool settings use the same change test as the ints: setting false when false is
                // held changes nothing and raises no flag.
                if (m_UseSMTP != value)
                {
                    m_UseSMTP = value;
                    m_UpdatedUseSMTP = true;
                }
            }
        }
        private bool m_UpdatedUseSMTP;


        private const string c_SMTPFQDN = "SMTPFQDN";
        /// <summary>
        /// Fallback is string.Empty. The setter compares with the string != operator, which in C#
        /// compares content, so assigning an equal string obtained elsewhere does not raise the
        /// flag.
        /// </summary>
        private string m_SMTPFQDN;
        /// <summary>
        /// SMTPのFQDN取得/設定<br/>
        /// 取得対象のINI項目名は "SMTPFQDN" です。<br/>
        /// </summary>
        public string SMTPFQDN
        {
            get
            {
                return m_SMTPFQDN;
            }
            set
            {
                if (m_SMTPFQDN != value)
                {
                    m_SMTPFQDN = value;
                    m_UpdatedSMTPFQDN = true;
                }
            }
        }
        private bool m_UpdatedSMTPFQDN;


        private const string c_SMTPPort = "SMTPPort";
        /// <summary>
        /// Fallback 25 in doLoad. TroubleMailPort has the same fallback, but the two are separate
        /// keys with separate flags, so changing one leaves the other untouched.
        /// </summary>
        private int m_SMTPPort;
        /// <summary>
        /// SMTPのポート番号取得/設定<br/>
        /// 取得対象のINI項目名は "SMTPPort" です。<br/>
        /// </summary>
        public int SMTPPort
        {
            get
            {
                return m_SMTPPort;
            }
            set
            {
                if (m_SMTPPort != value)
                {
                    m_SMTPPort = value;
                    m_UpdatedSMTPPort = true;
                }
            }
        }
        private bool m_UpdatedSMTPPort;


        private const string c_SMTPTypeNumber = "SMTPTypeNumber";
        /// <summary>
        /// Raw number behind SMTPSendType; doLoad offers 100 as the fallback. Only this int is
        /// stored and flagged, and SMTPSendType has no field or flag of its own.
        /// </summary>
        private int m_SMTPTypeNumber;
        /// <summary>
        /// SMTPのタイプの番号取得/設定<br/>
        /// 取得対象のINI項目名は "SMTPTypeNumber" です。<br/>
        /// </summary>
        public int SMTPTypeNumber
        {
            get
            {
                return m_SMTPTypeNumber;
            }
            set
            {
                if (m_SMTPTypeNumber != value)
                {
                    m_SMTPTypeNumber = value;
                    m_UpdatedSMTPTypeNumber = true;
                }
            }
        }
        private bool m_UpdatedSMTPTypeNumber;

        /// <summary>
        /// SMTPのタイプ取得/設定<br/>
        /// 取得対象のINI項目名は "SMTPTypeNumber" です。<br/>
        /// </summary>
        public SendMail.SendTypeCode SMTPSendType
        {
            get
            {
                // Casts the stored int to SendMail.SendTypeCode with no range check, so a number
                // from the file that matches no member of the enum still comes back as that enum
                // value rather than throwing.
                return (SendMail.SendTypeCode)SMTPTypeNumber;
            }
            set
            {
                // Goes through the SMTPTypeNumber setter rather than the field, so the same change
                // test applies: assigning the enum whose number equals the stored one leaves the
                // flag as it is.
                SMTPTypeNumber = (int)value;
            }
        }


        private const string c_SMTPUserName = "SMTPUserName";
        /// <summary>
        /// Holds the name both as a setting and as the argument for the CryptoP2 used with
        /// m_SMTPUserPassword, which is why doLoad reads this key before the password key.
        /// </summary>
        private string m_SMTPUserName;
        /// <summary>
        /// SMTPの認証を使用する場合のユーザ名を設定。<br/>
        /// 使用しない場合は、長さ0の文字列を設定。<br/>
        /// 取得対象のINI項目名は "SMTPUserName" です。<br/>
        /// </summary>
        public string SMTPUserName
        {
            get
            {
                return m_SMTPUserName;
            }
            set
            {
                if (m_SMTPUserName != value)
                {
                    m_SMTPUserName = value;
                    m_UpdatedSMTPUserName = true;
                    // Raising the password flag too makes Save rewrite the password key from a
                    // CryptoP2 built on the new name. doLoad decodes with a CryptoP2 built on
                    // whatever name is stored, so leaving the old stored text in place would have
                    // the next load decode it with a different name than the one used to produce
                    // it.
                    m_UpdatedSMTPUserPassword = true;
                }
            }
        }
        private bool m_UpdatedSMTPUserName;


        private const string c_SMTPUserPassword = "SMTPUserPassword";
        /// <summary>
        /// After doLoad this holds the decoded text, not the text found in the file; Save converts
        /// it back with CryptoP2.Encode before writing, unless it is empty.
        /// </summary>
        private string m_SMTPUserPassword;
        /// <summary>
        /// SMTPの認証を使用する場合のパスワードを設定。<br/>
        /// 使用しない場合は、長さ0の文字列を設定。<br/>
        /// 取得対象のINI項目名は "SMTPUserPassword" です。<br/>
        /// </summary>
        public string SMTPUserPassword
        {
            get
            {
                return m_SMTPUserPassword;
            }
            set
            {
                // This flag is the same one the user-name setter raises, so either change leads
                // Save to write a freshly encoded value. Save reads Length on this field, so it
                // expects a non-null string when the flag is raised.
                if (m_SMTPUserPassword != value)
                {
                    m_SMTPUserPassword = value;
                    m_UpdatedSMTPUserPassword = true;
                }
            }
        }
        private bool m_UpdatedSMTPUserPassword;


        private const string c_SMTPTimeoutMilliseconds = "SMTPTimeoutMilliseconds";
        /// <summary>
        /// Milliseconds. The fallback is 240000, which is 240 seconds or four minutes;
        /// TroubleMailTimeoutMilliseconds has the same fallback.
        /// </summary>
        private int m_SMTPTimeoutMilliseconds;
        /// <summary>
        /// SMTPのタイムアウト時間(単位:ミリ秒)取得/設定<br/>
        /// 取得対象のINI項目名は "SMTPTimeoutMilliseconds" です。<br/>
        /// </summary>
        public int SMTPTimeoutMilliseconds
        {
            get
            {
                return m_SMTPTimeoutMilliseconds;
            }
            set
            {
                if (m_SMTPTimeoutMilliseconds != value)
                {
                    m_SMTPTimeoutMilliseconds = value;
                    m_UpdatedSMTPTimeoutMilliseconds = true;
                }
            }
        }
        private bool m_UpdatedSMTPTimeoutMilliseconds;


        private const string c_MailPollingIntervalMilliSeconds = "MailPollingIntervalMilliSeconds";
        /// <summary>
        /// Milliseconds. The fallback is 1000, one second. The error and retry intervals below are
        /// in seconds, so this is the only millisecond value among the three mail polling settings.
        /// </summary>
        private int m_MailPollingIntervalMilliSeconds;
        /// <summary>
        /// メールスレッドの定期起動間隔(単位:ミリ秒)取得/設定<br/>
        /// 短い間隔にするとCPUの負担が大きくなるので注意すること。<br/>
        /// 取得対象のINI項目名は "MailPollingIntervalMilliSeconds" です。<br/>
        /// </summary>
        public int MailPollingIntervalMilliSeconds
        {
            get
            {
                return m_MailPollingIntervalMilliSeconds;
            }
            set
            {
                if (m_MailPollingIntervalMilliSeconds != value)
                {
                    m_MailPollingIntervalMilliSeconds = value;
                    m_UpdatedMailPollingIntervalMilliSeconds = true;
                }
            }
        }
        private bool m_UpdatedMailPollingIntervalMilliSeconds;


        private const string c_MailPollingIntervalSeconds_Error = "MailPollingIntervalSeconds_Error";
        /// <summary>
        /// Seconds. The fallback is 60, sixty times the 1000 ms normal polling interval.
        /// </summary>
        private int m_MailPollingIntervalSeconds_Error;
        /// <summary>
        /// エラー発生時のメールスレッドの定期起動間隔(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "MailPollingIntervalSeconds_Error" です。<br/>
        /// </summary>
        public int MailPollingIntervalSeconds_Error
        {
            get
            {
                return m_MailPollingIntervalSeconds_Error;
            }
            set
            {
                if (m_MailPollingIntervalSeconds_Error != value)
                {
                    m_MailPollingIntervalSeconds_Error = value;
                    m_UpdatedMailPollingIntervalSeconds_Error = true;
                }
            }
        }
        private bool m_UpdatedMailPollingIntervalSeconds_Error;


        private const string c_MailPollingIntervalSeconds_Retry = "MailPollingIntervalSeconds_Retry";
        /// <summary>
        /// Seconds. The fallback is 60, the same as the error interval, but kept under its own key
        /// and flag so the two can be changed apart.
        /// </summary>
        private int m_MailPollingIntervalSeconds_Retry;
        /// <summary>
        /// リトライ時のメールスレッドの定期起動間隔(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "MailPollingIntervalSeconds_Retry" です。<br/>
        /// </summary>
        public int MailPollingIntervalSeconds_Retry
        {
            get
            {
                return m_MailPollingIntervalSeconds_Retry;
            }
            set
            {
                if (m_MailPollingIntervalSeconds_Retry != value)
                {
                    m_MailPollingIntervalSeconds_Retry = value;
                    m_UpdatedMailPollingIntervalSeconds_Retry = true;
                }
            }
        }
        private bool m_UpdatedMailPollingIntervalSeconds_Retry;


        private const string c_MailDelayCheckIntervalSeconds = "MailDelayCheckIntervalSeconds";
        /// <summary>
        /// Seconds. The fallback is 15.
        /// </summary>
        private int m_MailDelayCheckIntervalSeconds;
        /// <summary>
        /// メール送信の遅延状況を調査する間隔(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "MailDelayCheckIntervalSeconds" です。<br/>
        /// </summary>
        public int MailDelayCheckIntervalSeconds
        {
            get
            {
                return m_MailDelayCheckIntervalSeconds;
            }
            set
            {
                if (m_MailDelayCheckIntervalSeconds != value)
                {
                    m_MailDelayCheckIntervalSeconds = value;
                    m_UpdatedMailDelayCheckIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedMailDelayCheckIntervalSeconds;


        private const string c_MailDelayCheckIntervalMinutes_Error = "MailDelayCheckIntervalMinutes_Error";
        /// <summary>
        /// Minutes, unlike the normal check interval in seconds. The fallback of 15 minutes is 900
        /// seconds, sixty times the 15-second normal interval.
        /// </summary>
        private int m_MailDelayCheckIntervalMinutes_Error;
        /// <summary>
        /// エラー発生時にメール送信の遅延状況を調査する間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "MailDelayCheckIntervalMinutes_Error" です。<br/>
        /// </summary>
        public int MailDelayCheckIntervalMinutes_Error
        {
            get
            {
                return m_MailDelayCheckIntervalMinutes_Error;
            }
            set
            {
                if (m_MailDelayCheckIntervalMinutes_Error != value)
                {
                    m_MailDelayCheckIntervalMinutes_Error = value;
                    m_UpdatedMailDelayCheckIntervalMinutes_Error = true;
                }
            }
        }
        private bool m_UpdatedMailDelayCheckIntervalMinutes_Error;


        private const string c_MailDelayTimeSeconds = "MailDelayTimeSeconds";
        /// <summary>
        /// Seconds. The fallback is 300, five minutes, twenty times the 15-second check interval.
        /// </summary>
        private int m_MailDelayTimeSeconds;
        /// <summary>
        /// メール送信のディレイタイム(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "MailDelayTimeSeconds" です。<br/>
        /// </summary>
        public int MailDelayTimeSeconds
        {
            get
            {
                return m_MailDelayTimeSeconds;
            }
            set
            {
                if (m_MailDelayTimeSeconds != value)
                {
                    m_MailDelayTimeSeconds = value;
                    m_UpdatedMailDelayTimeSeconds = true;
                }
            }
        }
        private bool m_UpdatedMailDelayTimeSeconds;


        private const string c_UseMailLog = "UseMailLog";
        /// <summary>
        /// Fallback true, the only boolean whose fallback in doLoad is true; UseSMTP,
        /// UseStatistics, UseDBMonitor, UsePhoneCall, UseTransportMonitor, UseTransportRemove,
        /// UseTroubleCommand and UseTroubleMail all read false when the file gives nothing else.
        /// </summary>
        private bool m_UseMailLog;
        /// <summary>
        /// メールログを出力するかどうかの設定。<br/>
        /// 取得対象のINI項目名は "UseMailLog" です。<br/>
        /// </summary>
        public bool UseMailLog
        {
            get
            {
                return m_UseMailLog;
            }
            set
            {
                if (m_UseMailLog != value)
                {
                    m_UseMailLog = value;
                    m_UpdatedUseMailLog = true;
                }
            }
        }
        private bool m_UpdatedUseMailLog;


        private const string c_MailStartThreadCount = "MailStartThreadCount";
        /// <summary>
        /// Count. The fallback is 2.
        /// </summary>
        private int m_MailStartThreadCount;
        /// <summary>
        /// メールスレッドの起動スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "MailStartThreadCount" です。<br/>
        /// </summary>
        public int MailStartThreadCount
        {
            get
            {
                return m_MailStartThreadCount;
            }
            set
            {
                if (m_MailStartThreadCount != value)
                {
                    m_MailStartThreadCount = value;
                    m_UpdatedMailStartThreadCount = true;
                }
            }
        }
        private bool m_UpdatedMailStartThreadCount;


        private const string c_MailIncrementThreadCount = "MailIncrementThreadCount";
        /// <summary>
        /// Count. The fallback is 1.
        /// </summary>
        private int m_MailIncrementThreadCount;
        /// <summary>
        /// メールスレッドの増加スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "MailIncrementThreadCount" です。<br/>
        /// </summary>
        public int MailIncrementThreadCount
        {
            get
            {
                return m_MailIncrementThreadCount;
            }
            set
            {
                if (m_MailIncrementThreadCount != value)
                {
                    m_MailIncrementThreadCount = value;
                    m_UpdatedMailIncrementThreadCount = true;
                }
            }
        }
        private bool m_UpdatedMailIncrementThreadCount;


        private const string c_MailMaximumThreadCount = "MailMaximumThreadCount";
        /// <summary>
        /// Count. The fallback is 10. No relation between start, increment and maximum is enforced
        /// in this class; each of the three is read, flagged and written on its own.
        /// </summary>
        private int m_MailMaximumThreadCount;
        /// <summary>
        /// メールスレッドの起動スレッド数(最大値)取得/設定<br/>
        /// 取得対象のINI項目名は "MailMaximumThreadCount" です。<br/>
        /// </summary>
        public int MailMaximumThreadCount
        {
            get
            {
                return m_MailMaximumThreadCount;
            }
            set
            {
                if (m_MailMaximumThreadCount != value)
                {
                    m_MailMaximumThreadCount = value;
                    m_UpdatedMailMaximumThreadCount = true;
                }
            }
        }
        private bool m_UpdatedMailMaximumThreadCount;


        private const string c_MailQueueMeter = "MailQueueMeter";
        /// <summary>
        /// Fallback 0. Every queue meter setting in this class falls back to 0.
        /// </summary>
        private int m_MailQueueMeter;
        /// <summary>
        /// メールスレッドのキューメーター(目安のキューの件数)取得/設定<br/>
        /// 取得対象のINI項目名は "MailQueueMeter" です。<br/>
        /// </summary>
        public int MailQueueMeter
        {
            get
            {
                return m_MailQueueMeter;
            }
            set
            {
                if (m_MailQueueMeter != value)
                {
                    m_MailQueueMeter = value;
                    m_UpdatedMailQueueMeter = true;
                }
            }
        }
        private bool m_UpdatedMailQueueMeter;


        private const string c_MailThreadIntervalMilliseconds = "MailThreadIntervalMilliseconds";
        /// <summary>
        /// Milliseconds. The fallback is 1000, one second.
        /// </summary>
        private int m_MailThreadIntervalMilliseconds;
        /// <summary>
        /// メールスレッドの個々スレッドの監視間隔(単位:ミリ秒)取得/設定<br/>
        /// 取得対象のINI項目名は "MailThreadIntervalMilliseconds" です。<br/>
        /// </summary>
        public int MailThreadIntervalMilliseconds
        {
            get
            {
                return m_MailThreadIntervalMilliseconds;
            }
            set
            {
                if (m_MailThreadIntervalMilliseconds != value)
                {
                    m_MailThreadIntervalMilliseconds = value;
                    m_UpdatedMailThreadIntervalMilliseconds = true;
                }
            }
        }
        private bool m_UpdatedMailThreadIntervalMilliseconds;


        private const string c_UseStatistics = "UseStatistics";
        /// <summary>
        /// Fallback false, so the statistics settings below are loaded whatever this flag holds;
        /// doLoad reads them unconditionally.
        /// </summary>
        private bool m_UseStatistics;
        /// <summary>
        /// 統計値抽出を行うかどうかの設定。<br/>
        /// 統計値抽出を行う場合True、行わない場合はFalseを設定します。<br/>
        /// 取得対象のINI項目名は "UseStatistics" です。<br/>
        /// </summary>
        public bool UseStatistics
        {
            get
            {
                return m_UseStatistics;
            }
            set
            {
                if (m_UseStatistics != value)
                {
                    m_UseStatistics = value;
                    m_UpdatedUseStatistics = true;
                }
            }
        }
        private bool m_UpdatedUseStatistics;


        private const string c_StatisticsPollingIntervalMilliSeconds = "StatisticsPollingIntervalMilliSeconds";
        /// <summary>
        /// Milliseconds. The fallback is 1000, the same as the mail and WebHook polling intervals.
        /// </summary>
        private int m_StatisticsPollingIntervalMilliSeconds;
        /// <summary>
        /// 統計値抽出スレッドの定期起動間隔(単位:ミリ秒)取得/設定<br/>
        /// 短い間隔にするとCPUの負担が大きくなるので注意すること。<br/>
        /// 取得対象のINI項目名は "StatisticsPollingIntervalMilliSeconds" です。<br/>
        /// </summary>
        public int StatisticsPollingIntervalMilliSeconds
        {
            get
            {
                return m_StatisticsPollingIntervalMilliSeconds;
            }
            set
            {
                if (m_StatisticsPollingIntervalMilliSeconds != value)
                {
                    m_StatisticsPollingIntervalMilliSeconds = value;
                    m_UpdatedStatisticsPollingIntervalMilliSeconds = true;
                }
            }
        }
        private bool m_UpdatedStatisticsPollingIntervalMilliSeconds;


        private const string c_StatisticsPollingIntervalSeconds_Error = "StatisticsPollingIntervalSeconds_Error";
        /// <summary>
        /// Seconds. The fallback is 300, five minutes, five times the 60-second error interval of
        /// the mail group.
        /// </summary>
        private int m_StatisticsPollingIntervalSeconds_Error;
        /// <summary>
        /// エラー発生時の統計値抽出スレッドの定期起動間隔(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsPollingIntervalSeconds_Error" です。<br/>
        /// </summary>
        public int StatisticsPollingIntervalSeconds_Error
        {
            get
            {
                return m_StatisticsPollingIntervalSeconds_Error;
            }
            set
            {
                if (m_StatisticsPollingIntervalSeconds_Error != value)
                {
                    m_StatisticsPollingIntervalSeconds_Error = value;
                    m_UpdatedStatisticsPollingIntervalSeconds_Error = true;
                }
            }
        }
        private bool m_UpdatedStatisticsPollingIntervalSeconds_Error;


        private const string c_StatisticsPollingIntervalSeconds_Retry = "StatisticsPollingIntervalSeconds_Retry";
        /// <summary>
        /// Seconds. The fallback is 30, half the mail retry fallback of 60.
        /// </summary>
        private int m_StatisticsPollingIntervalSeconds_Retry;
        /// <summary>
        /// リトライ時の統計値抽出スレッドの定期起動間隔(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsPollingIntervalSeconds_Retry" です。<br/>
        /// </summary>
        public int StatisticsPollingIntervalSeconds_Retry
        {
            get
            {
                return m_StatisticsPollingIntervalSeconds_Retry;
            }
            set
            {
                if (m_StatisticsPollingIntervalSeconds_Retry != value)
                {
                    m_StatisticsPollingIntervalSeconds_Retry = value;
                    m_UpdatedStatisticsPollingIntervalSeconds_Retry = true;
                }
            }
        }
        private bool m_UpdatedStatisticsPollingIntervalSeconds_Retry;


        private const string c_StatisticsDelayCheckIntervalSeconds = "StatisticsDelayCheckIntervalSeconds";
        /// <summary>
        /// Seconds. The fallback is 15.
        /// </summary>
        private int m_StatisticsDelayCheckIntervalSeconds;
        /// <summary>
        /// 統計値抽出の遅延状況を調査する間隔(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsDelayCheckIntervalSeconds" です。<br/>
        /// </summary>
        public int StatisticsDelayCheckIntervalSeconds
        {
            get
            {
                return m_StatisticsDelayCheckIntervalSeconds;
            }
            set
            {
                if (m_StatisticsDelayCheckIntervalSeconds != value)
                {
                    m_StatisticsDelayCheckIntervalSeconds = value;
                    m_UpdatedStatisticsDelayCheckIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedStatisticsDelayCheckIntervalSeconds;


        private const string c_StatisticsDelayCheckIntervalMinutes_Error = "StatisticsDelayCheckIntervalMinutes_Error";
        /// <summary>
        /// Minutes. The fallback is 15, which is 900 seconds.
        /// </summary>
        private int m_StatisticsDelayCheckIntervalMinutes_Error;
        /// <summary>
        /// エラー発生時に統計値抽出の遅延状況を調査する間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsDelayCheckIntervalMinutes_Error" です。<br/>
        /// </summary>
        public int StatisticsDelayCheckIntervalMinutes_Error
        {
            get
            {
                return m_StatisticsDelayCheckIntervalMinutes_Error;
            }
            set
            {
                if (m_StatisticsDelayCheckIntervalMinutes_Error != value)
                {
                    m_StatisticsDelayCheckIntervalMinutes_Error = value;
                    m_UpdatedStatisticsDelayCheckIntervalMinutes_Error = true;
                }
            }
        }
        private bool m_UpdatedStatisticsDelayCheckIntervalMinutes_Error;


        private const string c_StatisticsDelayTimeSeconds = "StatisticsDelayTimeSeconds";
        /// <summary>
        /// Seconds. The fallback is 600, ten minutes, twice the 300 seconds used by the mail and
        /// WebHook delay times.
        /// </summary>
        private int m_StatisticsDelayTimeSeconds;
        /// <summary>
        /// 統計値抽出のディレイタイム(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsDelayTimeSeconds" です。<br/>
        /// </summary>
        public int StatisticsDelayTimeSeconds
        {
            get
            {
                return m_StatisticsDelayTimeSeconds;
            }
            set
            {
                if (m_StatisticsDelayTimeSeconds != value)
                {
                    m_StatisticsDelayTimeSeconds = value;
                    m_UpdatedStatisticsDelayTimeSeconds = true;
                }
            }
        }
        private bool m_UpdatedStatisticsDelayTimeSeconds;


        private const string c_StatisticsStartThreadCount = "StatisticsStartThreadCount";
        /// <summary>
        /// Count. The fallback is 1, against 2 for the mail and WebHook groups.
        /// </summary>
        private int m_StatisticsStartThreadCount;
        /// <summary>
        /// 統計値抽出スレッドの起動スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsStartThreadCount" です。<br/>
        /// </summary>
        public int StatisticsStartThreadCount
        {
            get
            {
                return m_StatisticsStartThreadCount;
            }
            set
            {
                if (m_StatisticsStartThreadCount != value)
                {
                    m_StatisticsStartThreadCount = value;
                    m_UpdatedStatisticsStartThreadCount = true;
                }
            }
        }
        private bool m_UpdatedStatisticsStartThreadCount;


        private const string c_StatisticsIncrementThreadCount = "StatisticsIncrementThreadCount";
        /// <summary>
        /// Count. The fallback is 1.
        /// </summary>
        private int m_StatisticsIncrementThreadCount;
        /// <summary>
        /// 統計値抽出スレッドの増加スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsIncrementThreadCount" です。<br/>
        /// </summary>
        public int StatisticsIncrementThreadCount
        {
            get
            {
                return m_StatisticsIncrementThreadCount;
            }
            set
            {
                if (m_StatisticsIncrementThreadCount != value)
                {
                    m_StatisticsIncrementThreadCount = value;
                    m_UpdatedStatisticsIncrementThreadCount = true;
                }
            }
        }
        private bool m_UpdatedStatisticsIncrementThreadCount;


        private const string c_StatisticsMaximumThreadCount = "StatisticsMaximumThreadCount";
        /// <summary>
        /// Count. The fallback is 10.
        /// </summary>
        private int m_StatisticsMaximumThreadCount;
        /// <summary>
        /// 統計値抽出スレッドの起動スレッド数(最大値)取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsMaximumThreadCount" です。<br/>
        /// </summary>
        public int StatisticsMaximumThreadCount
        {
            get
            {
                return m_StatisticsMaximumThreadCount;
            }
            set
            {
                if (m_StatisticsMaximumThreadCount != value)
                {
                    m_StatisticsMaximumThreadCount = value;
                    m_UpdatedStatisticsMaximumThreadCount = true;
                }
            }
        }
        private bool m_UpdatedStatisticsMaximumThreadCount;


        private const string c_StatisticsQueueMeter = "StatisticsQueueMeter";
        /// <summary>
        /// Fallback 0.
        /// </summary>
        private int m_StatisticsQueueMeter;
        /// <summary>
        /// 統計値抽出スレッドのキューメーター(目安のキューの件数)取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsQueueMeter" です。<br/>
        /// </summary>
        public int StatisticsQueueMeter
        {
            get
            {
                return m_StatisticsQueueMeter;
            }
            set
            {
                if (m_StatisticsQueueMeter != value)
                {
                    m_StatisticsQueueMeter = value;
                    m_UpdatedStatisticsQueueMeter = true;
                }
            }
        }
        private bool m_UpdatedStatisticsQueueMeter;


        private const string c_StatisticsThreadIntervalMilliseconds = "StatisticsThreadIntervalMilliseconds";
        /// <summary>
        /// Milliseconds. The fallback is 1000.
        /// </summary>
        private int m_StatisticsThreadIntervalMilliseconds;
        /// <summary>
        /// 統計値抽出スレッドの個々スレッドの監視間隔(単位:ミリ秒)取得/設定<br/>
        /// 取得対象のINI項目名は "StatisticsThreadIntervalMilliseconds" です。<br/>
        /// </summary>
        public int StatisticsThreadIntervalMilliseconds
        {
            get
            {
                return m_StatisticsThreadIntervalMilliseconds;
            }
            set
            {
                if (m_StatisticsThreadIntervalMilliseconds != value)
                {
                    m_StatisticsThreadIntervalMilliseconds = value;
                    m_UpdatedStatisticsThreadIntervalMilliseconds = true;
                }
            }
        }
        private bool m_UpdatedStatisticsThreadIntervalMilliseconds;


        private const string c_UseDBMonitor = "UseDBMonitor";
        /// <summary>
        /// Fallback false. As with the other Use keys, the group's settings below are loaded and
        /// saved whatever this holds.
        /// </summary>
        private bool m_UseDBMonitor;
        /// <summary>
        /// DBモニターを使用するかどうかの設定。<br/>
        /// 取得対象のINI項目名は "UseDBMonitor" です。<br/>
        /// </summary>
        public bool UseDBMonitor
        {
            get
            {
                return m_UseDBMonitor;
            }
            set
            {
                if (m_UseDBMonitor != value)
                {
                    m_UseDBMonitor = value;
                    m_UpdatedUseDBMonitor = true;
                }
            }
        }
        private bool m_UpdatedUseDBMonitor;


        private const string c_DBMonitorHeartBeatIntervalMinutes = "DBMonitorHeartBeatIntervalMinutes";
        /// <summary>
        /// Minutes. The fallback is 5.
        /// </summary>
        private int m_DBMonitorHeartBeatIntervalMinutes;
        /// <summary>
        /// DBモニターのハートビート間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "DBMonitorHeartBeatIntervalMinutes" です。<br/>
        /// </summary>
        public int DBMonitorHeartBeatIntervalMinutes
        {
            get
            {
                return m_DBMonitorHeartBeatIntervalMinutes;
            }
            set
            {
                if (m_DBMonitorHeartBeatIntervalMinutes != value)
                {
                    m_DBMonitorHeartBeatIntervalMinutes = value;
                    m_UpdatedDBMonitorHeartBeatIntervalMinutes = true;
                }
            }
        }
        private bool m_UpdatedDBMonitorHeartBeatIntervalMinutes;


        private const string c_DBMonitorHeartBeatIntervalMinutes_Error = "DBMonitorHeartBeatIntervalMinutes_Error";
        /// <summary>
        /// Minutes. The fallback is 5, equal to the normal heartbeat interval, so with fallbacks
        /// only there is no difference between the two.
        /// </summary>
        private int m_DBMonitorHeartBeatIntervalMinutes_Error;
        /// <summary>
        /// エラー発生時のDBモニターのハートビート間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "DBMonitorHeartBeatIntervalMinutes_Error" です。<br/>
        /// </summary>
        public int DBMonitorHeartBeatIntervalMinutes_Error
        {
            get
            {
                return m_DBMonitorHeartBeatIntervalMinutes_Error;
            }
            set
            {
                if (m_DBMonitorHeartBeatIntervalMinutes_Error != value)
                {
                    m_DBMonitorHeartBeatIntervalMinutes_Error = value;
                    m_UpdatedDBMonitorHeartBeatIntervalMinutes_Error = true;
                }
            }
        }
        private bool m_UpdatedDBMonitorHeartBeatIntervalMinutes_Error;


        private const string c_DBMonitorHeartBeatStartThreadCount = "DBMonitorHeartBeatStartThreadCount";
        /// <summary>
        /// Count. The fallback is 2.
        /// </summary>
        private int m_DBMonitorHeartBeatStartThreadCount;
        /// <summary>
        /// DBモニターのハートビートスレッドの起動スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "DBMonitorHeartBeatStartThreadCount" です。<br/>
        /// </summary>
        public int DBMonitorHeartBeatStartThreadCount
        {
            get
            {
                return m_DBMonitorHeartBeatStartThreadCount;
            }
            set
            {
                if (m_DBMonitorHeartBeatStartThreadCount != value)
                {
                    m_DBMonitorHeartBeatStartThreadCount = value;
                    m_UpdatedDBMonitorHeartBeatStartThreadCount = true;
                }
            }
        }
        private bool m_UpdatedDBMonitorHeartBeatStartThreadCount;


        private const string c_DBMonitorHeartBeatIncrementThreadCount = "DBMonitorHeartBeatIncrementThreadCount";
        /// <summary>
        /// Count. The fallback is 2, equal to the start count.
        /// </summary>
        private int m_DBMonitorHeartBeatIncrementThreadCount;
        /// <summary>
        /// DBモニターのハートビートスレッドの増加スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "DBMonitorHeartBeatIncrementThreadCount" です。<br/>
        /// </summary>
        public int DBMonitorHeartBeatIncrementThreadCount
        {
            get
            {
                return m_DBMonitorHeartBeatIncrementThreadCount;
            }
            set
            {
                if (m_DBMonitorHeartBeatIncrementThreadCount != value)
                {
                    m_DBMonitorHeartBeatIncrementThreadCount = value;
                    m_UpdatedDBMonitorHeartBeatIncrementThreadCount = true;
                }
            }
        }
        private bool m_UpdatedDBMonitorHeartBeatIncrementThreadCount;


        private const string c_DBMonitorHeartBeatMaximumThreadCount = "DBMonitorHeartBeatMaximumThreadCount";
        /// <summary>
        /// Count. The fallback is 20, the largest maximum thread fallback in this class, shared
        /// with the transport monitor group.
        /// </summary>
        private int m_DBMonitorHeartBeatMaximumThreadCount;
        /// <summary>
        /// DBモニターのハートビートスレッドの起動スレッド数(最大値)取得/設定<br/>
        /// 取得対象のINI項目名は "DBMonitorHeartBeatMaximumThreadCount" です。<br/>
        /// </summary>
        public int DBMonitorHeartBeatMaximumThreadCount
        {
            get
            {
                return m_DBMonitorHeartBeatMaximumThreadCount;
            }
            set
            {
                if (m_DBMonitorHeartBeatMaximumThreadCount != value)
                {
                    m_DBMonitorHeartBeatMaximumThreadCount = value;
                    m_UpdatedDBMonitorHeartBeatMaximumThreadCount = true;
                }
            }
        }
        private bool m_UpdatedDBMonitorHeartBeatMaximumThreadCount;


        private const string c_DBMonitorHeartBeatQueueMeter = "DBMonitorHeartBeatQueueMeter";
        /// <summary>
        /// Fallback 0.
        /// </summary>
        private int m_DBMonitorHeartBeatQueueMeter;
        /// <summary>
        /// DBモニターのハートビートスレッドキューメーター(目安のキューの件数)取得/設定<br/>
        /// 取得対象のINI項目名は "DBMonitorHeartBeatQueueMeter" です。<br/>
        /// </summary>
        public int DBMonitorHeartBeatQueueMeter
        {
            get
            {
                return m_DBMonitorHeartBeatQueueMeter;
            }
            set
            {
                if (m_DBMonitorHeartBeatQueueMeter != value)
                {
                    m_DBMonitorHeartBeatQueueMeter = value;
                    m_UpdatedDBMonitorHeartBeatQueueMeter = true;
                }
            }
        }
        private bool m_UpdatedDBMonitorHeartBeatQueueMeter;


        private const string c_DBMonitorHeartBeatThreadIntervalSeconds = "DBMonitorHeartBeatThreadIntervalSeconds";
        /// <summary>
        /// Seconds, where the mail, statistics and WebHook thread intervals are in milliseconds.
        /// The fallback of 5 seconds is 5000 ms, five times the 1000 ms those groups use.
        /// </summary>
        private int m_DBMonitorHeartBeatThreadIntervalSeconds;
        /// <summary>
        /// DBモニターのハートビートスレッドの監視間隔(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "DBMonitorHeartBeatThreadIntervalSeconds" です。<br/>
        /// </summary>
        public int DBMonitorHeartBeatThreadIntervalSeconds
        {
            get
            {
                return m_DBMonitorHeartBeatThreadIntervalSeconds;
            }
            set
            {
                if (m_DBMonitorHeartBeatThreadIntervalSeconds != value)
                {
                    m_DBMonitorHeartBeatThreadIntervalSeconds = value;
                    m_UpdatedDBMonitorHeartBeatThreadIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedDBMonitorHeartBeatThreadIntervalSeconds;


        private const string c_DBMonitorDBCleanIntervalMinutes = "DBMonitorDBCleanIntervalMinutes";
        /// <summary>
        /// Minutes. The fallback is 1440, which is 24 hours.
        /// </summary>
        private int m_DBMonitorDBCleanIntervalMinutes;
        /// <summary>
        /// DBモニターのクリーン間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "DBMonitorDBCleanIntervalMinutes" です。<br/>
        /// </summary>
        public int DBMonitorDBCleanIntervalMinutes
        {
            get
            {
                return m_DBMonitorDBCleanIntervalMinutes;
            }
            set
            {
                if (m_DBMonitorDBCleanIntervalMinutes != value)
                {
                    m_DBMonitorDBCleanIntervalMinutes = value;
                    m_UpdatedDBMonitorDBCleanIntervalMinutes = true;
                }
            }
        }
        private bool m_UpdatedDBMonitorDBCleanIntervalMinutes;


        private const string c_DBMonitorDBCleanIntervalMinutes_Error = "DBMonitorDBCleanIntervalMinutes_Error";
        /// <summary>
        /// Minutes. The fallback is 60, one hour, a twenty-fourth of the 1440-minute normal
        /// interval.
        /// </summary>
        private int m_DBMonitorDBCleanIntervalMinutes_Error;
        /// <summary>
        /// エラー発生時のDBモニターのクリーン間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "DBMonitorDBCleanIntervalMinutes_Error" です。<br/>
        /// </summary>
        public int DBMonitorDBCleanIntervalMinutes_Error
        {
            get
            {
                return m_DBMonitorDBCleanIntervalMinutes_Error;
            }
            set
            {
                if (m_DBMonitorDBCleanIntervalMinutes_Error != value)
                {
                    m_DBMonitorDBCleanIntervalMinutes_Error = value;
                    m_UpdatedDBMonitorDBCleanIntervalMinutes_Error = true;
                }
            }
        }
        private bool m_UpdatedDBMonitorDBCleanIntervalMinutes_Error;


        private const string c_DBMonitorDBCleanCommandTimeoutSeconds = "DBMonitorDBCleanCommandTimeoutSeconds";
        /// <summary>
        /// Seconds. The fallback is 60.
        /// </summary>
        private int m_DBMonitorDBCleanCommandTimeoutSeconds;
        /// <summary>
        /// DBモニターのクリーンコマンドのタイムアウト(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "DBMonitorDBCleanCommandTimeoutSeconds" です。<br/>
        /// </summary>
        public int DBMonitorDBCleanCommandTimeoutSeconds
        {
            get
            {
                return m_DBMonitorDBCleanCommandTimeoutSeconds;
            }
            set
            {
                if (m_DBMonitorDBCleanCommandTimeoutSeconds != value)
                {
                    m_DBMonitorDBCleanCommandTimeoutSeconds = value;
                    m_UpdatedDBMonitorDBCleanCommandTimeoutSeconds = true;
                }
            }
        }
        private bool m_UpdatedDBMonitorDBCleanCommandTimeoutSeconds;

        private const string c_UsePhoneCall = "UsePhoneCall";
        /// <summary>
        /// Fallback false.
        /// </summary>
        private bool m_UsePhoneCall;
        /// <summary>
        /// 電話機能を使用するかどうかの設定。<br/>
        /// 取得対象のINI項目名は "UsePhoneCall" です。<br/>
        /// </summary>
        public bool UsePhoneCall
        {
            get
            {
                return m_UsePhoneCall;
            }
            set
            {
                if (m_UsePhoneCall != value)
                {
                    m_UsePhoneCall = value;
                    m_UpdatedUsePhoneCall = true;
                }
            }
        }
        private bool m_UpdatedUsePhoneCall;


        private const string c_PhoneMasterRefreshIntervalSeconds = "PhoneMasterRefreshIntervalSeconds";
        /// <summary>
        /// Seconds. The fallback is 900, fifteen minutes.
        /// </summary>
        private int m_PhoneMasterRefreshIntervalSeconds;
        /// <summary>
        /// 電話のマスタ情報を再取得する間隔(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "PhoneMasterRefreshIntervalSeconds" です。<br/>
        /// </summary>
        public int PhoneMasterRefreshIntervalSeconds
        {
            get
            {
                return m_PhoneMasterRefreshIntervalSeconds;
            }
            set
            {
                if (m_PhoneMasterRefreshIntervalSeconds != value)
                {
                    m_PhoneMasterRefreshIntervalSeconds = value;
                    m_UpdatedPhoneMasterRefreshIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedPhoneMasterRefreshIntervalSeconds;


        private const string c_PhoneMonitorIntervalSeconds = "PhoneMonitorIntervalSeconds";
        /// <summary>
        /// Seconds. The fallback is 60.
        /// </summary>
        private int m_PhoneMonitorIntervalSeconds;
        /// <summary>
        /// 電話の監視間隔(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "PhoneMonitorIntervalSeconds" です。<br/>
        /// </summary>
        public int PhoneMonitorIntervalSeconds
        {
            get
            {
                return m_PhoneMonitorIntervalSeconds;
            }
            set
            {
                if (m_PhoneMonitorIntervalSeconds != value)
                {
                    m_PhoneMonitorIntervalSeconds = value;
                    m_UpdatedPhoneMonitorIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedPhoneMonitorIntervalSeconds;


        private const string c_PhoneStatusCheckIntervalSeconds = "PhoneStatusCheckIntervalSeconds";
        /// <summary>
        /// Seconds. The fallback is 10.
        /// </summary>
        private int m_PhoneStatusCheckIntervalSeconds;
        /// <summary>
        /// 電話のステータスを確認する間隔(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "PhoneStatusCheckIntervalSeconds" です。<br/>
        /// </summary>
        public int PhoneStatusCheckIntervalSeconds
        {
            get
            {
                return m_PhoneStatusCheckIntervalSeconds;
            }
            set
            {
                if (m_PhoneStatusCheckIntervalSeconds != value)
                {
                    m_PhoneStatusCheckIntervalSeconds = value;
                    m_UpdatedPhoneStatusCheckIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedPhoneStatusCheckIntervalSeconds;


        private const string c_PhoneDelayIntervalSeconds = "PhoneDelayIntervalSeconds";
        /// <summary>
        /// Seconds. The fallback is 300, five minutes.
        /// </summary>
        private int m_PhoneDelayIntervalSeconds;
        /// <summary>
        /// 電話の遅延状況を調査する間隔(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "PhoneDelayIntervalSeconds" です。<br/>
        /// </summary>
        public int PhoneDelayIntervalSeconds
        {
            get
            {
                return m_PhoneDelayIntervalSeconds;
            }
            set
            {
                if (m_PhoneDelayIntervalSeconds != value)
                {
                    m_PhoneDelayIntervalSeconds = value;
                    m_UpdatedPhoneDelayIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedPhoneDelayIntervalSeconds;


        private const string c_PhoneDelayTimeSeconds = "PhoneDelayTimeSeconds";
        /// <summary>
        /// Seconds. The fallback is 120, two minutes.
        /// </summary>
        private int m_PhoneDelayTimeSeconds;
        /// <summary>
        /// 電話のディレイタイム(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "PhoneDelayTimeSeconds" です。<br/>
        /// </summary>
        public int PhoneDelayTimeSeconds
        {
            get
            {
                return m_PhoneDelayTimeSeconds;
            }
            set
            {
                if (m_PhoneDelayTimeSeconds != value)
                {
                    m_PhoneDelayTimeSeconds = value;
                    m_UpdatedPhoneDelayTimeSeconds = true;
                }
            }
        }
        private bool m_UpdatedPhoneDelayTimeSeconds;


        private const string c_PhoneDelayTimeSeconds_Instance = "PhoneDelayTimeSeconds_Instance";
        /// <summary>
        /// Seconds. The fallback is 300, two and a half times the 120-second PhoneDelayTimeSeconds
        /// fallback.
        /// </summary>
        private int m_PhoneDelayTimeSeconds_Instance;
        /// <summary>
        /// 処理中の電話のディレイタイム(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "PhoneDelayTimeSeconds_Instance" です。<br/>
        /// </summary>
        public int PhoneDelayTimeSeconds_Instance
        {
            get
            {
                return m_PhoneDelayTimeSeconds_Instance;
            }
            set
            {
                if (m_PhoneDelayTimeSeconds_Instance != value)
                {
                    m_PhoneDelayTimeSeconds_Instance = value;
                    m_UpdatedPhoneDelayTimeSeconds_Instance = true;
                }
            }
        }
        private bool m_UpdatedPhoneDelayTimeSeconds_Instance;


        private const string c_PhoneWorkerThreadCount = "PhoneWorkerThreadCount";
        /// <summary>
        /// Count. The fallback is 2. Unlike the other thread groups, the phone group has no
        /// increment or queue meter key in this class.
        /// </summary>
        private int m_PhoneWorkerThreadCount;
        /// <summary>
        /// 電話のワーカースレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "PhoneWorkerThreadCount" です。<br/>
        /// </summary>
        public int PhoneWorkerThreadCount
        {
            get
            {
                return m_PhoneWorkerThreadCount;
            }
            set
            {
                if (m_PhoneWorkerThreadCount != value)
                {
                    m_PhoneWorkerThreadCount = value;
                    m_UpdatedPhoneWorkerThreadCount = true;
                }
            }
        }
        private bool m_UpdatedPhoneWorkerThreadCount;


        private const string c_PhoneWorkerThreadMaximumCount = "PhoneWorkerThreadMaximumCount";
        /// <summary>
        /// Count. The fallback is 10, five times the worker count fallback.
        /// </summary>
        private int m_PhoneWorkerThreadMaximumCount;
        /// <summary>
        /// 電話のワーカースレッド数(最大値)取得/設定<br/>
        /// 取得対象のINI項目名は "PhoneWorkerThreadMaximumCount" です。<br/>
        /// </summary>
        public int PhoneWorkerThreadMaximumCount
        {
            get
            {
                return m_PhoneWorkerThreadMaximumCount;
            }
            set
            {
                if (m_PhoneWorkerThreadMaximumCount != value)
                {
                    m_PhoneWorkerThreadMaximumCount = value;
                    m_UpdatedPhoneWorkerThreadMaximumCount = true;
                }
            }
        }
        private bool m_UpdatedPhoneWorkerThreadMaximumCount;


        private const string c_PhoneWorkerThreadIntervalMilliseconds = "PhoneWorkerThreadIntervalMilliseconds";
        /// <summary>
        /// Milliseconds. The fallback is 500, half the 1000 ms used by the mail, statistics and
        /// WebHook thread intervals.
        /// </summary>
        private int m_PhoneWorkerThreadIntervalMilliseconds;
        /// <summary>
        /// 電話のワーカースレッドの監視間隔(単位:ミリ秒)取得/設定<br/>
        /// 取得対象のINI項目名は "PhoneWorkerThreadIntervalMilliseconds" です。<br/>
        /// </summary>
        public int PhoneWorkerThreadIntervalMilliseconds
        {
            get
            {
                return m_PhoneWorkerThreadIntervalMilliseconds;
            }
            set
            {
                if (m_PhoneWorkerThreadIntervalMilliseconds != value)
                {
                    m_PhoneWorkerThreadIntervalMilliseconds = value;
                    m_UpdatedPhoneWorkerThreadIntervalMilliseconds = true;
                }
            }
        }
        private bool m_UpdatedPhoneWorkerThreadIntervalMilliseconds;


        private const string c_UseTransportMonitor = "UseTransportMonitor";
        /// <summary>
        /// Fallback false.
        /// </summary>
        private bool m_UseTransportMonitor;
        /// <summary>
        /// 添付ファイルの送信モニターを使用するかどうかの設定。<br/>
        /// 取得対象のINI項目名は "UseTransportMonitor" です。<br/>
        /// </summary>
        public bool UseTransportMonitor
        {
            get
            {
                return m_UseTransportMonitor;
            }
            set
            {
                if (m_UseTransportMonitor != value)
                {
                    m_UseTransportMonitor = value;
                    m_UpdatedUseTransportMonitor = true;
                }
            }
        }
        private bool m_UpdatedUseTransportMonitor;


        private const string c_TransportMonitorIntervalMinutes = "TransportMonitorIntervalMinutes";
        /// <summary>
        /// Minutes. The fallback is 5. The fallbacks of this group (5, 5, 2, 2, 20, 0 and 5) match
        /// those of the DB monitor heartbeat group one for one.
        /// </summary>
        private int m_TransportMonitorIntervalMinutes;
        /// <summary>
        /// 添付ファイルの送信モニターの動作間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportMonitorIntervalMinutes" です。<br/>
        /// </summary>
        public int TransportMonitorIntervalMinutes
        {
            get
            {
                return m_TransportMonitorIntervalMinutes;
            }
            set
            {
                if (m_TransportMonitorIntervalMinutes != value)
                {
                    m_TransportMonitorIntervalMinutes = value;
                    m_UpdatedTransportMonitorIntervalMinutes = true;
                }
            }
        }
        private bool m_UpdatedTransportMonitorIntervalMinutes;


        private const string c_TransportMonitorIntervalMinutes_Error = "TransportMonitorIntervalMinutes_Error";
        /// <summary>
        /// Minutes. The fallback is 5, equal to the normal interval.
        /// </summary>
        private int m_TransportMonitorIntervalMinutes_Error;
        /// <summary>
        /// エラー発生時の添付ファイルの送信モニターの動作間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportMonitorIntervalMinutes_Error" です。<br/>
        /// </summary>
        public int TransportMonitorIntervalMinutes_Error
        {
            get
            {
                return m_TransportMonitorIntervalMinutes_Error;
            }
            set
            {
                if (m_TransportMonitorIntervalMinutes_Error != value)
                {
                    m_TransportMonitorIntervalMinutes_Error = value;
                    m_UpdatedTransportMonitorIntervalMinutes_Error = true;
                }
            }
        }
        private bool m_UpdatedTransportMonitorIntervalMinutes_Error;


        private const string c_TransportMonitorStartThreadCount = "TransportMonitorStartThreadCount";
        /// <summary>
        /// Count. The fallback is 2.
        /// </summary>
        private int m_TransportMonitorStartThreadCount;
        /// <summary>
        /// 添付ファイルの送信モニタースレッドの起動スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "TransportMonitorStartThreadCount" です。<br/>
        /// </summary>
        public int TransportMonitorStartThreadCount
        {
            get
            {
                return m_TransportMonitorStartThreadCount;
            }
            set
            {
                if (m_TransportMonitorStartThreadCount != value)
                {
                    m_TransportMonitorStartThreadCount = value;
                    m_UpdatedTransportMonitorStartThreadCount = true;
                }
            }
        }
        private bool m_UpdatedTransportMonitorStartThreadCount;


        private const string c_TransportMonitorIncrementThreadCount = "TransportMonitorIncrementThreadCount";
        /// <summary>
        /// Count. The fallback is 2.
        /// </summary>
        private int m_TransportMonitorIncrementThreadCount;
        /// <summary>
        /// 添付ファイルの送信モニタースレッドの増加スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "TransportMonitorIncrementThreadCount" です。<br/>
        /// </summary>
        public int TransportMonitorIncrementThreadCount
        {
            get
            {
                return m_TransportMonitorIncrementThreadCount;
            }
            set
            {
                if (m_TransportMonitorIncrementThreadCount != value)
                {
                    m_TransportMonitorIncrementThreadCount = value;
                    m_UpdatedTransportMonitorIncrementThreadCount = true;
                }
            }
        }
        private bool m_UpdatedTransportMonitorIncrementThreadCount;


        private const string c_TransportMonitorMaximumThreadCount = "TransportMonitorMaximumThreadCount";
        /// <summary>
        /// Count. The fallback is 20.
        /// </summary>
        private int m_TransportMonitorMaximumThreadCount;
        /// <summary>
        /// 添付ファイルの送信モニタースレッドの起動スレッド数(最大値)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportMonitorMaximumThreadCount" です。<br/>
        /// </summary>
        public int TransportMonitorMaximumThreadCount
        {
            get
            {
                return m_TransportMonitorMaximumThreadCount;
            }
            set
            {
                if (m_TransportMonitorMaximumThreadCount != value)
                {
                    m_TransportMonitorMaximumThreadCount = value;
                    m_UpdatedTransportMonitorMaximumThreadCount = true;
                }
            }
        }
        private bool m_UpdatedTransportMonitorMaximumThreadCount;


        private const string c_TransportMonitorQueueMeter = "TransportMonitorQueueMeter";
        /// <summary>
        /// Fallback 0.
        /// </summary>
        private int m_TransportMonitorQueueMeter;
        /// <summary>
        /// 添付ファイルの送信モニタースレッドのキューメーター(目安のキューの件数)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportMonitorQueueMeter" です。<br/>
        /// </summary>
        public int TransportMonitorQueueMeter
        {
            get
            {
                return m_TransportMonitorQueueMeter;
            }
            set
            {
                if (m_TransportMonitorQueueMeter != value)
                {
                    m_TransportMonitorQueueMeter = value;
                    m_UpdatedTransportMonitorQueueMeter = true;
                }
            }
        }
        private bool m_UpdatedTransportMonitorQueueMeter;


        private const string c_TransportMonitorThreadIntervalSeconds = "TransportMonitorThreadIntervalSeconds";
        /// <summary>
        /// Seconds. The fallback is 5.
        /// </summary>
        private int m_TransportMonitorThreadIntervalSeconds;
        /// <summary>
        /// 添付ファイルの送信モニタースレッドの監視間隔(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportMonitorThreadIntervalSeconds" です。<br/>
        /// </summary>
        public int TransportMonitorThreadIntervalSeconds
        {
            get
            {
                return m_TransportMonitorThreadIntervalSeconds;
            }
            set
            {
                if (m_TransportMonitorThreadIntervalSeconds != value)
                {
                    m_TransportMonitorThreadIntervalSeconds = value;
                    m_UpdatedTransportMonitorThreadIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedTransportMonitorThreadIntervalSeconds;


        private const string c_UseTransportRemove = "UseTransportRemove";
        /// <summary>
        /// Fallback false.
        /// </summary>
        private bool m_UseTransportRemove;
        /// <summary>
        /// 添付ファイルS3バケット削除を使用するかどうかの設定。<br/>
        /// 取得対象のINI項目名は "UseTransportRemove" です。<br/>
        /// </summary>
        public bool UseTransportRemove
        {
            get
            {
                return m_UseTransportRemove;
            }
            set
            {
                if (m_UseTransportRemove != value)
                {
                    m_UseTransportRemove = value;
                    m_UpdatedUseTransportRemove = true;
                }
            }
        }
        private bool m_UpdatedUseTransportRemove;


        private const string c_TransportRemoveIntervalMinutes = "TransportRemoveIntervalMinutes";
        /// <summary>
        /// Minutes. The fallback is 5.
        /// </summary>
        private int m_TransportRemoveIntervalMinutes;
        /// <summary>
        /// 添付ファイルS3バケット削除の動作間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportRemoveIntervalMinutes" です。<br/>
        /// </summary>
        public int TransportRemoveIntervalMinutes
        {
            get
            {
                return m_TransportRemoveIntervalMinutes;
            }
            set
            {
                if (m_TransportRemoveIntervalMinutes != value)
                {
                    m_TransportRemoveIntervalMinutes = value;
                    m_UpdatedTransportRemoveIntervalMinutes = true;
                }
            }
        }
        private bool m_UpdatedTransportRemoveIntervalMinutes;


        private const string c_TransportRemoveIntervalMinutes_Error = "TransportRemoveIntervalMinutes_Error";
        /// <summary>
        /// Minutes. The fallback is 5.
        /// </summary>
        private int m_TransportRemoveIntervalMinutes_Error;
        /// <summary>
        /// エラー発生時の添付ファイルS3バケット削除の動作間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportRemoveIntervalMinutes_Error" です。<br/>
        /// </summary>
        public int TransportRemoveIntervalMinutes_Error
        {
            get
            {
                return m_TransportRemoveIntervalMinutes_Error;
            }
            set
            {
                if (m_TransportRemoveIntervalMinutes_Error != value)
                {
                    m_TransportRemoveIntervalMinutes_Error = value;
                    m_UpdatedTransportRemoveIntervalMinutes_Error = true;
                }
            }
        }
        private bool m_UpdatedTransportRemoveIntervalMinutes_Error;


        private const string c_TransportRemoveIntervalMinutes_Error_Owner = "TransportRemoveIntervalMinutes_Error_Owner";
        /// <summary>
        /// Minutes. The fallback is 60, one hour, twelve times the 5-minute error interval above.
        /// </summary>
        private int m_TransportRemoveIntervalMinutes_Error_Owner;
        /// <summary>
        /// エラー発生時の添付ファイルS3バケット削除の引き受け間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportRemoveIntervalMinutes_Error_Owner" です。<br/>
        /// </summary>
        public int TransportRemoveIntervalMinutes_Error_Owner
        {
            get
            {
                return m_TransportRemoveIntervalMinutes_Error_Owner;
            }
            set
            {
                if (m_TransportRemoveIntervalMinutes_Error_Owner != value)
                {
                    m_TransportRemoveIntervalMinutes_Error_Owner = value;
                    m_UpdatedTransportRemoveIntervalMinutes_Error_Owner = true;
                }
            }
        }
        private bool m_UpdatedTransportRemoveIntervalMinutes_Error_Owner;


        private const string c_TransportRemoveStartThreadCount = "TransportRemoveStartThreadCount";
        /// <summary>
        /// Count. The fallback is 1.
        /// </summary>
        private int m_TransportRemoveStartThreadCount;
        /// <summary>
        /// 添付ファイルS3バケット削除スレッドの起動スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "TransportRemoveStartThreadCount" です。<br/>
        /// </summary>
        public int TransportRemoveStartThreadCount
        {
            get
            {
                return m_TransportRemoveStartThreadCount;
            }
            set
            {
                if (m_TransportRemoveStartThreadCount != value)
                {
                    m_TransportRemoveStartThreadCount = value;
                    m_UpdatedTransportRemoveStartThreadCount = true;
                }
            }
        }
        private bool m_UpdatedTransportRemoveStartThreadCount;


        private const string c_TransportRemoveIncrementThreadCount = "TransportRemoveIncrementThreadCount";
        /// <summary>
        /// Count. The fallback is 1.
        /// </summary>
        private int m_TransportRemoveIncrementThreadCount;
        /// <summary>
        /// 添付ファイルS3バケット削除スレッドの増加スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "TransportRemoveIncrementThreadCount" です。<br/>
        /// </summary>
        public int TransportRemoveIncrementThreadCount
        {
            get
            {
                return m_TransportRemoveIncrementThreadCount;
            }
            set
            {
                if (m_TransportRemoveIncrementThreadCount != value)
                {
                    m_TransportRemoveIncrementThreadCount = value;
                    m_UpdatedTransportRemoveIncrementThreadCount = true;
                }
            }
        }
        private bool m_UpdatedTransportRemoveIncrementThreadCount;


        private const string c_TransportRemoveMaximumThreadCount = "TransportRemoveMaximumThreadCount";
        /// <summary>
        /// Count. The fallback is 5, a quarter of the transport monitor maximum of 20.
        /// </summary>
        private int m_TransportRemoveMaximumThreadCount;
        /// <summary>
        /// 添付ファイルS3バケット削除スレッドの起動スレッド数(最大値)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportRemoveMaximumThreadCount" です。<br/>
        /// </summary>
        public int TransportRemoveMaximumThreadCount
        {
            get
            {
                return m_TransportRemoveMaximumThreadCount;
            }
            set
            {
                if (m_TransportRemoveMaximumThreadCount != value)
                {
                    m_TransportRemoveMaximumThreadCount = value;
                    m_UpdatedTransportRemoveMaximumThreadCount = true;
                }
            }
        }
        private bool m_UpdatedTransportRemoveMaximumThreadCount;


        private const string c_TransportRemoveQueueMeter = "TransportRemoveQueueMeter";
        /// <summary>
        /// Fallback 0.
        /// </summary>
        private int m_TransportRemoveQueueMeter;
        /// <summary>
        /// 添付ファイルS3バケット削除スレッドのキューメーター(目安のキューの件数)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportRemoveQueueMeter" です。<br/>
        /// </summary>
        public int TransportRemoveQueueMeter
        {
            get
            {
                return m_TransportRemoveQueueMeter;
            }
            set
            {
                if (m_TransportRemoveQueueMeter != value)
                {
                    m_TransportRemoveQueueMeter = value;
                    m_UpdatedTransportRemoveQueueMeter = true;
                }
            }
        }
        private bool m_UpdatedTransportRemoveQueueMeter;


        private const string c_TransportRemoveThreadIntervalSeconds = "TransportRemoveThreadIntervalSeconds";
        /// <summary>
        /// Seconds. The fallback is 5.
        /// </summary>
        private int m_TransportRemoveThreadIntervalSeconds;
        /// <summary>
        /// 添付ファイルS3バケット削除スレッドの監視間隔(秒)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportRemoveThreadIntervalSeconds" です。<br/>
        /// </summary>
        public int TransportRemoveThreadIntervalSeconds
        {
            get
            {
                return m_TransportRemoveThreadIntervalSeconds;
            }
            set
            {
                if (m_TransportRemoveThreadIntervalSeconds != value)
                {
                    m_TransportRemoveThreadIntervalSeconds = value;
                    m_UpdatedTransportRemoveThreadIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedTransportRemoveThreadIntervalSeconds;


        private const string c_TransportRemoveS3HttpTimeoutMilliseconds = "TransportRemoveS3HttpTimeoutMilliseconds";
        /// <summary>
        /// Milliseconds. The fallback is 60000, which is 60 seconds; SlackTimeoutMilliseconds has
        /// the same fallback.
        /// </summary>
        private int m_TransportRemoveS3HttpTimeoutMilliseconds;
        /// <summary>
        /// 添付ファイルS3バケット削除のS3へのHTTPタイムアウト時間(単位:ミリ秒)取得/設定<br/>
        /// 取得対象のINI項目名は "TransportRemoveS3HttpTimeoutMilliseconds" です。<br/>
        /// </summary>
        public int TransportRemoveS3HttpTimeoutMilliseconds
        {
            get
            {
                return m_TransportRemoveS3HttpTimeoutMilliseconds;
            }
            set
            {
                if (m_TransportRemoveS3HttpTimeoutMilliseconds != value)
                {
                    m_TransportRemoveS3HttpTimeoutMilliseconds = value;
                    m_UpdatedTransportRemoveS3HttpTimeoutMilliseconds = true;
                }
            }
        }
        private bool m_UpdatedTransportRemoveS3HttpTimeoutMilliseconds;


        private const string c_UseTroubleCommand = "UseTroubleCommand";
        /// <summary>
        /// Fallback false.
        /// </summary>
        private bool m_UseTroubleCommand;
        /// <summary>
        /// 異常発生時にコマンドを起動するかどうかの設定。<br/>
        /// 取得対象のINI項目名は "UseTroubleCommand" です。<br/>
        /// </summary>
        public bool UseTroubleCommand
        {
            get
            {
                return m_UseTroubleCommand;
            }
            set
            {
                if (m_UseTroubleCommand != value)
                {
                    m_UseTroubleCommand = value;
                    m_UpdatedUseTroubleCommand = true;
                }
            }
        }
        private bool m_UpdatedUseTroubleCommand;


        private const string c_TroubleCommandPath = "TroubleCommandPath";
        /// <summary>
        /// Fallback string.Empty. Stored and written as given, with no checking of the path here.
        /// </summary>
        private string m_TroubleCommandPath;
        /// <summary>
        /// 異常発生時に起動するコマンドのパス取得/設定<br/>
        /// 取得対象のINI項目名は "TroubleCommandPath" です。<br/>
        /// </summary>
        public string TroubleCommandPath
        {
            get
            {
                return m_TroubleCommandPath;
            }
            set
            {
                if (m_TroubleCommandPath != value)
                {
                    m_TroubleCommandPath = value;
                    m_UpdatedTroubleCommandPath = true;
                }
            }
        }
        private bool m_UpdatedTroubleCommandPath;


        private const string c_UseTroubleMail = "UseTroubleMail";
        /// <summary>
        /// Fallback false.
        /// </summary>
        private bool m_UseTroubleMail;
        /// <summary>
        /// 異常発生速報メール送信の設定。<br/>
        /// 異常発生時にメールで送信する場合True。<br/>
        /// 取得対象のINI項目名は "UseTroubleMail" です。<br/>
        /// </summary>
        public bool UseTroubleMail
        {
            get
            {
                return m_UseTroubleMail;
            }
            set
            {
                if (m_UseTroubleMail != value)
                {
                    m_UseTroubleMail = value;
                    m_UpdatedUseTroubleMail = true;
                }
            }
        }
        private bool m_UpdatedUseTroubleMail;


        private const string c_TroubleMailFQDN = "TroubleMailFQDN";
        /// <summary>
        /// Fallback string.Empty, like SMTPFQDN, but a separate key with its own flag.
        /// </summary>
        private string m_TroubleMailFQDN;
        /// <summary>
        /// 異常発生速報メールのSMTPのFQDN取得/設定<br/>
        /// 取得対象のINI項目名は "TroubleMailFQDN" です。<br/>
        /// </summary>
        public string TroubleMailFQDN
        {
            get
            {
                return m_TroubleMailFQDN;
            }
            set
            {
                if (m_TroubleMailFQDN != value)
                {
                    m_TroubleMailFQDN = value;
                    m_UpdatedTroubleMailFQDN = true;
                }
            }
        }
        private bool m_UpdatedTroubleMailFQDN;


        private const string c_TroubleMailPort = "TroubleMailPort";
        /// <summary>
        /// Fallback 25.
        /// </summary>
        private int m_TroubleMailPort;
        /// <summary>
        /// 異常発生速報メールのSMTPのポート番号取得/設定<br/>
        /// 取得対象のINI項目名は "TroubleMailPort" です。<br/>
        /// </summary>
        public int TroubleMailPort
        {
            get
            {
                return m_TroubleMailPort;
            }
            set
            {
                if (m_TroubleMailPort != value)
                {
                    m_TroubleMailPort = value;
                    m_UpdatedTroubleMailPort = true;
                }
            }
        }
        private bool m_UpdatedTroubleMailPort;


        private const string c_TroubleMailTypeNumber = "TroubleMailTypeNumber";
        /// <summary>
        /// Raw number behind TroubleMailSendType; the fallback is 100, the same as SMTPTypeNumber.
        /// </summary>
        private int m_TroubleMailTypeNumber;
        /// <summary>
        /// 異常発生速報メールのSMTPのタイプの番号取得/設定<br/>
        /// 取得対象のINI項目名は "TroubleMailTypeNumber" です。<br/>
        /// </summary>
        public int TroubleMailTypeNumber
        {
            get
            {
                return m_TroubleMailTypeNumber;
            }
            set
            {
                if (m_TroubleMailTypeNumber != value)
                {
                    m_TroubleMailTypeNumber = value;
                    m_UpdatedTroubleMailTypeNumber = true;
                }
            }
        }
        private bool m_UpdatedTroubleMailTypeNumber;

        /// <summary>
        /// 異常発生速報メールのSMTPのタイプ取得/設定<br/>
        /// 取得対象のINI項目名は "TroubleMailTypeNumber" です。<br/>
        /// </summary>
        public SendMail.SendTypeCode TroubleMailSendType
        {
            get
            {
                // Same unchecked cast as SMTPSendType: any stored int comes back as a
                // SendMail.SendTypeCode value.
                return (SendMail.SendTypeCode)TroubleMailTypeNumber;
            }
            set
            {
                // Routed through the TroubleMailTypeNumber setter, so the change test and flag of
                // that property apply.
                TroubleMailTypeNumber = (int)value;
            }
        }


        private const string c_TroubleMailUserName = "TroubleMailUserName";
        /// <summary>
        /// Read before the trouble-mail password in doLoad because the password is decoded with a
        /// CryptoP2 built from this name.
        /// </summary>
        private string m_TroubleMailUserName;
        /// <summary>
        /// 異常発生速報メールのSMTPの認証を使用する場合のユーザ名を設定。<br/>
        /// 使用しない場合は、長さ0の文字列を設定。<br/>
        /// 取得対象のINI項目名は "TroubleMailUserName" です。<br/>
        /// </summary>
        public string TroubleMailUserName
        {
            get
            {
                return m_TroubleMailUserName;
            }
            set
            {
                if (m_TroubleMailUserName != value)
                {
                    m_TroubleMailUserName = value;
                    m_UpdatedTroubleMailUserName = true;
                    // Same coupling as the SMTP pair: a new name forces Save to re-encode and
                    // rewrite the password, so the stored password text is always produced from
                    // the stored name.
                    m_UpdatedTroubleMailUserPassword = true;
                }
            }
        }
        private bool m_UpdatedTroubleMailUserName;


        private const string c_TroubleMailUserPassword = "TroubleMailUserPassword";
        /// <summary>
        /// Holds the decoded text after doLoad; Save encodes it again unless it is empty, and reads
        /// its Length, so it expects a non-null string when flagged.
        /// </summary>
        private string m_TroubleMailUserPassword;
        /// <summary>
        /// 異常発生速報メールのSMTPの認証を使用する場合のパスワードを設定。<br/>
        /// 使用しない場合は、長さ0の文字列を設定。<br/>
        /// 取得対象のINI項目名は "TroubleMailUserPassword" です。<br/>
        /// </summary>
        public string TroubleMailUserPassword
        {
            get
            {
                return m_TroubleMailUserPassword;
            }
            set
            {
                if (m_TroubleMailUserPassword != value)
                {
                    m_TroubleMailUserPassword = value;
                    m_UpdatedTroubleMailUserPassword = true;
                }
            }
        }
        private bool m_UpdatedTroubleMailUserPassword;


        private const string c_TroubleMailTimeoutMilliseconds = "TroubleMailTimeoutMilliseconds";
        /// <summary>
        /// Milliseconds. The fallback is 240000, four minutes.
        /// </summary>
        private int m_TroubleMailTimeoutMilliseconds;
        /// <summary>
        /// 異常発生速報メールのSMTPのタイムアウト時間(単位:ミリ秒)取得/設定<br/>
        /// 取得対象のINI項目名は "TroubleMailTimeoutMilliseconds" です。<br/>
        /// </summary>
        public int TroubleMailTimeoutMilliseconds
        {
            get
            {
                return m_TroubleMailTimeoutMilliseconds;
            }
            set
            {
                if (m_TroubleMailTimeoutMilliseconds != value)
                {
                    m_TroubleMailTimeoutMilliseconds = value;
                    m_UpdatedTroubleMailTimeoutMilliseconds = true;
                }
            }
        }
        private bool m_UpdatedTroubleMailTimeoutMilliseconds;


        private const string c_TroubleMailFrom = "TroubleMailFrom";
        /// <summary>
        /// Fallback string.Empty.
        /// </summary>
        private string m_TroubleMailFrom;
        /// <summary>
        /// 異常発生速報メールのＦｒｏｍアドレスを設定。<br/>
        /// 取得対象のINI項目名は "TroubleMailFrom" です。<br/>
        /// </summary>
        public string TroubleMailFrom
        {
            get
            {
                return m_TroubleMailFrom;
            }
            set
            {
                if (m_TroubleMailFrom != value)
                {
                    m_TroubleMailFrom = value;
                    m_UpdatedTroubleMailFrom = true;
                }
            }
        }
        private bool m_UpdatedTroubleMailFrom;


        private const string c_TroubleMailTos = "TroubleMailTos";
        /// <summary>
        /// Filled from INIFile Params rather than a single-value read, so doLoad passes no fallback
        /// for it.
        /// </summary>
        private string[] m_TroubleMailTos;
        /// <summary>
        /// 異常発生速報メールのＴｏアドレスを設定。<br/>
        /// 取得対象のINI項目名は "TroubleMailTos" です。<br/>
        /// </summary>
        public string[] TroubleMailTos
        {
            get
            {
                return m_TroubleMailTos;
            }
            set
            {
                // No change test here, unlike the scalar setters: every assignment raises the
                // flag, even assigning the array already held. The getter returns the held array
                // itself, so changing its elements in place raises no flag and Save does not write
                // them unless the property is assigned again.
                m_TroubleMailTos = value;
                m_UpdatedTroubleMailTos = true;
            }
        }
        private bool m_UpdatedTroubleMailTos;


        private const string c_TroubleMailCCs = "TroubleMailCCs";
        /// <summary>
        /// Handled like m_TroubleMailTos: read from Params, written back to Params when flagged.
        /// </summary>
        private string[] m_TroubleMailCCs;
        /// <summary>
        /// 異常発生速報メールのＣｃアドレスを設定。<br/>
        /// 取得対象のINI項目名は "TroubleMailCCs" です。<br/>
        /// </summary>
        public string[] TroubleMailCCs
        {
            get
            {
                return m_TroubleMailCCs;
            }
            set
            {
                // Every assignment raises the flag, with no comparison of the arrays.
                m_TroubleMailCCs = value;
                m_UpdatedTroubleMailCCs = true;
            }
        }
        private bool m_UpdatedTroubleMailCCs;


        private const string c_TroubleMailBCCs = "TroubleMailBCCs";
        /// <summary>
        /// Handled like the To and Cc lists.
        /// </summary>
        private string[] m_TroubleMailBCCs;
        /// <summary>
        /// 異常発生速報メールのＢｃｃアドレスを設定。<br/>
        /// 取得対象のINI項目名は "TroubleMailBCCs" です。<br/>
        /// </summary>
        public string[] TroubleMailBCCs
        {
            get
            {
                return m_TroubleMailBCCs;
            }
            set
            {
                // Every assignment raises the flag; in-place edits to the returned array do not.
                m_TroubleMailBCCs = value;
                m_UpdatedTroubleMailBCCs = true;
            }
        }
        private bool m_UpdatedTroubleMailBCCs;


        private const string c_WebHookPollingIntervalMilliSeconds = "WebHookPollingIntervalMilliSeconds";
        /// <summary>
        /// Milliseconds. The fallback is 1000. The fallbacks of the WebHook group (1000, 60, 60,
        /// 15, 15, 300, 2, 1, 10, 0 and 1000) match the mail group one for one.
        /// </summary>
        private int m_WebHookPollingIntervalMilliSeconds;
        /// <summary>
        /// WebHookスレッドの定期起動間隔(単位:ミリ秒)取得/設定<br/>
        /// 短い間隔にするとCPUの負担が大きくなるので注意すること。<br/>
        /// 取得対象のINI項目名は "WebHookPollingIntervalMilliSeconds" です。<br/>
        /// </summary>
        public int WebHookPollingIntervalMilliSeconds
        {
            get
            {
                return m_WebHookPollingIntervalMilliSeconds;
            }
            set
            {
                if (m_WebHookPollingIntervalMilliSeconds != value)
                {
                    m_WebHookPollingIntervalMilliSeconds = value;
                    m_UpdatedWebHookPollingIntervalMilliSeconds = true;
                }
            }
        }
        private bool m_UpdatedWebHookPollingIntervalMilliSeconds;


        private const string c_WebHookPollingIntervalSeconds_Error = "WebHookPollingIntervalSeconds_Error";
        /// <summary>
        /// Seconds. The fallback is 60.
        /// </summary>
        private int m_WebHookPollingIntervalSeconds_Error;
        /// <summary>
        /// エラー発生時のWebHookスレッドの定期起動間隔(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "WebHookPollingIntervalSeconds_Error" です。<br/>
        /// </summary>
        public int WebHookPollingIntervalSeconds_Error
        {
            get
            {
                return m_WebHookPollingIntervalSeconds_Error;
            }
            set
            {
                if (m_WebHookPollingIntervalSeconds_Error != value)
                {
                    m_WebHookPollingIntervalSeconds_Error = value;
                    m_UpdatedWebHookPollingIntervalSeconds_Error = true;
                }
            }
        }
        private bool m_UpdatedWebHookPollingIntervalSeconds_Error;


        private const string c_WebHookPollingIntervalSeconds_Retry = "WebHookPollingIntervalSeconds_Retry";
        /// <summary>
        /// Seconds. The fallback is 60.
        /// </summary>
        private int m_WebHookPollingIntervalSeconds_Retry;
        /// <summary>
        /// リトライ時のWebHookスレッドの定期起動間隔(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "WebHookPollingIntervalSeconds_Retry" です。<br/>
        /// </summary>
        public int WebHookPollingIntervalSeconds_Retry
        {
            get
            {
                return m_WebHookPollingIntervalSeconds_Retry;
            }
            set
            {
                if (m_WebHookPollingIntervalSeconds_Retry != value)
                {
                    m_WebHookPollingIntervalSeconds_Retry = value;
                    m_UpdatedWebHookPollingIntervalSeconds_Retry = true;
                }
            }
        }
        private bool m_UpdatedWebHookPollingIntervalSeconds_Retry;


        private const string c_WebHookDelayCheckIntervalSeconds = "WebHookDelayCheckIntervalSeconds";
        /// <summary>
        /// Seconds. The fallback is 15.
        /// </summary>
        private int m_WebHookDelayCheckIntervalSeconds;
        /// <summary>
        /// WebHookの遅延状況を調査する間隔(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "WebHookDelayCheckIntervalSeconds" です。<br/>
        /// </summary>
        public int WebHookDelayCheckIntervalSeconds
        {
            get
            {
                return m_WebHookDelayCheckIntervalSeconds;
            }
            set
            {
                if (m_WebHookDelayCheckIntervalSeconds != value)
                {
                    m_WebHookDelayCheckIntervalSeconds = value;
                    m_UpdatedWebHookDelayCheckIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedWebHookDelayCheckIntervalSeconds;


        private const string c_WebHookDelayCheckIntervalMinutes_Error = "WebHookDelayCheckIntervalMinutes_Error";
        /// <summary>
        /// Minutes. The fallback is 15, which is 900 seconds.
        /// </summary>
        private int m_WebHookDelayCheckIntervalMinutes_Error;
        /// <summary>
        /// エラー発生時にWebHookの遅延状況を調査する間隔(単位:分)取得/設定<br/>
        /// 取得対象のINI項目名は "WebHookDelayCheckIntervalMinutes_Error" です。<br/>
        /// </summary>
        public int WebHookDelayCheckIntervalMinutes_Error
        {
            get
            {
                return m_WebHookDelayCheckIntervalMinutes_Error;
            }
            set
            {
                if (m_WebHookDelayCheckIntervalMinutes_Error != value)
                {
                    m_WebHookDelayCheckIntervalMinutes_Error = value;
                    m_UpdatedWebHookDelayCheckIntervalMinutes_Error = true;
                }
            }
        }
        private bool m_UpdatedWebHookDelayCheckIntervalMinutes_Error;


        private const string c_WebHookDelayTimeSeconds = "WebHookDelayTimeSeconds";
        /// <summary>
        /// Seconds. The fallback is 300.
        /// </summary>
        private int m_WebHookDelayTimeSeconds;
        /// <summary>
        /// WebHookのディレイタイム(単位:秒)取得/設定<br/>
        /// 取得対象のINI項目名は "WebHookDelayTimeSeconds" です。<br/>
        /// </summary>
        public int WebHookDelayTimeSeconds
        {
            get
            {
                return m_WebHookDelayTimeSeconds;
            }
            set
            {
                if (m_WebHookDelayTimeSeconds != value)
                {
                    m_WebHookDelayTimeSeconds = value;
                    m_UpdatedWebHookDelayTimeSeconds = true;
                }
            }
        }
        private bool m_UpdatedWebHookDelayTimeSeconds;


        private const string c_WebHookStartThreadCount = "WebHookStartThreadCount";
        /// <summary>
        /// Count. The fallback is 2.
        /// </summary>
        private int m_WebHookStartThreadCount;
        /// <summary>
        /// WebHookスレッドの起動スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "WebHookStartThreadCount" です。<br/>
        /// </summary>
        public int WebHookStartThreadCount
        {
            get
            {
                return m_WebHookStartThreadCount;
            }
            set
            {
                if (m_WebHookStartThreadCount != value)
                {
                    m_WebHookStartThreadCount = value;
                    m_UpdatedWebHookStartThreadCount = true;
                }
            }
        }
        private bool m_UpdatedWebHookStartThreadCount;


        private const string c_WebHookIncrementThreadCount = "WebHookIncrementThreadCount";
        /// <summary>
        /// Count. The fallback is 1.
        /// </summary>
        private int m_WebHookIncrementThreadCount;
        /// <summary>
        /// WebHookスレッドの増加スレッド数取得/設定<br/>
        /// 取得対象のINI項目名は "WebHookIncrementThreadCount" です。<br/>
        /// </summary>
        public int WebHookIncrementThreadCount
        {
            get
            {
                return m_WebHookIncrementThreadCount;
            }
            set
            {
                if (m_WebHookIncrementThreadCount != value)
                {
                    m_WebHookIncrementThreadCount = value;
                    m_UpdatedWebHookIncrementThreadCount = true;
                }
            }
        }
        private bool m_UpdatedWebHookIncrementThreadCount;


        private const string c_WebHookMaximumThreadCount = "WebHookMaximumThreadCount";
        /// <summary>
        /// Count. The fallback is 10.
        /// </summary>
        private int m_WebHookMaximumThreadCount;
        /// <summary>
        /// WebHookスレッドの起動スレッド数(最大値)取得/設定<br/>
        /// 取得対象のINI項目名は "WebHookMaximumThreadCount" です。<br/>
        /// </summary>
        public int WebHookMaximumThreadCount
        {
            get
            {
                return m_WebHookMaximumThreadCount;
            }
            set
            {
                if (m_WebHookMaximumThreadCount != value)
                {
                    m_WebHookMaximumThreadCount = value;
                    m_UpdatedWebHookMaximumThreadCount = true;
                }
            }
        }
        private bool m_UpdatedWebHookMaximumThreadCount;


        private const string c_WebHookQueueMeter = "WebHookQueueMeter";
        /// <summary>
        /// Fallback 0.
        /// </summary>
        private int m_WebHookQueueMeter;
        /// <summary>
        /// WebHookスレッドのキューメーター(目安のキューの件数)取得/設定<br/>
        /// 取得対象のINI項目名は "WebHookQueueMeter" です。<br/>
        /// </summary>
        public int WebHookQueueMeter
        {
            get
            {
                return m_WebHookQueueMeter;
            }
            set
            {
                if (m_WebHookQueueMeter != value)
                {
                    m_WebHookQueueMeter = value;
                    m_UpdatedWebHookQueueMeter = true;
                }
            }
        }
        private bool m_UpdatedWebHookQueueMeter;


        private const string c_WebHookThreadIntervalMilliseconds = "WebHookThreadIntervalMilliseconds";
        /// <summary>
        /// Milliseconds. The fallback is 1000.
        /// </summary>
        private int m_WebHookThreadIntervalMilliseconds;
        /// <summary>
        /// WebHookスレッドの個々スレッドの監視間隔(単位:ミリ秒)取得/設定<br/>
        /// 取得対象のINI項目名は "WebHookThreadIntervalMilliseconds" です。<br/>
        /// </summary>
        public int WebHookThreadIntervalMilliseconds
        {
            get
            {
                return m_WebHookThreadIntervalMilliseconds;
            }
            set
            {
                if (m_WebHookThreadIntervalMilliseconds != value)
                {
                    m_WebHookThreadIntervalMilliseconds = value;
                    m_UpdatedWebHookThreadIntervalMilliseconds = true;
                }
            }
        }
        private bool m_UpdatedWebHookThreadIntervalMilliseconds;


        private const string c_SlackTimeoutMilliseconds = "SlackTimeoutMilliseconds";
        /// <summary>
        /// Milliseconds. The fallback is 60000, 60 seconds.
        /// </summary>
        private int m_SlackTimeoutMilliseconds;
        /// <summary>
        /// Slack通知のHTTPタイムアウト(単位:ミリ秒)取得/設定<br/>
        /// 取得対象のINI項目名は "SlackTimeoutMilliseconds" です。<br/>
        /// </summary>
        public int SlackTimeoutMilliseconds
        {
            get
            {
                return m_SlackTimeoutMilliseconds;
            }
            set
            {
                if (m_SlackTimeoutMilliseconds != value)
                {
                    m_SlackTimeoutMilliseconds = value;
                    m_UpdatedSlackTimeoutMilliseconds = true;
                }
            }
        }
        private bool m_UpdatedSlackTimeoutMilliseconds;


        /// <summary>
        /// インスタンス
        /// </summary>
        public static INIConditionSRV INIInstance
        {
            get
            {
                // Fast path: once the instance exists, reads return it without touching the
                // WaitMutex.
                if (s_INIConditionSRV == null)
                {
                    // The WaitMutex is named after the class's full type name with
                    // MutexRangeCode.Process, and the using block disposes it whether construction
                    // succeeds or throws.
                    using (WaitMutex mutex = new WaitMutex(typeof(INIConditionSRV).FullName, WaitMutex.MutexRangeCode.Process))
                    {
                        // Second test after the WaitMutex is obtained, so a caller that saw null
                        // while another was still constructing finds the instance here and does
                        // not build a second one.
                        if (s_INIConditionSRV == null)
                        {
                            // The constructor runs doLoad, so the file is read here, inside the
                            // WaitMutex, on first access. If doLoad throws, the assignment never
                            // happens, the field stays null, and the next access tries again.
                            s_INIConditionSRV = new INIConditionSRV();

                        }
                    }
                }
                // Returns the shared instance; all callers see and edit the same fields and flags.
                return s_INIConditionSRV;
            }
        }


        /// <summary>
        /// [INIConditionSRVクラス]内部で参照している[INIFileクラス]のメソッドを、直に呼び出す必要がある場合に、閲覧するものとする。
        /// </summary>
        public INIFile INIFile
        {
            get
            {
                // Exposes the current INIFile object. A reference kept across Reload points at the
                // previous object, which this class no longer writes to.
                return m_INIFile;
            }
        }


        private INIConditionSRV()
        {
            // The constructor is private and only loads, so INIInstance is the one place in this
            // class that creates an object.
            doLoad();
        }


        /// <summary>
        /// INIファイルを再度設定します
        /// </summary>
        public void Reload()
        {
            // Rereads the file into the fields and lowers the flags, so values set but not yet
            // saved are replaced by what the file holds and will not be written by the next Save.
            doLoad();
        }

        private void doLoad()
        {
            // Opens a new INIFile from INISystem.INIFileFolderPath and c_FileName on each call,
            // which rebinds m_INIFile and with it what the INIFile property returns.
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false);

            {
                // Fields are assigned directly, not through the properties, so loading raises no
                // change flags. The number passed to GetIntSingleValue is the fallback this code
                // offers for the key, here 10.
                m_ServiceStartWaitSeconds_Boot = m_INIFile[c_ServiceStartWaitSeconds_Boot].GetIntSingleValue(10);
                m_ServiceStartWaitSeconds_Quick = m_INIFile[c_ServiceStartWaitSeconds_Quick].GetIntSingleValue(0);

                m_OwnerRefreshIntervalSeconds = m_INIFile[c_OwnerRefreshIntervalSeconds].GetIntSingleValue(300);

                m_RemoveThreadIntervalSeconds = m_INIFile[c_RemoveThreadIntervalSeconds].GetIntSingleValue(60);

                m_BridgeFileIntervalHours = m_INIFile[c_BridgeFileIntervalHours].GetIntSingleValue(24);
                m_BridgeLogFileKeepLimitDays = m_INIFile[c_BridgeLogFileKeepLimitDays].GetIntSingleValue(5);
                m_BridgeTempFileKeepLimitDays = m_INIFile[c_BridgeTempFileKeepLimitDays].GetIntSingleValue(2);
                m_BridgeAccessLogFileKeepLimitDays = m_INIFile[c_BridgeAccessLogFileKeepLimitDays].GetIntSingleValue(90);

                m_MonitorFileIntervalMinutes = m_INIFile[c_MonitorFileIntervalMinutes].GetIntSingleValue(60);
                m_MonitorFileKeepLimitHours = m_INIFile[c_MonitorFileKeepLimitHours].GetIntSingleValue(6);
                m_ExceptionMonitorFileKeepLimitHours = m_INIFile[c_ExceptionMonitorFileKeepLimitHours].GetIntSingleValue(240);

                m_StatisticsRemoveMonitorFileIntervalMinutes = m_INIFile[c_StatisticsRemoveMonitorFileIntervalMinutes].GetIntSingleValue(30);
                m_StatisticsRemoveFileKeepLimitHours = m_INIFile[c_StatisticsRemoveFileKeepLimitHours].GetIntSingleValue(48);

                // A large fallback for a keep limit; any key added to this block needs the same
                // three parts as the others: a read here, a flag lowered in doClearUpdate and a
                // flagged write in Save.
                m_MaximumKeepLimitHours = m_INIFile[c_MaximumKeepLimitHours].GetIntSingleValue(10000);

                // String settings use string.Empty as the fallback; the Length checks on the two
                // passwords further down read the result of such a call directly.
                m_SMTPFQDN = m_INIFile[c_SMTPFQDN].GetStringSingleValue(string.Empty);
                m_SMTPPort = m_INIFile[c_SMTPPort].GetIntSingleValue(25);
                m_SMTPTypeNumber = m_INIFile[c_SMTPTypeNumber].GetIntSingleValue(100);

                // Read before the password because the decode just below builds its CryptoP2 from
                // this name.
                m_SMTPUserName = m_INIFile[c_SMTPUserName].GetStringSingleValue(string.Empty);

                m_SMTPUserPassword = m_INIFile[c_SMTPUserPassword].GetStringSingleValue(string.Empty);

                // Only a non-empty stored value is decoded. Empty stays empty, matching Save,
                // which writes string.Empty for an empty password without calling Encode, so an
                // empty password round-trips unchanged.
                if (0 < m_SMTPUserPassword.Length)
                {
                    CryptoP2 cryptoP2 = new CryptoP2(m_SMTPUserName);
                    // Replaces the stored text with the decoded text, so from here on the field
                    // holds the decoded value and Save must encode it again.
                    m_SMTPUserPassword = cryptoP2.Decode(m_SMTPUserPassword);
                }

                m_SMTPTimeoutMilliseconds = m_INIFile[c_SMTPTimeoutMilliseconds].GetIntSingleValue(240000);

                // Read after the other SMTP keys; no read above depends on it.
                m_UseSMTP = m_INIFile[c_UseSMTP].GetBoolSingleValue(false);


                m_MailPollingIntervalMilliSeconds = m_INIFile[c_MailPollingIntervalMilliSeconds].GetIntSingleValue(1000);
                m_MailPollingIntervalSeconds_Error = m_INIFile[c_MailPollingIntervalSeconds_Error].GetIntSingleValue(60);
                m_MailPollingIntervalSeconds_Retry = m_INIFile[c_MailPollingIntervalSeconds_Retry].GetIntSingleValue(60);

                m_MailDelayCheckIntervalSeconds = m_INIFile[c_MailDelayCheckIntervalSeconds].GetIntSingleValue(15);
                m_MailDelayCheckIntervalMinutes_Error = m_INIFile[c_MailDelayCheckIntervalMinutes_Error].GetIntSingleValue(15);
                m_MailDelayTimeSeconds = m_INIFile[c_MailDelayTimeSeconds].GetIntSingleValue(300);
                m_UseMailLog = m_INIFile[c_UseMailLog].GetBoolSingleValue(true);

                m_MailStartThreadCount = m_INIFile[c_MailStartThreadCount].GetIntSingleValue(2);
                m_MailIncrementThreadCount = m_INIFile[c_MailIncrementThreadCount].GetIntSingleValue(1);
                m_MailMaximumThreadCount = m_INIFile[c_MailMaximumThreadCount].GetIntSingleValue(10);

                m_MailQueueMeter = m_INIFile[c_MailQueueMeter].GetIntSingleValue(0);

                m_MailThreadIntervalMilliseconds = m_INIFile[c_MailThreadIntervalMilliseconds].GetIntSingleValue(1000);

                m_UseStatistics = m_INIFile[c_UseStatistics].GetBoolSingleValue(false);

                m_StatisticsPollingIntervalMilliSeconds = m_INIFile[c_StatisticsPollingIntervalMilliSeconds].GetIntSingleValue(1000);
                m_StatisticsPollingIntervalSeconds_Error = m_INIFile[c_StatisticsPollingIntervalSeconds_Error].GetIntSingleValue(300);
                m_StatisticsPollingIntervalSeconds_Retry = m_INIFile[c_StatisticsPollingIntervalSeconds_Retry].GetIntSingleValue(30);

                m_StatisticsDelayCheckIntervalSeconds = m_INIFile[c_StatisticsDelayCheckIntervalSeconds].GetIntSingleValue(15);
                m_StatisticsDelayCheckIntervalMinutes_Error = m_INIFile[c_StatisticsDelayCheckIntervalMinutes_Error].GetIntSingleValue(15);
                m_StatisticsDelayTimeSeconds = m_INIFile[c_StatisticsDelayTimeSeconds].GetIntSingleValue(600);

                m_StatisticsStartThreadCount = m_INIFile[c_StatisticsStartThreadCount].GetIntSingleValue(1);
                m_StatisticsIncrementThreadCount = m_INIFile[c_StatisticsIncrementThreadCount].GetIntSingleValue(1);
                m_StatisticsMaximumThreadCount = m_INIFile[c_StatisticsMaximumThreadCount].GetIntSingleValue(10);

                m_StatisticsQueueMeter = m_INIFile[c_StatisticsQueueMeter].GetIntSingleValue(0);

                m_StatisticsThreadIntervalMilliseconds = m_INIFile[c_StatisticsThreadIntervalMilliseconds].GetIntSingleValue(1000);

                m_UseDBMonitor = m_INIFile[c_UseDBMonitor].GetBoolSingleValue(false);

                m_DBMonitorHeartBeatIntervalMinutes = m_INIFile[c_DBMonitorHeartBeatIntervalMinutes].GetIntSingleValue(5);
                m_DBMonitorHeartBeatIntervalMinutes_Error = m_INIFile[c_DBMonitorHeartBeatIntervalMinutes_Error].GetIntSingleValue(5);
                m_DBMonitorHeartBeatStartThreadCount = m_INIFile[c_DBMonitorHeartBeatStartThreadCount].GetIntSingleValue(2);
                m_DBMonitorHeartBeatIncrementThreadCount = m_INIFile[c_DBMonitorHeartBeatIncrementThreadCount].GetIntSingleValue(2);
                m_DBMonitorHeartBeatMaximumThreadCount = m_INIFile[c_DBMonitorHeartBeatMaximumThreadCount].GetIntSingleValue(20);

                m_DBMonitorHeartBeatQueueMeter = m_INIFile[c_DBMonitorHeartBeatQueueMeter].GetIntSingleValue(0);

                m_DBMonitorHeartBeatThreadIntervalSeconds = m_INIFile[c_DBMonitorHeartBeatThreadIntervalSeconds].GetIntSingleValue(5);

                m_DBMonitorDBCleanIntervalMinutes = m_INIFile[c_DBMonitorDBCleanIntervalMinutes].GetIntSingleValue(1440);
                m_DBMonitorDBCleanIntervalMinutes_Error = m_INIFile[c_DBMonitorDBCleanIntervalMinutes_Error].GetIntSingleValue(60);

                m_DBMonitorDBCleanCommandTimeoutSeconds = m_INIFile[c_DBMonitorDBCleanCommandTimeoutSeconds].GetIntSingleValue(60);

                m_UsePhoneCall = m_INIFile[c_UsePhoneCall].GetBoolSingleValue(false);

                m_PhoneMasterRefreshIntervalSeconds = m_INIFile[c_PhoneMasterRefreshIntervalSeconds].GetIntSingleValue(900);

                m_PhoneMonitorIntervalSeconds = m_INIFile[c_PhoneMonitorIntervalSeconds].GetIntSingleValue(60);

                m_PhoneStatusCheckIntervalSeconds = m_INIFile[c_PhoneStatusCheckIntervalSeconds].GetIntSingleValue(10);

                m_PhoneDelayIntervalSeconds = m_INIFile[c_PhoneDelayIntervalSeconds].GetIntSingleValue(300);
                m_PhoneDelayTimeSeconds = m_INIFile[c_PhoneDelayTimeSeconds].GetIntSingleValue(120);
                m_PhoneDelayTimeSeconds_Instance = m_INIFile[c_PhoneDelayTimeSeconds_Instance].GetIntSingleValue(300);

                m_PhoneWorkerThreadCount = m_INIFile[c_PhoneWorkerThreadCount].GetIntSingleValue(2);
                m_PhoneWorkerThreadMaximumCount = m_INIFile[c_PhoneWorkerThreadMaximumCount].GetIntSingleValue(10);
                m_PhoneWorkerThreadIntervalMilliseconds = m_INIFile[c_PhoneWorkerThreadIntervalMilliseconds].GetIntSingleValue(500);

                m_UseTransportMonitor = m_INIFile[c_UseTransportMonitor].GetBoolSingleValue(false);

                m_TransportMonitorIntervalMinutes = m_INIFile[c_TransportMonitorIntervalMinutes].GetIntSingleValue(5);
                m_TransportMonitorIntervalMinutes_Error = m_INIFile[c_TransportMonitorIntervalMinutes_Error].GetIntSingleValue(5);
                m_TransportMonitorStartThreadCount = m_INIFile[c_TransportMonitorStartThreadCount].GetIntSingleValue(2);
                m_TransportMonitorIncrementThreadCount = m_INIFile[c_TransportMonitorIncrementThreadCount].GetIntSingleValue(2);
                m_TransportMonitorMaximumThreadCount = m_INIFile[c_TransportMonitorMaximumThreadCount].GetIntSingleValue(20);

                m_TransportMonitorQueueMeter = m_INIFile[c_TransportMonitorQueueMeter].GetIntSingleValue(0);

                m_TransportMonitorThreadIntervalSeconds = m_INIFile[c_TransportMonitorThreadIntervalSeconds].GetIntSingleValue(5);


                m_UseTransportRemove = m_INIFile[c_UseTransportRemove].GetBoolSingleValue(false);

                m_TransportRemoveIntervalMinutes = m_INIFile[c_TransportRemoveIntervalMinutes].GetIntSingleValue(5);
                m_TransportRemoveIntervalMinutes_Error = m_INIFile[c_TransportRemoveIntervalMinutes_Error].GetIntSingleValue(5);
                m_TransportRemoveIntervalMinutes_Error_Owner = m_INIFile[c_TransportRemoveIntervalMinutes_Error_Owner].GetIntSingleValue(60);
                m_TransportRemoveStartThreadCount = m_INIFile[c_TransportRemoveStartThreadCount].GetIntSingleValue(1);
                m_TransportRemoveIncrementThreadCount = m_INIFile[c_TransportRemoveIncrementThreadCount].GetIntSingleValue(1);
                m_TransportRemoveMaximumThreadCount = m_INIFile[c_TransportRemoveMaximumThreadCount].GetIntSingleValue(5);

                m_TransportRemoveQueueMeter = m_INIFile[c_TransportRemoveQueueMeter].GetIntSingleValue(0);

                m_TransportRemoveThreadIntervalSeconds = m_INIFile[c_TransportRemoveThreadIntervalSeconds].GetIntSingleValue(5);

                m_TransportRemoveS3HttpTimeoutMilliseconds = m_INIFile[c_TransportRemoveS3HttpTimeoutMilliseconds].GetIntSingleValue(60000);

                m_UseTroubleCommand = m_INIFile[c_UseTroubleCommand].GetBoolSingleValue(false);

                m_TroubleCommandPath = m_INIFile[c_TroubleCommandPath].GetStringSingleValue(string.Empty);

                m_UseTroubleMail = m_INIFile[c_UseTroubleMail].GetBoolSingleValue(false);

                m_TroubleMailFQDN = m_INIFile[c_TroubleMailFQDN].GetStringSingleValue(string.Empty);
                m_TroubleMailPort = m_INIFile[c_TroubleMailPort].GetIntSingleValue(25);
                m_TroubleMailTypeNumber = m_INIFile[c_TroubleMailTypeNumber].GetIntSingleValue(100);
                m_TroubleMailUserName = m_INIFile[c_TroubleMailUserName].GetStringSingleValue(string.Empty);
                m_TroubleMailUserPassword = m_INIFile[c_TroubleMailUserPassword].GetStringSingleValue(string.Empty);

                // Same pattern as the SMTP password: decode only when non-empty, with a CryptoP2
                // built from the trouble-mail user name read two lines above.
                if (0 < m_TroubleMailUserPassword.Length)
                {
                    CryptoP2 cryptoP2 = new CryptoP2(m_TroubleMailUserName);
                    m_TroubleMailUserPassword = cryptoP2.Decode(m_TroubleMailUserPassword);
                }

                m_TroubleMailTimeoutMilliseconds = m_INIFile[c_TroubleMailTimeoutMilliseconds].GetIntSingleValue(240000);
                m_TroubleMailFrom = m_INIFile[c_TroubleMailFrom].GetStringSingleValue(string.Empty);
                // The three address lists come from Params rather than a Get...SingleValue call,
                // so no fallback is passed here; whatever INIFile returns for the key is stored as
                // is.
                m_TroubleMailTos = m_INIFile[c_TroubleMailTos].Params;
                m_TroubleMailCCs = m_INIFile[c_TroubleMailCCs].Params;
                m_TroubleMailBCCs = m_INIFile[c_TroubleMailBCCs].Params;

                m_WebHookPollingIntervalMilliSeconds = m_INIFile[c_WebHookPollingIntervalMilliSeconds].GetIntSingleValue(1000);
                m_WebHookPollingIntervalSeconds_Error = m_INIFile[c_WebHookPollingIntervalSeconds_Error].GetIntSingleValue(60);
                m_WebHookPollingIntervalSeconds_Retry = m_INIFile[c_WebHookPollingIntervalSeconds_Retry].GetIntSingleValue(60);

                m_WebHookDelayCheckIntervalSeconds = m_INIFile[c_WebHookDelayCheckIntervalSeconds].GetIntSingleValue(15);
                m_WebHookDelayCheckIntervalMinutes_Error = m_INIFile[c_WebHookDelayCheckIntervalMinutes_Error].GetIntSingleValue(15);
                m_WebHookDelayTimeSeconds = m_INIFile[c_WebHookDelayTimeSeconds].GetIntSingleValue(300);

                m_WebHookStartThreadCount = m_INIFile[c_WebHookStartThreadCount].GetIntSingleValue(2);
                m_WebHookIncrementThreadCount = m_INIFile[c_WebHookIncrementThreadCount].GetIntSingleValue(1);
                m_WebHookMaximumThreadCount = m_INIFile[c_WebHookMaximumThreadCount].GetIntSingleValue(10);

                m_WebHookQueueMeter = m_INIFile[c_WebHookQueueMeter].GetIntSingleValue(0);

                m_WebHookThreadIntervalMilliseconds = m_INIFile[c_WebHookThreadIntervalMilliseconds].GetIntSingleValue(1000);

                m_SlackTimeoutMilliseconds = m_INIFile[c_SlackTimeoutMilliseconds].GetIntSingleValue(60000);

            }
            // Runs after all reads so the freshly loaded values start with no pending writes;
            // during a Reload this also drops any setter changes made since the last Save.
            doClearUpdate();
        }

        /// <summary>
        /// Lowers the change flags. A flag missing from this list would keep a stale true across
        /// Reload and Save, and its key would be written again by a later Save.
        /// </summary>
        private void doClearUpdate()
        {
            m_UpdatedServiceStartWaitSeconds_Boot = false;
            m_UpdatedServiceStartWaitSeconds_Quick = false;

            m_UpdatedOwnerRefreshIntervalSeconds = false;

            m_UpdatedRemoveThreadIntervalSeconds = false;

            m_UpdatedBridgeFileIntervalHours = false;
            m_UpdatedBridgeLogFileKeepLimitDays = false;
            m_UpdatedBridgeTempFileKeepLimitDays = false;
            m_UpdatedBridgeAccessLogFileKeepLimitDays = false;

            m_UpdatedMonitorFileIntervalMinutes = false;
            m_UpdatedMonitorFileKeepLimitHours = false;
            m_UpdatedExceptionMonitorFileKeepLimitHours = false;

            m_UpdatedStatisticsRemoveMonitorFileIntervalMinutes = false;
            m_UpdatedStatisticsRemoveFileKeepLimitHours = false;

            m_UpdatedMaximumKeepLimitHours = false;

            m_UpdatedSMTPFQDN = false;
            m_UpdatedSMTPPort = false;
            m_UpdatedSMTPTypeNumber = false;

            m_UpdatedSMTPUserName = false;
            // The password flag is lowered with the user-name flag; after doLoad the stored text
            // and the name were read together, so neither needs rewriting.
            m_UpdatedSMTPUserPassword = false;

            m_UpdatedSMTPTimeoutMilliseconds = false;

            m_UpdatedUseSMTP = false;


            m_UpdatedMailPollingIntervalMilliSeconds = false;
            m_UpdatedMailPollingIntervalSeconds_Error = false;
            m_UpdatedMailPollingIntervalSeconds_Retry = false;

            m_UpdatedMailDelayCheckIntervalSeconds = false;
            m_UpdatedMailDelayCheckIntervalMinutes_Error = false;
            m_UpdatedMailDelayTimeSeconds = false;
            m_UpdatedUseMailLog = false;

            m_UpdatedMailStartThreadCount = false;
            m_UpdatedMailIncrementThreadCount = false;
            m_UpdatedMailMaximumThreadCount = false;

            m_UpdatedMailQueueMeter = false;

            m_UpdatedMailThreadIntervalMilliseconds = false;

            m_UpdatedUseStatistics = false;

            m_UpdatedStatisticsPollingIntervalMilliSeconds = false;
            m_UpdatedStatisticsPollingIntervalSeconds_Error = false;
            m_UpdatedStatisticsPollingIntervalSeconds_Retry = false;

            m_UpdatedStatisticsDelayCheckIntervalSeconds = false;
            m_UpdatedStatisticsDelayCheckIntervalMinutes_Error = false;
            m_UpdatedStatisticsDelayTimeSeconds = false;

            m_UpdatedStatisticsStartThreadCount = false;
            m_UpdatedStatisticsIncrementThreadCount = false;
            m_UpdatedStatisticsMaximumThreadCount = false;

            m_UpdatedStatisticsQueueMeter = false;

            m_UpdatedStatisticsThreadIntervalMilliseconds = false;

            m_UpdatedUseDBMonitor = false;

            m_UpdatedDBMonitorHeartBeatIntervalMinutes = false;
            m_UpdatedDBMonitorHeartBeatIntervalMinutes_Error = false;
            m_UpdatedDBMonitorHeartBeatStartThreadCount = false;
            m_UpdatedDBMonitorHeartBeatIncrementThreadCount = false;
            m_UpdatedDBMonitorHeartBeatMaximumThreadCount = false;

            m_UpdatedDBMonitorHeartBeatQueueMeter = false;

            m_UpdatedDBMonitorHeartBeatThreadIntervalSeconds = false;

            m_UpdatedDBMonitorDBCleanIntervalMinutes = false;
            m_UpdatedDBMonitorDBCleanIntervalMinutes_Error = false;

            m_UpdatedDBMonitorDBCleanCommandTimeoutSeconds = false;

            m_UpdatedUsePhoneCall = false;

            m_UpdatedPhoneMasterRefreshIntervalSeconds = false;

            m_UpdatedPhoneMonitorIntervalSeconds = false;

            m_UpdatedPhoneStatusCheckIntervalSeconds = false;

            m_UpdatedPhoneDelayIntervalSeconds = false;
            m_UpdatedPhoneDelayTimeSeconds = false;
            m_UpdatedPhoneDelayTimeSeconds_Instance = false;

            m_UpdatedPhoneWorkerThreadCount = false;
            m_UpdatedPhoneWorkerThreadMaximumCount = false;
            m_UpdatedPhoneWorkerThreadIntervalMilliseconds = false;

            m_UpdatedUseTransportMonitor = false;

            m_UpdatedTransportMonitorIntervalMinutes = false;
            m_UpdatedTransportMonitorIntervalMinutes_Error = false;
            m_UpdatedTransportMonitorStartThreadCount = false;
            m_UpdatedTransportMonitorIncrementThreadCount = false;
            m_UpdatedTransportMonitorMaximumThreadCount = false;

            m_UpdatedTransportMonitorQueueMeter = false;

            m_UpdatedTransportMonitorThreadIntervalSeconds = false;



            m_UpdatedUseTransportRemove = false;

            m_UpdatedTransportRemoveIntervalMinutes = false;
            m_UpdatedTransportRemoveIntervalMinutes_Error = false;
            m_UpdatedTransportRemoveIntervalMinutes_Error_Owner = false;

            m_UpdatedTransportRemoveStartThreadCount = false;
            m_UpdatedTransportRemoveIncrementThreadCount = false;
            m_UpdatedTransportRemoveMaximumThreadCount = false;

            m_UpdatedTransportRemoveQueueMeter = false;

            m_UpdatedTransportRemoveThreadIntervalSeconds = false;

            m_UpdatedTransportRemoveS3HttpTimeoutMilliseconds = false;


            m_UpdatedUseTroubleCommand = false;

            m_UpdatedTroubleCommandPath = false;

            m_UpdatedUseTroubleMail = false;

            m_UpdatedTroubleMailFQDN = false;
            m_UpdatedTroubleMailPort = false;
            m_UpdatedTroubleMailTypeNumber = false;

            m_UpdatedTroubleMailUserName = false;
            m_UpdatedTroubleMailUserPassword = false;

            m_UpdatedTroubleMailTimeoutMilliseconds = false;

            m_UpdatedTroubleMailFrom = false;
            // The array flags are lowered like the scalar ones; after this, only a new assignment
            // to TroubleMailTos, TroubleMailCCs or TroubleMailBCCs makes Save write those keys.
            m_UpdatedTroubleMailTos = false;
            m_UpdatedTroubleMailCCs = false;
            m_UpdatedTroubleMailBCCs = false;

            m_UpdatedWebHookPollingIntervalMilliSeconds = false;
            m_UpdatedWebHookPollingIntervalSeconds_Error = false;
            m_UpdatedWebHookPollingIntervalSeconds_Retry = false;

            m_UpdatedWebHookDelayCheckIntervalSeconds = false;
            m_UpdatedWebHookDelayCheckIntervalMinutes_Error = false;
            m_UpdatedWebHookDelayTimeSeconds = false;

            m_UpdatedWebHookStartThreadCount = false;
            m_UpdatedWebHookIncrementThreadCount = false;
            m_UpdatedWebHookMaximumThreadCount = false;

            m_UpdatedWebHookQueueMeter = false;

            m_UpdatedWebHookThreadIntervalMilliseconds = false;

            // Last flag in the list, matching the last key read in doLoad and written in Save.
            m_UpdatedSlackTimeoutMilliseconds = false;

        }

        /// <summary>
        /// 設定内容に変更がある場合、設定をINIファイルに記録します
        /// </summary>
        public void Save()
        {
            // Each block writes one key only when its flag is raised. The blocks are independent
            // of each other: the password blocks take the user name from memory, not from the
            // file, so their place after the name blocks is not required for the result.
            if (m_UpdatedServiceStartWaitSeconds_Boot)
            {
                m_INIFile[c_ServiceStartWaitSeconds_Boot].SetIntSingleValue(m_ServiceStartWaitSeconds_Boot);
            }

            if (m_UpdatedServiceStartWaitSeconds_Quick)
            {
                m_INIFile[c_ServiceStartWaitSeconds_Quick].SetIntSingleValue(m_ServiceStartWaitSeconds_Quick);
            }

            if (m_UpdatedOwnerRefreshIntervalSeconds)
            {
                m_INIFile[c_OwnerRefreshIntervalSeconds].SetIntSingleValue(m_OwnerRefreshIntervalSeconds);
            }

            if (m_UpdatedRemoveThreadIntervalSeconds)
            {
                m_INIFile[c_RemoveThreadIntervalSeconds].SetIntSingleValue(m_RemoveThreadIntervalSeconds);
            }

            if (m_UpdatedBridgeFileIntervalHours)
            {
                m_INIFile[c_BridgeFileIntervalHours].SetIntSingleValue(m_BridgeFileIntervalHours);
            }
            if (m_UpdatedBridgeLogFileKeepLimitDays)
            {
                m_INIFile[c_BridgeLogFileKeepLimitDays].SetIntSingleValue(m_BridgeLogFileKeepLimitDays);
            }
            if (m_UpdatedBridgeTempFileKeepLimitDays)
            {
                m_INIFile[c_BridgeTempFileKeepLimitDays].SetIntSingleValue(m_BridgeTempFileKeepLimitDays);
            }
            if (m_UpdatedBridgeAccessLogFileKeepLimitDays)
            {
                m_INIFile[c_BridgeAccessLogFileKeepLimitDays].SetIntSingleValue(m_BridgeAccessLogFileKeepLimitDays);
            }

            if (m_UpdatedMonitorFileIntervalMinutes)
            {
                m_INIFile[c_MonitorFileIntervalMinutes].SetIntSingleValue(m_MonitorFileIntervalMinutes);
            }
            if (m_UpdatedMonitorFileKeepLimitHours)
            {
                m_INIFile[c_MonitorFileKeepLimitHours].SetIntSingleValue(m_MonitorFileKeepLimitHours);
            }
            if (m_UpdatedExceptionMonitorFileKeepLimitHours)
            {
                m_INIFile[c_ExceptionMonitorFileKeepLimitHours].SetIntSingleValue(m_ExceptionMonitorFileKeepLimitHours);
            }

            if (m_UpdatedStatisticsRemoveMonitorFileIntervalMinutes)
            {
                m_INIFile[c_StatisticsRemoveMonitorFileIntervalMinutes].SetIntSingleValue(m_StatisticsRemoveMonitorFileIntervalMinutes);
            }
            if (m_UpdatedStatisticsRemoveFileKeepLimitHours)
            {
                m_INIFile[c_StatisticsRemoveFileKeepLimitHours].SetIntSingleValue(m_StatisticsRemoveFileKeepLimitHours);
            }

            if (m_UpdatedMaximumKeepLimitHours)
            {
                m_INIFile[c_MaximumKeepLimitHours].SetIntSingleValue(m_MaximumKeepLimitHours);
            }

            if (m_UpdatedUseSMTP)
            {
                // Bools go through SetBoolSingleValue, ints through SetIntSingleValue and strings
                // through SetStringSingleValue, matching the Get call used for each key in doLoad.
                m_INIFile[c_UseSMTP].SetBoolSingleValue(m_UseSMTP);
            }
            if (m_UpdatedSMTPFQDN)
            {
                m_INIFile[c_SMTPFQDN].SetStringSingleValue(m_SMTPFQDN);
            }
            if (m_UpdatedSMTPPort)
            {
                m_INIFile[c_SMTPPort].SetIntSingleValue(m_SMTPPort);
            }
            if (m_UpdatedSMTPTypeNumber)
            {
                m_INIFile[c_SMTPTypeNumber].SetIntSingleValue(m_SMTPTypeNumber);
            }

            // The user name is written with SetStringSingleValue as it stands, without CryptoP2.
            if (m_UpdatedSMTPUserName)
            {
                m_INIFile[c_SMTPUserName].SetStringSingleValue(m_SMTPUserName);
            }

            // Uses m_SMTPUserName as it is in memory, the same name the block above writes when
            // flagged, so the saved password text and the saved name agree.
            if (m_UpdatedSMTPUserPassword)
            {
                // An empty password is stored as string.Empty without encoding; doLoad skips
                // decoding for empty text, so the two sides stay consistent.
                if (0 == m_SMTPUserPassword.Length)
                {
                    m_INIFile[c_SMTPUserPassword].SetStringSingleValue(string.Empty);
                }
                else
                {
                    // Encode is called on a CryptoP2 built from the current user name, the same
                    // construction doLoad uses for Decode.
                    CryptoP2 cryptoP2 = new CryptoP2(m_SMTPUserName);
                    m_INIFile[c_SMTPUserPassword].SetStringSingleValue(cryptoP2.Encode(m_SMTPUserPassword));
                }
            }

            if (m_UpdatedSMTPTimeoutMilliseconds)
            {
                m_INIFile[c_SMTPTimeoutMilliseconds].SetIntSingleValue(m_SMTPTimeoutMilliseconds);
            }

            if (m_UpdatedMailPollingIntervalMilliSeconds)
            {
                m_INIFile[c_MailPollingIntervalMilliSeconds].SetIntSingleValue(m_MailPollingIntervalMilliSeconds);
            }
            if (m_UpdatedMailPollingIntervalSeconds_Error)
            {
                m_INIFile[c_MailPollingIntervalSeconds_Error].SetIntSingleValue(m_MailPollingIntervalSeconds_Error);
            }
            if (m_UpdatedMailPollingIntervalSeconds_Retry)
            {
                m_INIFile[c_MailPollingIntervalSeconds_Retry].SetIntSingleValue(m_MailPollingIntervalSeconds_Retry);
            }

            if (m_UpdatedMailDelayCheckIntervalSeconds)
            {
                m_INIFile[c_MailDelayCheckIntervalSeconds].SetIntSingleValue(m_MailDelayCheckIntervalSeconds);
            }
            if (m_UpdatedMailDelayCheckIntervalMinutes_Error)
            {
                m_INIFile[c_MailDelayCheckIntervalMinutes_Error].SetIntSingleValue(m_MailDelayCheckIntervalMinutes_Error);
            }
            if (m_UpdatedMailDelayTimeSeconds)
            {
                m_INIFile[c_MailDelayTimeSeconds].SetIntSingleValue(m_MailDelayTimeSeconds);
            }
            if (m_UpdatedUseMailLog)
            {
                m_INIFile[c_UseMailLog].SetBoolSingleValue(m_UseMailLog);
            }

            if (m_UpdatedMailStartThreadCount)
            {
                m_INIFile[c_MailStartThreadCount].SetIntSingleValue(m_MailStartThreadCount);
            }
            if (m_UpdatedMailIncrementThreadCount)
            {
                m_INIFile[c_MailIncrementThreadCount].SetIntSingleValue(m_MailIncrementThreadCount);
            }
            if (m_UpdatedMailMaximumThreadCount)
            {
                m_INIFile[c_MailMaximumThreadCount].SetIntSingleValue(m_MailMaximumThreadCount);
            }

            if (m_UpdatedMailQueueMeter)
            {
                m_INIFile[c_MailQueueMeter].SetIntSingleValue(m_MailQueueMeter);
            }

            if (m_UpdatedMailThreadIntervalMilliseconds)
            {
                m_INIFile[c_MailThreadIntervalMilliseconds].SetIntSingleValue(m_MailThreadIntervalMilliseconds);
            }


            if (m_UpdatedUseStatistics)
            {
                m_INIFile[c_UseStatistics].SetBoolSingleValue(m_UseStatistics);
            }

            if (m_UpdatedStatisticsPollingIntervalMilliSeconds)
            {
                m_INIFile[c_StatisticsPollingIntervalMilliSeconds].SetIntSingleValue(m_StatisticsPollingIntervalMilliSeconds);
            }
            if (m_UpdatedStatisticsPollingIntervalSeconds_Error)
            {
                m_INIFile[c_StatisticsPollingIntervalSeconds_Error].SetIntSingleValue(m_StatisticsPollingIntervalSeconds_Error);
            }
            if (m_UpdatedStatisticsPollingIntervalSeconds_Retry)
            {
                m_INIFile[c_StatisticsPollingIntervalSeconds_Retry].SetIntSingleValue(m_StatisticsPollingIntervalSeconds_Retry);
            }

            if (m_UpdatedStatisticsDelayCheckIntervalSeconds)
            {
                m_INIFile[c_StatisticsDelayCheckIntervalSeconds].SetIntSingleValue(m_StatisticsDelayCheckIntervalSeconds);
            }
            if (m_UpdatedStatisticsDelayCheckIntervalMinutes_Error)
            {
                m_INIFile[c_StatisticsDelayCheckIntervalMinutes_Error].SetIntSingleValue(m_StatisticsDelayCheckIntervalMinutes_Error);
            }
            if (m_UpdatedStatisticsDelayTimeSeconds)
            {
                m_INIFile[c_StatisticsDelayTimeSeconds].SetIntSingleValue(m_StatisticsDelayTimeSeconds);
            }

            if (m_UpdatedStatisticsStartThreadCount)
            {
                m_INIFile[c_StatisticsStartThreadCount].SetIntSingleValue(m_StatisticsStartThreadCount);
            }
            if (m_UpdatedStatisticsIncrementThreadCount)
            {
                m_INIFile[c_StatisticsIncrementThreadCount].SetIntSingleValue(m_StatisticsIncrementThreadCount);
            }
            if (m_UpdatedStatisticsMaximumThreadCount)
            {
                m_INIFile[c_StatisticsMaximumThreadCount].SetIntSingleValue(m_StatisticsMaximumThreadCount);
            }

            if (m_UpdatedStatisticsQueueMeter)
            {
                m_INIFile[c_StatisticsQueueMeter].SetIntSingleValue(m_StatisticsQueueMeter);
            }

            if (m_UpdatedStatisticsThreadIntervalMilliseconds)
            {
                m_INIFile[c_StatisticsThreadIntervalMilliseconds].SetIntSingleValue(m_StatisticsThreadIntervalMilliseconds);
            }


            if (m_UpdatedUseDBMonitor)
            {
                m_INIFile[c_UseDBMonitor].SetBoolSingleValue(m_UseDBMonitor);
            }

            if (m_UpdatedDBMonitorHeartBeatIntervalMinutes)
            {
                m_INIFile[c_DBMonitorHeartBeatIntervalMinutes].SetIntSingleValue(m_DBMonitorHeartBeatIntervalMinutes);
            }
            if (m_UpdatedDBMonitorHeartBeatIntervalMinutes_Error)
            {
                m_INIFile[c_DBMonitorHeartBeatIntervalMinutes_Error].SetIntSingleValue(m_DBMonitorHeartBeatIntervalMinutes_Error);
            }
            if (m_UpdatedDBMonitorHeartBeatStartThreadCount)
            {
                m_INIFile[c_DBMonitorHeartBeatStartThreadCount].SetIntSingleValue(m_DBMonitorHeartBeatStartThreadCount);
            }
            if (m_UpdatedDBMonitorHeartBeatIncrementThreadCount)
            {
                m_INIFile[c_DBMonitorHeartBeatIncrementThreadCount].SetIntSingleValue(m_DBMonitorHeartBeatIncrementThreadCount);
            }
            if (m_UpdatedDBMonitorHeartBeatMaximumThreadCount)
            {
                m_INIFile[c_DBMonitorHeartBeatMaximumThreadCount].SetIntSingleValue(m_DBMonitorHeartBeatMaximumThreadCount);
            }

            if (m_UpdatedDBMonitorHeartBeatQueueMeter)
            {
                m_INIFile[c_DBMonitorHeartBeatQueueMeter].SetIntSingleValue(m_DBMonitorHeartBeatQueueMeter);
            }

            if (m_UpdatedDBMonitorHeartBeatThreadIntervalSeconds)
            {
                m_INIFile[c_DBMonitorHeartBeatThreadIntervalSeconds].SetIntSingleValue(m_DBMonitorHeartBeatThreadIntervalSeconds);
            }

            if (m_UpdatedDBMonitorDBCleanIntervalMinutes)
            {
                m_INIFile[c_DBMonitorDBCleanIntervalMinutes].SetIntSingleValue(m_DBMonitorDBCleanIntervalMinutes);
            }
            if (m_UpdatedDBMonitorDBCleanIntervalMinutes_Error)
            {
                m_INIFile[c_DBMonitorDBCleanIntervalMinutes_Error].SetIntSingleValue(m_DBMonitorDBCleanIntervalMinutes_Error);
            }

            if (m_UpdatedDBMonitorDBCleanCommandTimeoutSeconds)
            {
                m_INIFile[c_DBMonitorDBCleanCommandTimeoutSeconds].SetIntSingleValue(m_DBMonitorDBCleanCommandTimeoutSeconds);
            }

            if (m_UpdatedUsePhoneCall)
            {
                m_INIFile[c_UsePhoneCall].SetBoolSingleValue(m_UsePhoneCall);
            }

            if (m_UpdatedPhoneMasterRefreshIntervalSeconds)
            {
                m_INIFile[c_PhoneMasterRefreshIntervalSeconds].SetIntSingleValue(m_PhoneMasterRefreshIntervalSeconds);
            }

            if (m_UpdatedPhoneMonitorIntervalSeconds)
            {
                m_INIFile[c_PhoneMonitorIntervalSeconds].SetIntSingleValue(m_PhoneMonitorIntervalSeconds);
            }

            if (m_UpdatedPhoneStatusCheckIntervalSeconds)
            {
                m_INIFile[c_PhoneStatusCheckIntervalSeconds].SetIntSingleValue(m_PhoneStatusCheckIntervalSeconds);
            }

            if (m_UpdatedPhoneDelayIntervalSeconds)
            {
                m_INIFile[c_PhoneDelayIntervalSeconds].SetIntSingleValue(m_PhoneDelayIntervalSeconds);

            }
            if (m_UpdatedPhoneDelayTimeSeconds)
            {
                m_INIFile[c_PhoneDelayTimeSeconds].SetIntSingleValue(m_PhoneDelayTimeSeconds);
            }
            if (m_UpdatedPhoneDelayTimeSeconds_Instance)
            {
                m_INIFile[c_PhoneDelayTimeSeconds_Instance].SetIntSingleValue(m_PhoneDelayTimeSeconds_Instance);
            }

            if (m_UpdatedPhoneWorkerThreadCount)
            {
                m_INIFile[c_PhoneWorkerThreadCount].SetIntSingleValue(m_PhoneWorkerThreadCount);
            }
            if (m_UpdatedPhoneWorkerThreadMaximumCount)
            {
                m_INIFile[c_PhoneWorkerThreadMaximumCount].SetIntSingleValue(m_PhoneWorkerThreadMaximumCount);
            }
            if (m_UpdatedPhoneWorkerThreadIntervalMilliseconds)
            {
                m_INIFile[c_PhoneWorkerThreadIntervalMilliseconds].SetIntSingleValue(m_PhoneWorkerThreadIntervalMilliseconds);
            }

            if (m_UpdatedUseTransportMonitor)
            {
                m_INIFile[c_UseTransportMonitor].SetBoolSingleValue(m_UseTransportMonitor);
            }

            if (m_UpdatedTransportMonitorIntervalMinutes)
            {
                m_INIFile[c_TransportMonitorIntervalMinutes].SetIntSingleValue(m_TransportMonitorIntervalMinutes);
            }
            if (m_UpdatedTransportMonitorIntervalMinutes_Error)
            {
                m_INIFile[c_TransportMonitorIntervalMinutes_Error].SetIntSingleValue(m_TransportMonitorIntervalMinutes_Error);
            }
            if (m_UpdatedTransportMonitorStartThreadCount)
            {
                m_INIFile[c_TransportMonitorStartThreadCount].SetIntSingleValue(m_TransportMonitorStartThreadCount);
            }
            if (m_UpdatedTransportMonitorIncrementThreadCount)
            {
                m_INIFile[c_TransportMonitorIncrementThreadCount].SetIntSingleValue(m_TransportMonitorIncrementThreadCount);
            }
            if (m_UpdatedTransportMonitorMaximumThreadCount)
            {
                m_INIFile[c_TransportMonitorMaximumThreadCount].SetIntSingleValue(m_TransportMonitorMaximumThreadCount);
            }

            if (m_UpdatedTransportMonitorQueueMeter)
            {
                m_INIFile[c_TransportMonitorQueueMeter].SetIntSingleValue(m_TransportMonitorQueueMeter);
            }

            if (m_UpdatedTransportMonitorThreadIntervalSeconds)
            {
                m_INIFile[c_TransportMonitorThreadIntervalSeconds].SetIntSingleValue(m_TransportMonitorThreadIntervalSeconds);
            }




            if (m_UpdatedUseTransportRemove)
            {
                m_INIFile[c_UseTransportRemove].SetBoolSingleValue(m_UseTransportRemove);
            }

            if (m_UpdatedTransportRemoveIntervalMinutes)
            {
                m_INIFile[c_TransportRemoveIntervalMinutes].SetIntSingleValue(m_TransportRemoveIntervalMinutes);
            }
            if (m_UpdatedTransportRemoveIntervalMinutes_Error)
            {
                m_INIFile[c_TransportRemoveIntervalMinutes_Error].SetIntSingleValue(m_TransportRemoveIntervalMinutes_Error);
            }
            if (m_UpdatedTransportRemoveIntervalMinutes_Error_Owner)
            {
                m_INIFile[c_TransportRemoveIntervalMinutes_Error_Owner].SetIntSingleValue(m_TransportRemoveIntervalMinutes_Error_Owner);
            }
            if (m_UpdatedTransportRemoveStartThreadCount)
            {
                m_INIFile[c_TransportRemoveStartThreadCount].SetIntSingleValue(m_TransportRemoveStartThreadCount);
            }
            if (m_UpdatedTransportRemoveIncrementThreadCount)
            {
                m_INIFile[c_TransportRemoveIncrementThreadCount].SetIntSingleValue(m_TransportRemoveIncrementThreadCount);
            }
            if (m_UpdatedTransportRemoveMaximumThreadCount)
            {
                m_INIFile[c_TransportRemoveMaximumThreadCount].SetIntSingleValue(m_TransportRemoveMaximumThreadCount);
            }

            if (m_UpdatedTransportRemoveQueueMeter)
            {
                m_INIFile[c_TransportRemoveQueueMeter].SetIntSingleValue(m_TransportRemoveQueueMeter);
            }

            if (m_UpdatedTransportRemoveThreadIntervalSeconds)
            {
                m_INIFile[c_TransportRemoveThreadIntervalSeconds].SetIntSingleValue(m_TransportRemoveThreadIntervalSeconds);
            }

            if (m_UpdatedTransportRemoveS3HttpTimeoutMilliseconds)
            {
                m_INIFile[c_TransportRemoveS3HttpTimeoutMilliseconds].SetIntSingleValue(m_TransportRemoveS3HttpTimeoutMilliseconds);
            }


            if (m_UpdatedUseTroubleCommand)
            {
                m_INIFile[c_UseTroubleCommand].SetBoolSingleValue(m_UseTroubleCommand);
            }

            if (m_UpdatedTroubleCommandPath)
            {
                m_INIFile[c_TroubleCommandPath].SetStringSingleValue(m_TroubleCommandPath);
            }

            if (m_UpdatedUseTroubleMail)
            {
                m_INIFile[c_UseTroubleMail].SetBoolSingleValue(m_UseTroubleMail);
            }

            if (m_UpdatedTroubleMailFQDN)
            {
                m_INIFile[c_TroubleMailFQDN].SetStringSingleValue(m_TroubleMailFQDN);
            }
            if (m_UpdatedTroubleMailPort)
            {
                m_INIFile[c_TroubleMailPort].SetIntSingleValue(m_TroubleMailPort);
            }
            if (m_UpdatedTroubleMailTypeNumber)
            {
                m_INIFile[c_TroubleMailTypeNumber].SetIntSingleValue(m_TroubleMailTypeNumber);
            }

            if (m_UpdatedTroubleMailUserName)
            {
                m_INIFile[c_TroubleMailUserName].SetStringSingleValue(m_TroubleMailUserName);
            }

            // Same handling as the SMTP password: empty is written as string.Empty, otherwise the
            // value is encoded with a CryptoP2 built from the trouble-mail user name in memory.
            if (m_UpdatedTroubleMailUserPassword)
            {
                if (0 == m_TroubleMailUserPassword.Length)
                {
                    m_INIFile[c_TroubleMailUserPassword].SetStringSingleValue(string.Empty);
                }
                else
                {
                    CryptoP2 cryptoP2 = new CryptoP2(m_TroubleMailUserName);
                    m_INIFile[c_TroubleMailUserPassword].SetStringSingleValue(cryptoP2.Encode(m_TroubleMailUserPassword));
                }
            }

            if (m_UpdatedTroubleMailTimeoutMilliseconds)
            {
                m_INIFile[c_TroubleMailTimeoutMilliseconds].SetIntSingleValue(m_TroubleMailTimeoutMilliseconds);
            }
            if (m_UpdatedTroubleMailFrom)
            {
                m_INIFile[c_TroubleMailFrom].SetStringSingleValue(m_TroubleMailFrom);
            }
            // The array is handed to Params as a whole. Because the array setters flag on every
            // assignment, reassigning the same array still rewrites this key.
            if (m_UpdatedTroubleMailTos)
            {
                m_INIFile[c_TroubleMailTos].Params = m_TroubleMailTos;
            }
            if (m_UpdatedTroubleMailCCs)
            {
                m_INIFile[c_TroubleMailCCs].Params = m_TroubleMailCCs;
            }
            if (m_UpdatedTroubleMailBCCs)
            {
                m_INIFile[c_TroubleMailBCCs].Params = m_TroubleMailBCCs;
            }

            if (m_UpdatedWebHookPollingIntervalMilliSeconds)
            {
                m_INIFile[c_WebHookPollingIntervalMilliSeconds].SetIntSingleValue(m_WebHookPollingIntervalMilliSeconds);
            }
            if (m_UpdatedWebHookPollingIntervalSeconds_Error)
            {
                m_INIFile[c_WebHookPollingIntervalSeconds_Error].SetIntSingleValue(m_WebHookPollingIntervalSeconds_Error);
            }
            if (m_UpdatedWebHookPollingIntervalSeconds_Retry)
            {
                m_INIFile[c_WebHookPollingIntervalSeconds_Retry].SetIntSingleValue(m_WebHookPollingIntervalSeconds_Retry);
            }

            if (m_UpdatedWebHookDelayCheckIntervalSeconds)
            {
                m_INIFile[c_WebHookDelayCheckIntervalSeconds].SetIntSingleValue(m_WebHookDelayCheckIntervalSeconds);
            }
            if (m_UpdatedWebHookDelayCheckIntervalMinutes_Error)
            {
                m_INIFile[c_WebHookDelayCheckIntervalMinutes_Error].SetIntSingleValue(m_WebHookDelayCheckIntervalMinutes_Error);
            }
            if (m_UpdatedWebHookDelayTimeSeconds)
            {
                m_INIFile[c_WebHookDelayTimeSeconds].SetIntSingleValue(m_WebHookDelayTimeSeconds);
            }

            if (m_UpdatedWebHookStartThreadCount)
            {
                m_INIFile[c_WebHookStartThreadCount].SetIntSingleValue(m_WebHookStartThreadCount);
            }
            if (m_UpdatedWebHookIncrementThreadCount)
            {
                m_INIFile[c_WebHookIncrementThreadCount].SetIntSingleValue(m_WebHookIncrementThreadCount);
            }
            if (m_UpdatedWebHookMaximumThreadCount)
            {
                m_INIFile[c_WebHookMaximumThreadCount].SetIntSingleValue(m_WebHookMaximumThreadCount);
            }

            if (m_UpdatedWebHookQueueMeter)
            {
                m_INIFile[c_WebHookQueueMeter].SetIntSingleValue(m_WebHookQueueMeter);
            }

            if (m_UpdatedWebHookThreadIntervalMilliseconds)
            {
                m_INIFile[c_WebHookThreadIntervalMilliseconds].SetIntSingleValue(m_WebHookThreadIntervalMilliseconds);
            }

            if (m_UpdatedSlackTimeoutMilliseconds)
            {
                m_INIFile[c_SlackTimeoutMilliseconds].SetIntSingleValue(m_SlackTimeoutMilliseconds);
            }
            


            // Writes the INIFile out only after all flagged keys are set on it. If this call
            // throws, doClearUpdate below is skipped and the flags stay raised, so a later Save
            // tries the same keys again.
            m_INIFile.Save(UCSEnvironments.SystemCD);

            // Lowering the flags after writing makes the in-memory values the new baseline: a
            // following Save with no setter calls writes no keys, though it still calls
            // m_INIFile.Save.
            doClearUpdate();
        }

    }
}
