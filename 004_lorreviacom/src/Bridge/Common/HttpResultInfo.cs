/*
 * Captures what a request produced: the response, the method and URI that HttpClientBase recorded,
 * the status code and the body read as text. It also builds readable error messages from them. The
 * constructor reads the body once, so Content is fixed from then on. The static helpers read
 * response bodies through the HttpControl_Content classes.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Http結果情報。
    /// </summary>
    public class HttpResultInfo
    {
        /// <summary>
        /// HttpStatus編集。
        /// </summary>
        /// <param name="inHttpStatus"></param>
        /// <returns></returns>
        public static string EditHttpStatus(HttpStatusCode inHttpStatus)
        {
            // The status is shown as a name followed by its number: NotFound gives
            // "NotFound(404)". 429 is always spelled "Too Many Requests(429)" whatever name, if
            // any, the enum gives that value.
            int tmpKey = (int)inHttpStatus;
            StringBuilder tmpString = new StringBuilder();
            if (tmpKey == 429)
            {
                tmpString.Append("Too Many Requests");
            }
            else
            {
                tmpString.Append(inHttpStatus.ToString());
            }
            tmpString.Append("(");
            tmpString.Append(tmpKey.ToString());
            tmpString.Append(")");
            return tmpString.ToString();
        }


        /// <summary>
        /// HttpResponseMessage。
        /// </summary>
        public HttpResponseMessage HttpResponseMessage
        {
            get;
            private set;
        }


        /// <summary>
        /// リクエストメソッド。
        /// </summary>
        public HttpMethod RequestMethod
        {
            get;
            private set;
        }


        /// <summary>
        /// リクエストURI。
        /// </summary>
        public System.Uri RequestUri
        {
            get;
            private set;
        }


        /// <summary>
        /// Http Status。
        /// </summary>
        public HttpStatusCode HttpStatus
        {
            get;
            private set;
        }


        /// <summary>
        /// Http Status 429 Too Many Request。
        /// </summary>
        public bool HttpStatus_TooManyRequest
        {
            get
            {
                // True only for status 429; every other code, including other 4xx codes, gives
                // false.
                if (HttpStatus == (HttpStatusCode)429)
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Content。
        /// </summary>
        public string Content
        {
            get;
            private set;
        }


        /// <summary>
        /// 例外情報生成。
        /// </summary>
        public virtual string ExceptionMessage
        {
            get
            {
                // The text has a fixed title line, then "URL : " with the URI and method, such as
                // "(GET)", then "Http Status : NotFound(404)". A blank line and the body follow
                // only when the body is not empty.
                StringBuilder tmpSB = new StringBuilder();
                
                // 基本情報。
                tmpSB.Append("Rest API Http Status Error" + System.Environment.NewLine);
                tmpSB.Append("URL : " + RequestUri.ToString() + "(" + RequestMethod.ToString() + ")" + System.Environment.NewLine);
                tmpSB.Append("Http Status : " + EditHttpStatus(HttpStatus) + System.Environment.NewLine);
                
                // コンテンツの追加。
                if (Content.Length != 0)
                {
                    tmpSB.Append(System.Environment.NewLine);
                    tmpSB.Append(Content);
                }

                // 当該メッセージ返し。
                return tmpSB.ToString();
            }
        }


        /// <summary>
        /// 例外情報生成 簡易。
        /// </summary>
        public virtual string ExceptionMessage_Simple
        {
            get
            {
                // Short form: just the edited status such as "NotFound(404)", followed by a line
                // break and the body when there is one.
                StringBuilder tmpSB = new StringBuilder();

                // 簡易情報。
                tmpSB.Append(HttpResultInfo.EditHttpStatus(HttpStatus));

                // コンテンツの追加。
                if (Content.Length != 0)
                {
                    tmpSB.Append(System.Environment.NewLine);
                    tmpSB.Append(Content);
                }

                // 当該メッセージ返し。
                return tmpSB.ToString();
            }
        }
        

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="inHttpClientBase"></param>
        /// <param name="inHttpResponseMessage"></param>
        public HttpResultInfo(HttpClientBase inHttpClientBase, HttpResponseMessage inHttpResponseMessage)
        {
            // The method and URI come from the client's last request, so build this straight after
            // the call whose response it describes; a later request on the same client would
            // overwrite them.
            HttpResponseMessage = inHttpResponseMessage;
            RequestMethod = inHttpClientBase.LastHttpMethod;
            RequestUri = inHttpClientBase.LastUri;
            HttpStatus = inHttpResponseMessage.StatusCode;
            Content = GetContentString(inHttpResponseMessage);
        }

        /// <summary>
        /// Http Response 文字列 取得。
        /// </summary>
        /// <param name="inHttpResponseMessage"></param>
        /// <returns></returns>
        public static string GetContentString(HttpResponseMessage inHttpResponseMessage)
        {
            // Reads the whole response body as text; on a response that still has an open stream,
            // this consumes it.
            using (HttpControl_ContentString_Response tmpHttpControl_ContentString_Response = new HttpControl_ContentString_Response(inHttpResponseMessage))
            {
                tmpHttpControl_ContentString_Response.Run();
                return tmpHttpControl_ContentString_Response.ContentString;
            }
        }


        /// <summary>
        /// Http Response バイナリ 取得。
        /// </summary>
        /// <param name="inHttpResponseMessage"></param>
        /// <returns></returns>
        public static byte[] GetContentBytes(HttpResponseMessage inHttpResponseMessage)
        {
            // Returns the raw response body bytes without any decoding.
            using (HttpControl_ContentBytes_Response tmpHttpControl_ContentBytes_Response = new HttpControl_ContentBytes_Response(inHttpResponseMessage))
            {
                tmpHttpControl_ContentBytes_Response.Run();
                return tmpHttpControl_ContentBytes_Response.ContentBytes;
            }
        }
    }
}
