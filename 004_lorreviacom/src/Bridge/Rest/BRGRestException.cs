using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Rest {
    /// <summary>
    /// REST通信用の例外クラス
    /// </summary>
    public class BRGRestException : UserException {
        /// <summary>
        /// 自体のレスポンス情報
        /// </summary>
        public BRGResultInfo BRGResultInfo { get; private set; }
        /// <summary>
        /// レスポンス情報から例外情報を作成
        /// </summary>
        /// <param name="inBRGResultInfo">レスポンス情報</param>
        public BRGRestException(BRGResultInfo inBRGResultInfo)
            : base(inBRGResultInfo.ExceptionMessage) {
            // Keeps the whole result so a handler can read the status and the message ID, not just
            // the text.
            BRGResultInfo = inBRGResultInfo;
        }
        /// <summary>
        /// メッセージとレスポンス情報から例外情報を作成
        /// </summary>
        /// <param name="inMessage">例外メッセージ</param>
        /// <param name="inBRGResultInfo">レスポンス情報</param>
        public BRGRestException(string inMessage, BRGResultInfo inBRGResultInfo)
            : base(inMessage) {
            // The given message replaces the one from the result, but the result is still
            // attached.
            BRGResultInfo = inBRGResultInfo;
        }
    }
}
