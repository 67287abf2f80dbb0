/*
 * Reads the complete body of an HttpRequestMessage as a byte array on a separate long-running task
 * and stores it in ContentBytes. HttpClientBase.GetContentBytes creates one, runs it and takes
 * ContentBytes before disposing it.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// HttpRequestMessage(request)のバイナリを取得。
    /// </summary>
    public class HttpControl_ContentBytes_Request : HttpControlBase
    {
        /// <summary>
        /// HttpRequestMessage(request)。
        /// </summary>
        public HttpRequestMessage HttpRequestMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// HttpRequestMessage(request)のバイナリ。
        /// </summary>
        public byte[] ContentBytes
        {
            get;
            private set;
        }
        

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="inHttpRequestMessage"></param>
        public HttpControl_ContentBytes_Request(HttpRequestMessage inHttpRequestMessage)
        {
            HttpRequestMessage = inHttpRequestMessage;
        }

        /// <summary>
        /// 実処理。
        /// </summary>
        protected override void Func_Call()
        {
            // LongRunning asks the default scheduler for a dedicated thread, so blocking on Result
            // ties up only that thread while Wait blocks the caller. A failure reaches the caller
            // as an AggregateException wrapping the AggregateException thrown by Result.
            Task.Factory.StartNew(
                () => { return ContentBytes = HttpRequestMessage.Content.ReadAsByteArrayAsync().Result; },
                CancellationToken.None,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default).Wait();
        }
    }
}
