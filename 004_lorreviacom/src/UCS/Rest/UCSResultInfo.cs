/*
 * Wraps the result of a Bridge REST call for the UCS API and parses the body of a 400 response
 * into a BadRequest_Error. For any other status that error stays null, so every BadRequest
 * property throws a UserException instead of returning a value. The exception properties build a
 * fresh exception object on each read and leave throwing it to the caller. Status and content are
 * passed through from the wrapped BRGResultInfo.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Rest;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Rest
{
    /// <summary>
    /// UCS REST APIの操作結果を保持するクラスです。
    /// BadRequestの場合は、本文(JsonBadRequestMember)からエラーコードと説明を取り出します。
    /// </summary>
    public class UCSResultInfo
    {
        /// <summary>
        /// Bridgeクラウドへの操作結果
        /// </summary>
        public BRGResultInfo BRGResultInfo { get; private set; }

        /// <summary>
        /// Http Status
        /// </summary>
        public HttpStatusCode HttpStatus
        {
            // Status and content are read straight from the wrapped result and are never copied.
            get { return this.BRGResultInfo.HttpStatus; }
        }

        /// <summary>
        /// Content
        /// </summary>
        public String Content
        {
            get { return this.BRGResultInfo.Content; }
        }

        /// <summary>
        /// Set only by the constructor, and only for HttpStatusCode.BadRequest. For all other
        /// statuses it stays null.
        /// </summary>
        private BadRequest_Error m_BadRequest_Error;
        /// <summary>
        /// BadRequestの内容
        /// </summary>
        public BadRequest_Error BadRequest_Error
        {
            get
            {
                // The message includes the status as formatted by HttpResultInfo.EditHttpStatus,
                // for example for a 404 result.
                if (m_BadRequest_Error == null) throw new UserException("Not BadRequest : " + HttpResultInfo.EditHttpStatus(this.HttpStatus));
                return m_BadRequest_Error;
            }
        }

        /// <summary>
        /// BadRequestのエラーコード
        /// </summary>
        public BadRequest_ErrorCD BadRequest_ErrorCD
        {
            // Both the code and the description go through BadRequest_Error, so they throw the
            // same UserException when the status is not 400.
            get { return this.BadRequest_Error.BadRequest_ErrorCD; }
        }

        /// <summary>
        /// BadRequestの説明
        /// </summary>
        public String BadRequest_Description
        {
            get { return this.BadRequest_Error.BadRequest_Description; }
        }

        /// <summary>
        /// BadRequestの例外
        /// </summary>
        public UCSBadRequestException UCSBadRequestException
        {
            // Each read creates a new exception from the edited description and this result.
            // Nothing is thrown here.
            get { return new UCSBadRequestException(this.BadRequest_Error.EditDescreption, this); }
        }

        /// <summary>
        /// Http Statusエラーの例外
        /// </summary>
        public BRGRestException BRGRestException
        {
            // Works for any status, unlike the BadRequest properties.
            get { return new BRGRestException(this.BRGResultInfo); }
        }

        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        /// <param name="inBRGResultInfo">操作結果</param>
        public UCSResultInfo(BRGResultInfo inBRGResultInfo)
        {
            this.BRGResultInfo = inBRGResultInfo;
            // Non-400 results stop here, leaving m_BadRequest_Error null.
            if (inBRGResultInfo.HttpStatus != HttpStatusCode.BadRequest) return;

            // 本文がJSONでない場合は、本文を説明としたZ9999とします。
            JsonBadRequestMember wMember;
            try
            {
                // Only UserException and SerializationException from parsing are caught. Any other
                // exception propagates out of the constructor.
                wMember = JsonBadRequestMember.GetObject(inBRGResultInfo.Content);
            }
            catch (Exception wException) when (wException is UserException || wException is SerializationException)
            {
                // The fallback member uses an empty code and the whole raw body as its
                // description.
                wMember = new JsonBadRequestMember(string.Empty, inBRGResultInfo.Content);
            }
            // The error is built from both the raw result and the parsed member.
            m_BadRequest_Error = new BadRequest_Error(inBRGResultInfo, wMember);
        }
    }
}
