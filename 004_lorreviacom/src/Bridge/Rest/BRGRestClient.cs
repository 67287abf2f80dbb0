using System.Collections.Generic;
using System.Net.Http;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.Bridge.Rest {
    /// <summary>
    /// Bridgeクラウドにアクセスするためのクライアントクラスです
    /// </summary>
    public class BRGRestClient : HttpClientBase {
        /// <summary>
        /// CustomHead MessageID
        /// </summary>
        public const string CustomHead_MessageID = "x-abm-msgid";
        /// <summary>
        /// このインスタンスで対応しているFQDN
        /// </summary>
        private string m_FQDN;
        /// <summary>
        /// このインスタンスで対応しているポート番号
        /// </summary>
        private int m_Port;
        /// <summary>
        /// サーバタイムアウトの値
        /// </summary>
        private int m_TimeoutMilliseconds;
        /// <summary>
        /// このインスタンスで対応しているFQDN
        /// </summary>
        public override string FQDN {
            get {
                return m_FQDN;
            }
        }
        /// <summary>
        /// このインスタンスで対応しているポート番号
        /// </summary>
        public override int Port {
            get {
                return m_Port;
            }
        }
        /// <summary>
        /// サーバタイムアウトの値
        /// </summary>
        public override int TimeoutMilliseconds {
            get {
                return m_TimeoutMilliseconds;
            }
        }
        /// <summary>
        /// 要求側MessageID
        /// </summary>
        public string CustomMessageID { get; private set; }
        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        /// <param name="inFQDN">接続先FQDN</param>
        /// <param name="inPort">接続先ポート</param>
        public BRGRestClient(string inFQDN, int inPort)
            : this(inFQDN, inPort, INIRestClient.ClientTimeoutMilliseconds) {
        }
        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        /// <param name="inFQDN">接続先FQDN</param>
        /// <param name="inPort">接続先ポート</param>
        /// <param name="inClientTimeoutMilliseconds">タイムアウトの値</param>
        public BRGRestClient(string inFQDN, int inPort, int inClientTimeoutMilliseconds) {
            // Registers the release handler with the base class before any fields are set, so
            // cleanup is in place even for a half-built client.
            AddRelease(doRelease);
            // The two-argument constructor passes the INI value here, so the timeout is fixed when
            // the client is created and a later INIRestClient.Reload does not change it.
            m_TimeoutMilliseconds = inClientTimeoutMilliseconds;
            m_FQDN = inFQDN;
            m_Port = inPort;
        }
        /// <summary>
        /// このインスタンスのハンドルを解放します。
        /// </summary>
        private void doRelease() {
        }
        /// <summary>
        /// HttpHeader情報のセットアップ
        /// </summary>
        protected override void AddHttpHeader() {
            // Clears the previous request first so that headers from an earlier call are not sent
            // again or duplicated.
            ClearHttpRequestMessage();
            // A new message ID is made for every request and kept on the client, so it only
            // describes the most recent call.
            CustomMessageID = GUID.GetGUID();
            // The ID goes in the custom header so the server and the local result can be matched
            // to the same request.
            HttpRequestMessage.Headers.Add(CustomHead_MessageID, CustomMessageID);
            HttpRequestMessage.Headers.Add("User-Agent", UserAgent);
        }
        /// <summary>
        /// URIパラメータを渡して、データの取得 (Get)を行います。
        /// </summary>
        /// <param name="inURI">URIパラメータ</param>
        /// <returns>情報を返します</returns>
        public BRGResultInfo Get(string inURI) {
            // A null argument dictionary means the URI is used without extra parameters.
            return Get(inURI, null);
        }
        /// <summary>
        /// URIと引数を渡して、データの取得 (Get)を行います。
        /// </summary>
        /// <param name="inUri">URI</param>
        /// <param name="inArguments">URIパラメータ</param>
        /// <returns>情報を返します</returns>
        public BRGResultInfo Get(string inUri, Dictionary<string, string> inArguments) {
            // The result must be built right after the call, because it reads CustomMessageID, and
            // the next request on this client replaces that value.
            HttpResponseMessage httpResponseMessage = Get(GetUri(inUri, inArguments));
            return new BRGResultInfo(this, httpResponseMessage);
        }
        /// <summary>
        /// URIパラメータ、Jsonを渡して、データの転送を行います。
        /// </summary>
        /// <param name="inUri">URIパラメータ</param>
        /// <returns>情報を返します</returns>
        public BRGResultInfo Put(string inUri, JsonBase inJsonBase) {
            return Put(inUri, null, inJsonBase);
        }
        /// <summary>
        /// URIと引数、Jsonを渡して、データの転送を行います。
        /// </summary>
        /// <param name="inUri">URI</param>
        /// <param name="inArguments">URIパラメータ</param>
        /// <param name="inJsonBase">送信対象のデータ</param>
        /// <returns>情報を返します</returns>
        public BRGResultInfo Put(string inUri, Dictionary<string, string> inArguments, JsonBase inJsonBase) {
            // The JSON overload and the form overload differ only in how the body is encoded; both
            // build the URI the same way.
            HttpResponseMessage httpResponseMessage = Put(GetUri(inUri, inArguments), inJsonBase);
            return new BRGResultInfo(this, httpResponseMessage);
        }
        /// <summary>
        /// URIと引数、FormDataメンバーを渡して、データの転送を行います。
        /// </summary>
        /// <param name="inUri">URI</param>
        /// <param name="inArguments">URIパラメータ</param>
        /// <param name="inFormMembers">送信対象のデータ</param>
        /// <returns>情報を返します</returns>
        public BRGResultInfo Put(string inUri, Dictionary<string, string> inArguments, Dictionary<string, string> inFormMembers) {
            // Form members are sent as the body, while inArguments still go into the URI.
            HttpResponseMessage httpResponseMessage = Put(GetUri(inUri, inArguments), inFormMembers);
            return new BRGResultInfo(this, httpResponseMessage);
        }
        /// <summary>
        /// URIパラメータを渡して、サーバーの情報を削除 (Delete)します。
        /// </summary>
        /// <param name="inUri">URIパラメータ</param>
        /// <returns>情報を返します</returns>
        public BRGResultInfo Delete(string inUri) {
            // Same as Get: null arguments mean no parameters are added to the URI.
            return Delete(inUri, null);
        }
        /// <summary>
        /// URIと引数を渡して、サーバーの情報を削除 (Delete)します。
        /// </summary>
        /// <param name="inUri">URI</param>
        /// <param name="inArguments">URIパラメータ</param>
        /// <returns>情報を返します</returns>
        public BRGResultInfo Delete(string inUri, Dictionary<string, string> inArguments) {
            // Like every verb here, the result captures this client's current message ID.
            HttpResponseMessage httpResponseMessage = Delete(GetUri(inUri, inArguments));
            return new BRGResultInfo(this, httpResponseMessage);
        }
        /// <summary>
        /// URIパラメータ、Jsonを渡して、データの転送を行います。
        /// </summary>
        /// <param name="inUri">URIパラメータ</param>
        /// <returns>情報を返します</returns>
        public BRGResultInfo Post(string inUri, JsonBase inJsonBase) {
            // Passing null arguments sends the JSON body to the plain URI.
            return Post(inUri, null, inJsonBase);
        }
        /// <summary>
        /// URIと引数、Jsonを渡して、データの転送を行います。
        /// </summary>
        /// <param name="inUri">URI</param>
        /// <param name="inArguments">URIパラメータ</param>
        /// <param name="inJsonBase">送信対象のデータ</param>
        /// <returns>情報を返します</returns>
        public BRGResultInfo Post(string inUri, Dictionary<string, string> inArguments, JsonBase inJsonBase) {
            // The result wraps the raw response together with the message ID of this request.
            HttpResponseMessage httpResponseMessage = Post(GetUri(inUri, inArguments), inJsonBase);
            return new BRGResultInfo(this, httpResponseMessage);
        }
        /// <summary>
        /// URIと引数、FormDataメンバーを渡して、データの転送を行います。
        /// </summary>
        /// <param name="inUri">URI</param>
        /// <param name="inArguments">URIパラメータ</param>
        /// <param name="inFormMembers">送信対象のデータ</param>
        /// <returns>情報を返します</returns>
        public BRGResultInfo Post(string inUri, Dictionary<string, string> inArguments, Dictionary<string, string> inFormMembers) {
            // Form members go in the body; only inArguments are turned into the URI.
            HttpResponseMessage httpResponseMessage = Post(GetUri(inUri, inArguments), inFormMembers);
            return new BRGResultInfo(this, httpResponseMessage);
        }
    }
}
