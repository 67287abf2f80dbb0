/*
 * Reads the body of an HttpRequestMessage as a string on a separate long-running task and stores
 * it in ContentString. It is used by HttpClientBase.GetContentString.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// HttpRequestMessage(request)の文字列を取得。
    /// </summary>
    public class HttpControl_ContentString_Request : HttpControlBase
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
        /// HttpRequestMessage(request)の文字列。
        /// </summary>
        public string ContentString
        {
            get;
            private set;
        }


        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="inHttpRequestMessage"></param>
        public HttpControl_ContentString_Request(HttpRequestMessage inHttpRequestMessage)
        {
            HttpRequestMessage = inHttpRequestMessage;
        }

        /// <summary>
        /// 実処理。
        /// </summary>
        protected override void Func_Call()
        {
            // ReadAsStringAsync decodes with the charset named in the content's Content-Type
            // header when one is present. Result blocks the worker thread and Wait blocks the
            // caller until the text is ready.
            Task.Factory.StartNew(
                () => { return ContentString = HttpRequestMessage.Content.ReadAsStringAsync().Result; },
                CancellationToken.None,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default).Wait();
        }
    }
}
