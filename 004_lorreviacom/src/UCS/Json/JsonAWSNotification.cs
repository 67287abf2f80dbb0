/*
 * Reads and writes an AWS SNS message posted to an HTTP endpoint, whose Type decides which of the
 * other fields must be present. GetObject deserializes through JsonBase, then checks fields by
 * kind. A Notification must carry UnsubscribeURL. Every other Type must carry SigningCertURL and
 * Token. The Is* properties classify Type, and Timestamp_UTCDateTime parses Timestamp on first use
 * and caches the result.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAWSNotification : JsonBase
    {
        public static JsonAWSNotification GetObject(string inJsonString)
        {
            JsonAWSNotification obj = JsonAWSNotification.Deserialize<JsonAWSNotification>(inJsonString);
            // Only the exact, case-sensitive "Notification" takes this branch, so
            // SubscriptionConfirmation, UnsubscribeConfirmation and any unknown Type all go to the
            // else branch.
            if (obj.IsNotification == true)
            {
                if (String.IsNullOrEmpty(obj.UnsubscribeURL) == true)
                    throw new JsonCheckException("UnsubscribeURL is Empty");
            }
            else
            {
                // For example, a SubscriptionConfirmation that has a SigningCertURL but no Token
                // throws "Token is Empty", and null and "" are treated alike.
                if (String.IsNullOrEmpty(obj.SigningCertURL) == true)
                    throw new JsonCheckException("SigningCertURL is Empty");
                if (String.IsNullOrEmpty(obj.Token) == true)
                    throw new JsonCheckException("Token is Empty");
            }
            return obj;
        }   // GetObject()

        public static string GetJsonString(JsonAWSNotification inJsonAWSNotification)
        {
            return Serialize<JsonAWSNotification>(inJsonAWSNotification);
        }   // GetJsonString()

        public JsonAWSNotification()
            : base()
        {
        }   // JsonAWSNotification()

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        [DataMember(Name = "Type", IsRequired = true)]
        public string Type { get; set; }
        /// <summary>
        /// These three flags compare Type with ordinal, case-sensitive equality, so at most one of
        /// them is true and a Type such as "notification" matches none.
        /// </summary>
        [IgnoreDataMember]
        public bool IsSubscriptionConfirmation
        {
            get
            {
                if( Type == "SubscriptionConfirmation")
                    return true;
                return false;
            }
        }
        [IgnoreDataMember]
        public bool IsNotification
        {
            get
            {
                if (Type == "Notification")
                    return true;
                return false;
            }
        }
        [IgnoreDataMember]
        public bool IsUnsubscribeConfirmation
        {
            get
            {
                if (Type == "UnsubscribeConfirmation")
                    return true;
                return false;
            }
        }
        [DataMember(Name = "MessageId", IsRequired = true)]
        public string MessageId { get; set; }
        [DataMember(Name = "TopicArn", IsRequired = true)]
        public string TopicArn { get; set; }
        [DataMember(Name = "Subject", IsRequired = false)]
        public string Subject { get; set; }
        [DataMember(Name = "Message", IsRequired = true)]
        public string Message { get; set; }
        [DataMember(Name = "Timestamp", IsRequired = true)]
        public string Timestamp { get; set; }
        /// <summary>
        /// Cache for the parsed timestamp; it is not serialized and starts null.
        /// </summary>
        UTCDateTime m_Timestamp_UTCDateTime = null;
        [IgnoreDataMember]
        public UTCDateTime Timestamp_UTCDateTime
        {
            get
            {
                // The timestamp is parsed only on the first read, so changing Timestamp afterwards
                // does not update this value.
                if (m_Timestamp_UTCDateTime == null)
                    m_Timestamp_UTCDateTime = new UTCDateTime(Timestamp);
                return m_Timestamp_UTCDateTime;
            }
        }
        [DataMember(Name = "SignatureVersion", IsRequired = true)]
        public string SignatureVersion { get; set; }
        [DataMember(Name = "Signature", IsRequired = true)]
        public string Signature { get; set; }
        [DataMember(Name = "SigningCertURL", IsRequired = true)]
        public string SigningCertURL { get; set; }
        [DataMember(Name = "SubscribeURL", IsRequired = false)]
        public string SubscribeURL { get; set; }
        [DataMember(Name = "Token", IsRequired = false)]
        public string Token { get; set; }
        [DataMember(Name = "UnsubscribeURL", IsRequired = false)]
        public string UnsubscribeURL { get; set; }
    }   // JsonAWSNotification
}
