/*
 * Opens the body of an HttpResponseMessage as a Stream on a separate long-running task and exposes
 * it as Stream. HttpClientBase.DownloadFile uses it after sending with ResponseHeadersRead.
 */
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// HttpResponseMessage(response)のストリームを取得。
    /// </summary>
    public class HttpControl_Stream : HttpControlBase
    {
        /// <summary>
        /// HttpResponseMessage(response)。
        /// </summary>
        public HttpResponseMessage HttpResponseMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// HttpResponseMessage(response)のストリーム。
        /// </summary>
        public Stream Stream
        {
            get;
            private set;
        }


        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="inHttpResponseMessage"></param>
        public HttpControl_Stream(HttpResponseMessage inHttpResponseMessage)
        {
            HttpResponseMessage = inHttpResponseMessage;
        }

        /// <summary>
        /// 実処理。
        /// </summary>
        protected override void Func_Call()
        {
            // The stream is handed out rather than read here, so whoever reads Stream owns it and
            // must dispose it; DownloadFile does so after CopyTo.
            Task.Factory.StartNew(
                () => { return Stream = HttpResponseMessage.Content.ReadAsStreamAsync().Result; },
                CancellationToken.None,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default).Wait();
        }
    }
}
