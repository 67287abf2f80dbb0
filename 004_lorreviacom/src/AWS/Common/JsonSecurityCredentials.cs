/*
 * Maps the credentials JSON returned by the metadata service, which EC2IAMRole parses after its
 * second request. GetObject and GetJsonString call JsonBase Deserialize and Serialize for this
 * type, and the DataMember names map JSON keys such as AccessKeyId onto the properties. Expiration
 * and LastUpdated parse their string forms on first read and cache the result in ignored fields.
 * IsSuccess tests Code.
 */
using System;
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// EC2 IAM ROLE で使用するための JsonSecurityCredentials 。
    /// </summary>
    [DataContract]
    public class JsonSecurityCredentials : JsonBase
    {
        #region メンバー変数

        /// <summary>
        /// LastUpdated。
        /// </summary>
        [IgnoreDataMember]
        private UTCDateTime m_LastUpdated = null;

        /// <summary>
        /// Expiration。
        /// </summary>
        [IgnoreDataMember]
        private UTCDateTime m_Expiration = null;

        #endregion

        #region 取得、展開メソッド

        /// <summary>
        /// 生成メソッド。
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonSecurityCredentials GetObject(string inJsonString)
        {
            // EC2IAMRole passes the raw response body here and then checks IsSuccess on the
            // result.
            return Deserialize<JsonSecurityCredentials>(inJsonString);
        }

        /// <summary>
        /// Json文字列作成メソッド。
        /// </summary>
        /// <param name="inJsonSecurityCredentials"></param>
        /// <returns></returns>
        public static String GetJsonString(JsonSecurityCredentials inJsonSecurityCredentials)
        {
            return Serialize<JsonSecurityCredentials>(inJsonSecurityCredentials);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonSecurityCredentials()
        {
        }

        #endregion

        #region Json復元、生成メソッド

        /// <summary>
        /// JsonSecurityCredentialsデータ・オブジェクトのJson文字列インスタンスを返す。
        /// </summary>
        public override string GetJsonString()
        {
            // Sends the instance call to the static serializer, so both forms produce the same
            // JSON.
            return GetJsonString(this);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Code。
        /// </summary>
        [DataMember(Name = "Code", EmitDefaultValue = false, IsRequired = true)]
        public string Code { get; set; }

        /// <summary>
        /// IsSuccess。
        /// </summary>
        [IgnoreDataMember]
        public bool IsSuccess
        {
            get
            {
                // The third argument makes the comparison ignore case, so "success" and "SUCCESS"
                // also pass. A null Code compares unequal and gives false.
                return (String.Compare(Code, "Success", true) == 0 ? true : false);
            }
        }

        /// <summary>
        /// LastUpdatedString。
        /// </summary>
        [DataMember(Name = "LastUpdated", EmitDefaultValue = false, IsRequired = true)]
        public string LastUpdatedString { get; set; }

        /// <summary>
        /// LastUpdated。
        /// </summary>
        public UTCDateTime LastUpdated
        {
            get
            {
                // Parsed only once: the cached value stays even if LastUpdatedString is set later,
                // so the string must be set before the first read.
                if (m_LastUpdated == null)
                {
                    // Parsing is done by AWSXMLBase.GetUTCDateTime, the same parser Expiration
                    // uses.
                    m_LastUpdated = AWSXMLBase.GetUTCDateTime(LastUpdatedString);
                }
                return m_LastUpdated;
            }
        }

        /// <summary>
        /// Type。
        /// </summary>
        [DataMember(Name = "Type", EmitDefaultValue = false, IsRequired = true)]
        public string Type { get; set; }

        /// <summary>
        /// AccessKeyID。
        /// </summary>
        [DataMember(Name = "AccessKeyId", EmitDefaultValue = false, IsRequired = true)]
        public string AccessKeyID { get; set; }

        /// <summary>
        /// SecretAccessKey。
        /// </summary>
        [DataMember(Name = "SecretAccessKey", EmitDefaultValue = false, IsRequired = true)]
        public string SecretAccessKey { get; set; }

        /// <summary>
        /// Token。
        /// </summary>
        [DataMember(Name = "Token", EmitDefaultValue = false, IsRequired = true)]
        public string Token { get; set; }


        /// <summary>
        /// ExpirationString。
        /// </summary>
        [DataMember(Name = "Expiration", EmitDefaultValue = false, IsRequired = true)]
        public string ExpirationString { get; set; }

        /// <summary>
        /// Expiration。
        /// </summary>
        public UTCDateTime Expiration
        {
            get
            {
                // Same one-time cache as LastUpdated. EC2IAMRole reads Expiration on every
                // SecurityCredentials access, so the string is parsed only on the first of those
                // reads. Each refresh yields a new object whose cache starts empty.
                if (m_Expiration == null)
                {
                    // If ExpirationString is set after this first parse, the change has no effect
                    // on Expiration.
                    m_Expiration = AWSXMLBase.GetUTCDateTime(ExpirationString);
                }
                return m_Expiration;
            }
        }

        #endregion
    }
}
