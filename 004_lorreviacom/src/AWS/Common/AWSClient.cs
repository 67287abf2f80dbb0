/*
 * Signs REST requests to AWS endpoints with the AWS4-HMAC-SHA256 scheme, sends GET requests
 * through the inherited HTTP machinery and wraps each response in an AWSResultInfo. The
 * constructors fix the credential source (keys given directly, or EC2 instance metadata), the date
 * format, the system and service names and the timeout. The host is
 * ServiceName.SystemName.amazonaws.com on port 443. SetSignature runs a fixed sequence of private
 * steps, and each step stores one piece of the canonical request in an instance property. Later
 * steps, and the computed Credential, StringToSign and Signature properties, read those stored
 * values, so the steps must run in the order shown. Signing of one request must finish before the
 * next request starts on the same instance, because all of this state and the HttpRequestMessage
 * headers are shared.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// AWSのRest APIを呼び出す親クラス
    /// </summary>
    public class AWSClient:HttpClientBase
    {

        /// <summary>
        /// Authorization ヘッダーの日付表記方法のタイプ
        /// </summary>
        public enum AuthDateTimeTypeCode
        {
            /// <summary>
            /// ISO 8601 フォーマット
            /// </summary>
            ISO8601 = 100,
            /// <summary>
            /// RFC 2616 フォーマット
            /// </summary>
            RFC2616 = 200
        }

        /// <summary>
        /// Authorization ヘッダーの日付表記方法のタイプを公開する
        /// </summary>
        public AuthDateTimeTypeCode AuthDateTimeType { get; private set; }

        /// <summary>
        /// AWSのAccessKeyを公開する。
        /// </summary>
        public string AccessKey { get; private set; }

        /// <summary>
        /// AWSのSecretAccessKeyを公開する。
        /// </summary>
        public string SecretAccessKey { get; private set; }

        /// <summary>
        /// EC2 インスタンスメタデータ　セキュリティ認証情報のセッショントークンを公開する
        /// </summary>
        public string SecurityToken { get; private set; }

        /// <summary>
        /// EC2 インスタンスメタデータの　IAM セキュリティ認証情報を使用しているかを公開する
        /// </summary>
        public bool UseMetaData_SecurityCredentials { get; private set; }

        /// <summary>
        /// AWSのシステム名(i.e,s3)を公開する。
        /// </summary>
        public string SystemName { get; private set; }

        /// <summary>
        /// サービス名を公開する。
        /// </summary>
        public string ServiceName { get; private set; }

        /// <summary>
        ///完全修飾ドメイン名（FQDN：Fully Qualified Domain Name）
        /// </summary>
        public override string FQDN
        {
            // The service name comes first, then the system name. With SystemName "a" and
            // ServiceName "b", the host is "b.a.amazonaws.com". SetSignature also uses this value
            // as the signed Host header, so the signed host and the host sent come from one place.
            get { return this.ServiceName + "." + this.SystemName + ".amazonaws.com"; }
        }

        /// <summary>
        /// ポート番号
        /// </summary>
        public override int Port { get { return 443; } }

        /// <summary>
        /// EC2,S3,RDSサービスlのHttpTimeout値（ミリ秒）を公開する。
        /// </summary>
        private int m_TimeoutMilliseconds;

        /// <summary>
        /// 各AWSサービスlのHttpTimeout値（ミリ秒）を公開する。
        /// </summary>
        public override int TimeoutMilliseconds { get { return this.m_TimeoutMilliseconds; } }

        /// <summary>
        /// 文字列"AWS4"
        /// </summary>
        private const string c_AWS4 = "AWS4";
        /// <summary>
        /// 文字列"AWS4-HMAC-SHA256"
        /// </summary>
        private const string c_AWS4_HMAC_SHA256 = "AWS4-HMAC-SHA256";
        /// <summary>
        /// 文字列"aws4_request"
        /// </summary>
        private const string c_AWS4_Request = "aws4_request";

        #region コンストラクタ部

        /// <summary>
        /// AccessKey、SecretAccessKeyを使用するコンストラクタ（v1.19~から非推奨）
        /// User-Agent、Authorization ヘッダーの日付表記方法のタイプは既定値
        /// </summary>
        /// <param name="inAccessKey">AccessKey文字列</param>
        /// <param name="inSecretAccessKey">SecretAccessKey文字列</param>
        /// <param name="inSystemName">AWSのシステム名</param>
        /// <param name="inServiceName">サービス名</param>
        /// <param name="inHttpTimeoutMilliseconds">HttpTimeout値（ミリ秒）</param>
        public AWSClient(string inAccessKey, string inSecretAccessKey, string inSystemName, string inServiceName, int inHttpTimeoutMilliseconds)
            : this(AuthDateTimeTypeCode.ISO8601, null, false, inAccessKey, inSecretAccessKey, inSystemName, inServiceName, inHttpTimeoutMilliseconds)
        { }

        /// <summary>
        /// AccessKey、SecretAccessKeyを使用するコンストラクタ（v1.19~から非推奨）
        /// Authorization ヘッダーの日付表記方法のタイプは既定値
        /// </summary>
        /// <param name="inUserAgent">User-Agentヘッダーに使用する文字列</param>
        /// <param name="inAccessKey">AccessKey文字列</param>
        /// <param name="inSecretAccessKey">SecretAccessKey文字列</param>
        /// <param name="inSystemName">AWSのシステム名</param>
        /// <param name="inServiceName">サービス名</param>
        /// <param name="inHttpTimeoutMilliseconds">HttpTimeout値（ミリ秒）</param>
        public AWSClient(string inUserAgent, string inAccessKey, string inSecretAccessKey, string inSystemName, string inServiceName, int inHttpTimeoutMilliseconds)
            : this(AuthDateTimeTypeCode.ISO8601, inUserAgent, false, inAccessKey, inSecretAccessKey, inSystemName, inServiceName, inHttpTimeoutMilliseconds)
        { }

        /// <summary>
        /// AccessKey、SecretAccessKeyを使用するコンストラクタ（v1.19~から非推奨）
        /// </summary>
        /// <param name="inAuthDateTimeType">Authorization ヘッダーの日付表記方法のタイプ</param>
        /// <param name="inUserAgent">User-Agentヘッダーに使用する文字列</param>
        /// <param name="inAccessKey">AccessKey文字列</param>
        /// <param name="inSecretAccessKey">SecretAccessKey文字列</param>
        /// <param name="inSystemName">AWSのシステム名</param>
        /// <param name="inServiceName">サービス名</param>
        /// <param name="inHttpTimeoutMilliseconds">HttpTimeout値（ミリ秒）</param>
        public AWSClient(AuthDateTimeTypeCode inAuthDateTimeType, string inUserAgent, string inAccessKey, string inSecretAccessKey, string inSystemName, string inServiceName, int inHttpTimeoutMilliseconds)
            : this(inAuthDateTimeType, inUserAgent, false, inAccessKey, inSecretAccessKey, inSystemName, inServiceName, inHttpTimeoutMilliseconds)
        { }

        /// <summary>
        /// EC2インスタンスメタデータの　IAM セキュリティ認証情報を使用するコンストラクタ
        /// User-Agent、Authorization ヘッダーの日付表記方法のタイプは既定値
        /// </summary>
        /// <param name="inSystenName">AWSのシステム名</param>
        /// <param name="inServiceName">サービス名</param>
        /// <param name="inHttpTimeoutMilliseconds">HttpTimeout値（ミリ秒）</param>
        public AWSClient(string inSystenName, string inServiceName, int inHttpTimeoutMilliseconds)
            : this(AuthDateTimeTypeCode.ISO8601, null, true, null, null, inSystenName, inServiceName, inHttpTimeoutMilliseconds)
        { }

        /// <summary>
        /// EC2インスタンスメタデータの　IAM セキュリティ認証情報を使用するコンストラクタ
        /// Authorization ヘッダーの日付表記方法のタイプは既定値
        /// </summary>
        /// <param name="inUserAgent">User-Agentヘッダーに使用する文字列</param>
        /// <param name="inSystenName">AWSのシステム名</param>
        /// <param name="inServiceName">サービス名</param>
        /// <param name="inHttpTimeoutMilliseconds">HttpTimeout値（ミリ秒）</param>
        public AWSClient(string inUserAgent, string inSystenName, string inServiceName, int inHttpTimeoutMilliseconds)
            : this(AuthDateTimeTypeCode.ISO8601, inUserAgent, true, null, null, inSystenName, inServiceName, inHttpTimeoutMilliseconds)
        { }

        /// <summary>
        /// メインの隠しコンストラクタ
        /// </summary>
        /// <param name="inAuthDateTimeType">Authorization ヘッダーの日付表記方法のタイプ</param>
        /// <param name="inUserAgent">User-Agentヘッダーに使用する文字列</param>
        /// <param name="inUseMetaData_SecurityCredentials">EC2 インスタンスメタデータの　IAM セキュリティ認証情報を使用しているかを公開する</param>
        /// <param name="inAccessKey">AccessKey文字列</param>
        /// <param name="inSecretAccessKey">SecretAccessKey文字列</param>
        /// <param name="inSystemName">AWSのシステム名</param>
        /// <param name="inServiceName">サービス名</param>
        /// <param name="inHttpTimeoutMilliseconds">HttpTimeout値（ミリ秒）</param>
        public AWSClient(AuthDateTimeTypeCode inAuthDateTimeType, string inUserAgent, bool inUseMetaData_SecurityCredentials, string inAccessKey, string inSecretAccessKey, string inSystemName, string inServiceName, int inHttpTimeoutMilliseconds)
        {
            this.AddRelease(doRelease);

            this.AuthDateTimeType = inAuthDateTimeType;
            // A null user agent leaves the UserAgent the base class already holds. Whatever value
            // ends up here is signed as the User-Agent header.
            if (inUserAgent != null) this.UserAgent = inUserAgent;

            // When this flag is true, the key arguments are null here and are filled from instance
            // metadata before every signature. When it is false, the keys given here are used as
            // they are and SecurityToken stays null.
            this.UseMetaData_SecurityCredentials = inUseMetaData_SecurityCredentials;
            this.AccessKey = inAccessKey;
            this.SecretAccessKey = inSecretAccessKey;

            this.SystemName = inSystemName;
            this.ServiceName = inServiceName;
            this.m_TimeoutMilliseconds = inHttpTimeoutMilliseconds;

        }

        private void doRelease()
        {
        }
        #endregion

        #region 標準メソッド部
        /// <summary>
        /// Getメソッド
        /// </summary>
        /// <param name="inUri">a Uri</param>
        /// <param name="inQueryStrings">a queryStrings</param>
        /// <returns>an AWSResultInfo</returns>
        public AWSResultInfo Get(string inUri, Dictionary<string, string> inQueryStrings)
        {
            // Signs and sends a GET request with no extra headers.
            return this.Get(inUri, inQueryStrings, null);
        }

        /// <summary>
        /// Getメソッド
        /// </summary>
        /// <param name="inUri">a Uri</param>
        /// <param name="inQueryStrings">a queryStrings</param>
        /// <param name="inHeaders">a Headers</param>
        /// <returns>an AWSResultInfo</returns>
        public virtual AWSResultInfo Get(string inUri, Dictionary<string, string> inQueryStrings, Dictionary<string, string> inHeaders)
        {
            // Signing must happen before sending, because it clears and rewrites the headers of
            // the inherited HttpRequestMessage, including Authorization.
            this.SetSignature(HttpMethod.Get, inUri, inQueryStrings, inHeaders, null);
            // The same query dictionary feeds both the signed canonical query string and the URI
            // that is actually requested.
            var wUri = this.GetUri(inUri, inQueryStrings);
            // AWSResultInfo's constructor throws AWSRestException for statuses it does not accept,
            // so a GET returns normally only for 200, 206 or 404.
            return new AWSResultInfo(base.Get(wUri));
        }

        /// <summary>
        /// Builds the Signature Version 4 Authorization header for one request and writes every
        /// signed header onto HttpRequestMessage. inBytes is the request body to hash, and null
        /// counts as an empty body. Callers must pass the same method, path, query and headers they
        /// will send, since any difference makes the server compute a different signature.
        /// </summary>
        protected void SetSignature(HttpMethod inHttpMethod, string inUri, Dictionary<string, string> inQueryStrings, Dictionary<string, string> inHerders, byte[] inBytes)
        {
            // Credentials are refreshed first, so that the access key in Credential, the secret
            // used for the signing key and the session token header all come from the same
            // refresh.
            this.doGetEC2InstanceMetaData_SecurityCredentials();
            // The timestamp comes next, because the x-amz-date header, the scope date and the
            // signing-key date are all read from what this step stores.
            this.doGetTimeStamp();
            // The payload hash must exist before the header dictionary is built, since it is the
            // value of x-amz-content-sha256 and also the last line of the canonical request.
            this.doGetPayloadHash(inBytes);

            var wHeaderDictionary = new Dictionary<string, string>();

            // These four headers are signed on every request. Headers from the caller are merged
            // in after them.
            wHeaderDictionary.Add("Host", this.FQDN);
            wHeaderDictionary.Add("User-Agent", this.UserAgent);
            wHeaderDictionary.Add("x-amz-date", this.TimeStamp);
            wHeaderDictionary.Add("x-amz-content-sha256", this.PayloadHash);
            // SecurityToken is assigned only by the metadata refresh, so clients built with keys
            // never send this header.
            if (string.IsNullOrEmpty(this.SecurityToken) == false)
            {
                wHeaderDictionary.Add("X-Amz-Security-Token", this.SecurityToken);
            }
            if (inHerders != null)
            {
                foreach (var wPair in inHerders)
                {
                    // Dictionary.Add throws ArgumentException when a caller header has exactly the
                    // same key as one already present, for example "Host". A key that differs only
                    // in case is accepted and produces a second line with the same lowercase name.
                    wHeaderDictionary.Add(wPair.Key, wPair.Value);
                }
            }

            // From here the order is fixed: canonical headers and URI first, then the scope (which
            // needs YYYYMMDD), then the query string, and only then the canonical request, which
            // joins all of them.
            this.doGetHeaders(wHeaderDictionary);
            this.doGetCanonicalUri(inUri);
            this.doGetScope();
            this.doGetCanonicalQueryString(inQueryStrings);
            this.doGetCanonicalRequest(inHttpMethod);

            // Credential, SignedHeaders and Signature are computed properties. Reading Signature
            // here hashes the current canonical request and derives the signing key at this
            // moment.
            var wBuilder = new StringBuilder();
            wBuilder.Append("Credential=" + this.Credential + ",");
            wBuilder.Append("SignedHeaders=" + this.SignedHeaders + ",");
            wBuilder.Append("Signature=" + this.Signature);

            // The header sent has the form "AWS4-HMAC-SHA256
            // Credential=KEY/DATE/system/service/aws4_request,SignedHeaders=host;...,Signature=hex".
            this.HttpRequestMessage.Headers.Authorization = new AuthenticationHeaderValue(c_AWS4_HMAC_SHA256, wBuilder.ToString());
        }

        #region Canonical URI

        /// <summary>
        /// CanonicalURIを公開する。
        /// </summary>
        private string CanonicalUri { get; set; }

        /// <summary>
        /// CanonicalURIをセットする。
        /// </summary>
        /// <param name="inUri">a Uri</param>
        private void doGetCanonicalUri(string inUri)
        {
            // Each character except '/' is URI-encoded on its own, so path separators stay literal
            // while everything between them is encoded. For example, in "/a b/c" only the space is
            // escaped, in the form ConvertMethod.UriEncode chooses.
            var wBuilder = new StringBuilder();

            foreach (var wChar in inUri)
            {
                if (wChar == '/')
                {
                    wBuilder.Append('/');
                    continue;
                }
                wBuilder.Append(ConvertMethod.UriEncode(wChar.ToString()));
            }
            this.CanonicalUri = wBuilder.ToString();
        }

        #endregion

        #region Canonical Query String

        /// <summary>
        /// CanonicalQueryStringを公開する。
        /// </summary>
        private string CanonicalQueryString { get; set; }

        /// <summary>
        /// CanonicalQueryStringをセットする。
        /// </summary>
        /// <param name="inQueryStrings">a queryStrings</param>
        private void doGetCanonicalQueryString(Dictionary<string, string> inQueryStrings)
        {
            // A null dictionary and an empty one both give an empty canonical query string, which
            // still takes its own blank line in the canonical request.
            if (inQueryStrings == null)
            {
                this.CanonicalQueryString = string.Empty;
                return;
            }

            var wKeyList = inQueryStrings.Keys.ToList();
            // Keys are sorted with ordinal string.CompareOrdinal, so they follow code unit order
            // regardless of culture.
            wKeyList.Sort(string.CompareOrdinal);

            // wFirstFlag suppresses the '&' before the first pair. After sorting and encoding,
            // {b=2, a=1} becomes "a=1&b=2", with both key and value passed through UriEncode.
            var wFirstFlag = true;
            var wBuilder = new StringBuilder();
            foreach (var wKey in wKeyList)
            {
                if (wFirstFlag)
                {
                    wFirstFlag = false;
                }
                else
                {
                    wBuilder.Append("&");
                }
                wBuilder.Append(ConvertMethod.UriEncode(wKey) + "=" + ConvertMethod.UriEncode(inQueryStrings[wKey]));
            }

            this.CanonicalQueryString = wBuilder.ToString();
        }

        #endregion

        #region Headers

        /// <summary>
        /// CanonicalHeadersを公開する。
        /// </summary>
        private string CanonicalHeaders { get; set; }
        /// <summary>
        /// SignedHeadersを公開する。
        /// </summary>
        private string SignedHeaders { get; set; }

        /// <summary>
        /// CanonicalHeadersをセットする。
        /// </summary>
        /// <param name="inHeaderDictionary">a Header</param>
        private void doGetHeaders(Dictionary<string, string> inHeaderDictionary)
        {
            // Clearing first drops any headers set on HttpRequestMessage before this call. Only
            // headers from the dictionary, all of them signed, are sent, plus the Authorization
            // header added at the end of SetSignature.
            this.HttpRequestMessage.Headers.Clear();

            var wKeyList = inHeaderDictionary.Keys.ToList();
            // Keys are ordered with culture-sensitive string.Compare. The same order is used for
            // CanonicalHeaders and for SignedHeaders, so the two lists line up entry for entry.
            wKeyList.Sort(string.Compare);

            var wFirstFlag = true;
            var wHeaderBuilder = new StringBuilder();
            var wSignedHeadersBuilder = new StringBuilder();
            foreach (var wKey in wKeyList)
            {
                var wLowerKey = wKey.ToLower();
                // Each canonical line is the lowercase name, a colon, the value as given and a
                // newline. With the four built-in headers, SignedHeaders becomes
                // "host;user-agent;x-amz-content-sha256;x-amz-date".
                wHeaderBuilder.Append(wLowerKey + ":" + inHeaderDictionary[wKey] + "\n");

                if (wFirstFlag)
                {
                    wFirstFlag = false;
                }
                else
                {
                    wSignedHeadersBuilder.Append(";");
                }
                wSignedHeadersBuilder.Append(wLowerKey);

                // Hostの場合は、正しくセットされるプロパティに実値を格納する。
                if (wLowerKey == "host")
                {
                    this.HttpRequestMessage.Headers.Host = inHeaderDictionary[wKey];
                }
                else
                {
                    // Other headers keep their original case on the request.
                    // HttpRequestHeaders.Add throws InvalidOperationException for content-level
                    // names such as Content-Type.
                    this.HttpRequestMessage.Headers.Add(wKey, inHeaderDictionary[wKey]);
                }
            }

            this.CanonicalHeaders = wHeaderBuilder.ToString();
            this.SignedHeaders = wSignedHeadersBuilder.ToString();
        }

        #endregion

        #region Canonical Request

        /// <summary>
        /// CanonicalRequestを公開する。
        /// </summary>
        private string CanonicalRequest { get; set; }

        /// <summary>
        /// CanonicalRequestメッセージをセットする
        /// </summary>
        /// <param name="inHttpMethod">an HttpMethod</param>
        private void doGetCanonicalRequest(HttpMethod inHttpMethod)
        {
            // Six parts are joined by newlines: the upper-case method, canonical URI, canonical
            // query string, canonical headers, signed headers and payload hash. CanonicalHeaders
            // already ends in '\n', so the extra '\n' leaves a blank line before the signed-header
            // list.
            var wBuilder = new StringBuilder();
            wBuilder.Append(inHttpMethod.ToString().ToUpper() + "\n");
            wBuilder.Append(this.CanonicalUri + "\n");
            wBuilder.Append(this.CanonicalQueryString + "\n");
            wBuilder.Append(this.CanonicalHeaders + "\n");
            wBuilder.Append(this.SignedHeaders + "\n");
            wBuilder.Append(this.PayloadHash);

            this.CanonicalRequest = wBuilder.ToString();
        }

        #endregion

        #region Timestamp

        /// <summary>
        /// TimeStampを公開する。
        /// </summary>
        private string TimeStamp { get; set; }

        /// <summary>
        /// YYYYMMDDを公開する。
        /// </summary>
        private string YYYYMMDD { get; set; }

        /// <summary>
        /// TimestampをUTCDateTimeから取得し、書式変換、プロパティセットを行う
        /// </summary>
        private void doGetTimeStamp()
        {
            // One clock read supplies both the date used in the scope and signing key and the full
            // timestamp, so the two cannot fall on different days.
            UTCDateTime wUTCDateTime = UTCDateTime.NowDateTime_NoEffect;
            this.YYYYMMDD = wUTCDateTime.SaveDate;
            this.TimeStamp = doGetTimeString(wUTCDateTime);
        }

        /// <summary>
        /// Authorization ヘッダーの日付表記方法のタイプによって切り分ける
        /// </summary>
        /// <param name="inTime">a UTCDateTime</param>
        /// <returns></returns>
        private string doGetTimeString(UTCDateTime inTime)
        {
            // Any value other than ISO8601 falls through to the RFC 2616 form.
            if (this.AuthDateTimeType == AuthDateTimeTypeCode.ISO8601) return doGetISO8601TimeString(inTime);
            return doGetRFC2616TimeString(inTime);
        }

        /// <summary>
        /// ISO 8601 フォーマットを作成する
        /// </summary>
        /// <param name="inTime">a UTCDateTime</param>
        /// <returns></returns>
        private string doGetISO8601TimeString(UTCDateTime inTime)
        {
            var wTimeStamp = inTime.SaveDateTime;
            // The first 8 characters are taken as the date and the next 6 as the time. A value
            // starting "yyyyMMddHHmmss" becomes "yyyyMMddTHHmmssZ", and anything after the 14th
            // character is ignored.
            return wTimeStamp.Substring(0, 8) + "T" + wTimeStamp.Substring(8, 6) + "Z";
        }

        /// <summary>
        /// RFC 2616 フォーマットを作成する
        /// </summary>
        /// <param name="inTime">a UTCDateTime</param>
        /// <returns></returns>
        private string doGetRFC2616TimeString(UTCDateTime inTime)
        {
            var wBuilder = new StringBuilder();
            // The string is built from the day name, the two-digit day, the month name, the
            // four-digit year, then the ToDisplayTime text followed by "GMT". UTCDateTime supplies
            // the spellings.
            wBuilder.Append(UTCDateTime.GetDaySpelling(inTime.DateTime) + ", ");
            wBuilder.Append(inTime.DateTime.Day.ToString("00") + " ");
            wBuilder.Append(UTCDateTime.GetMonthSpelling(inTime.DateTime) + " ");
            wBuilder.Append(inTime.DateTime.Year.ToString("0000") + " ");
            wBuilder.Append(inTime.ToDisplayTime() + " GMT");
            return wBuilder.ToString();
        }

        #endregion

        #region Scope

        /// <summary>
        /// Scopeを公開する。
        /// </summary>
        private string Scope { get; set; }
        /// <summary>
        /// Scopeをセットする。
        /// </summary>
        private void doGetScope()
        {
            // With SystemName "a" and ServiceName "b", the scope is "YYYYMMDD/a/b/aws4_request".
            // The same four values, in the same order, feed the HMAC chain in doGetSignatureKey.
            this.Scope = this.YYYYMMDD + "/" + this.SystemName + "/" + this.ServiceName + "/" + c_AWS4_Request;
        }

        #endregion

        /// <summary>
        /// 認証情報を公開する。
        /// </summary>
        private string Credential
        {
            get
            {
                // Reads AccessKey at call time, so with metadata credentials it reflects the
                // refresh done at the start of SetSignature.
                return this.AccessKey + "/" + this.Scope;
            }
        }

        /// <summary>
        /// 署名のもととなる文字列を公開する。
        /// </summary>
        private string StringToSign
        {
            get
            {
                // There are four lines: the algorithm name, the same timestamp sent in x-amz-date,
                // the scope, and the lowercase hex SHA-256 of the UTF-8 canonical request. The
                // string has no trailing newline.
                var wBuilder = new StringBuilder();
                wBuilder.Append(c_AWS4_HMAC_SHA256 + "\n");
                wBuilder.Append(this.TimeStamp + "\n");
                wBuilder.Append(this.Scope + "\n");
                wBuilder.Append(ConvertMethod.Byte2HexString(ConvertMethod.GetSHA256_UTF8(this.CanonicalRequest)).ToLower());
                return wBuilder.ToString();
            }
        }

        /// <summary>
        /// 署名を公開する。
        /// </summary>
        private string Signature
        {
            get
            {
                // Recomputed on every read: it derives the signing key, computes the HMAC of the
                // UTF-8 string to sign with that key, and renders the digest as lowercase hex.
                return ConvertMethod.Byte2HexString(ConvertMethod.GetHMACSHA256(this.doGetSignatureKey(), ConvertMethod.String2UTF8Byte(this.StringToSign))).ToLower();
            }
        }

        /// <summary>
        /// 署名のキーを作成する。
        /// </summary>
        /// <returns></returns>
        private byte[] doGetSignatureKey()
        {
            // Four nested HMAC-SHA256 steps run innermost first. The key "AWS4" plus the secret
            // signs the date, that result signs SystemName, the next signs ServiceName, and the
            // last signs "aws4_request". Each output becomes the next key, so changing any one
            // input changes the final key.
            return ConvertMethod.GetHMACSHA256(
                 ConvertMethod.GetHMACSHA256(
                     ConvertMethod.GetHMACSHA256(
                         ConvertMethod.GetHMACSHA256(
                             ConvertMethod.String2UTF8Byte(c_AWS4 + this.SecretAccessKey),
                             ConvertMethod.String2UTF8Byte(this.YYYYMMDD)),
                         ConvertMethod.String2UTF8Byte(this.SystemName)),
                     ConvertMethod.String2UTF8Byte(this.ServiceName)),
                 ConvertMethod.String2UTF8Byte(c_AWS4_Request));
        }

        #region PayloadHash

        /// <summary>
        /// PayloadHashを公開する。
        /// </summary>
        private string PayloadHash { get; set; }
        /// <summary>
        /// PayloadHashをセットする。
        /// </summary>
        /// <param name="inBytes">a Bytes</param>
        private void doGetPayloadHash(byte[] inBytes)
        {
            if (inBytes == null)
            {
                // A null body hashes zero bytes, so null and an empty array give the same hash.
                this.PayloadHash = ConvertMethod.Byte2HexString(ConvertMethod.GetSHA256(new byte[0])).ToLower();
                return;
            }
            this.PayloadHash = ConvertMethod.Byte2HexString(ConvertMethod.GetSHA256(inBytes)).ToLower();
        }

        #endregion

        /// <summary>
        /// セッショントークンを更新する。
        /// </summary>
        private void doGetEC2InstanceMetaData_SecurityCredentials()
        {
            // Clients built with keys return here and keep the keys from the constructor.
            if (this.UseMetaData_SecurityCredentials == false) return;

            // This runs before every signature, so each request uses whatever credentials
            // EC2IAMRole holds at that moment. The three values overwrite the public properties.
            var wJsonSecurityCredentials = EC2IAMRole.GetEC2IAMRole().SecurityCredentials;

            this.AccessKey = wJsonSecurityCredentials.AccessKeyID;
            this.SecretAccessKey = wJsonSecurityCredentials.SecretAccessKey;
            this.SecurityToken = wJsonSecurityCredentials.Token;
        }

        #endregion 標準メソッド部
    }
}
