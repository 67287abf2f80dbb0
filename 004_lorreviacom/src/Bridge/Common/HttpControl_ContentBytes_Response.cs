/*
 * Reads the complete body of an HttpResponseMessage as a byte array on its own long-running task
 * and keeps it in ContentBytes. HttpResultInfo.GetContentBytes runs one and returns that array.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// HttpResponseMessage(response)のバイナリを取得。
    /// </summary>
    public class HttpControl_ContentBytes_Response : HttpControlBase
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
        /// HttpResponseMessage(response)のバイナリ。
        /// </summary>
        public byte[] ContentBytes
        {
            get;
            private set;
        }
        

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="inHttpResponseMessage"></param>
        public HttpControl_ContentBytes_Response(HttpResponseMessage inHttpResponseMessage)
        {
            HttpResponseMessage = inHttpResponseMessage;
        }

        /// <summary>
        /// 実処理。
        /// </summary>
        protected override void Func_Call()
        {
            // ContentBytes is set inside the task itself. If reading fails, the assignment never
            // happens and Wait rethrows the error wrapped in nested AggregateExceptions.
            Task.Factory.StartNew(
                () => { return ContentBytes = HttpResponseMessage.Content.ReadAsByteArrayAsync().Result; },
                CancellationToken.None,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Default).Wait();
        }
    }
}
