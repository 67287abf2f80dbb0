/*
 * Holds the monitor settings read from UCSMonitorData.ini in one instance per process, created on
 * first access to INIInstance. The private constructor opens the file in
 * INISystem.INIFileFolderPath and calls doLoad, which reads every key with a fallback value and
 * then clears the per-property change flags. Each setter raises its flag only when the value
 * actually differs. Save writes back only the flagged keys, saves the file and clears the flags.
 * Refresh reloads every property only when the INIFile reports a change, and in that case it
 * discards unsaved setter values. OSVersion fills its pattern once and caches the result.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using System.Collections.Generic;
using System.Diagnostics;

namespace lorrevia.com.UCS.Monitor
{
    #region Class (Singelton)
    /// <summary>
    /// UCSMonitorData.iniファイルの統合クラス
    /// </summary>
    public class INIMonitorData
    {
        #region Members (Static Fields)
        /// <summary>
        /// シングルトン用
        /// </summary>
        private static INIMonitorData s_INIMonitorData;
        #endregion
        #region Members (Const Fields)
        /// <summary>
        /// ファイル名
        /// </summary>
        public const string c_FileName = "UCSMonitorData.ini";
        #endregion
        #region Members (ReadOnly Static Fields)
        /// <summary>
        /// INIFileのシングルトンインスタンス。
        /// </summary>
        public static INIMonitorData INIInstance
        {
            get
            {
                // This first check lets every call after creation return without taking the mutex.
                if (s_INIMonitorData == null)
                {
                    // Creation is serialized through a WaitMutex with this fixed name and the
                    // Process range, so concurrent first callers wait here instead of each
                    // building an instance.
                    using (var f_WaitMutex = new WaitMutex("lorrevia.com.UCS.Monitor.INIMonitorData", WaitMutex.MutexRangeCode.Process))
                    {
                        // Checked again under the mutex because another caller may have created
                        // the instance while this one was waiting. Without this check a second
                        // instance would replace the first.
                        if (s_INIMonitorData == null)
                        {
                            s_INIMonitorData = new INIMonitorData();
                        }
                    }
                }
                return s_INIMonitorData;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// コンストラクター
        /// </summary>
        private INIMonitorData()
        {
            // The INIFile must be assigned before doLoad, because doLoad reads every key through
            // m_INIFile.
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            // After loading, all change flags are clear, so an immediate Save writes no keys.
            doLoad();
        }
        #endregion
        #region Members (ReadOnly Fields)
        /// <summary>
        /// INIFileインスタンス
        /// </summary>
        private INIFile m_INIFile;
        #endregion
        #region Public (ReadOnly Static Properties)
        /// <summary>
        /// INIFileインスタンス
        /// </summary>
        public INIFile INIFile
        {
            // This is the same INIFile object that Refresh and Save operate on.
            get { return m_INIFile; }
        }
        #endregion
        #region Members (Const Fields)
        /// <summary>
        /// OSVersionPatternキー
        /// </summary>
        private const string c_OSVersionPattern = "OSVersionPattern";
        #endregion
        #region Members (Normal Fields)
        /// <summary>
        /// OSVersionPattern
        /// </summary>
        private string m_OSVersionPattern;
        /// <summary>
        /// 変更済みフラグ 
        /// </summary>
        private bool m_UpdatedOSVersionPattern;
        #endregion
        #region Public (Normal Properties)
        /// <summary>
        /// OSVersionPattern
        /// </summary>
        public string OSVersionPattern
        {
            // Returns the pattern that doLoad read, or "%pss% (%vb%)" when doLoad used its
            // fallback.
            get { return m_OSVersionPattern; }
            set
            {
                // Assigning the value it already holds leaves the flag clear, so Save skips the
                // key. Only a real change marks it for writing. The other setters below follow the
                // same rule.
                if (m_OSVersionPattern != value)
                {
                    m_UpdatedOSVersionPattern = true;
                    m_OSVersionPattern = value;
                }
            }
        }
        #endregion
        #region Public (ReadOnly Static Proerties)
        /// <summary>
        /// OS情報
        /// </summary>
        public string OSVersion
        {
            get
            {
                // The text is built once and cached. Later changes to OSVersionPattern, through
                // the setter or through Refresh, do not affect the value that was already
                // returned.
                if (m_OSVersion == null)
                {
                    // A WindowsOSVersion supplies the parts that each %…% placeholder in the
                    // pattern stands for.
                    var f_OSVersion = new WindowsOSVersion();
                    var f_ReplaceDictionary = new Dictionary<string, string>();
                    // Each token is closed by '%', so no token occurs inside another. For example,
                    // "%p%" is not a substring of "%pss%".
                    f_ReplaceDictionary.Add("%p%", f_OSVersion.ProductName);
                    f_ReplaceDictionary.Add("%s%", f_OSVersion.CSDVersion);
                    f_ReplaceDictionary.Add("%ss%", f_OSVersion.CSDVersion_Short);
                    f_ReplaceDictionary.Add("%v%", f_OSVersion.CurrentVersion);
                    f_ReplaceDictionary.Add("%b%", f_OSVersion.CurrentBuild);
                    f_ReplaceDictionary.Add("%ps%", f_OSVersion.ProductName_CSDVersdion);
                    f_ReplaceDictionary.Add("%pss%", f_OSVersion.ProductName_CSDVersdion_Short);
                    f_ReplaceDictionary.Add("%vb%", f_OSVersion.Version_Build);
                    // The pattern is read through the singleton, which is this instance because
                    // the constructor is private. With the fallback pattern "%pss% (%vb%)", the
                    // result is ProductName_CSDVersdion_Short, a space, and Version_Build in
                    // parentheses.
                    m_OSVersion = ConvertMethod.StringReplace(INIInstance.OSVersionPattern, f_ReplaceDictionary, true);
                }
                return m_OSVersion;
            }
        }
        /// <summary>
        /// OS情報
        /// </summary>
        private string m_OSVersion;
        #endregion
        #region Members (Const Fields)
        /// <summary>
        /// イベントログにログを記録する際の、エンコードしたバイト列長の最大値に用いるキー
        /// </summary>
        private const string c_MaximumByteLengthInUTF8_EventLog = "MaximumByteLengthInUTF8_EventLog";
        /// <summary>
        /// テキストログにログを記録する際の、エンコードしたバイト列長の最大値に用いるキー
        /// </summary>
        private const string c_MaximumByteLengthInUTF8_TextLog = "MaximumByteLengthInUTF8_TextLog";
        /// <summary>
        /// 通知メール件名に用いるキー
        /// </summary>
        private const string c_MaximumByteLengthInUTF8_Message_Subject = "MaximumByteLengthInUTF8_Message_Subject";
        /// <summary>
        /// 通知メール本文に用いるキー
        /// </summary>
        private const string c_MaximumByteLengthInUTF8_Message_Body = "MaximumByteLengthInUTF8_Message_Body";
        #endregion
        #region Members (Normal Fields)
        /// <summary>
        /// イベントログにログを記録する際の、エンコードしたバイト列長の最大値。
        /// </summary>
        private int m_MaximumByteLengthInUTF8_EventLog;
        /// <summary>
        /// 変更済みフラグ 
        /// </summary>
        private bool m_UpdatedMaximumByteLengthInUTF8_EventLog;
        #endregion
        #region Public (Normal Properties) 
        /// <summary>
        /// イベントログにログを記録する際の、エンコードしたバイト列長の最大値
        /// </summary>
        /// <remarks>
        /// <para>Eventログが対象。</para>
        /// </remarks>
        public int MaximumByteLengthInUTF8_EventLog
        {
            // A length in bytes of UTF-8-encoded text, not in characters. doLoad passes 8000 as
            // its fallback.
            get { return m_MaximumByteLengthInUTF8_EventLog; }
            set
            {
                // Comparing before assigning keeps Save from rewriting an unchanged key.
                if (m_MaximumByteLengthInUTF8_EventLog != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_EventLog = true;
                    m_MaximumByteLengthInUTF8_EventLog = value;
                }
            }
        }
        #endregion
        #region Members (Const Fields)
        /// <summary>
        /// イベントログにログを記録する際の、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いるキー
        /// </summary>
        private const string c_OverflowString_EventLog = "OverflowString_EventLog";
        #endregion
        #region Members (Normal Fields)
        /// <summary>
        /// イベントログにログを記録する際の、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いる文字列。
        /// </summary>
        private string m_OverflowString_EventLog;
        /// <summary>
        /// 変更済みフラグ 
        /// </summary>
        private bool m_UpdatedOverflowString_EventLog;
        #endregion
        #region Public (Normal Properties) 
        /// <summary>
        /// イベントログにログを記録する際の、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いる文字列。
        /// </summary>
        public string OverflowString_EventLog
        {
            // doLoad passes a single "…" character as the fallback for this suffix.
            get { return m_OverflowString_EventLog; }
            set
            {
                // Setting null when the field is not null also counts as a change and raises the
                // flag.
                if (m_OverflowString_EventLog != value)
                {
                    m_UpdatedOverflowString_EventLog = true;
                    m_OverflowString_EventLog = value;
                }
            }
        }
        #endregion
        #region Members (Normal Fields)
        /// <summary>
        /// テキストログにログを記録する際の、エンコードしたバイト列長の最大値。
        /// </summary>
        private int m_MaximumByteLengthInUTF8_TextLog;
        /// <summary>
        /// 変更済みフラグ 
        /// </summary>
        private bool m_UpdatedMaximumByteLengthInUTF8_TextLog;
        #endregion
        #region Public (Normal Properties) 
        /// <summary>
        /// テキストログにログを記録する際の、エンコードしたバイト列長の最大値
        /// </summary>
        /// <remarks>
        /// <para>TextLogが対象。</para>
        /// </remarks>
        public int MaximumByteLengthInUTF8_TextLog
        {
            // A byte count for UTF-8-encoded text-log entries. doLoad uses the same 8000 fallback
            // as the event log.
            get { return m_MaximumByteLengthInUTF8_TextLog; }
            set
            {
                // The flag stays raised until the next Save or doLoad clears it.
                if (m_MaximumByteLengthInUTF8_TextLog != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_TextLog = true;
                    m_MaximumByteLengthInUTF8_TextLog = value;
                }
            }
        }
        #endregion
        #region Members (Const Fields)
        /// <summary>
        /// テキストログにログを記録する際の、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いるキー
        /// </summary>
        private const string c_OverflowString_TextLog = "OverflowString_TextLog";
        #endregion
        #region Members (Normal Fields)
        /// <summary>
        /// テキストログにログを記録する際の、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いる文字列。
        /// </summary>
        private string m_OverflowString_TextLog;
        /// <summary>
        /// 変更済みフラグ 
        /// </summary>
        private bool m_UpdatedOverflowString_TextLog;
        #endregion
        #region Public (Normal Properties) 
        /// <summary>
        /// テキストログにログを記録する際の、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いる文字列。
        /// </summary>
        public string OverflowString_TextLog
        {
            // The fallback is "…", the same as for the event log.
            get { return m_OverflowString_TextLog; }
            set
            {
                if (m_OverflowString_TextLog != value)
                {
                    m_UpdatedOverflowString_TextLog = true;
                    m_OverflowString_TextLog = value;
                }
            }
        }
        #endregion
        #region Members (Normal Fields)
        /// <summary>
        /// 通知メール件名に用いる、エンコードしたバイト列長の最大値。
        /// </summary>
        private int m_MaximumByteLengthInUTF8_Message_Subject;
        /// <summary>
        /// 変更済みフラグ 
        /// </summary>
        private bool m_UpdatedMaximumByteLengthInUTF8_Message_Subject;
        #endregion
        #region Public (Normal Properties) 
        /// <summary>
        /// 通知メール件名に用いる、エンコードしたバイト列長の最大値。
        /// </summary>
        /// <remarks>
        /// <para>Maillogの件名などが対象。</para>
        /// </remarks>
        public int MaximumByteLengthInUTF8_Message_Subject
        {
            // doLoad passes 512, a much smaller fallback than the 8000 used for the other limits.
            get { return m_MaximumByteLengthInUTF8_Message_Subject; }
            set
            {
                // Raising the flag here is what lets Save write this key. Without it the new value
                // would stay in memory only.
                if (m_MaximumByteLengthInUTF8_Message_Subject != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_Message_Subject = true;
                    m_MaximumByteLengthInUTF8_Message_Subject = value;
                }
            }
        }
        #endregion
        #region Members (Const Fields)
        /// <summary>
        /// 通知メール件名に用いる、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いるキー
        /// </summary>
        private const string c_OverflowString_Message_Subject = "OverflowString_Message_Subject";
        #endregion
        #region Members (Normal Fields)
        /// <summary>
        /// 通知メール件名に用いる、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いる文字列。
        /// </summary>
        private string m_OverflowString_Message_Subject;
        /// <summary>
        /// 変更済みフラグ 
        /// </summary>
        private bool m_UpdatedOverflowString_Message_Subject;
        #endregion
        #region Public (Normal Properties) 
        /// <summary>
        /// 通知メール件名に用いる、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いる文字列。
        /// </summary>
        public string OverflowString_Message_Subject
        {
            // The suffix fallback is "…".
            get { return m_OverflowString_Message_Subject; }
            set
            {
                if (m_OverflowString_Message_Subject != value)
                {
                    m_UpdatedOverflowString_Message_Subject = true;
                    m_OverflowString_Message_Subject = value;
                }
            }
        }
        #endregion
        #region Members (Normal Fields)
        /// <summary>
        /// 通知メール本文に用いる、エンコードしたバイト列長の最大値。
        /// </summary>
        private int m_MaximumByteLengthInUTF8_Message_Body;
        /// <summary>
        /// 変更済みフラグ 
        /// </summary>
        private bool m_UpdatedMaximumByteLengthInUTF8_Message_Body;
        #endregion
        #region Public (Normal Properties) 
        /// <summary>
        /// 通知メール本文に用いる、エンコードしたバイト列長の最大値
        /// </summary>
        /// <remarks>
        /// <para>Maillogの本文などが対象。</para>
        /// </remarks>
        public int MaximumByteLengthInUTF8_Message_Body
        {
            // A byte count of UTF-8-encoded body text, with a fallback of 8000 in doLoad.
            get { return m_MaximumByteLengthInUTF8_Message_Body; }
            set
            {
                if (m_MaximumByteLengthInUTF8_Message_Body != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_Message_Body = true;
                    m_MaximumByteLengthInUTF8_Message_Body = value;
                }
            }
        }
        #endregion
        #region Members (Const Fields)
        /// <summary>
        /// 通知メール本文に用いる、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いるキー
        /// </summary>
        private const string c_OverflowString_Message_Body = "OverflowString_Message_Body";
        #endregion
        #region Members (Normal Fields)
        /// <summary>
        /// 通知メール本文に用いる、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いる文字列。
        /// </summary>
        private string m_OverflowString_Message_Body;
        /// <summary>
        /// 変更済みフラグ 
        /// </summary>
        private bool m_UpdatedOverflowString_Message_Body;
        #endregion
        #region Public (Normal Properties) 
        /// <summary>
        /// 通知メール本文に用いる、エンコードしたバイト列長制限して切り捨てた場合に、文字列末尾に用いる文字列。
        /// </summary>
        public string OverflowString_Message_Body
        {
            // The fallback is "…", as for the other three suffixes.
            get { return m_OverflowString_Message_Body; }
            set
            {
                if (m_OverflowString_Message_Body != value)
                {
                    m_UpdatedOverflowString_Message_Body = true;
                    m_OverflowString_Message_Body = value;
                }
            }
        }
        #endregion
        #region Members (Const Fields)
        /// <summary>
        /// ログ書込の試行の場合の、最初の1回めを含めたログ書込を試行する回数のデフォルト値に用いるキー。
        /// </summary>
        private const string c_SaveRetryCount = "SaveRetryCount";
        #endregion
        #region Members (Normal Fields)
        /// <summary>
        /// ログ書込の試行の場合の、最初の1回めを含めたログ書込を試行する回数のデフォルト値。
        /// </summary>
        private int m_SaveRetryCount;
        /// <summary>
        /// 変更済みフラグ 
        /// </summary>
        private bool m_UpdatedSaveRetryCount;
        #endregion
        #region Public (Normal Properties) 
        /// <summary>
        /// ログ書込の試行の場合の、最初の1回めを含めたログ書込を試行する回数のデフォルト値。
        /// </summary>
        /// <remarks>
        /// ログ書込の試行に時間がかかりすぎるのを防ぐためにも、回数を制限する。
        /// </remarks>
        public int SaveRetryCount
        {
            // The count includes the first attempt. With the fallback of 5, there is one write
            // plus up to four retries.
            get { return m_SaveRetryCount; }
            set
            {
                // A changed count is written back by Save only through this flag.
                if (m_SaveRetryCount != value)
                {
                    m_UpdatedSaveRetryCount = true;
                    m_SaveRetryCount = value;
                }
            }
        }
        #endregion
        #region Members (Const Fields)
        /// <summary>
        /// ログ書込の試行の場合の、最初の1回めを含めたログ書込の試行間隔(ミリセカンド)。
        /// </summary>
        private const string c_SaveRetryIntervalMilliseconds = "SaveRetryIntervalMilliseconds";
        #endregion
        #region Members (Normal Fields)
        /// <summary>
        /// ログ書込の試行の場合の、最初の1回めを含めたログ書込の試行間隔(ミリセカンド)。
        /// </summary>
        private int m_SaveRetryIntervalMilliseconds;
        /// <summary>
        /// 変更済みフラグ 
        /// </summary>
        private bool m_UpdatedSaveRetryIntervalMilliseconds;
        #endregion
        #region Public (Normal Properties) 
        /// <summary>
        /// ログ書込の試行の場合の、最初の1回めを含めたログ書込の試行間隔(ミリセカンド)。
        /// </summary>
        public int SaveRetryIntervalMilliseconds
        {
            // The interval is in milliseconds. doLoad passes 100 as the fallback.
            get { return m_SaveRetryIntervalMilliseconds; }
            set
            {
                // Marks the interval for Save only when it differs from the current value.
                if (m_SaveRetryIntervalMilliseconds != value)
                {
                    m_UpdatedSaveRetryIntervalMilliseconds = true;
                    m_SaveRetryIntervalMilliseconds = value;
                }
            }
        }
        #endregion
        #region Public Methods (Normal Methods)
        /// <summary>
        /// 何も行わない。
        /// </summary>
        public void Reload()
        {
        }
        /// <summary>
        /// INIファイルが更新されていれば、INIファイルからプロパティを復元する。
        /// </summary>
        public void Refresh()
        {
            // When the INIFile reports no change, the cached properties are kept, and so are
            // unsaved setter values and their flags.
            if (!m_INIFile.Refresh())
            {
                return;
            }
            // Overwrites every property from the file and clears all flags, so edits made since
            // the last Save are lost.
            doLoad();
        }
        /// <summary>
        /// IniFile にプロパティの内容保存。 .
        /// </summary>
        public void Save()
        {
            // Each key is written only when its flag is set, so properties not changed since the
            // last load or Save leave the file's entries as they are.
            if (m_UpdatedOSVersionPattern)
            {
                m_INIFile[c_OSVersionPattern].SetStringSingleValue(m_OSVersionPattern);
            }
            if (m_UpdatedMaximumByteLengthInUTF8_EventLog)
            {
                m_INIFile[c_MaximumByteLengthInUTF8_EventLog].SetIntSingleValue(m_MaximumByteLengthInUTF8_EventLog);
            }
            if (m_UpdatedOverflowString_EventLog)
            {
                m_INIFile[c_OverflowString_EventLog].SetStringSingleValue(m_OverflowString_EventLog);
            }
            if (m_UpdatedMaximumByteLengthInUTF8_TextLog)
            {
                m_INIFile[c_MaximumByteLengthInUTF8_TextLog].SetIntSingleValue(m_MaximumByteLengthInUTF8_TextLog);
            }
            if (m_UpdatedOverflowString_TextLog)
            {
                m_INIFile[c_OverflowString_TextLog].SetStringSingleValue(m_OverflowString_TextLog);
            }
            if (m_UpdatedMaximumByteLengthInUTF8_Message_Subject)
            {
                m_INIFile[c_MaximumByteLengthInUTF8_Message_Subject].SetIntSingleValue(m_MaximumByteLengthInUTF8_Message_Subject);
            }
            if (m_UpdatedOverflowString_Message_Subject)
            {
                m_INIFile[c_OverflowString_Message_Subject].SetStringSingleValue(m_OverflowString_Message_Subject);
            }
            if (m_UpdatedMaximumByteLengthInUTF8_Message_Body)
            {
                m_INIFile[c_MaximumByteLengthInUTF8_Message_Body].SetIntSingleValue(m_MaximumByteLengthInUTF8_Message_Body);
            }
            if (m_UpdatedOverflowString_Message_Body)
            {
                m_INIFile[c_OverflowString_Message_Body].SetStringSingleValue(m_OverflowString_Message_Body);
            }
            if (m_UpdatedSaveRetryCount)
            {
                m_INIFile[c_SaveRetryCount].SetIntSingleValue(m_SaveRetryCount);
            }
            if (m_UpdatedSaveRetryIntervalMilliseconds)
            {
                m_INIFile[c_SaveRetryIntervalMilliseconds].SetIntSingleValue(m_SaveRetryIntervalMilliseconds);
            }
            // The file is saved even when no flag was set. If this call throws, doClearUpdate is
            // skipped and the flags stay raised, so a later Save writes those keys again.
            m_INIFile.Save(UCSEnvironments.SystemCD);
            // Clearing after the save makes the written values the new baseline. A setter call
            // before the next Save raises its flag again.
            doClearUpdate();
        }
        #endregion
        #region Private Methods (Normal Methods)
        /// <summary>
        /// INIファイルからプロパティを復元する。
        /// </summary>
        private void doLoad()
        {
            // Fields are assigned directly instead of through the setters, so loading never raises
            // a change flag.
            m_OSVersionPattern = m_INIFile[c_OSVersionPattern].GetStringSingleValue("%pss% (%vb%)");
            m_MaximumByteLengthInUTF8_EventLog = m_INIFile[c_MaximumByteLengthInUTF8_EventLog].GetIntSingleValue(8000);
            m_OverflowString_EventLog = m_INIFile[c_OverflowString_EventLog].GetStringSingleValue("…");
            m_MaximumByteLengthInUTF8_TextLog = m_INIFile[c_MaximumByteLengthInUTF8_TextLog].GetIntSingleValue(8000);
            m_OverflowString_TextLog = m_INIFile[c_OverflowString_TextLog].GetStringSingleValue("…");
            // The subject limit falls back to 512, while the other three byte limits fall back to
            // 8000.
            m_MaximumByteLengthInUTF8_Message_Subject = m_INIFile[c_MaximumByteLengthInUTF8_Message_Subject].GetIntSingleValue(512);
            m_OverflowString_Message_Subject = m_INIFile[c_OverflowString_Message_Subject].GetStringSingleValue("…");
            m_MaximumByteLengthInUTF8_Message_Body = m_INIFile[c_MaximumByteLengthInUTF8_Message_Body].GetIntSingleValue(8000);
            m_OverflowString_Message_Body = m_INIFile[c_OverflowString_Message_Body].GetStringSingleValue("…");

            // The retry settings fall back to 5 attempts, 100 ms apart.
            m_SaveRetryCount = m_INIFile[c_SaveRetryCount].GetIntSingleValue(5);
            m_SaveRetryIntervalMilliseconds = m_INIFile[c_SaveRetryIntervalMilliseconds].GetIntSingleValue(100);

            // On a Refresh this also drops flags left over from setter calls made before the
            // reload.
            doClearUpdate();
        }
        /// <summary>
        /// 更新済みフラグをクリアする。
        /// </summary>
        private void doClearUpdate()
        {
            // All eleven flags are cleared here. A new property needs its flag cleared here, its
            // key read in doLoad, and its key written in Save.
            m_UpdatedOSVersionPattern = false;
            m_UpdatedMaximumByteLengthInUTF8_EventLog = false;
            m_UpdatedOverflowString_EventLog = false;
            m_UpdatedMaximumByteLengthInUTF8_TextLog = false;
            m_UpdatedOverflowString_TextLog = false;
            m_UpdatedMaximumByteLengthInUTF8_Message_Subject = false;
            m_UpdatedOverflowString_Message_Subject = false;
            m_UpdatedMaximumByteLengthInUTF8_Message_Body = false;
            m_UpdatedOverflowString_Message_Body = false;
            m_UpdatedSaveRetryCount = false;
            m_UpdatedSaveRetryIntervalMilliseconds = false;
        }
        #endregion
    }
    #endregion
}
