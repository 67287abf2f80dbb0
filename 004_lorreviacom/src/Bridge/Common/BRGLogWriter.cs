/*
 * Writes log records to per-module files and, depending on level settings, mirrors them to the
 * event log. Every public Write* overload picks a log level, usually through GetLogLevel, fills in
 * default sub-module, owner and resource, then passes everything to the eight-argument WriteLog.
 * WriteLog filters with LogWriteCheck and formats the text through the resource. It then appends a
 * header and the record to a file in the module folder while holding a mutex keyed by file name.
 * Finally it asks doCheckWriteEventLog whether an event log entry is also due. A failed file write
 * is retried, then reported to the event log under the BRGLogCommon source rather than rethrown,
 * and every construction updates the static First/Current writer references.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Log記録とイベントログへのエントリーを行う
    /// </summary>
    public class BRGLogWriter
    {
        /// <summary>
        /// Appended to every log file name built in WriteLog, and exposed read-only through
        /// BridgeLogExtension.
        /// </summary>
        private const string c_BridgeLogExtension = ".BRGlog";

        /// <summary>
        /// Built lazily from m_SystemCD by the BRGEnvironments property and cleared by
        /// RefreshBRGEnvironments.
        /// </summary>
        private BRGEnvironments m_BRGEnvironments;
        /// <summary>
        /// Lazily created resource for the shared BRGLogCommon messages, used for debug text and
        /// for the 9997, 9998 and 9999 failure reports.
        /// </summary>
        private Resource.BRGResource m_BRGResource;
        /// <summary>
        /// Default resource for the overloads that take no ResourceBase; set once in the
        /// constructor and never replaced.
        /// </summary>
        private ResourceBase m_Resource;
        /// <summary>
        /// When true, doGetEventlogMessage drops the sub-module line from event log text only; the
        /// file record still carries the sub-module.
        /// </summary>
        private bool m_OmitSubModuleInEventLog;

        /// <summary>
        /// ログファイルの拡張子
        /// </summary>
        public static string BridgeLogExtension
        {
            get { return c_BridgeLogExtension; }
        }

        /// <summary>
        /// 最初に生成されたBRGLogWriter
        /// </summary>
        public static BRGLogWriter FirstBRGLogWriter { get; private set; }

        /// <summary>
        /// 最後に生成されたBRGLogWriter
        /// </summary>
        public static BRGLogWriter CurrentBRGLogWriter { get; private set; }

        /// <summary>
        /// 環境設定を再読込させる
        /// </summary>
        public void RefreshBRGEnvironments()
        {
            // Only drops the cached instance; the next BRGEnvironments access rebuilds it from the
            // current m_SystemCD.
            m_BRGEnvironments = null;
        }

        /// <summary>
        /// 環境設定
        /// </summary>
        public BRGEnvironments BRGEnvironments
        {
            get
            {
                // Created on first use, so a writer whose records are all filtered out never
                // builds it; LogFolderPath reads the root log folder from it.
                if (m_BRGEnvironments == null)
                    m_BRGEnvironments = new BRGEnvironments(m_SystemCD);
                return m_BRGEnvironments;
            }
        }

        /// <summary>
        /// ログ共通のリソース
        /// </summary>
        public Resource.BRGResource BRGResource
        {
            get
            {
                // The same instance serves every later call; BRGLogCommon is also the event source
                // name used for failure reports in WriteLog.
                if (m_BRGResource == null)
                    m_BRGResource = new Resource.BRGResource("BRGLogCommon");
                return m_BRGResource;
            }
        }

        /// <summary>
        /// 実行されているシステムのリソース
        /// </summary>
        public ResourceBase Resource
        {
            get { return m_Resource; }
        }

        /// <summary>
        /// イベントログへの記録を行うか
        /// </summary>
        public bool UseWriteEventLog
        {
            // Default for the overloads without an explicit bool; the Error and Critical overloads
            // taking inUseWriteEventLog override it for that one call only.
            get { return m_UseWriteEventLog; }
            set { m_UseWriteEventLog = value; }
        }

        /// <summary>
        /// イベントログへの記録を行うログレベル
        /// </summary>
        public LogLevelCode UseWriteEventLogLebel { get; set; }

        /// <summary>
        /// イベントログにサブモジュール名を記録しないか
        /// </summary>
        public bool OmitSubModuleInEventLog
        {
            get { return m_OmitSubModuleInEventLog; }
            set { m_OmitSubModuleInEventLog = value; }
        }

        /// <summary>
        /// システムＩＤ
        /// </summary>
        public string SystemCD
        {
            get { return m_SystemCD; }
        }

        /// <summary>
        /// Module名
        /// </summary>
        public string ModuleName
        {
            // Changing ModuleName after construction moves later records to another folder and
            // changes the header and event source, since all three read m_ModuleName at write
            // time.
            get { return m_ModuleName; }
            set { m_ModuleName = value; }
        }

        /// <summary>
        /// サブメソッド識別名既定値
        /// </summary>
        public string DefaultSubModule
        {
            // Passed by the short overloads and also used inside WriteLog whenever a caller's
            // sub-module is null or empty.
            get { return m_DefaultSubModule; }
            set { m_DefaultSubModule = value; }
        }

        /// <summary>
        /// 起票者ＩＤ既定値
        /// </summary>
        public string DefaultOwnerCD
        {
            get { return m_DefaultOwnerCD; }
            set { m_DefaultOwnerCD = value; }
        }

        /// <summary>
        /// Log記録とイベントログへのエントリーを行う。
        /// </summary>
        /// <param name="inSystemCD">システムＩＤ</param>
        /// <param name="inResource">実行されているシステムのリソースのインスタンスになりますの</param>
        public BRGLogWriter(string inSystemCD, ResourceBase inResource)
            :
            this(inSystemCD, inResource, inResource.ResourceName, string.Empty, string.Empty)
        {
        }
        /// <summary>
        /// Log記録とイベントログへのエントリーを行う。
        /// </summary>
        /// <param name="inSystemCD">システムＩＤ</param>
        /// <param name="inResource">実行されているシステムのリソースのインスタンスになります</param>
        /// <param name="inModuleName">記録の基準となるModule名（イベントログに記録される）</param>
        public BRGLogWriter(string inSystemCD, ResourceBase inResource, string inModuleName)
        :
            this(inSystemCD, inResource, inModuleName, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Field initializers run before any constructor body, so event log writing starts enabled
        /// and the string fields start empty rather than null.
        /// </summary>
        private bool m_UseWriteEventLog = true;
        private string m_SystemCD = string.Empty;
        private string m_ModuleName = string.Empty;
        private string m_DefaultSubModule = string.Empty;
        private string m_DefaultOwnerCD = string.Empty;

        /// <summary>
        /// Log記録とイベントログへのエントリーを行う。
        /// </summary>
        /// <param name="inSystemCD">システムＩＤ</param>
        /// <param name="inResource">実行されているシステムのリソースのインスタンスになります</param>
        /// <param name="inModuleName">記録の基準となるModule名（イベントログに記録される）</param>
        /// <param name="inDefaultSubModule">サブメソッド識別名既定値</param>
        /// <param name="inDefaultOwnerCD">起票者ＩＤ既定値</param>
        public BRGLogWriter(string inSystemCD, ResourceBase inResource, string inModuleName, string inDefaultSubModule, string inDefaultOwnerCD)
        {
            // With the default threshold High, only High-level records reach the event log until
            // UseWriteEventLogLebel is lowered (see doCheckWriteEventLog).
            this.UseWriteEventLogLebel = LogLevelCode.High;
            // The two-argument constructor reads inResource.ResourceName before reaching here, so
            // it needs a non-null resource; overloads that fall back to m_Resource call GetMessage
            // on it in WriteLog.
            m_Resource = inResource;
            m_SystemCD = inSystemCD;
            m_ModuleName = inModuleName;
            m_DefaultSubModule = inDefaultSubModule;
            m_DefaultOwnerCD = inDefaultOwnerCD;
            // 最初のBRGLogWriterの場合に退避
            if (BRGLogWriter.FirstBRGLogWriter == null)
                BRGLogWriter.FirstBRGLogWriter = this;
            // 実行中の最終インスタンスを退避する。
            BRGLogWriter.CurrentBRGLogWriter = this;
        }

        private string LogFolderPath
        {
            get
            {
                // Each module gets its own subfolder under the configured root, e.g. root C:\Logs
                // with module Batch gives C:\Logs\Batch; the folder is checked, and recreated if
                // missing, on every access.
                string tempFolder = System.IO.Path.Combine(this.BRGEnvironments.LogFolderPath, m_ModuleName);
                CreateFolder(tempFolder);
                return tempFolder;
            }
        }

        private void CreateFolder(string inFolderPath)
        {
            // Create is skipped when the folder already exists; DirectoryInfo.Create also builds
            // any missing parent folders.
            System.IO.DirectoryInfo tempFolder = new System.IO.DirectoryInfo(inFolderPath);
            if (!tempFolder.Exists)
            {
                tempFolder.Create();
            }
        }

        #region デバッグ
        /// <summary>
        /// デバッグメッセージを記録する
        /// </summary>
        public void WriteLogDebugMessage(string inMessage)
        {
            // The empty sub-module passed here is replaced by m_DefaultSubModule inside WriteLog,
            // so the default still applies.
            WriteLogDebugMessage(string.Empty, m_DefaultOwnerCD, inMessage);
        }
        /// <summary>
        /// デバッグメッセージを記録する
        /// </summary>
        public void WriteLogDebugMessage(string inSubModule, string inOwnerCD, string inMessage)
        {
            // Debug text is free-form: message code 0 of the common BRGResource is formatted with
            // inMessage as its only value, and GetLogLevel maps Debug to Low.
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Debug), LogRecTypeCode.Debug, this.BRGResource, 0, inMessage);
        }
        #endregion

        #region 低レベル
        /// <summary>
        /// 低レベルの情報メッセージを記録する
        /// </summary>
        public void WriteLogLowMessage(int inMessageCD, params string[] inMessageValues)
        {
            // The Low overloads hard-code LogLevelCode.Low with the Information record type,
            // unlike WriteLogInformationMessage, which gets Middle; under a Minimum or Middle
            // LogWriteLevel these calls write nothing.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, LogLevelCode.Low, LogRecTypeCode.Information, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 低レベルの情報メッセージを記録する
        /// </summary>
        public void WriteLogLowMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, LogLevelCode.Low, LogRecTypeCode.Information, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 低レベルの情報メッセージを記録する
        /// </summary>
        public void WriteLogLowMessage(ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, LogLevelCode.Low, LogRecTypeCode.Information, inResource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 低レベルの情報メッセージを記録する
        /// </summary>
        public void WriteLogLowMessage(string inSubModule, string inOwnerCD, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, LogLevelCode.Low, LogRecTypeCode.Information, inResource, inMessageCD, inMessageValues);
        }
        #endregion

        #region 情報
        /// <summary>
        /// 情報メッセージを記録する
        /// </summary>
        public void WriteLogInformationMessage(int inMessageCD, params string[] inMessageValues)
        {
            // Information maps to Middle, so these records are dropped when LogWriteLevel is
            // Minimum.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Information), LogRecTypeCode.Information, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 情報メッセージを記録する
        /// </summary>
        public void WriteLogInformationMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Information), LogRecTypeCode.Information, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 情報メッセージを記録する
        /// </summary>
        public void WriteLogInformationMessage(ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Information), LogRecTypeCode.Information, inResource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 情報メッセージを記録する
        /// </summary>
        public void WriteLogInformationMessage(string inSubModule, string inOwnerCD, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Information), LogRecTypeCode.Information, inResource, inMessageCD, inMessageValues);
        }
        #endregion

        #region 警告
        /// <summary>
        /// 警告メッセージを記録する
        /// </summary>
        public void WriteLogWarningMessage(int inMessageCD, params string[] inMessageValues)
        {
            // Warning also maps to Middle, through GetLogLevel's final branch.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Warning), LogRecTypeCode.Warning, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 警告メッセージを記録する
        /// </summary>
        public void WriteLogWarningMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Warning), LogRecTypeCode.Warning, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 警告メッセージを記録する
        /// </summary>
        public void WriteLogWarningMessage(ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Warning), LogRecTypeCode.Warning, inResource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 警告メッセージを記録する
        /// </summary>
        public void WriteLogWarningMessage(string inSubModule, string inOwnerCD, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Warning), LogRecTypeCode.Warning, inResource, inMessageCD, inMessageValues);
        }
        #endregion

        #region エラー
        /// <summary>
        /// エラーメッセージを記録する
        /// </summary>
        public void WriteLogErrorMessage(int inMessageCD, params string[] inMessageValues)
        {
            // Errors map to High, which passes every LogWriteLevel except NoNeeds and always
            // reaches the event log unless event logging is switched off.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// エラーメッセージを記録する
        /// </summary>
        public void WriteLogErrorMessage(bool inUseWriteEventLog, int inMessageCD, params string[] inMessageValues)
        {
            // The bool overloads replace m_UseWriteEventLog for this call, e.g. false keeps a High
            // error out of the event log while the file record is still written.
            WriteLog(inUseWriteEventLog, m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// エラーメッセージを記録する
        /// </summary>
        public void WriteLogErrorMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// エラーメッセージを記録する
        /// </summary>
        public void WriteLogErrorMessage(bool inUseWriteEventLog, string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// エラーメッセージを記録する
        /// </summary>
        public void WriteLogErrorMessage(ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, inResource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// エラーメッセージを記録する
        /// </summary>
        public void WriteLogErrorMessage(bool inUseWriteEventLog, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, inResource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// エラーメッセージを記録する
        /// </summary>
        public void WriteLogErrorMessage(string inSubModule, string inOwnerCD, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, inResource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// エラーメッセージを記録する
        /// </summary>
        public void WriteLogErrorMessage(bool inUseWriteEventLog, string inSubModule, string inOwnerCD, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, inResource, inMessageCD, inMessageValues);
        }
        #endregion

        #region 重大
        /// <summary>
        /// 重大なエラーメッセージを記録する
        /// </summary>
        public void WriteLogCriticalMessage(int inMessageCD, params string[] inMessageValues)
        {
            // Critical maps to High like Error, so WriteLog writes it to the event log as an error
            // entry; the High check comes before any record-type check.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 重大なエラーメッセージを記録する
        /// </summary>
        public void WriteLogCriticalMessage(bool inUseWriteEventLog, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 重大なエラーメッセージを記録する
        /// </summary>
        public void WriteLogCriticalMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 重大なエラーメッセージを記録する
        /// </summary>
        public void WriteLogCriticalMessage(bool inUseWriteEventLog, string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 重大なエラーメッセージを記録する
        /// </summary>
        public void WriteLogCriticalMessage(ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, inResource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 重大なエラーメッセージを記録する
        /// </summary>
        public void WriteLogCriticalMessage(bool inUseWriteEventLog, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, inResource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 重大なエラーメッセージを記録する
        /// </summary>
        public void WriteLogCriticalMessage(string inSubModule, string inOwnerCD, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, inResource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 重大なエラーメッセージを記録する
        /// </summary>
        public void WriteLogCriticalMessage(bool inUseWriteEventLog, string inSubModule, string inOwnerCD, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, inResource, inMessageCD, inMessageValues);
        }
        #endregion

        /// <summary>
        /// ログを記録する
        /// </summary>
        public void WriteLog(string inSubModule, string inOwnerCD, LogLevelCode inLogLevel, LogRecTypeCode inLogRecType, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            // Uses the instance-wide m_UseWriteEventLog; callers may pass any level here, not only
            // the one GetLogLevel would choose.
            WriteLog(m_UseWriteEventLog, inSubModule, inOwnerCD, inLogLevel, inLogRecType, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// ログを記録する
        /// </summary>
        public void WriteLog(bool inUseWriteEventLog, string inSubModule, string inOwnerCD, LogLevelCode inLogLevel, LogRecTypeCode inLogRecType, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            // Filtering comes first, so a filtered record causes no resource lookup, no folder
            // creation and no file access.
            if (!LogWriteCheck(inLogLevel))
                return;

            // The resource builds the text from the code and values; the raw values are also
            // passed to BRGLogRecord.
            string tempMessage = inResource.GetMessage(inMessageCD, inMessageValues);
            string tempSubModule = inSubModule;
            // Null or empty arguments fall back to the instance defaults, which is why the
            // overloads passing string.Empty still get the default sub-module and owner.
            if (string.IsNullOrEmpty(tempSubModule))
                tempSubModule = m_DefaultSubModule;
            string tempOwnerCD = inOwnerCD;
            if (string.IsNullOrEmpty(tempOwnerCD))
                tempOwnerCD = m_DefaultOwnerCD;

            BRGLogRecord tempRecord = new BRGLogRecord(tempSubModule, tempOwnerCD, inLogRecType, inResource, inMessageCD, tempMessage, inMessageValues);
            // One file per SaveDate value of the record's timestamp, prefixed with UTC and
            // suffixed with .BRGlog, so all records that share that value append to the same file.
            string tempFileName = "UTC" + tempRecord.TimeStamp.SaveDate + c_BridgeLogExtension;
            // Reading LogFolderPath here creates the module folder if needed.
            string tempFilePath = System.IO.Path.Combine(LogFolderPath, tempFileName);

            // The mutex name includes the file name, so writers targeting the same file wait for
            // each other while writes to different files proceed independently; the empty-file
            // header check below relies on this.
            using (new WaitMutex("lorrevia.com.Bridge.Commonn.BRGLogWriter.WriteLog." + tempFileName))
            {
                // With LogWriteRetryCount 3, a write that keeps failing is tried four times. One
                // warning event 9997 is logged on the first failure and one error event 9999 after
                // the last, then the record is abandoned without throwing; with 0 there is a
                // single attempt and no warning.
                int tempRetryCount = 0;
                while (true)
                {
                    try
                    {
                        // Append mode with FileShare.Read lets readers open the file during
                        // writing; the writer is disposed before the next attempt or the exit from
                        // the loop.
                        using (TextWriter tempWriter = new TextWriter(tempFilePath, System.IO.FileShare.Read, System.IO.FileMode.Append, System.Text.Encoding.UTF8))
                        {
                            // 新規ファイルの場合にはヘッダを記録する
                            if (tempWriter.Length == 0L)
                                tempWriter.Write(new BRGLogHeader(m_SystemCD, m_ModuleName, tempRecord.TimeStamp).EncodeString);
                            // The header is written only while the file is empty, so it appears
                            // once per file, carrying this writer's SystemCD and ModuleName, and
                            // every record follows it.
                            tempWriter.Write(tempRecord.EncodeString);
                        }
                        break;
                    }
                    catch (Exception exp)
                    {
                        if (tempRetryCount < INIBRGLogSetting.INIInstance.LogWriteRetryCount)
                        {
                            // Only the first failure raises the warning, so retries do not add one
                            // event each; an exception from this event log write is not caught
                            // here and leaves WriteLog.
                            if (tempRetryCount == 0)
                                doWriteWarningEventLog("BRGLogCommon", 9997, BRGResource.GetMessage(9997, doGetExceptionMessage(exp, tempSubModule, tempOwnerCD, inLogLevel, inLogRecType, inResource, inMessageCD, inMessageValues)));
                            tempRetryCount++;
                            // The wait between attempts comes from INIBRGLogSetting and is spent
                            // while still holding the mutex, so other writers to the same file
                            // wait as well.
                            System.Threading.Thread.Sleep(INIBRGLogSetting.INIInstance.LogWriteRetryIntervalMilliseconds);
                            continue;
                        }
                        // When the retries are used up, the failure and the record details are
                        // reported as error 9999 and the loop ends normally.
                        doWriteErrorEventLog("BRGLogCommon", 9999, BRGResource.GetMessage(9999, doGetExceptionMessage(exp, tempSubModule, tempOwnerCD, inLogLevel, inLogRecType, inResource, inMessageCD, inMessageValues)));
                        break;
                    }
                }
            }

            // The event log step runs even when the file write failed, because the retry loop ends
            // with break rather than return.
            if (doCheckWriteEventLog(inUseWriteEventLog, inLogLevel))
            {
                try
                {
                    // A High level always gives an error entry whatever the record type. Otherwise
                    // Error gives an error entry, Information an information entry, and every
                    // other type, such as Warning or Debug, a warning entry.
                    if (inLogLevel == LogLevelCode.High)
                        doWriteErrorEventLog(m_ModuleName, inMessageCD, doGetEventlogMessage(tempSubModule, tempOwnerCD, tempMessage));
                    else if (inLogRecType == LogRecTypeCode.Error)
                        doWriteErrorEventLog(m_ModuleName, inMessageCD, doGetEventlogMessage(tempSubModule, tempOwnerCD, tempMessage));
                    else if (inLogRecType == LogRecTypeCode.Information)
                        doWriteInformationEventLog(m_ModuleName, inMessageCD, doGetEventlogMessage(tempSubModule, tempOwnerCD, tempMessage));
                    else
                        doWriteWarningEventLog(m_ModuleName, inMessageCD, doGetEventlogMessage(tempSubModule, tempOwnerCD, tempMessage));
                }
                catch (Exception exp)
                {
                    // An event log failure is reported once more under BRGLogCommon as 9998; if
                    // that write also throws, the exception propagates to the caller.
                    doWriteErrorEventLog("BRGLogCommon", 9998, BRGResource.GetMessage(9998, doGetExceptionMessage(exp, tempSubModule, tempOwnerCD, inLogLevel, inLogRecType, inResource, inMessageCD, inMessageValues)));
                }
            }
        }

        /// <summary>
        /// A false caller flag gives false, and a High record gives true. A threshold of High lets
        /// nothing else through, and EveryTime or Low lets everything through. Any other threshold,
        /// such as Middle, admits only Middle records, so under Middle a Warning is written and a
        /// Debug record (Low) is not.
        /// </summary>
        private bool doCheckWriteEventLog(bool inUseWriteEventLog, LogLevelCode inLogLevel)
        {
            if (!inUseWriteEventLog)
                return false;
            if (inLogLevel == LogLevelCode.High)
                return true;
            if (UseWriteEventLogLebel == LogLevelCode.High)
                return false;
            if (UseWriteEventLogLebel == LogLevelCode.EveryTime)
                return true;
            if (UseWriteEventLogLebel == LogLevelCode.Low)
                return true;
            if (inLogLevel == LogLevelCode.Middle)
                return true;
            return false;
        }

        /// <summary>
        /// Builds the diagnostic text for the 9997, 9998 and 9999 reports from the module, the call
        /// arguments and the message values. It uses doGetStringObject so null and empty stay
        /// distinguishable, and ends with the exception details from UserException.
        /// </summary>
        private string doGetExceptionMessage(Exception inException, string inSubModule, string inOwnerCD, LogLevelCode inLogLevel, LogRecTypeCode inLogRecType, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            System.Text.StringBuilder tempBuilder = new System.Text.StringBuilder();
            tempBuilder.Append("ModuleName    : " + doGetStringObject(m_ModuleName) + System.Environment.NewLine);
            tempBuilder.Append("SubModuleName : " + doGetStringObject(inSubModule) + System.Environment.NewLine);
            tempBuilder.Append("OwnerCD       : " + doGetStringObject(inOwnerCD) + System.Environment.NewLine);
            tempBuilder.Append("LogLevel      : " + doGetStringObject(inLogLevel.ToString()) + System.Environment.NewLine);
            tempBuilder.Append("LogRecType    : " + inLogRecType.ToString() + System.Environment.NewLine);
            tempBuilder.Append("ResourceName  : " + doGetStringObject(inResource.ResourceName) + System.Environment.NewLine);
            tempBuilder.Append("MessageCD     : " + inMessageCD.ToString() + System.Environment.NewLine);
            // The message values are copied one by one into a CSV of the same size and rendered
            // through its Plain text.
            CSV tempValues = new CSV(inMessageValues.Length);
            for (int i = 0; i < inMessageValues.Length; i++)
            {
                tempValues[i] = doGetStringObject(inMessageValues[i]);
            }
            tempBuilder.Append("SubModuleName : " + tempValues.Plain + System.Environment.NewLine);
            tempBuilder.Append(System.Environment.NewLine);
            tempBuilder.Append(UserException.GetExceptionMessage(inException));
            return tempBuilder.ToString();
        }

        /// <summary>
        /// Returns the text itself, or a marker: null gives &lt;null&gt; and an empty string gives
        /// &lt;empty&gt;.
        /// </summary>
        private string doGetStringObject(string inString)
        {
            if (string.IsNullOrEmpty(inString))
            {
                if (inString == null)
                    return "<null>";
                return "<empty>";
            }
            return inString;
        }

        /// <summary>
        /// Passing empty makes GetEventlogMessage skip the sub-module line.
        /// </summary>
        private string doGetEventlogMessage(string inSubModule, string inOwnerCD, string inMessage)
        {
            string tempSubModule;
            if (OmitSubModuleInEventLog)
                tempSubModule = string.Empty;
            else
                tempSubModule = inSubModule;
            return GetEventlogMessage(tempSubModule, inOwnerCD, inMessage);
        }

        /// <summary>
        /// イベントログに記録するメッセージを生成する
        /// </summary>
        public static string GetEventlogMessage(string inSubModule, string inOwnerCD, string inMessage)
        {
            // With neither sub-module nor owner, the message is returned unchanged. Otherwise
            // sub-module Batch with an empty owner gives the line Sub Module:Batch, a blank line,
            // then the message. Both arguments must be non-null, since Length is read directly.
            if (inSubModule.Length == 0 && inOwnerCD.Length == 0)
                return inMessage;
            System.Text.StringBuilder tempBuilder = new System.Text.StringBuilder();
            if (inSubModule.Length != 0)
                tempBuilder.Append("Sub Module:" + inSubModule + System.Environment.NewLine);
            if (inOwnerCD.Length != 0)
                tempBuilder.Append("Owner CD:" + inOwnerCD + System.Environment.NewLine);
            tempBuilder.Append(System.Environment.NewLine + inMessage);
            return tempBuilder.ToString();
        }

        private void doWriteInformationEventLog(string inSource, int inMessageCD, string inMessage)
        {
            // A new EventLogWriter is created and disposed for every entry; the source is the
            // module name or BRGLogCommon.
            using (EventLogWriter tempWriter = new EventLogWriter(inSource))
            {
                tempWriter.WriteInformationMessage(inMessageCD, inMessage);
            }
        }

        private void doWriteWarningEventLog(string inSource, int inMessageCD, string inMessage)
        {
            using (EventLogWriter tempWriter = new EventLogWriter(inSource))
            {
                tempWriter.WriteWarningMessage(inMessageCD, inMessage);
            }
        }

        private void doWriteErrorEventLog(string inSource, int inMessageCD, string inMessage)
        {
            using (EventLogWriter tempWriter = new EventLogWriter(inSource))
            {
                tempWriter.WriteErrorMessage(inMessageCD, inMessage);
            }
        }

        /// <summary>
        /// 記録タイプからログレベルを返す
        /// </summary>
        public static LogLevelCode GetLogLevel(LogRecTypeCode inLogRecType)
        {
            // Debug and Unknown map to Low; Error, Critical and FailureAudit map to High; every
            // other record type, such as Information or Warning, maps to Middle.
            if (inLogRecType == LogRecTypeCode.Debug)
                return LogLevelCode.Low;
            if (inLogRecType == LogRecTypeCode.Unknown)
                return LogLevelCode.Low;
            if (inLogRecType == LogRecTypeCode.Error)
                return LogLevelCode.High;
            if (inLogRecType == LogRecTypeCode.Critical)
                return LogLevelCode.High;
            if (inLogRecType == LogRecTypeCode.FailureAudit)
                return LogLevelCode.High;
            return LogLevelCode.Middle;
        }

        /// <summary>
        /// ログレベルを参照してログの出力を行うかを判定する
        /// </summary>
        /// <param name="inLogLevel"></param>
        /// <returns></returns>
        public static bool LogWriteCheck(LogLevelCode inLogLevel)
        {
            // EveryTime bypasses the setting. Otherwise NoNeeds writes nothing, Minimum writes
            // only High, and Middle writes High and Middle. Any other setting writes all levels,
            // so under Middle a Low debug record is skipped.
            if (inLogLevel == LogLevelCode.EveryTime)
                return true; // 毎回記録のログ
            // In this static method BRGEnvironments names the type, so the process-wide
            // LogWriteLevel is read, not the per-instance environment built from SystemCD.
            if (BRGEnvironments.LogWriteLevel == BRGEnvironments.LogWriteLevelCode.NoNeeds)
                return false; // ログ記録しない場合には記録しない
            if (BRGEnvironments.LogWriteLevel == BRGEnvironments.LogWriteLevelCode.Minimum)
            {
                if (inLogLevel == LogLevelCode.High)
                    return true;
                return false;
            }
            if (BRGEnvironments.LogWriteLevel == BRGEnvironments.LogWriteLevelCode.Middle)
            {
                if (inLogLevel == LogLevelCode.High)
                    return true;
                if (inLogLevel == LogLevelCode.Middle)
                    return true;
                return false;
            }
            return true;
        }
    }
}
