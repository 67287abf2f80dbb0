using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// 警告メッセージクラス
    /// 警告メッセージ処理クラス
    /// </summary>
    public class MNTWarningMessage : MNTMessageBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視Watcher種別</param>
        /// <param name="inMessageText">表示テキスト</param>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inMessageText)
            : this(inWatcherType, null, null, null, inMessageText, null)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視Watcher種別</param>
        /// <param name="inOwnerID">所有者ID</param>
        /// <param name="inOwnerCD">所有者分類コード</param>
        /// <param name="inMessageText">表示テキスト</param>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText)
            : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, null)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視Watcher種別</param>
        /// <param name="inOwnerID">所有者ID</param>
        /// <param name="inOwnerCD">所有者分類コード</param>
        /// <param name="inNodeID">通知ノードID</param>
        /// <param name="inMessageText">表示テキスト</param>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inMessageText)
            : this(inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, null)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視Watcher種別</param>
        /// <param name="inMessageText">表示テキスト</param>
        /// <param name="inOccurredTime">発生時刻(発生時刻が不明なら長さ0のUTCDateTime)</param>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inMessageText, UTCDateTime inOccurredTime)
            : this(inWatcherType, null, null, null, inMessageText, inOccurredTime)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視Watcher種別</param>
        /// <param name="inOwnerID">所有者ID</param>
        /// <param name="inOwnerCD">所有者分類コード</param>
        /// <param name="inMessageText">表示テキスト</param>
        /// <param name="inOccurredTime">発生時刻(発生時刻が不明なら長さ0のUTCDateTime)</param>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText, UTCDateTime inOccurredTime)
            : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, inOccurredTime)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視Watcher種別</param>
        /// <param name="inOwnerID">所有者ID</param>
        /// <param name="inOwnerCD">所有者分類コード</param>
        /// <param name="inNodeID">通知ノードID</param>
        /// <param name="inMessageText">表示テキスト</param>
        /// <param name="inOccurredTime">発生時刻(発生時刻が不明なら長さ0のUTCDateTime)</param>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inMessageText, UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, inOccurredTime)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視Watcher種別</param>
        /// <param name="inOwnerID">所有者ID</param>
        /// <param name="inOwnerCD">所有者分類コード</param>
        /// <param name="inNodeID">通知ノードID</param>
        /// <param name="inNotificationCD">通知メッセージ分類コード</param>
        /// <param name="inSubject">件名</param>
        /// <param name="inMessageText">表示テキスト</param>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inNotificationCD, string inSubject, string inMessageText)
            : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inSubject, inMessageText, null)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視Watcher種別</param>
        /// <param name="inOwnerID">所有者ID</param>
        /// <param name="inOwnerCD">所有者分類コード</param>
        /// <param name="inNodeID">通知ノードID</param>
        /// <param name="inNotificationCD">通知メッセージ分類コード</param>
        /// <param name="inSubject">件名</param>
        /// <param name="inMessageText">表示テキスト</param>
        /// <param name="inOccurredTime">発生時刻(発生時刻が不明なら長さ0のUTCDateTime)</param>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inNotificationCD, string inSubject, string inMessageText, UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inSubject, inMessageText, inOccurredTime)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視Watcher種別</param>
        /// <param name="inOwnerID">所有者ID</param>
        /// <param name="inOwnerCD">所有者分類コード</param>
        /// <param name="inNodeID">通知ノードID</param>
        /// <param name="inNotificationCD">通知メッセージ分類コード</param>
        /// <param name="inOccurredTime">発生時刻(発生時刻が不明なら長さ0のUTCDateTime)</param>
        /// <param name="inAlterStrings">入替文字情報バイナリ</param>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inNotificationCD, UTCDateTime inOccurredTime, AlterString[] inAlterStrings)
            : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inOccurredTime, inAlterStrings)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MNTWarningMessage(BSTRX inBSTRX)
            : base(inBSTRX)
        {
        }

        /// <summary>
        /// 通知先ノード情報リンク用メッセージ表示情報識別コード
        /// </summary>
        public override string MessageCD_NodeLink
        {
            // Fixed display code for linking to notification-node information. It is kept distinct
            // from the owner-link code below, so each link kind resolves to its own display entry.
            get { return "0110-030-C"; }
        }


        /// <summary>
        /// 通知メッセージ紐付け情報リンク用メッセージ表示情報識別コード
        /// </summary>
        public override string MessageCD_OwnerLink
        {
            // Fixed display code for the owner (notification binding) link. Changing it changes
            // which display entry warning messages resolve to for owner links.
            get { return "0110-040-C"; }
        }

        /// <summary>
        /// 文字列入替情報取得
        /// </summary>
        /// <returns></returns>
        public override AlterString[] GetAlterStrings()
        {
            // Passes the placeholder token for this message type to the shared base helper, so the
            // replacement strings are built the same way as for other monitor messages and only
            // the token differs.
            return GetAlterStrings4MNTMessageBase("%WarningMessage%");
        }

    }//MNTWarningMessage
}//namespace
