/*
 * Reads the body of an HttpResponseMessage as a string on a separate long-running task and keeps
 * it in ContentString. HttpResultInfo uses it to fill its Content when it is constructed.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// HttpResponseMessage(response)の文字列を取得。
    /// </summary>
    public class HttpControl_ContentString_Response : HttpControlBase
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
        /// HttpResponseMessage(response)の文字列。
        /// </summary>
        public string ContentString
        {
            get;
            private set;
        }


        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="inHttpResponseMessage"></param>
        public HttpControl_ContentString_Response(HttpResponseMessage inHttpResponseMessage)
        {
            HttpResponseMessage = inHttpResponseMessage;
        }

        /// <summary>
        /// 実処理。
        /// </summary>
        protected override void Func_Call()
        {
            // After this the body has been read to the end; for a response received with
            // ResponseHeadersRead, that means the connection's stream has been consumed here.
            Task.Factory.StartNew(
                () => { return ContentString = HttpResponseMessage.Content.ReadAsStringAsync().Result; },
                CancellationToken.None,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default).Wait();
        }
    }
}
