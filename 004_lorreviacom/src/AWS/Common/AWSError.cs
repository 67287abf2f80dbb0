/*
 * Parses an AWS XML error body into Code and Message. Both are left empty when there is no body,
 * when the XML cannot be parsed, or when an Error element lacks either child. ErrorOccurred and
 * the NoSuchKey and InternalError checks are all derived from Code.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace lorrevia.com.AWS.Common
{

    /// <summary>
    /// Http StatusがNG時に発生するAWSエラー情報クラス
    /// </summary>
    public class AWSError
    {
        /// <summary>
        /// AWSエラー情報が存在するかどうかを公開する。
        /// </summary>
        public bool ErrorOccurred
        {
            get
            {
                if (string.IsNullOrEmpty(this.Code))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// AWSエラーCodeの解析結果を公開する。
        /// </summary>
        public string Code { get; private set; }
        /// <summary>
        /// AWSエラー "NoSuchKey"かどうかを公開する。
        /// </summary>
        public bool NoSuchKey
        {
            get
            {
                // The third argument makes the comparison ignore case, so "nosuchkey" also
                // matches. An empty Code never matches.
                if (String.Compare(this.Code,"NoSuchKey",true) == 0) return true;
                return false;
            }
        }
        /// <summary>
        /// AWSエラー "InternalError"かどうかを公開する。
        /// </summary>
        public bool InternalError
        {
            get
            {
                if (String.Compare(this.Code, "InternalError", true) == 0) return true;
                return false;
            }
        }

        /// <summary>
        /// AWSエラーMessageの解析結果公開する。
        /// </summary>
        public string Message{ get; private set; }

        /// <summary>
        /// AWS Error の XML から、各値を取得して、プロパティにセットを行う
        /// </summary>
        /// <param name="inXMLString">a XMLString</param>
        public AWSError(string inXMLString)
        {
            Code = string.Empty;
            Message = string.Empty;

            if (string.IsNullOrEmpty(inXMLString)) return;


            try
            {
                var doc = XDocument.Parse(inXMLString);
                // Element returns null when a Code or Message child is missing, and reading Value
                // then throws; the catch turns that into empty values.
                var errors = doc.Descendants("Error").Select(content =>
                    new
                    {
                        Code = content.Element("Code").Value,
                        Message = content.Element("Message").Value,
                    }
                ).ToList();

                // Each Error element found overwrites the previous one, so the last one in
                // document order wins. Because ToList finishes before any assignment, a failure
                // never leaves only one of the two set.
                errors.ForEach(e =>
                {
                    this.Code = e.Code;
                    this.Message = e.Message;
                });
            }
            catch
            {
                this.Code = string.Empty;
                this.Message = string.Empty;
            }
        }
    }
}
