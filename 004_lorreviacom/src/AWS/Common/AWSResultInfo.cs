/*
 * Wraps an HttpResponseMessage from an AWS call and records its method, URI and status. The
 * constructor rejects statuses not expected for the method by throwing AWSRestException. The body,
 * headers, Content-Length, request IDs and parsed AWSError are each computed on first read and
 * cached in a private field, so later reads return the same object. AWSError depends on
 * StringContent, while RequestID, ID2 and ContentLength depend on the merged Headers dictionary.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// Rest APIのHttpResultInfoより、AWS情報、エラー情報を抽出し、公開する。
    /// </summary>
    public class AWSResultInfo
    {
        /// <summary>
        /// HttpResponseMessage（メッセージ本体）を公開する。
        /// </summary>
        public HttpResponseMessage HttpResponseMessage { get; private set; }

        /// <summary>
        /// HttpMethodを公開する。
        /// </summary>
        public HttpMethod RequestMethod { get; private set; }

        /// <summary>
        /// Uri要求を公開する。
        /// </summary>
        public Uri RequestURL { get; private set; }

        /// <summary>
        /// HttpStatusを公開する。
        /// </summary>
        public HttpStatusCode HttpStatus { get; private set; }

        /// <summary>
        /// Http ResponseMessageのコンテンツ取り出しを行う。
        /// <para>初回読み出し時にバイト配列に格納し、２回目以降は配列値を返す。</para>
        /// </summary>
        /// <returns>[Byte]文字列</returns>
        private byte[] m_Content;
        /// <summary>
        /// Http ResponseMessageのコンテンツ取り出しを行う。
        /// <para>初回読み出し時にバイト配列に格納し、２回目以降は配列値を返す。</para>
        /// </summary>
        /// <returns>[Byte]文字列</returns>
        public byte[] Content
        {
            get 
            {
                // The value is cached once it is non-null. HttpResultInfo.GetContentBytes reads
                // the body, and StringContent keeps its own separate cache through
                // GetContentString.
                if (this.m_Content == null)
                {
                    this.m_Content = HttpResultInfo.GetContentBytes(this.HttpResponseMessage);
                }
                return this.m_Content;
            }
        }

        /// <summary>
        /// Http ResponseMessageのコンテンツ取り出しを行う。
        /// <para>初回読み出し時に文字列に格納し、２回目以降は文字列を返す。</para>
        /// <para>文字列に変換する際には[UTF-8]を使用する。</para>
        /// </summary>
        /// <returns>文字列</returns>
        private string m_StringContent;
        /// <summary>
        /// Http ResponseMessageのコンテンツ取り出しを行う。
        /// <para>初回読み出し時に文字列に格納し、２回目以降は文字列を返す。</para>
        /// <para>文字列に変換する際には[UTF-8]を使用する。</para>
        /// </summary>
        /// <returns>文字列</returns>
        public string StringContent
        {
            get
            {
                if (this.m_StringContent == null)
                {
                    this.m_StringContent = HttpResultInfo.GetContentString(this.HttpResponseMessage);
                }
                return m_StringContent;
            }
        }

        private Dictionary<string, string> m_Headers;
        /// <summary>
        /// Http ResponseMessageのヘッダー情報取り出しを行う。
        /// </summary>
        public Dictionary<string, string> Headers
        {
            get
            {
                if (this.m_Headers == null)
                {
                    this.m_Headers = new Dictionary<string, string>();

                    // Content headers are copied first, then response headers, into one dictionary
                    // keyed by the names exactly as the collections report them.
                    foreach (var wPair in this.HttpResponseMessage.Content.Headers)
                    {
                        StringBuilder wStringBuilder = new StringBuilder();
                        foreach (var wValue in wPair.Value)
                        {
                            // Several values for one header are joined with no separator, so the
                            // values "a" and "b" become "ab".
                            wStringBuilder.Append(wValue);
                        }
                        this.m_Headers.Add(wPair.Key, wStringBuilder.ToString());
                    }

                    foreach (var wPair in this.HttpResponseMessage.Headers)
                    {
                        StringBuilder wStringBuilder = new StringBuilder();
                        foreach (var wValue in wPair.Value)
                        {
                            wStringBuilder.Append(wValue);
                        }
                        // Dictionary.Add throws when the same name appears in both header
                        // collections.
                        this.m_Headers.Add(wPair.Key,wStringBuilder.ToString());
                    }
                }
                return this.m_Headers;
            }
        }

        /// <summary>
        /// ヘッダー値を取得する。
        /// </summary>
        /// <param name="inKey">ヘッダーキー</param>
        /// <returns>ヘッダー値</returns>
        private string doGetHeader(string inKey)
        {
            // The lookup uses the dictionary's default case-sensitive comparer. A missing header
            // gives an empty string instead of an exception.
            if (this.Headers.ContainsKey(inKey) == false) return string.Empty;
            return this.Headers[inKey];
        }

        #region Content-Length

        /// <summary>
        /// Content-Lengthを公開する。
        /// </summary>
        private long? m_ContentLength;
        /// <summary>
        /// Content-Lengthを公開する。
        /// </summary>
        public long ContentLength
        {
            get
            {
                if (this.m_ContentLength == null)
                {
                    string wContentLength = this.doGetHeader("Content-Length");
                    // A missing Content-Length gives an empty string, and long.Parse throws
                    // FormatException. The cache stays null, so the next read tries again.
                    this.m_ContentLength = long.Parse(wContentLength);
                }
                return (long)this.m_ContentLength;
            }
        }

        #endregion

        #region Request ID

        /// <summary>
        /// RequestIDを公開する。
        /// </summary>
        private string m_RequestID;
        /// <summary>
        /// RequestIDを公開する。
        /// </summary>
        public string RequestID
        {
            get
            {
                if (this.m_RequestID == null)
                {
                    // An absent header caches an empty string, which is not null, so the lookup
                    // runs only once.
                    this.m_RequestID = this.doGetHeader("x-amz-request-id");
                }
                return this.m_RequestID;
            }
        }

        private string m_ID2;
        /// <summary>
        /// x-amz-id-2を公開する。
        /// </summary>
        public string ID2
        {
            get
            {
                if (this.m_ID2 == null)
                {
                    this.m_ID2 = this.doGetHeader("x-amz-id-2");
                }
                return this.m_ID2;
            }
        }
        #endregion

        #region AWS Error

        /// <summary>
        /// AWSエラーを公開する。
        /// </summary>
        private AWSError m_AWSError;
        /// <summary>
        /// AWSエラーを公開する。
        /// </summary>
        public AWSError AWSError
        {
            get
            {
                if (this.m_AWSError == null)
                {
                    // The body is parsed at most once per instance. A body that cannot be parsed
                    // still gives an AWSError, with an empty Code.
                    this.m_AWSError = new AWSError(this.StringContent);
                }
                return this.m_AWSError;
            }
        }

        #endregion

        /// <summary>
        /// HTTP ステータスが NG の場合、AWSRestException を作成し、スローする
        /// </summary>
        /// <param name="inHttpResponseMessage">.NETで標準提供されているHTTP応答メッセージクラス</param>
        public AWSResultInfo(HttpResponseMessage inHttpResponseMessage)
        {
            this.HttpResponseMessage = inHttpResponseMessage;
            // RequestMessage is read at once, so the response must carry the request that produced
            // it.
            this.RequestMethod = this.HttpResponseMessage.RequestMessage.Method;
            this.RequestURL = this.HttpResponseMessage.RequestMessage.RequestUri;
            this.HttpStatus = this.HttpResponseMessage.StatusCode;

            // 200 is accepted for every method.
            if (this.HttpStatus == HttpStatusCode.OK) return;

            // Per-method exceptions: GET also accepts 404 and 206, HEAD accepts 404, and DELETE
            // accepts 204 and 404. Any other combination, such as PUT returning 204 or GET
            // returning 500, falls through to the throw.
            if (this.RequestMethod == HttpMethod.Get)
            {
                if (this.HttpStatus == HttpStatusCode.NotFound) return;
                if (this.HttpStatus == HttpStatusCode.PartialContent) return;
            }
            else if (this.RequestMethod == HttpMethod.Head)
            {
                if (this.HttpStatus == HttpStatusCode.NotFound) return;
            }
            else if (this.RequestMethod == HttpMethod.Delete)
            {
                if (this.HttpStatus == HttpStatusCode.NoContent) return;
                if (this.HttpStatus == HttpStatusCode.NotFound) return;
            }
            // The exception reads this object's properties to build its message, which is why
            // method, URI and status are all assigned before any check.
            throw new AWSRestException(this);
        }
    }
}
