/*
 * Builds an event-log monitoring record, either from live EventLogData or from a stored BSTRX item
 * list, and writes its fields back into that list in the same slot order. The fields take the
 * slots starting at BaseItemCount in this order: log name, numeric entry type, source, message
 * number, message text, local flag and ignore flag. The last two slots may be missing from a
 * stored list, so reading defaults them to false and SetItem appends them when they are absent.
 * GetAlterStrings fills message-template placeholders, and ShrinkData and CleanupData trim and
 * normalise the text fields. MessageCD_B, MessageCD_C and MessageCD_D throw NotSupportedException,
 * so MessageCD_A and MessageCD_A_IgnoreMessage are the only codes this class returns.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// MNTEventLogクラス：イベントログモニタリング情報を扱います。
    /// このクラスで扱う情報はプロパティ情報と同様です。
    /// </summary>
    public class MNTEventLog : MNTBase
    {
        #region 定数・フィールド・プロパティ

        #region プロパティ

        /// <summary>
        /// SetItem copies these fields into BSTRX and the BSTRX constructor reads them back, so the
        /// slot order in both must stay the same.
        /// </summary>
        private string m_LogName;       //イベントログ名称
        /// <summary>
        /// Kept in the item list as its Int32 value at slot +1 and cast back to the enum on read.
        /// </summary>
        private EventLogTypeCode m_EventLogType;    //イベントログインスタンスの種類
        private string m_Source;                //イベントログインスタンスのソース 
        /// <summary>
        /// Read back with Int64.Parse, so text in slot +3 that is not a number throws
        /// FormatException.
        /// </summary>
        private long m_MessageCD;               //イベントログインスタンスのメッセージ番号
        private string m_Message;               //イベントログインスタンスのメッセージ本文
        /// <summary>
        /// Slot +5, which defaults to false when a stored list is too short to contain it.
        /// </summary>
        private Boolean m_IsLocalChecked;       //イベントログのリモート状態を示す情報(true:ローカル, false:リモート)

        /// <summary>
        /// イベントログ名称を取得するプロパティ
        /// </summary>
        public string LogName
        {
            get { return m_LogName; }
        }

        /// <summary>
        /// イベントログインスタンスの種類を取得するプロパティ
        /// </summary>
        public EventLogTypeCode EventLogType
        {
            get { return m_EventLogType; }
        }

        /// <summary>
        /// イベントログインスタンスのソースを取得するプロパティ
        /// </summary>
        public string Source
        {
            get { return m_Source; }
        }

        /// <summary>
        /// イベントログインスタンスのメッセージ番号を取得するプロパティ
        /// </summary>
        public long MessageCD
        {
            get { return m_MessageCD; }
        }

        /// <summary>
        /// イベントログインスタンスのメッセージ本文を取得するプロパティ
        /// </summary>
        public string Message
        {
            get { return m_Message; }
        }

        /// <summary>
        /// イベントログのリモート状態を示す情報を取得するプロパティ(true:ローカル, false:リモート)
        /// </summary>
        public Boolean IsLocalChecked
        {
            get { return m_IsLocalChecked; }
        }
        
        /// <summary>
        /// 警告スルー対象であるか設定もしくは取得するプロパティ(trueの場合は、警告スルー)
        /// </summary>
        public Boolean IgnoredMessage
        {
            // This is the only settable property; a value set after construction reaches the item
            // list only when SetItem runs again.
            get { return m_IgnoredMessage; }
            set { m_IgnoredMessage = value; }
        }
        private Boolean m_IgnoredMessage;

        #endregion

        #region メッセージ出力用の定数

        /// <summary>
        /// メッセージCD：0020-010-A
        /// メッセージ内容：【ノード】イベントログ「%EventLogName%」、種類「%EventType%」、ソース「%EventSource%」、ＩＤ「%EventMessageID%」、メッセージ「%EventMessage%」
        /// 備考：なし
        /// </summary>
        public override string MessageCD_A { get { return "0020-010-A"; } }

        /// <summary>
        /// メッセージCD：0020-020-A
        /// メッセージ内容：【ノード】イベントログ「%EventLogName%」、警告スルー対象、種類「%EventType%」、ソース「%EventSource%」、ＩＤ「%EventMessageID%」、メッセージ「%EventMessage%」
        /// 備考：なし
        /// </summary>
        public string MessageCD_A_IgnoreMessage { get { return "0020-020-A"; } }

        /// <summary>
        /// メッセージCD：使用しない
        /// </summary>
        public override string MessageCD_B { get { throw new NotSupportedException(); } }

        /// <summary>
        /// メッセージCD：使用しない
        /// </summary>
        public override string MessageCD_C { get { throw new NotSupportedException(); } }

        /// <summary>
        /// メッセージCD：使用しない
        /// </summary>
        public override string MessageCD_D { get { throw new NotSupportedException(); } }
        

        #endregion

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inEventLogData">エベントログデータ</param>
        /// <param name="inIsLocalChecked">対象イベントビューワのリモート設定状態</param>    
        /// <param name="inIgnoredMessage">警告スルー対象であること(trueの場合は、警告スルー)</param>
        public MNTEventLog(WatcherTypeCode inWatcherType, EventLogData inEventLogData, Boolean inIsLocalChecked, Boolean inIgnoredMessage) :
            base(MonitorRecTypeCode.EventLog, inWatcherType, NewestVersionBaseItemCount + 6, null, null, null, inEventLogData.OccurredTime)
        {
            // The base receives null owner, owner type and node, and takes the occurrence time
            // from the event data.
            m_LogName = inEventLogData.LogName;
            m_EventLogType = GetEventLogType(inEventLogData);
            m_Source = inEventLogData.Source;
            m_MessageCD = inEventLogData.MessageCD;
            m_Message = inEventLogData.Message;
            m_IsLocalChecked = inIsLocalChecked;
            m_IgnoredMessage = inIgnoredMessage;
        }

        /// <summary>
        /// イベントログインスタンスの種類を明示的に設定する列挙体値を取得するメソッド
        /// </summary>
        /// <param name="inEventLogData">イベントログインスタンス</param>
        /// <returns>イベントログインスタンスの種類を設定する列挙体値</returns>
        private EventLogTypeCode GetEventLogType(EventLogData inEventLogData)
        {
            // A plain cast, so the entry type's numeric value carries over unchanged; a value with
            // no named member still casts, and EventLogType.ToString() in GetAlterStrings then
            // gives the number as text.
            return (EventLogTypeCode)inEventLogData.EntryType;
        }

        /// <summary>
        /// コンストラクタ
        /// 渡されたBSTRXインスタンスから、MNTEventLogインスタンスを生成します。
        /// </summary>
        /// <param name="inBSTRX">額縁構造</param>
        public MNTEventLog(BSTRX inBSTRX) :
            base(inBSTRX)
        {
            // The base constructor has already loaded the list, and this class's slots begin at
            // BaseItemCount.
            m_LogName = BSTRX[BaseItemCount];
            m_EventLogType = (EventLogTypeCode)Int32.Parse(BSTRX[BaseItemCount + 1]);
            m_Source = BSTRX[BaseItemCount + 2];
            m_MessageCD = Int64.Parse(BSTRX[BaseItemCount + 3]);
            m_Message = BSTRX[BaseItemCount + 4];
            // With BaseItemCount 10, a 15-item list ends at the message in slot 14, so the local
            // flag has no slot and becomes false.
            if (BSTRX.Items.Length < (BaseItemCount + 6))
            {
                m_IsLocalChecked = false;
            }
            else 
            {
                // Boolean.Parse reads the "True" or "False" text that SetItem writes with
                // ToString().
                m_IsLocalChecked = Boolean.Parse(BSTRX[BaseItemCount + 5]);
            }
            // Same test one slot further: a 16-item list yields the local flag from slot 15 and
            // leaves the ignore flag false.
            if (BSTRX.Items.Length < (BaseItemCount + 7))
            {
                m_IgnoredMessage = false;
            }
            else 
            {
                m_IgnoredMessage = Boolean.Parse(BSTRX[BaseItemCount + 6]);
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// saveXMLにおいて保存する情報の位置付けを行うメソッド
        /// </summary>
        public override void SetItem()
        {
            // Writes at the same offsets the BSTRX constructor reads.
            BSTRX[BaseItemCount] = m_LogName;
            // The enum is stored as its integer so that Int32.Parse in the BSTRX constructor can
            // restore it.
            BSTRX[BaseItemCount + 1] = ((Int32)m_EventLogType).ToString();
            BSTRX[BaseItemCount + 2] = m_Source;
            BSTRX[BaseItemCount + 3] = m_MessageCD.ToString();
            BSTRX[BaseItemCount + 4] = m_Message;
            // When the slot is missing the value is appended rather than assigned, so it lands at
            // the next index; this puts it at +5 only if the list currently ends at +4.
            if (BSTRX.Items.Length < (BaseItemCount + 6))
            {
                BSTRX.ItemList.Add(m_IsLocalChecked.ToString());
            }
            else
            {
                BSTRX[BaseItemCount + 5] = m_IsLocalChecked.ToString();
            }
            // Runs after the local-flag step so that an appended ignore flag follows the local
            // flag.
            if (BSTRX.Items.Length < (BaseItemCount + 7))
            {
                BSTRX.ItemList.Add(m_IgnoredMessage.ToString());
            }
            else
            {
                BSTRX[BaseItemCount + 6] = m_IgnoredMessage.ToString();
            }
        }

        /// <summary>
        /// 自身のデータの縮小処理メソッド
        /// </summary>
        /// <remarks>
        /// （イベント ログ上限設定に依存する可能性が高いため）
        /// 元ファイルの定数を参照して処理を行います。
        /// </remarks>
        public override void ShrinkData()
        {
            // Only the message text is shortened, measured by its UTF-8 byte length, with the
            // limit and the overflow marker taken from the INIMonitorData settings.
            m_Message = ConvertMethod.ShrinkTextUseByteLength(m_Message, INIMonitorData.INIInstance.OverflowString_EventLog, INIMonitorData.INIInstance.MaximumByteLengthInUTF8_EventLog);
        }


        /// <summary>
        /// リプレースする文字列リストを取得するメソッド(取得できない場合は、null)
        /// 内部使用限定(既に元ファイルに記載しあるメッセージ)：
        /// %EventLogName%
        /// %EventSource%
        /// %EventType%
        /// %EventMessageID%
        /// %EventMessage%
        /// </summary>
        /// <returns>リプレースする文字列リスト</returns>
        public override AlterString[] GetAlterStrings()
        {
            // The tokens must match the placeholders in the message templates; the type is given
            // as the enum's name and the message number as decimal text.
            return new AlterString[] { new AlterString("%EventLogName%", LogName),
                                       new AlterString("%EventSource%", Source),
                                       new AlterString("%EventType%", EventLogType.ToString()),
                                       new AlterString("%EventMessageID%", MessageCD.ToString()),
                                       new AlterString("%EventMessage%", Message)};
        }

        /// <summary>
        /// このインスタンスが持つデータを整形するメソッド
        /// </summary>
        /// <remarks>
        /// 句点（。）の後にスペースがある場合は、削除する
        /// 行コントロールを含む場合は、（dir="ltr"）を付加する
        /// この整形は、送信前にのみ実行する。タイミングコントロールのRegisterMessage()を参照する事
        /// </remarks>
        public override void CleanupData()
        {
            // Base cleanup runs first; the name and source use single-line cleanup, while the
            // message body uses the multi-line variant.
            base.CleanupData();

            m_LogName = ConvertMethod.CleanupString(m_LogName);
            m_Source = ConvertMethod.CleanupString(m_Source);
            m_Message = ConvertMethod.CleanupString_MultiLine(m_Message);
        }

        #endregion
    }
}
