/*
 * Works like HttpControl_Send but passes a chosen HttpCompletionOption to SendAsync. It is used by
 * HttpClientBase for HEAD with an option and for DownloadFile, which needs ResponseHeadersRead to
 * stream the body.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Http送信制御管理。
    /// </summary>
    public class HttpControl_Send_WithOption : HttpControlBase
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
            get { return StackHttpClient.HttpClient; }
        }

        /// <summary>
        /// オプション。
        /// </summary>
        public HttpCompletionOption HttpCompletionOption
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
        public HttpControl_Send_WithOption(HttpClientBase inHttpClientBase, HttpCompletionOption inHttpCompletionOption)
        {
            HttpClientBase = inHttpClientBase;
            // The option is fixed at construction; ResponseHeadersRead makes the send return once
            // headers arrive, and ResponseContentRead waits for the whole body.
            HttpCompletionOption = inHttpCompletionOption;
        }

        /// <summary>
        /// 実処理。
        /// </summary>
        protected override void Func_Call()
        {
            HttpResponseMessage tmpHttpResponseMessage = null;
            // Unlike HttpControl_Send, this reads StackHttpClient.HttpClient directly, which still
            // checks out the pooled client through HttpClientBase on first use. A failure leaves
            // HttpResponseMessage null, because the local is copied only after Wait returns.
            Task.Factory.StartNew(
                () => { return tmpHttpResponseMessage = StackHttpClient.HttpClient.SendAsync(HttpClientBase.HttpRequestMessage, HttpCompletionOption).Result; },
                CancellationToken.None,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default).Wait();
            HttpResponseMessage = tmpHttpResponseMessage;
        }
    }
}
