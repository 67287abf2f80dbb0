using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// MNTInformationMessageクラス：情報メッセージモニタリング情報を扱います。
    /// このクラスで扱う情報はプロパティ情報と同様です。
    /// </summary>
    public class MNTInformationMessage : MNTMessageBase
    {
        #region 定数・フィールド・プロパティ

        #region メッセージ出力用の定数

        /// <summary>
        /// メッセージCD：0110-050-D
        /// メッセージ内容：【ノード】情報メッセージ「%InformationMessage%」
        /// 備考：ノードに送信されるメッセージが情報メッセージである場合、ノード名と共に表示されます。
        /// </summary>
        public override string MessageCD_NodeLink { get { return "0110-050-D"; } }

        /// <summary>
        /// メッセージCD：0110-060-D
        /// メッセージ内容：【オーナー】情報メッセージ「%InformationMessage%」
        /// 備考：オーナーに送信されるメッセージが情報メッセージである場合、オーナー名と共に表示されます。
        /// </summary>
        public override string MessageCD_OwnerLink { get { return "0110-060-D"; } }

        #endregion

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inMessageText">メッセージ本文</param>
        public MNTInformationMessage(WatcherTypeCode inWatcherType, string inMessageText) : this(inWatcherType, null, null, null, inMessageText, null) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナー種別</param>
        /// <param name="inMessageText">メッセージ本文</param>
        public MNTInformationMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText) : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, null) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナー種別</param>
        /// <param name="inNodeID">ノードID</param>
        /// <param name="inMessageText">メッセージ本文</param>
        public MNTInformationMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
            string inNodeID, string inMessageText) : this(inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, null) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inMessageText">メッセージ本文</param>
        /// <param name="inOccurredTime">発生時刻</param>
        public MNTInformationMessage(WatcherTypeCode inWatcherType, string inMessageText, UTCDateTime inOccurredTime) : this(inWatcherType, null, null, null, inMessageText, inOccurredTime) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナー種別</param>
        /// <param name="inMessageText">メッセージ本文</param>
        /// <param name="inOccurredTime">発生時刻</param>
        public MNTInformationMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
            string inMessageText, UTCDateTime inOccurredTime) : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, inOccurredTime) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナー種別</param>
        /// <param name="inNodeID">ノードID</param>
        /// <param name="inMessageText">メッセージ本文</param>
        /// <param name="inOccurredTime">発生時刻</param>
        public MNTInformationMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
            string inNodeID, string inMessageText, UTCDateTime inOccurredTime) : base(MonitorRecTypeCode.InformationMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, inOccurredTime) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナー種別</param>
        /// <param name="inNodeID">ノードID</param>
        /// <param name="inNotificationCD">通知CD</param>
        /// <param name="inSubject">件名</param>
        /// <param name="inMessageText">メッセージ本文</param>
        public MNTInformationMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
            string inNodeID, string inNotificationCD, string inSubject, string inMessageText) :
            base(MonitorRecTypeCode.InformationMessage, inWatcherType, inOwnerID, inOwnerCD,
            inNodeID, inNotificationCD, inSubject, inMessageText, null) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナー種別</param>
        /// <param name="inNodeID">ノードID</param>
        /// <param name="inNotificationCD">通知CD</param>
        /// <param name="inSubject">件名</param>
        /// <param name="inMessageText">メッセージ本文</param>
        /// <param name="inOccurredTime">発生時刻</param>
        public MNTInformationMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
            string inNodeID, string inNotificationCD, string inSubject, string inMessageText, UTCDateTime inOccurredTime) :
            base(MonitorRecTypeCode.InformationMessage, inWatcherType, inOwnerID, inOwnerCD,
            inNodeID, inNotificationCD, inSubject, inMessageText, inOccurredTime) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナー種別</param>
        /// <param name="inNodeID">ノードID</param>
        /// <param name="inNotificationCD">通知CD</param>
        /// <param name="inOccurredTime">発生時刻</param>
        /// <param name="inAlterStrings">置換える文字列リスト</param>
        public MNTInformationMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
            string inNodeID, string inNotificationCD, UTCDateTime inOccurredTime, AlterString[] inAlterStrings) :
            base(MonitorRecTypeCode.InformationMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID,
            inNotificationCD, inOccurredTime, inAlterStrings) { }

        /// <summary>
        /// コンストラクタ
        /// 渡されたBSTRXインスタンスから、MNTInformationMessageインスタンスを生成します。
        /// </summary>
        /// <param name="inBSTRX">額縁構造</param>
        public MNTInformationMessage(BSTRX inBSTRX) : base(inBSTRX) { }

        #endregion

        #region メソッド

        /// <summary>
        /// リプレースする文字列リストを取得するメソッド(取得できない場合は、null)
        /// 内部使用限定(既に元ファイルに記載しあるメッセージ)：
        /// %InformationMessage%
        /// </summary>
        /// <returns>リプレースする文字列リスト</returns>
        public override AlterString[] GetAlterStrings()
        {
            // This token must match the placeholder in the information message text for codes
            // 0110-050-D and 0110-060-D, or that placeholder stays in the sent notification. The
            // base helper builds the list, so what it returns when no text is held is decided
            // there.
            return GetAlterStrings4MNTMessageBase("%InformationMessage%");
        }

        #endregion

    }
}
