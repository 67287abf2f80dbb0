/*
 * Reads a line-based log file as fixed-size pages of records. The first line is a header, parsed
 * once by the constructor. Each later line becomes a BRGLogRecord, decoded from its encoded
 * string. Every ReadBRGLogFile call reopens the file and scans it from the start, filtering and
 * numbering records, and keeps only the requested page. SavePage and RecoverPage snapshot and
 * restore that page state. BRGLogRecord can also be built from parameters or an event log entry
 * and re-encoded into a single line.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    #region BRGLog type class

    public class BRGLogReader
    {
        /// <summary>
        /// Shared settings instance; its PageRecordCount sets the page size used by every page
        /// calculation below.
        /// </summary>
        INIBRGLogSetting m_INIBRGLogSetting = INIBRGLogSetting.INIInstance;

        string m_FilePath;

        LogDataCheck m_LogDataCheck;
        LogDataError m_LogDataError;

        BRGLogHeader m_BRGLogHeader;
        BRGLogRecord[] m_BRGLogRecords;

        /// <summary>
        /// Snapshot filled by SavePage and restored by RecoverPage; it stays unset until SavePage
        /// is called.
        /// </summary>
        int m_Save_CurrentPageNumber;
        bool m_Save_EOF;
        BRGLogRecord[] m_Save_BRGLogRecords;

        // inFilePath: BRGログファイルのパス
        public BRGLogReader(string inFilePath)
            : this(inFilePath, null, null)
        {
        }

        // inFilePath: BRGログファイルのパス
        // inLogDataCheck: ログデータのコード検査メソッド（レコード毎）
        // inLogDataError: 判読不能レコードが検出された場合の処理メソッド　false：例外を返す、true：次へ
        public BRGLogReader(string inFilePath, LogDataCheck inLogDataCheck, LogDataError inLogDataError)
        {
            m_FilePath = inFilePath;
            m_LogDataCheck = inLogDataCheck;
            m_LogDataError = inLogDataError;
            // Stays 0 until the first ReadBRGLogFile call, so a freshly built reader has no page
            // loaded and BRGLogRecords is null.
            this.CurrentPageNumber = 0;

            doGetHead();
        }

        /// <summary>
        /// Validates the file and parses only its first line into the header. A missing file or a
        /// file with no lines raises UserException, and any header parse failure is wrapped in
        /// LogHeadException.
        /// </summary>
        void doGetHead()
        {
            FileInfo vFileInfo = new FileInfo(m_FilePath);
            if (vFileInfo.Exists == false) { throw new UserException("Bridge Log File Not Found:" + m_FilePath); }

            // Resets the count of accepted records; no records are read here, so LastPageNumber
            // evaluates to 0 until a page is read.
            this.LastReadSeqence = -1;

            using (TextReader vTextReader = new TextReader(m_FilePath, System.IO.FileShare.ReadWrite, System.Text.Encoding.UTF8))
            {
                if (vTextReader.Read() == false) { throw new UserException("Bridge Log File is Empty:" + m_FilePath); }
                try
                {
                    m_BRGLogHeader = new BRGLogHeader(vTextReader.Line);
                }
                catch (Exception vException)
                {
                    throw new LogHeadException(vException);
                }
            }
        }

        // inTargetPageNumber: 読込みページ番号（１～）、LastPageに相当する時はint.MaxValueを設定すること
        public void ReadBRGLogFile(int inTargetPageNumber)
        {
            FileInfo vFileInfo = new FileInfo(m_FilePath);
            if (vFileInfo.Exists == false) { throw new UserException("Bridge Log File Not Found:" + m_FilePath); }

            // Accepted records are numbered from 0 by incrementing this value, so it must start at
            // -1.
            this.LastReadSeqence = -1;

            List<BRGLogRecord> vTempBRGLogRecords = new List<BRGLogRecord>();
            List<BRGLogRecord> vLastBridgeLogRecords = new List<BRGLogRecord>();

            using (TextReader vTextReader = new TextReader(m_FilePath, System.IO.FileShare.ReadWrite, System.Text.Encoding.UTF8))
            {
                if (vTextReader.Read() == false) { throw new UserException("Bridge Log File is Empty:" + m_FilePath); }

                // Example with PageRecordCount 100 and page 3: the start is 200, so accepted
                // records 0–199 are skipped and 200–299 are collected. int.MaxValue makes every
                // record fall below the start, which routes all of them through the last-page
                // buffer.
                int? vReadStartRecordSequence;
                if (inTargetPageNumber == int.MaxValue)
                {
                    vReadStartRecordSequence = int.MaxValue;
                }
                else
                {
                    vReadStartRecordSequence = (inTargetPageNumber - 1) * m_INIBRGLogSetting.PageRecordCount;
                }

                // Counts raw data lines after the header, from 1, including lines that fail to
                // parse or are filtered out; it is only used to report errors.
                int vRecordSequence = 0;
                while (vTextReader.Read() == true)
                {
                    vRecordSequence++;

                    BRGLogRecord vBRGLogRecord = doGetBRGLogRecord(vRecordSequence, vTextReader.Line);
                    // A null result means the error callback chose to skip an unreadable line; the
                    // line uses no sequence number.
                    if (vBRGLogRecord == null) { continue; }

                    if (m_LogDataCheck != null)
                    {
                        // A record rejected by the check callback is also skipped without a
                        // sequence number, so page boundaries count only accepted records.
                        if (m_LogDataCheck(vBRGLogRecord) == false) { continue; }
                    }

                    this.LastReadSeqence++;
                    vBRGLogRecord.RecordSequence = this.LastReadSeqence;

                    if (this.LastReadSeqence < vReadStartRecordSequence)
                    {
                        // The buffer is replaced each time it holds a full page before the next
                        // add. Example with 100 per page and 250 records: it restarts at 100 and
                        // 200 and ends holding records 200–249. With exactly 200 records it ends
                        // holding the full page 100–199.
                        if (inTargetPageNumber == int.MaxValue)
                        {
                            // LastPageを求める場合
                            if (vLastBridgeLogRecords.Count == m_INIBRGLogSetting.PageRecordCount)
                            {
                                vLastBridgeLogRecords = new List<BRGLogRecord>();
                            }
                            vLastBridgeLogRecords.Add(vBRGLogRecord);
                        }
                        continue;
                    }

                    // A full page is returned only when one more accepted record exists. That
                    // extra record is what makes EOF false, and it is counted in LastReadSeqence
                    // but not stored. After this early return LastPageNumber reflects only the
                    // records scanned so far, not the whole file.
                    if (vTempBRGLogRecords.Count == m_INIBRGLogSetting.PageRecordCount)
                    {
                        this.EOF = false;
                        m_BRGLogRecords = vTempBRGLogRecords.ToArray();
                        this.CurrentPageNumber = inTargetPageNumber;
                        return;
                    }
                    vTempBRGLogRecords.Add(vBRGLogRecord);
                }
            }

            // Reached when the file ends. The collected page may be partial or empty, for example
            // when the requested page lies past the last record.
            this.EOF = true;
            if (inTargetPageNumber == int.MaxValue)
            {
                // LastPageを求めた場合
                m_BRGLogRecords = vLastBridgeLogRecords.ToArray();
                // For an empty file LastReadSeqence stays -1, so this sets page 0 with an empty
                // array.
                this.CurrentPageNumber = this.LastPageNumber;
                return;
            }

            m_BRGLogRecords = vTempBRGLogRecords.ToArray();
            this.CurrentPageNumber = inTargetPageNumber;
        }

        /// <summary>
        /// Parses one line. On failure it builds LogDataException with the last accepted sequence
        /// number and the raw line number. It rethrows unless an error callback exists and returns
        /// true, in which case it returns null so the caller skips the line.
        /// </summary>
        BRGLogRecord doGetBRGLogRecord(int inRecordSequence, string inLine)
        {
            try
            {
                BRGLogRecord vBRGLogRecord = new BRGLogRecord(inLine);
                return vBRGLogRecord;
            }
            catch (Exception vException)
            {
                LogDataException vLogDataException = new LogDataException(this.LastReadSeqence, inRecordSequence, vException);
                if (m_LogDataError == null) { throw vLogDataException; }
                if (m_LogDataError(this.LastReadSeqence, vLogDataException) == false) { throw vLogDataException; }
                return null;
            }
        }

        public string FilePath
        {
            get { return m_FilePath; }
        }

        public int CurrentPageNumber
        {
            get;
            private set;
        }

        public bool EOF
        {
            get;
            private set;
        }

        public int LastReadSeqence
        {
            get;
            private set;
        }

        /// <summary>
        /// Ceiling of the accepted-record count divided by the page size. Example: LastReadSeqence
        /// 249 gives 250 records, 250/100 = 2, and 200 ≠ 250 so the result is 3. Exactly 200
        /// records gives 2.
        /// </summary>
        public int LastPageNumber
        {
            get
            {
                int vLastPageNumber;
                int vWorkLastPageNumber = (this.LastReadSeqence + 1) / m_INIBRGLogSetting.PageRecordCount;
                if (vWorkLastPageNumber * m_INIBRGLogSetting.PageRecordCount != (this.LastReadSeqence + 1))
                {
                    vWorkLastPageNumber++;
                }
                vLastPageNumber = vWorkLastPageNumber;

                return vLastPageNumber;
            }
        }

        /// <summary>
        /// False only when page 1 was read and no further record exists, meaning all records fit on
        /// a single page.
        /// </summary>
        public bool InPageControl
        {
            get
            {
                if (this.CurrentPageNumber == 1 && this.EOF == true) { return false; }
                return true;
            }
        }

        public BRGLogHeader BRGLogHeader
        {
            get { return m_BRGLogHeader; }
        }

        public BRGLogRecord[] BRGLogRecords
        {
            get { return m_BRGLogRecords; }
        }

        /// <summary>
        /// Stores the array reference, not a copy. This holds up because ReadBRGLogFile always
        /// assigns a new array instead of changing the current one.
        /// </summary>
        public void SavePage()
        {
            m_Save_CurrentPageNumber = this.CurrentPageNumber;
            m_Save_EOF = this.EOF;
            m_Save_BRGLogRecords = this.m_BRGLogRecords;
        }

        public void RecoverPage()
        {
            this.CurrentPageNumber = m_Save_CurrentPageNumber;
            this.EOF = m_Save_EOF;
            this.m_BRGLogRecords = m_Save_BRGLogRecords;
        }

        /// <summary>
        /// Returning false excludes the record from numbering and paging.
        /// </summary>
        public delegate bool LogDataCheck(BRGLogRecord inBRGLogRecord);

        /// <summary>
        /// Receives the last accepted sequence number and the wrapped parse exception. Returning
        /// true skips the line, and false makes the reader throw.
        /// </summary>
        public delegate bool LogDataError(int inSequence, Exception inException);
    }

    #region BRGLogRecord

    public class BRGLogRecord
    {
        int m_RecordSequence;

        UTCDateTime m_TimeStamp;
        string m_SubModule;
        string m_OwnerCD;
        LogRecTypeCode m_LogRecType;
        string m_ResourceAssemblyName;
        string m_ResourceNameSpace;
        string m_ResourceName;
        int m_MessageCD;
        string[] m_MessageValues;
        string m_Message;

        /// <summary>
        /// Cache built on first access of MessageLines. It is not rebuilt when Refresh later
        /// replaces the message.
        /// </summary>
        string[] m_MessageLines;

        public BridgeLogFormatCode BridgeLogFormat { get; private set; }

        public int RecordSequence
        {
            get { return m_RecordSequence; }
            internal set { m_RecordSequence = value; }
        }

        public UTCDateTime TimeStamp
        {
            get { return m_TimeStamp; }
        }

        public string SubModule
        {
            get { return m_SubModule; }
        }

        public string OwnerCD
        {
            get { return m_OwnerCD; }
        }

        public LogRecTypeCode LogRecType
        {
            get { return m_LogRecType; }
        }

        public string ResourceAssemblyName
        {
            get { return m_ResourceAssemblyName; }
        }

        public string ResourceNameSpace
        {
            get { return m_ResourceNameSpace; }
        }

        public string ResourceName
        {
            get { return m_ResourceName; }
        }

        public int MessageCD
        {
            get { return m_MessageCD; }
        }

        public string[] MessageValues
        {
            get { return m_MessageValues; }
        }

        public string Message
        {
            get { return m_Message; }
        }

        /// <summary>
        /// Splits the message on Environment.NewLine and drops trailing empty lines. Example with
        /// CRLF: "a\r\nb\r\n\r\n" yields "a", "b", "" and then trims to ["a","b"]. An empty message
        /// yields an empty array.
        /// </summary>
        public string[] MessageLines
        {
            get
            {
                if (m_MessageLines == null)
                {
                    List<string> vMessageLines = new List<string>();
                    int vNewLinePosition = 0;
                    while (vNewLinePosition < m_Message.Length)
                    {
                        int vNextNewLinePosition = m_Message.IndexOf(Environment.NewLine, vNewLinePosition);
                        if (vNextNewLinePosition == -1)
                        {
                            vMessageLines.Add(m_Message.Substring(vNewLinePosition));
                            break;
                        }
                        vMessageLines.Add(m_Message.Substring(vNewLinePosition, vNextNewLinePosition - vNewLinePosition));
                        vNewLinePosition = vNextNewLinePosition + Environment.NewLine.Length;
                    }

                    for (int i = vMessageLines.Count - 1; i > -1; i--)
                    {
                        if (vMessageLines[i].Length != 0) { break; }
                        vMessageLines.RemoveAt(i);
                    }

                    m_MessageLines = vMessageLines.ToArray();
                }
                return m_MessageLines;
            }
        }

        /// <summary>
        /// Six-column display form: type name, time with milliseconds, submodule, owner, message
        /// code, and the message with its line breaks escaped.
        /// </summary>
        public string CSVString
        {
            get
            {
                CSV vCSV = new CSV(6);
                vCSV[0] = m_LogRecType.ToString();
                vCSV[1] = m_TimeStamp.ToDisplayDateTimeWithMillisec(true);
                vCSV[2] = m_SubModule;
                vCSV[3] = m_OwnerCD;
                vCSV[4] = m_MessageCD.ToString();
                vCSV[5] = ConvertMethod.NewLine2Escape(m_Message);
                return vCSV.Plain;
            }
        }

        /// <summary>
        /// The getter always writes 11 items; item 10 repeats the type as a name after its numeric
        /// form. In the plain form the line breaks are escaped and the "=BGLog=" prefix is added,
        /// so a record occupies exactly one line of the file.
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX vBSTRX = new BSTRX(11);
                vBSTRX[0] = m_TimeStamp.SaveDateTimeWithMillisec;
                vBSTRX[1] = m_SubModule;
                vBSTRX[2] = m_OwnerCD;
                vBSTRX[3] = ((int)m_LogRecType).ToString();
                vBSTRX[4] = m_ResourceAssemblyName;
                vBSTRX[5] = m_ResourceNameSpace;
                vBSTRX[6] = m_ResourceName;
                vBSTRX[7] = m_MessageCD.ToString();
                vBSTRX[8] = new BSTRX(m_MessageValues).Plain;
                vBSTRX[9] = m_Message;
                vBSTRX[10] = m_LogRecType.ToString();

                if (this.BridgeLogFormat == BridgeLogFormatCode.Base64Extension)
                {
                    return vBSTRX.Base64Extension;
                }
                else
                {
                    return "=BGLog=" + ConvertMethod.NewLine2Escape(vBSTRX.Plain);
                }
            }
            // The "=BGLog=" prefix selects the plain format, and anything else is decoded as
            // Base64Extension. Failures from int.Parse or the decoders propagate to the caller;
            // the reader catches them in doGetBRGLogRecord.
            private set
            {
                BSTRX vBSTRX;
                if (value.StartsWith("=BGLog="))
                {
                    this.BridgeLogFormat = BridgeLogFormatCode.Plain;

                    vBSTRX = new BSTRX(ConvertMethod.Escape2NewLine(value.Substring("=BGLog=".Length)), BSTRX.StringStyle.Plain);
                }
                else
                {
                    this.BridgeLogFormat = BridgeLogFormatCode.Base64Extension;

                    vBSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                }

                // A nine-item record has no submodule column, so every later field sits one
                // position earlier. Any other count is read from fixed positions 0–9, and item 10
                // written by the getter is ignored.
                if (vBSTRX.Items.Length == 9)
                {
                    // サブモジュールを持たない形式
                    m_TimeStamp = new UTCDateTime(vBSTRX[0]);
                    m_SubModule = string.Empty;
                    m_OwnerCD = vBSTRX[1];
                    m_LogRecType = (LogRecTypeCode)int.Parse(vBSTRX[2]);
                    m_ResourceAssemblyName = vBSTRX[3];
                    m_ResourceNameSpace = vBSTRX[4];
                    m_ResourceName = vBSTRX[5];
                    m_MessageCD = int.Parse(vBSTRX[6]);
                    m_MessageValues = new BSTRX(vBSTRX[7], BSTRX.StringStyle.Plain).Items;
                    m_Message = vBSTRX[8];
                    return;
                }

                m_TimeStamp = new UTCDateTime(vBSTRX[0]);
                m_SubModule = vBSTRX[1];
                m_OwnerCD = vBSTRX[2];
                m_LogRecType = (LogRecTypeCode)int.Parse(vBSTRX[3]);
                m_ResourceAssemblyName = vBSTRX[4];
                m_ResourceNameSpace = vBSTRX[5];
                m_ResourceName = vBSTRX[6];
                m_MessageCD = int.Parse(vBSTRX[7]);
                m_MessageValues = new BSTRX(vBSTRX[8], BSTRX.StringStyle.Plain).Items;
                m_Message = vBSTRX[9];
            }
        }

        /// <summary>
        /// Decodes a stored line; it also records which of the two formats the line used so that
        /// re-encoding keeps the same format.
        /// </summary>
        public BRGLogRecord(string inEncodeString)
        {
            this.EncodeString = inEncodeString;
        }

        // inSubModule: サブモジュールを設定することも出来る
        // inOwnerCD: Ownerのコードを設定
        public BRGLogRecord(string inSubModule, string inOwnerCD, LogRecTypeCode inLogRecType, ResourceBase inResource, int inMessageCD, string inWriteMessage, string[] inMessageValues)
        {
            // The timestamp is taken at construction. The output format comes from the
            // BRGLogRecordFormat setting, not from the caller.
            m_TimeStamp = UTCDateTime.NowDateTime;
            m_SubModule = inSubModule;
            m_OwnerCD = inOwnerCD;
            m_LogRecType = inLogRecType;

            m_ResourceAssemblyName = inResource.ResourceAssemblyName;
            m_ResourceNameSpace = inResource.ResourceNameSpace;
            m_ResourceName = inResource.ResourceName;
            m_MessageCD = inMessageCD;
            m_MessageValues = inMessageValues;
            m_Message = inWriteMessage;

            this.BridgeLogFormat = INIBRGLogSetting.INIInstance.BRGLogRecordFormat;
        }

        /// <summary>
        /// Resource names are left empty, so Refresh returns immediately for records built from
        /// event log entries and the original message is kept.
        /// </summary>
        public BRGLogRecord(EventLogData inEventLogData)
        {
            m_TimeStamp = inEventLogData.OccurredTime;
            m_SubModule = inEventLogData.LogName;
            m_OwnerCD = inEventLogData.Source;
            m_LogRecType = GetLogRecTypeCode(inEventLogData);
            m_ResourceAssemblyName = string.Empty;
            m_ResourceNameSpace = string.Empty;
            m_ResourceName = string.Empty;
            m_MessageCD = (int)inEventLogData.MessageCD;
            m_MessageValues = new string[0];
            m_Message = inEventLogData.Message;

            this.BridgeLogFormat = INIBRGLogSetting.INIInstance.EventLogRecordFormat;
        }

        /// <summary>
        /// Maps each event entry type to the value of the same name. Any other type becomes
        /// Unknown.
        /// </summary>
        LogRecTypeCode GetLogRecTypeCode(EventLogData inEventLogData)
        {
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Information) { return LogRecTypeCode.Information; }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Warning) { return LogRecTypeCode.Warning; }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Error) { return LogRecTypeCode.Error; }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Verbose) { return LogRecTypeCode.Verbose; }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.LogAlways) { return LogRecTypeCode.LogAlways; }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Critical) { return LogRecTypeCode.Critical; }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.SuccessAudit) { return LogRecTypeCode.SuccessAudit; }
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.FailureAudit) { return LogRecTypeCode.FailureAudit; }
            return LogRecTypeCode.Unknown;
        }

        /// <summary>
        /// Rebuilds the message text from the resource class named by the namespace, class and
        /// assembly fields, using the stored code and values. If the type cannot be resolved or the
        /// lookup fails, the stored message stays unchanged.
        /// </summary>
        public void Refresh()
        {
            if (m_ResourceName.Length == 0) { return; }

            string vClassName = m_ResourceNameSpace + "." + m_ResourceName;
            Type vType = Type.GetType(vClassName + "," + m_ResourceAssemblyName);
            if (vType == null) { return; }

            System.Reflection.Assembly vAssembly = System.Reflection.Assembly.GetAssembly(vType);

            string vMessage;
            if (ResourceBase.GetMessage_Static(out vMessage, vAssembly, vClassName, ResourceBase.GetMessageKey(m_MessageCD), m_MessageValues) == false) { return; }

            m_Message = vMessage;
        }
    }

    #endregion BRGLogRecord

    #endregion BRGLog type class
}
