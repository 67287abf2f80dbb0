/*
 * Holds one text log entry (folder path, file name, description, log body and a flag for whether
 * the path was checked as local) and moves it to and from a BSTRX item list. The constructors and
 * CleanupData strip a leading BOM character from the body. The BSTRX constructor and SetItem
 * accept records with or without the trailing flag slot. ShrinkData cuts the body to a configured
 * UTF-8 byte length. MessageCD_A is the only message code this type supports.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// テキスト log
    /// </summary>
    public class MNTTextLog : MNTBase
    {
        /// <summary>
        /// テキストファイル log Path
        /// </summary>
        private string m_TextFileFolderPath;
        public string TextFileFolderPath
        {
            get
            {
                return m_TextFileFolderPath;
            }
        }

        /// <summary>
        /// テキストファイル log名
        /// </summary>
        private string m_TextFileName;
        public string TextFileName
        {
            get
            {
                return m_TextFileName;
            }
        }

        /// <summary>
        /// テキストファイル log説明
        /// </summary>
        private string m_TextFileDescription;
        public string TextFileDescription
        {
            get
            {
                return m_TextFileDescription;
            }
        }

        /// <summary>
        /// ログ本文
        /// </summary>
        private string m_LogText;
        public string LogText
        {
            get
            {
                return m_LogText;
            }
        }

        /// <summary>
        /// パスがローカルかをチェックしたかのフラグ
        /// </summary>
        private bool m_IsLocalChecked;
        public bool IsLocalChecked
        {
            get
            {
                return m_IsLocalChecked;
            }
        }

        /// <summary>
        /// エンコードした文字列からテキストファイルのBOMを削除する
        /// </summary>
        private string  RemoveBOM(string inLogText)
        {
            // Compares only the first character with the cached BOM string and drops it if they
            // match. An empty string is returned unchanged. A null argument throws on the Length
            // access, so callers pass non-null text.
            if (inLogText.Length > 0 && inLogText.Substring(0, 1) == BOM)
            {
                return inLogText.Substring(1, inLogText.Length - 1);
            }else{
                return inLogText;
            }
        }

        private static string s_BOM;
        public static string BOM
        {
            get
            {
                // The BOM string is built from its bytes on first access and kept in the static
                // s_BOM, so later calls reuse the same string.
                if (s_BOM == null)
                {
                    s_BOM = ConvertMethod.UTF8Byte2String(new byte[] { 0XEF, 0XBB, 0XBF });
                }
                return s_BOM;
            }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視種別</param>
        /// <param name="inFolderPath">テキスト log folder</param>
        /// <param name="inFileName">テキスト log ファイル名</param>
        /// <param name="inTextFileDescription">テキスト log 説明</param>
        /// <param name="inLogText">入力ログ</param>
        /// <param name="inIsLocalChecked">パスがローカルかをチェックしたフラグ</param>
        public MNTTextLog(
            WatcherTypeCode inWatcherType,
            string inFolderPath,
            string inFileName,
            string inTextFileDescription,
            string inLogText,
            bool inIsLocalChecked)
            : this(inWatcherType, inFolderPath, inFileName, inTextFileDescription, inLogText, inIsLocalChecked, null)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視種別</param>
        /// <param name="inFolderPath">テキスト log folder</param>
        /// <param name="inFileName">テキスト log ファイル名</param>
        /// <param name="inTextFileDescription">テキスト log 説明</param>
        /// <param name="inLogText">入力ログ</param>
        /// <param name="inIsLocalChecked">パスがローカルかをチェックしたフラグ</param>
        /// <param name="inOccurredTime">発生日時</param>
        public MNTTextLog(
            WatcherTypeCode inWatcherType,
            string inFolderPath,
            string inFileName,
            string inTextFileDescription,
            string inLogText,
            bool inIsLocalChecked,
            UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.TextLog, inWatcherType, NewestVersionBaseItemCount + 5, null, null, null, inOccurredTime)
        {
            // The base call reserves NewestVersionBaseItemCount + 5 items, for the four text
            // fields plus the local-check flag. It passes null for owner ID, owner code and node
            // ID, because text log records carry none of them.
            m_TextFileFolderPath = inFolderPath;
            m_TextFileName = inFileName;
            m_TextFileDescription = inTextFileDescription;
            m_LogText = this.RemoveBOM(inLogText);  // BOMを取り除いておく
            m_IsLocalChecked = inIsLocalChecked;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>BSTRXからMNTTextLogを生成する。</remarks>
        /// <param name="inBSTRX">BSTRX</param>
        public MNTTextLog(BSTRX inBSTRX)
            : base(inBSTRX)
        {
            m_TextFileFolderPath = this.BSTRX[this.BaseItemCount];
            m_TextFileName = this.BSTRX[this.BaseItemCount + 1];
            m_TextFileDescription = this.BSTRX[this.BaseItemCount + 2];
            m_LogText = this.BSTRX[this.BaseItemCount + 3];
            // Records with fewer than BaseItemCount + 5 items have no flag slot, so the flag
            // defaults to false instead of indexing past the end. The log body read here is not
            // passed through RemoveBOM.
            if (this.BSTRX.Items.Length < this.BaseItemCount + 5)
            {
                m_IsLocalChecked = false;
            }
            else
            {
                m_IsLocalChecked = bool.Parse(this.BSTRX[this.BaseItemCount + 4]);
            }
        }

        /// <summary>
        /// MNTTextLogをBSTRXにセットする。
        /// </summary>
        public override void SetItem()
        {
            this.BSTRX[this.BaseItemCount] = m_TextFileFolderPath;
            this.BSTRX[this.BaseItemCount + 1] = m_TextFileName;
            this.BSTRX[this.BaseItemCount + 2] = m_TextFileDescription;
            this.BSTRX[this.BaseItemCount + 3] = m_LogText;

            // On a record without the flag slot, the flag is appended to ItemList, which turns it
            // into the five-item layout. Otherwise the flag overwrites the existing slot.
            if (this.BSTRX.Items.Length < this.BaseItemCount + 5)
            {
                this.BSTRX.ItemList.Add(m_IsLocalChecked.ToString());
            }
            else
            {
                this.BSTRX[this.BaseItemCount + 4] = m_IsLocalChecked.ToString();
            }
        }

        /// <summary>
        /// 設定された最大バイト数(UTF8)を超えるデータの場合、超えた部分をカットしてオーバーフロー文字列を付加する
        /// </summary>
        public override void ShrinkData()
        {
            // The body is limited using the byte limit and overflow marker from INIMonitorData.
            // Text over the limit is cut and the marker is attached, as the summary says; text
            // within the limit is left as is.
            m_LogText = lorrevia.com.Bridge.Common.ConvertMethod.ShrinkTextUseByteLength(m_LogText, INIMonitorData.INIInstance.OverflowString_TextLog, INIMonitorData.INIInstance.MaximumByteLengthInUTF8_TextLog);
        }

        /// <summary>
        /// メッセージコードREC2
        /// </summary>
        public override string MessageCD_A
        {
            get
            {
                // テキスト log
                return "0100-010-A";
            }
        }

        public override string MessageCD_B
        {
            // Only MessageCD_A is supported for text logs. Reading the B, C or D code throws
            // NotSupportedException, so callers must not ask for them.
            get { throw new System.NotSupportedException(); }
        }

        public override string MessageCD_C
        {
            get { throw new System.NotSupportedException(); }
        }

        public override string MessageCD_D
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// メール通知件名の書き換え文字列を取得する
        /// </summary>
        /// <returns>メール通知件名の書き換え文字列</returns>
        public override AlterString[] GetAlterStrings()
        {
            // The log body is substituted in full as %TextMessage%, so any shrinking must happen
            // before this call for the subject to be limited.
            return new AlterString[] { 
                new AlterString("%TextFileFolderPath%", m_TextFileFolderPath),
                new AlterString("%TextFileName%", m_TextFileName),
                new AlterString("%TextFileDescription%", m_TextFileDescription),
                new AlterString("%TextMessage%", m_LogText)
            };
        }

        /// <summary>
        /// クリーンアップ
        /// </summary>
        public override void CleanupData()
        {
            // The body is cleaned with the multi-line variant before the BOM check, so RemoveBOM
            // sees the cleaned text. The path, name and description use the single-line cleanup.
            base.CleanupData();
            m_TextFileFolderPath = ConvertMethod.CleanupString(m_TextFileFolderPath);
            m_TextFileName = ConvertMethod.CleanupString(m_TextFileName);
            m_TextFileDescription = ConvertMethod.CleanupString(m_TextFileDescription);
            m_LogText = this.RemoveBOM(ConvertMethod.CleanupString_MultiLine(m_LogText)); // BOMを取り除いておく
        }   
    }
}
