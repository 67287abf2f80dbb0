/*
 * Builds, encodes and parses the header record of a log file: a file ID, a format version, a
 * system code, a module name, the computer name and a UTC time stamp. The writing constructors
 * take a log type. They fill the ID from one of two fixed strings and the output format from the
 * INIBRGLogSetting singleton. The string constructor goes through the private EncodeString setter,
 * which detects the format from the c_PlainSign prefix and derives the log type from the file ID.
 * The EncodeString getter writes the same six items back in the format held in BridgeLogFormat, so
 * a parsed header re-encodes in the style it was read in.
 */
using System;
using System.Runtime.CompilerServices;

namespace lorrevia.com.Bridge.Common
{
    public class BRGLogHeader
    {
        // BridgeLogファイルID
        private const string c_BridgeLogFileID = "Bridge Common Log File";

        // EventログファイルID
        private const string c_EventLogFileID = "Bridge Event Log File";

        // 現在のバージョン
        private const string c_CurrentFileVersion = "010000";

        // 平文識別文字
        internal const string c_PlainSign = "=BGLog=";

        // ファイル種別
        private BRGLogHeader.LogTypeCode m_LogType;

        // タイトル
        private String[] m_Titles;

        // ログファイルID
        private string m_LogFileID;

        // ファイル版番号
        private string m_FileVersion;

        // システム識別コード
        private string m_SystemCD;

        // モジュール名
        private string m_ModuleName;

        // 運用計算機種別
        private string m_ComputerName;

        // 記録時刻
        private UTCDateTime m_TimeStamp;

        /// <summary>
        /// [BridgeLogFormat] I/F共通ログの平文モード識別
        /// </summary>
        public BridgeLogFormatCode BridgeLogFormat
        {
            get;
            private set;
        }

        /// <summary>
        /// ﾛｸﾞﾌｧｲﾙ種別
        /// </summary>
        public BRGLogHeader.LogTypeCode LogType
        {
            get
            {
                return m_LogType;
            }
        }

        /// <summary>
        /// CSVファイル用列名
        /// </summary>
        public string[] Titles
        {
            get
            {
                // Column names are built on first access and cached. They depend on m_LogType,
                // which is fixed at construction, so the cache cannot go stale. Only the third and
                // fourth columns differ between the two sets.
                if (m_Titles == null)
                {
                    if (this.m_LogType == BRGLogHeader.LogTypeCode.BridgeLog)
                    {
                        m_Titles = new string[]
                        {
                            "Entry Type",
                            "Time",
                            "Sub Module",
                            "Owner",
                            "Message CD",
                            "Message"
                        };
                    }
                    else
                    {
                        // Every log type other than BridgeLog gets these columns.
                        m_Titles = new string[]
                        {
                            "Entry Type",
                            "Time",
                            "Log Name",
                            "Source",
                            "Message CD",
                            "Message"
                        };
                    }
                }
                return m_Titles;
            }
        }

        /// <summary>
        /// FileTypeID
        /// </summary>
        public string LogFileID
        {
            get
            {
                return m_LogFileID;
            }
        }

        /// <summary>
        /// ファイル版番号
        /// </summary>
        public string FileVersion
        {
            get
            {
                return m_FileVersion;
            }
        }

        /// <summary>
        ///システム識別コード
        /// </summary>
        public string SystemCD
        {
            get
            {
                return m_SystemCD;
            }
        }

        /// <summary>
        /// モジュール名
        /// </summary>
        public string ModuleName
        {
            get
            {
                return m_ModuleName;
            }
        }

        /// <summary>
        /// 運用計算機種別
        /// </summary>
        public string ComputerName
        {
            get
            {
                return m_ComputerName;
            }
        }

        /// <summary>
        /// 記録時刻
        /// </summary>
        public UTCDateTime TimeSpamp
        {
            get
            {
                return m_TimeStamp;
            }
        }

        /// <summary>
        /// 各メンバが指定された値でオブジェクトを初期化
        /// </summary>
        /// <param name="inSystemCD">システム識別コード</param>
        /// <param name="inModuleName">モジュール名</param>
        /// <param name="inSaveTime">UTC時刻</param>
        public BRGLogHeader(string inSystemCD, string inModuleName, UTCDateTime inSaveTime)
            : this(BRGLogHeader.LogTypeCode.BridgeLog, inSystemCD, inModuleName, inSaveTime)
        {
        }

        /// <summary>
        /// 各メンバが指定された値でオブジェクトを初期化
        /// </summary>
        /// <param name="inLogType">ログ種別</param>
        /// <param name="inSystemCD">システム識別コード</param>
        /// <param name="inModuleName">モジュール名</param>
        /// <param name="inSaveTime">UTC時刻</param>
        public BRGLogHeader(BRGLogHeader.LogTypeCode inLogType, string inSystemCD, string inModuleName, UTCDateTime inSaveTime)
        {
            // 初期化
            this.m_LogType = inLogType;
            // The log type picks the fixed file ID and also which header format setting is read
            // from INIBRGLogSetting. Reading INIInstance here creates the settings singleton on
            // first use.
            if (m_LogType == BRGLogHeader.LogTypeCode.BridgeLog)
            {
                this.m_LogFileID = BRGLogHeader.c_BridgeLogFileID;
                this.BridgeLogFormat = INIBRGLogSetting.INIInstance.BRGLogHeadFormat;
            }
            else
            {
                this.m_LogFileID = BRGLogHeader.c_EventLogFileID;
                this.BridgeLogFormat = INIBRGLogSetting.INIInstance.EventLogHeadFormat;
            }
            // A header built for writing always gets the current version constant; a parsed header
            // keeps whatever version string it was read with, unchecked.
            this.m_FileVersion = BRGLogHeader.c_CurrentFileVersion;
            this.m_SystemCD = inSystemCD;
            this.m_ModuleName = inModuleName;
            // The computer name comes from BRGEnvironments, not from the caller.
            this.m_ComputerName = BRGEnvironments.ComputerName;
            this.m_TimeStamp = inSaveTime;
        }

        /// <summary>
        /// |を区切りにしたオブジェクト(プロパティに文字列を入れる)を文字列から再現
        /// </summary>
        /// <param name="inEncodeString">BSTRX型文字列</param>
        /// <exception cref="Exception">形式が正しくない場合に発生</exception>
        public BRGLogHeader(string inEncodeString)
        {
            // 初期化
            this.EncodeString = inEncodeString;
        }

        /// <summary>
        /// |を区切りにした文字列
        /// </summary>
        public string EncodeString
        {
            get
            {
                // Items are identified only by position, so this order must match the indexes read
                // in the setter.
                BSTRX wBSTRX = new BSTRX(6);
                wBSTRX[0] = m_LogFileID;
                wBSTRX[1] = m_FileVersion;
                wBSTRX[2] = m_SystemCD;
                wBSTRX[3] = m_ModuleName;
                wBSTRX[4] = m_ComputerName;
                wBSTRX[5] = m_TimeStamp.SaveDateTimeWithMillisec;

                // BSTRX文字列
                if (BridgeLogFormat == BridgeLogFormatCode.Base64Extension)
                {
                    // Only Base64Extension gives the encoded form. Every other BridgeLogFormat
                    // value falls through to the plain form: the c_PlainSign marker followed by
                    // the plain text, with line breaks escaped by ConvertMethod.NewLine2Escape.
                    return wBSTRX.Base64Extension;
                }

                // Plain文字列
                return c_PlainSign + ConvertMethod.NewLine2Escape(wBSTRX.Plain);
            }
            private set
            {
                BSTRX wBSTRX;
                // The c_PlainSign prefix is the only thing that tells the two forms apart. Any
                // string without it goes to the Base64Extension decoder. The detected form is
                // stored in BridgeLogFormat so that the getter re-encodes the same way.
                if (value.StartsWith(c_PlainSign))
                {
                    // Plain文字列
                    BridgeLogFormat = BridgeLogFormatCode.Plain;
                    // The marker is cut off and escaped line breaks are restored before the items
                    // are split, undoing the getter's steps in reverse order.
                    wBSTRX = new BSTRX(ConvertMethod.Escape2NewLine(value.Substring(c_PlainSign.Length)), BSTRX.StringStyle.Plain);
                }
                else
                {
                    // BSTRX文字列
                    BridgeLogFormat = BridgeLogFormatCode.Base64Extension;
                    wBSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                }
                // Exactly six items are required; both fewer and more throw UserException.
                if (wBSTRX.Items.Length != 6)
                {
                    throw new UserException("Invalid Header Record Format");
                }
                // The file ID must equal one of the two constants exactly, letter case included.
                // It is the only source of LogType for a parsed header.
                if (wBSTRX[0] == BRGLogHeader.c_BridgeLogFileID)
                {
                    m_LogType = BRGLogHeader.LogTypeCode.BridgeLog;
                }
                else if (wBSTRX[0] == BRGLogHeader.c_EventLogFileID)
                {
                    m_LogType = BRGLogHeader.LogTypeCode.EventLog;
                }
                else
                {
                    throw new UserException("Invalid File ID");
                }
                m_LogFileID = wBSTRX[0];
                m_FileVersion = wBSTRX[1];
                m_SystemCD = wBSTRX[2];
                m_ModuleName = wBSTRX[3];
                m_ComputerName = wBSTRX[4];
                // The time stamp text is the SaveDateTimeWithMillisec form that the getter writes.
                m_TimeStamp = new UTCDateTime(wBSTRX[5]);
            }
        }

        /// <summary>
        /// ﾛｸﾞﾌｧｲﾙ種別
        /// </summary>
        public enum LogTypeCode : int
        {
            /// <summary>
            /// LogType holds these integer values; the header text carries the ID strings, not
            /// these numbers.
            /// </summary>
            BridgeLog = 100,
            EventLog = 200,
        }
    }
}
