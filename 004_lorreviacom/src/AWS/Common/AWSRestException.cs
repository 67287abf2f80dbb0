/*
 * An exception raised for a rejected HTTP response, carrying the status code and any parsed AWS
 * error code and message. GetExceptionMessage builds the base message from the same AWSResultInfo
 * before the constructor body runs. Building it reads the response body and the request-id headers
 * through AWSResultInfo's lazy properties.
 */
using System.Net;
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// HTTP StatusがNG時に発生する例外クラス
    /// </summary>
    public class AWSRestException : UserException
    {
        /// <summary>
        /// HTTPステータスを公開する。
        /// </summary>
        public HttpStatusCode HttpStatus { get; private set; }

        /// <summary>
        /// HTTPステータスコードが5xxかどうかを公開する。
        /// </summary>
        public bool HttpStatusIs5xx
        {
            get
            {
                int wInt =(int)this.HttpStatus;
                // True only for 500 through 599 inclusive: 503 gives true, while 499 and 600 give
                // false.
                if (wInt < 500) return false;
                if (wInt >599) return false;
                return true;
            }
        }

        /// <summary>
        /// AWSエラーCode。 1 つの Code を表す文字列。それぞれのサービスの専用語彙となります。(i.e,NoSuchKey)
        /// </summary>
        public string AWSErrorCode { get; private set; }

        /// <summary>
        /// AWSエラーMessage。 Code に関する説明文。
        /// </summary>
        public string AWSErrorMessage { get; private set; }

        /// <summary>
        /// HTTP ステータス、AWSエラー情報からエラーメッセージを作り、プロパティにセットを行う
        /// </summary>
        /// <param name="inAWSResultInfo">an AWSResultInfo</param>
        public AWSRestException(AWSResultInfo inAWSResultInfo)
            : base(GetExceptionMessage(inAWSResultInfo))
        {
            this.HttpStatus = inAWSResultInfo.HttpStatus;

            // GetExceptionMessage has already parsed and cached AWSError by the time this runs.
            // When nothing was parsed, both strings are set to empty rather than null.
            if (inAWSResultInfo.AWSError.ErrorOccurred)
            {
                this.AWSErrorCode = inAWSResultInfo.AWSError.Code;
                this.AWSErrorMessage = inAWSResultInfo.AWSError.Message;
            }
            else
            {
                this.AWSErrorCode = string.Empty;
                this.AWSErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// エラーメッセージ作成
        /// </summary>
        /// <param name="inAWSResultInfo">an AWSResultInfo</param>
        /// <returns></returns>
        public static string GetExceptionMessage(AWSResultInfo inAWSResultInfo)
        {
            // The message has a fixed title line, "URL : <uri>(<METHOD>)" and "Http Status : <enum
            // name>" (for example NotFound), followed by the header block and the content block,
            // each opened by a blank line.
            var wBuilder = new StringBuilder();

            wBuilder.Append("Rest API Http Status Error" + System.Environment.NewLine);

            wBuilder.Append("URL : " + inAWSResultInfo.RequestURL + "(" + inAWSResultInfo.RequestMethod.ToString() + ")" + System.Environment.NewLine);
            wBuilder.Append("Http Status : " + inAWSResultInfo.HttpStatus.ToString() + System.Environment.NewLine);

            doAWSErrorHeader(inAWSResultInfo, wBuilder);

            doAWSErrorContent(inAWSResultInfo, wBuilder);

            return wBuilder.ToString();
        }

        private static void doAWSErrorContent(AWSResultInfo inAWSResultInfo, StringBuilder inStringBuilder)
        {
            inStringBuilder.Append(System.Environment.NewLine);
            inStringBuilder.Append("AWS Error Content" + System.Environment.NewLine);

            if (inAWSResultInfo.AWSError.ErrorOccurred)
            {
                inStringBuilder.Append(" Code     :" + inAWSResultInfo.AWSError.Code + System.Environment.NewLine);
                inStringBuilder.Append(" Message  :" + inAWSResultInfo.AWSError.Message + System.Environment.NewLine);
            }
            inStringBuilder.Append(System.Environment.NewLine);
            // The raw body is appended in full after the parsed code and message, even when it
            // could not be parsed as XML.
            inStringBuilder.Append(inAWSResultInfo.StringContent);
        }

        private static void doAWSErrorHeader(AWSResultInfo inAWSResultInfo, StringBuilder inStringBuilder)
        {
            inStringBuilder.Append(System.Environment.NewLine);
            inStringBuilder.Append("AWS Error Header" + System.Environment.NewLine);
            
            // The request ID and id2 lines appear only when AWSResultInfo found those headers.
            // Missing headers come back as empty strings and are skipped.
            if (!string.IsNullOrEmpty(inAWSResultInfo.RequestID))
            {
                inStringBuilder.Append(" RequestId:" + inAWSResultInfo.RequestID + System.Environment.NewLine);
            }
            
            if (!string.IsNullOrEmpty(inAWSResultInfo.ID2))
            {
                inStringBuilder.Append(" id2      :" + inAWSResultInfo.ID2 + System.Environment.NewLine);
            }
        }
    }
}
