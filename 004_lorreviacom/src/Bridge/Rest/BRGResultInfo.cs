/*
 * Wraps an HTTP response from BRGRestClient and records the message ID that the client generated
 * for the request.
 */
using System.Net.Http;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Rest {
    /// <summary>
    /// Bridgeクラウドへの操作結果を保持するクラスです
    /// </summary>
    public class BRGResultInfo : HttpResultInfo{
        /// <summary>
        /// 相手側で割り当てたMessageID
        /// </summary>
        public string MessageID { get; private set; }
        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        /// <param name="inRestClient">操作結果の送信元のREST通信クライアント</param>
        /// <param name="inHttpResponseMessage">操作結果の内容</param>
        public BRGResultInfo(BRGRestClient inRestClient, HttpResponseMessage inHttpResponseMessage) : base(inRestClient, inHttpResponseMessage) {
            // AddHttpHeader replaces CustomMessageID with a new GUID each time it runs, so this
            // copies the ID from the client's latest header setup.
            MessageID = inRestClient.CustomMessageID;
        }
    }
}
