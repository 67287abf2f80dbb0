/*
 * Sends a plain GET on a caller-supplied HttpClient and blocks until the response arrives, storing
 * it in HttpResponseMessage. HttpClientBase.GetAsync wraps it for callers that hold their own
 * HttpClient instead of a pooled one.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Http送信制御管理。
    /// </summary>
    public class HttpControl_Get : HttpControlBase
    {
        /// <summary>
        /// 送るもの。
        /// </summary>
        public HttpClient HttpClient
        {
            get;
            private set;
        }

        /// <summary>
        /// URI。
        /// </summary>
        public System.Uri Uri
        {
            get;
            private set;
        }

        /// <summary>
        /// Httpの戻りのメッセージ。
        /// </summary>
        public HttpResponseMessage HttpResponseMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public HttpControl_Get(HttpClient inHttpClinet, System.Uri inUri)
        {
            HttpClient = inHttpClinet;
            Uri = inUri;
        }

        /// <summary>
        /// 実処理。
        /// </summary>
        protected override void Func_Call()
        {
            HttpResponseMessage tmpHttpResponseMessage = null;
            // The response is held in a local and copied to the property only after Wait returns.
            // A timeout or transport error makes Wait throw, so HttpResponseMessage then stays
            // null.
            Task.Factory.StartNew(
                () => { return tmpHttpResponseMessage = HttpClient.GetAsync(Uri).Result; },
                CancellationToken.None,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default).Wait();
            HttpResponseMessage = tmpHttpResponseMessage;
        }
    }
}
