/*
 * Sends the current HttpRequestMessage of an HttpClientBase on that object's pooled HttpClient and
 * blocks until the full response arrives. It is created by HttpClientBase.doSend, which runs it
 * and then takes HttpResponseMessage.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Http送信制御管理。
    /// </summary>
    public class HttpControl_Send : HttpControlBase
    {
        /// <summary>
        /// 送るもの。
        /// </summary>
        protected HttpClientBase HttpClientBase
        {
            get;
            private set;
        }

        /// <summary>
        /// 送るもの。
        /// </summary>
        protected StackHttpClient StackHttpClient
        {
            get { return HttpClientBase.StackHttpClient; }
        }

        /// <summary>
        /// 送るもの。
        /// </summary>
        protected HttpClient HttpClient
        {
            // The chain goes through HttpClientBase.StackHttpClient, so the first send from an
            // HttpClientBase is what checks a client out of the pool for it.
            get { return StackHttpClient.HttpClient; }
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
        public HttpControl_Send(HttpClientBase inHttpClientBase)
        {
            HttpClientBase = inHttpClientBase;
        }

        /// <summary>
        /// 実処理。
        /// </summary>
        protected override void Func_Call()
        {
            HttpResponseMessage tmpHttpResponseMessage = null;
            // SendAsync uses the default completion option, so the response body is buffered
            // before Result returns, up to the client's MaxResponseContentBufferSize. On failure
            // Wait throws and the property stays null.
            Task.Factory.StartNew(
                () => { return tmpHttpResponseMessage = HttpClient.SendAsync(HttpClientBase.HttpRequestMessage).Result; },
                CancellationToken.None,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default).Wait();
            HttpResponseMessage = tmpHttpResponseMessage;
        }
    }
}
