using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// MNTErrorMessageクラス：エラーメッセージモニタリング情報を扱います。
    /// このクラスで扱う情報はプロパティ情報と同様です。
    /// </summary>
    public class MNTErrorMessage : MNTMessageBase
    {
        #region 定数・フィールド・プロパティ

        #region メッセージ出力用の定数

        /// <summary>
        /// メッセージCD：0110-010-A
        /// メッセージ内容：【ノード】エラーメッセージ「%ErrorMessage%」
        /// 備考：ノードに送信されるメッセージがエラーである場合、ノード名と共に表示されます。
        /// </summary>
        public override string MessageCD_NodeLink { get { return "0110-010-A"; } }

        /// <summary>
        /// メッセージCD：0110-020-A
        /// メッセージ内容：【オーナー】エラーメッセージ「%ErrorMessage%」
        /// 備考：オーナーに送信されるメッセージがエラーである場合、オーナー名と共に表示されます。
        /// </summary>
        public override string MessageCD_OwnerLink { get { return "0110-020-A"; } }

        #endregion

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inMessageText">メッセージ本文</param>
        public MNTErrorMessage(WatcherTypeCode inWatcherType, string inMessageText) : this(inWatcherType, null, null, null, inMessageText, null) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナー種別</param>
        /// <param name="inMessageText">メッセージ本文</param>
        public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText) : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, null) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナー種別</param>
        /// <param name="inNodeID">ノードID</param>
        /// <param name="inMessageText">メッセージ本文</param>
        public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
            string inNodeID, string inMessageText) : this(inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, null) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inMessageText">メッセージ本文</param>
        /// <param name="inOccurredTime">発生時刻</param>
        public MNTErrorMessage(WatcherTypeCode inWatcherType, string inMessageText, UTCDateTime inOccurredTime) : this(inWatcherType, null, null, null, inMessageText, inOccurredTime) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナー種別</param>
        /// <param name="inMessageText">メッセージ本文</param>
        /// <param name="inOccurredTime">発生時刻</param>
        public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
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
        public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
            string inNodeID, string inMessageText, UTCDateTime inOccurredTime) : base(MonitorRecTypeCode.ErrorMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, inOccurredTime) { }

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
        public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
            string inNodeID, string inNotificationCD, string inSubject, string inMessageText) :
            base(MonitorRecTypeCode.ErrorMessage, inWatcherType, inOwnerID, inOwnerCD,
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
        public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
            string inNodeID, string inNotificationCD, string inSubject, string inMessageText, UTCDateTime inOccurredTime) :
            base(MonitorRecTypeCode.ErrorMessage, inWatcherType, inOwnerID, inOwnerCD,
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
        /// <param name="inAlterString">置換える文字列リスト</param>
        public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD,
            string inNodeID, string inNotificationCD, UTCDateTime inOccurredTime, AlterString[] inAlterString) :
            base(MonitorRecTypeCode.ErrorMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID,
            inNotificationCD, inOccurredTime, inAlterString) { }

        /// <summary>
        /// コンストラクタ
        /// 渡されたBSTRXインスタンスから、MNTErrorMessageインスタンスを生成します。
        /// </summary>
        /// <param name="inBSTRX">額縁構造</param>
        public MNTErrorMessage(BSTRX inBSTRX) : base(inBSTRX) { }

        #endregion

        #region メソッド

        /// <summary>
        /// リプレースする文字列リストを取得するメソッド(取得できない場合は、null)
        /// 内部使用限定(既に元ファイルに記載しあるメッセージ)：
        /// %ErrorMessage%
        /// </summary>
        /// <returns>リプレースする文字列リスト</returns>
        public override AlterString[] GetAlterStrings()
        {
            // The token passed here must match the placeholder written in the error message text
            // for codes 0110-010-A and 0110-020-A; changing it leaves the placeholder unreplaced
            // in the sent notification. The base helper builds the actual list, so what it returns
            // when no text is held is decided there, not here.
            return GetAlterStrings4MNTMessageBase("%ErrorMessage%");
        }

        #endregion

    }
}
