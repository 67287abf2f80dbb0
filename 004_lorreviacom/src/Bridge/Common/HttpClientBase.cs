/*
 * Abstract base for clients of one server, named by the subclass's FQDN, Port and
 * TimeoutMilliseconds, offering blocking GET, HEAD, PUT, POST, DELETE and download calls. Each
 * call fills a lazily created HttpRequestMessage and hands this object to an HttpControl_Send
 * variant. That variant sends the message on an HttpClient checked out of the StackHttpClient
 * pool. The message is then discarded, while LastHttpMethod and LastUri keep what was sent for
 * HttpResultInfo. The pooled client is taken on the first send and returned by the method given to
 * AddRelease. Proxy settings and the proxy live in static fields shared process-wide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// HttpClientアクセスベース。
    /// </summary>
    public abstract class HttpClientBase : DisposeBase
    {
        /// <summary>JSONのメディアタイプ。</summary>
        public const string ContentTypeString_Json = "application/json";
        /// <summary>フォームのメディアタイプ。</summary>
        public const string ContentTypeString_Form = "application/x-www-form-urlencoded";

        /// <summary>
        /// プロキシ設定。
        /// </summary>
        private static WebProxyInfoLevelServer s_WebProxyInfoLevelServer = null;
        /// <summary>
        /// Created on first read and recreated only after RefreshProxy sets it back to null; no
        /// lock is taken, and every instance, StackHttpClient and ConnectionLeaseTimeout read the
        /// same object.
        /// </summary>
        public static WebProxyInfoLevelServer WebProxyInfoLevelServer
        {
            get
            {
                if (s_WebProxyInfoLevelServer == null)
                {
                    s_WebProxyInfoLevelServer = new WebProxyInfoLevelServer();
                }
                return s_WebProxyInfoLevelServer;
            }
        }

        /// <summary>
        /// プロキシ。
        /// </summary>
        private static IWebProxy s_Proxy = null;
        /// <summary>
        /// Built from WebProxyInfoLevelServer on first read, so reading it also forces the settings
        /// object to exist; it stays cached until RefreshProxy.
        /// </summary>
        public static IWebProxy Proxy
        {
            get
            {
                if (s_Proxy == null)
                {
                    s_Proxy = WebProxyInfoLevelServer.GetWebProxy();
                }
                return s_Proxy;
            }
        }

        /// <summary>
        /// プロキシ再取得
        /// </summary>
        public static void RefreshProxy()
        {
            // Both caches are emptied before the pool is cleared, so HttpClients built afterwards
            // read reloaded settings. Clients checked out at this moment are not in the pool; they
            // keep their old proxy and are added back when their owner is released.
            s_WebProxyInfoLevelServer = null;
            s_Proxy = null;
            StackHttpClient.ClearStackHttpClient();
        }


        /// <summary>
        /// このクラスが通信するサーバのFQDN。
        /// </summary>
        public abstract string FQDN
        {
            // FQDN, Port and TimeoutMilliseconds together are the key StackHttpClient uses to pick
            // a pooled HttpClient, and they are read when that client is first checked out.
            get;
        }


        /// <summary>
        /// このクラスが通信するサーバのポート番号。
        /// </summary>
        public abstract int Port
        {
            get;
        }


        /// <summary>
        /// このクラスのタイムアウト値。
        /// </summary>
        public abstract int TimeoutMilliseconds
        {
            get;
        }


        /// <summary>
        /// スレッド同期名。
        /// </summary>
        private const string c_WaitMutex = "lorrevia.com.Bridge.Common.HttpClientBase";

        /// <summary>
        /// HttpClient生成機。
        /// </summary>
        private StackHttpClient m_StackHttpClient;
        public StackHttpClient StackHttpClient
        {
            get
            {
                // The outer test avoids the lock once a client is held; the inner test stops two
                // threads that both saw null from checking out two clients for one object.
                if (m_StackHttpClient == null)
                {
                    using (new WaitMutex(c_WaitMutex, WaitMutex.MutexRangeCode.Process))
                    {
                        if (m_StackHttpClient == null)
                        {
                            // Inside this class StackHttpClient here names the type, so this calls
                            // the static pool method rather than recursing into this property.
                            m_StackHttpClient = StackHttpClient.GetStackHttpClient(FQDN, Port, TimeoutMilliseconds);
                        }
                    }
                }

                return m_StackHttpClient;
            }
        }

        /// <summary>
        /// HttpRequestMessage。
        /// </summary>
        private HttpRequestMessage m_HttpRequestMessage;
        public HttpRequestMessage HttpRequestMessage
        {
            get
            {
                // A new empty message appears on first access after ClearHttpRequestMessage, so
                // headers such as the one from SetBasicAuthorization must be set again for every
                // request.
                if (m_HttpRequestMessage == null)
                {
                    m_HttpRequestMessage = new HttpRequestMessage();
                }

                return m_HttpRequestMessage;
            }
        }

        /// <summary>
        /// httpRequestMessageをクリア。
        /// </summary>
        public void ClearHttpRequestMessage()
        {
            // HttpClient will not send the same HttpRequestMessage twice, so the reference is
            // dropped and the next access builds a fresh one.
            m_HttpRequestMessage = null;
        }
    

        /// <summary>
        /// 最後のメソッド。
        /// </summary>
        public HttpMethod LastHttpMethod
        {
            get;
            private set;
        }


        /// <summary>
        /// 最後のURL。
        /// </summary>
        public string LastURL
        {
            // LastUri is null until the first request, so reading LastURL before then throws
            // NullReferenceException.
            get { return LastUri.ToString(); }
        }


        /// <summary>
        /// ベーシック認証の設定。
        /// </summary>
        /// <param name="inUserID"></param>
        /// <param name="inPassword"></param>
        public void SetBasicAuthorization(string inUserID, string inPassword)
        {
            // For "id" and "pw" the ASCII bytes of "id:pw" are Base64 encoded. Characters outside
            // ASCII become '?' before encoding. Because the message is dropped after each send,
            // call this before each request it should apply to.
            String tmpBase64 = Convert.ToBase64String(Encoding.ASCII.GetBytes(String.Format("{0}:{1}", inUserID, inPassword)));
            this.HttpRequestMessage.Headers.Authorization = new AuthenticationHeaderValue("Basic", tmpBase64);
        }


        /// <summary>
        /// 最後のURI。
        /// </summary>
        public System.Uri LastUri
        {
            get;
            private set;
        }


        // コンストラクタ。
        public HttpClientBase()
        {
            // リリースメソッド登録。
            AddRelease(new ReleaseMethod(doRelaae));

            // 既存HttpRequestMessageが残っていたらCLEAR
            m_HttpRequestMessage = null;

            // UserAgent starts from INIResource.HTTP_UserAgent; derived classes can read or
            // replace it, as both accessors are protected.
            UserAgent = INIResource.HTTP_UserAgent;
        }

        /// <summary>
        /// リリース。
        /// </summary>
        private void doRelaae()
        {
            // Runs when this object is released and gives its checked-out HttpClient back to the
            // pool; nothing is returned when no request was ever sent.
            if (m_StackHttpClient != null)
            {
                StackHttpClient.SetStackHttpClient(m_StackHttpClient);
            }
        }

        /// <summary>
        /// ヘッダー情報追加。
        /// </summary>
        protected virtual void AddHttpHeader()
        {
        }

        /// <summary>
        /// ユーザーエージェント。
        /// </summary>
        protected string UserAgent
        {
            get;
            set;
        }

        /// <summary>
        /// コールのURIを取得。
        /// </summary>
        /// <param name="inUri"></param>
        /// <param name="inArguments"></param>
        public virtual System.Uri GetUri(string inUri, Dictionary<string, string> inArguments)
        {
            // ConvertMethod.GetURL combines this server's FQDN and Port with the given path and
            // arguments into the absolute URI passed to the verb methods.
            return new System.Uri(ConvertMethod.GetURL(FQDN, Port, inUri, inArguments));
        }


        /// <summary>
        /// httpGet。
        /// </summary>
        public virtual HttpResponseMessage Get(System.Uri inUri)
        {
            // Each verb method keeps the same order. It records LastHttpMethod and LastUri, lets
            // the AddHttpHeader override add headers, and fills method, URI and content. Then it
            // sends, and in finally drops the message even when sending throws, so nothing carries
            // over into the next request.
            try
            {
                // 最後Method。
                LastHttpMethod = HttpMethod.Get;

                // Laster Uri.
                LastUri = inUri;

                // ヘッダー情報。
                AddHttpHeader();

                // 送信データ設定。
                HttpRequestMessage.Method = HttpMethod.Get;
                HttpRequestMessage.RequestUri = inUri;
                // Any content already attached to the message, for example by AddHttpHeader, is
                // removed so the request goes out without a body.
                HttpRequestMessage.Content = null;

                // Http送信。
                return doSend();
            }
            finally
            {
                // 送信終了でクリア。
                ClearHttpRequestMessage();
            }
        }


        /// <summary>
        /// httpHead。
        /// </summary>
        public virtual HttpResponseMessage Head(System.Uri inUri)
        {
            try
            {
                // 最後Method。
                LastHttpMethod = HttpMethod.Head;

                // Laster Uri.
                LastUri = inUri;

                // ヘッダー情報。
                AddHttpHeader();

                // 送信データ設定。
                HttpRequestMessage.Method = HttpMethod.Head;
                HttpRequestMessage.RequestUri = inUri;
                HttpRequestMessage.Content = null;

                // Http送信。
                return doSend();
            }
            finally
            {
                // 送信終了でクリア。
                ClearHttpRequestMessage();
            }
        }


        /// <summary>
        /// httpHead。
        /// </summary>
        public virtual HttpResponseMessage Head(System.Uri inUri, HttpCompletionOption inHttpCompletionOption)
        {
            // The completion option reaches SendAsync; with ResponseHeadersRead the call returns
            // once headers arrive, with the body left unread.
            try
            {
                // 最後Method。
                LastHttpMethod = HttpMethod.Head;

                // Laster Uri.
                LastUri = inUri;

                // ヘッダー情報。
                AddHttpHeader();

                // 送信データ設定。
                HttpRequestMessage.Method = HttpMethod.Head;
                HttpRequestMessage.RequestUri = inUri;
                HttpRequestMessage.Content = null;

                // Http送信。
                return doSend(inHttpCompletionOption);
            }
            finally
            {
                // 送信終了でクリア。
                ClearHttpRequestMessage();
            }
        }


        /// <summary>
        /// httpPut。
        /// </summary>
        public virtual HttpResponseMessage Put(System.Uri inUri, HttpContent inContent)
        {
            try
            {
                // 最後Method。
                LastHttpMethod = HttpMethod.Put;

                // Laster Uri.
                LastUri = inUri;

                // ヘッダー情報。
                AddHttpHeader();

                // 送信データ設定。
                HttpRequestMessage.Method = HttpMethod.Put;
                HttpRequestMessage.RequestUri = inUri;
                HttpRequestMessage.Content = inContent;

                // Http送信。
                return doSend();
            }
            finally
            {
                // 送信終了でクリア。
                ClearHttpRequestMessage();
            }
        }
        public virtual HttpResponseMessage Put(System.Uri inUri, string inContent, string inMediaType)
        {
            // The body is UTF-8 text with the given media type. The content is disposed only after
            // the inner Put has sent the request and its finally has already dropped the message.
            using (StringContent tmpContent = new StringContent(inContent, Encoding.UTF8, inMediaType))
            {
                return Put(inUri, tmpContent);
            }
        }
        public virtual HttpResponseMessage Put(System.Uri inUri, Json.JsonBase inJsonBase)
        {
            // The object is serialised with GetJsonString and sent as application/json.
            return Put(inUri, inJsonBase.GetJsonString(), ContentTypeString_Json);
        }
        public virtual HttpResponseMessage Put(System.Uri inUri, Dictionary<string, string> inFormMembers)
        {
            // The dictionary becomes an application/x-www-form-urlencoded body built by
            // GetFormPostString.
            return Put(inUri, GetFormPostString(inFormMembers), ContentTypeString_Form);
        }
        public static string GetFormPostString(Dictionary<string, string> inFormMembers)
        {
            bool tmpFlagFirst = true;
            StringBuilder tmpString = new StringBuilder();
            // Only values go through ConvertMethod.UriEncode; keys are appended as given. For keys
            // a then b the text has the form a=...&b=..., with an ampersand before every pair but
            // the first. An empty dictionary gives an empty string.
            foreach (KeyValuePair<string, string> tmpPair in inFormMembers)
            {
                // Delimiter.
                if (tmpFlagFirst)
                {
                    tmpFlagFirst = false;
                }
                else
                {
                    tmpString.Append("&");
                }

                // URIエンコードが必要。
                tmpString.Append(tmpPair.Key + "=" + ConvertMethod.UriEncode(tmpPair.Value));
            }
            return tmpString.ToString();
        }


        /// <summary>
        /// httpPost。
        /// </summary>
        public virtual HttpResponseMessage Post(System.Uri inUri)
        {
            try
            {
                // 最後Method。
                LastHttpMethod = HttpMethod.Post;

                // Laster Uri.
                LastUri = inUri;

                // ヘッダー情報。
                AddHttpHeader();

                // 送信データ設定。
                HttpRequestMessage.Method = HttpMethod.Post;
                // Content is not assigned here; because the message is rebuilt after every send,
                // it is empty unless AddHttpHeader attached a body.
                HttpRequestMessage.RequestUri = inUri;

                // Http送信。
                return doSend();
            }
            finally
            {
                // 送信終了でクリア。
                ClearHttpRequestMessage();
            }
        }
        public virtual HttpResponseMessage Post(System.Uri inUri, HttpContent inContent)
        {
            try
            {
                // 最後Method。
                LastHttpMethod = HttpMethod.Post;

                // Laster Uri.
                LastUri = inUri;

                // ヘッダー情報。
                AddHttpHeader();

                // 送信データ設定。
                HttpRequestMessage.Method = HttpMethod.Post;
                HttpRequestMessage.RequestUri = inUri;
                HttpRequestMessage.Content = inContent;

                // Http送信。
                return doSend();
            }
            finally
            {
                // 送信終了でクリア。
                ClearHttpRequestMessage();
            }
        }
        public virtual HttpResponseMessage Post(System.Uri inUri, string inContent, string inMediaType)
        {
            using (StringContent tmpContent = new StringContent(inContent, Encoding.UTF8, inMediaType))
            {
                return Post(inUri, tmpContent);
            }
        }
        public virtual HttpResponseMessage Post(System.Uri inUri, Json.JsonBase inJsonBase)
        {
            return Post(inUri, inJsonBase.GetJsonString(), ContentTypeString_Json);
        }
        public virtual HttpResponseMessage Post(System.Uri inUri, Dictionary<string, string> inFormMembers)
        {
            return Post(inUri, GetFormPostString(inFormMembers), ContentTypeString_Form);
        }


        /// <summary>
        /// httpDelete。
        /// </summary>
        public virtual HttpResponseMessage Delete(System.Uri inUri)
        {
            try
            {
                // 最後Method。
                LastHttpMethod = HttpMethod.Delete;

                // Laster Uri.
                LastUri = inUri;

                // ヘッダー情報。
                AddHttpHeader();

                // 送信データ設定。
                HttpRequestMessage.Method = HttpMethod.Delete;
                HttpRequestMessage.RequestUri = inUri;
                HttpRequestMessage.Content = null;

                // Http送信。
                return doSend();
            }
            finally
            {
                // 送信終了でクリア。
                ClearHttpRequestMessage();
            }
        }


        /// <summary>
        /// 送信。
        /// </summary>
        /// <returns></returns>
        private HttpResponseMessage doSend()
        {
            // HttpControl_Send reads this object's HttpRequestMessage and StackHttpClient, so the
            // message must be fully set before this is called. The response is taken from the
            // control before it is disposed.
            using (HttpControl_Send tmpHttpControl_Send = new HttpControl_Send(this))
            {
                tmpHttpControl_Send.Run();
                return tmpHttpControl_Send.HttpResponseMessage;
            }
        }

        /// <summary>
        /// 送信。
        /// </summary>
        /// <param name="inHttpCompletionOption"></param>
        /// <returns></returns>
        private HttpResponseMessage doSend(HttpCompletionOption inHttpCompletionOption)
        {
            // Same as doSend, but the completion option is passed on through
            // HttpControl_Send_WithOption.
            using (HttpControl_Send_WithOption tmpHttpControl_Send = new HttpControl_Send_WithOption(this, inHttpCompletionOption))
            {
                tmpHttpControl_Send.Run();
                return tmpHttpControl_Send.HttpResponseMessage;
            }
        }


        /// <summary>
        /// ファイルダウンロード。
        /// </summary>
        /// <param name="inSaveFilePath"></param>
        public void DownloadFile(System.Uri inUri, string inSaveFilePath)
        {
            // File.Create makes or truncates the file before the request is sent, so a failed
            // download leaves an empty or partly written file behind.
            using (System.IO.FileStream tmpFileStream = System.IO.File.Create(inSaveFilePath))
            {
                DownloadFile(inUri, tmpFileStream);
                tmpFileStream.Flush();
            }
        }
        /// <summary>
        /// ファイルダウンロード。
        /// </summary>
        public void DownloadFile(System.Uri inUri, System.IO.Stream inStream)
        {
            try
            {
                // 最後Method。
                LastHttpMethod = HttpMethod.Get;

                // Laster Uri.
                LastUri = inUri;

                // ヘッダー情報。
                AddHttpHeader();

                // 送信データ設定。
                HttpRequestMessage.Method = HttpMethod.Get;
                HttpRequestMessage.RequestUri = inUri;
                HttpRequestMessage.Content = null;

                // ResponseHeadersRead lets the body be copied to inStream as it arrives instead of
                // being buffered in memory first; the status code is not inspected, so whatever
                // body comes back is copied.
                using (HttpControl_Send_WithOption tmpHttpControl_Send = new HttpControl_Send_WithOption(this, HttpCompletionOption.ResponseHeadersRead))
                {
                    tmpHttpControl_Send.Run();

                    using (HttpControl_Stream tmpHttpControl_Stream = new HttpControl_Stream(tmpHttpControl_Send.HttpResponseMessage))
                    {
                        tmpHttpControl_Stream.Run();

                        // The response stream is disposed after copying, while inStream stays open
                        // and belongs to the caller.
                        using (System.IO.Stream tmpStream = tmpHttpControl_Stream.Stream)
                        {
                            tmpStream.CopyTo(inStream);
                        }
                    }
                }
            }
            finally
            {
                // 送信終了でクリア。
                ClearHttpRequestMessage();
            }
        }


        /// <summary>
        /// HttpRespnseMessageを取得。
        /// </summary>
        /// <param name="inHttpClinet"></param>
        /// <param name="inUri"></param>
        /// <returns></returns>
        public static HttpResponseMessage GetAsync(HttpClient inHttpClinet, System.Uri inUri)
        {
            // Uses the HttpClient it is given rather than the pool, and touches neither LastUri,
            // LastHttpMethod nor the shared request message.
            using (HttpControl_Get tmpHttpControl_Get = new HttpControl_Get(inHttpClinet, inUri))
            {
                tmpHttpControl_Get.Run();
                return tmpHttpControl_Get.HttpResponseMessage;
            }
        }


        /// <summary>
        /// Http Request 文字列 取得。
        /// </summary>
        /// <param name="inHttpRequestMessage"></param>
        /// <returns></returns>
        public static string GetContentString(HttpRequestMessage inHttpRequestMessage)
        {
            // Reads the whole request body as text; a message with null Content fails inside the
            // task and surfaces as an AggregateException.
            using (HttpControl_ContentString_Request tmpHttpControl_ContentString_Request = new HttpControl_ContentString_Request(inHttpRequestMessage))
            {
                tmpHttpControl_ContentString_Request.Run();
                return tmpHttpControl_ContentString_Request.ContentString;
            }
        }


        /// <summary>
        /// Http Request バイナリ 取得。
        /// </summary>
        /// <param name="inHttpRequestMessage"></param>
        /// <returns></returns>
        public static Byte[] GetContentBytes(HttpRequestMessage inHttpRequestMessage)
        {
            // Byte counterpart of GetContentString, returning the raw body of the request
            // unchanged.
            using (HttpControl_ContentBytes_Request tmpHttpControl_ContentBytes_Request = new HttpControl_ContentBytes_Request(inHttpRequestMessage))
            {
                tmpHttpControl_ContentBytes_Request.Run();
                return tmpHttpControl_ContentBytes_Request.ContentBytes;
            }
        }
    }
}
