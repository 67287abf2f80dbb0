/*
 * Holds one name/value dimension of a CloudWatch trigger. JSON conversion is delegated to the
 * JsonBase Serialize and Deserialize helpers, called with the extra flag set to true.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAWSCloudWatchTriggerDimention : JsonBase
    {
        public static JsonAWSCloudWatchTriggerDimention GetObject(string inJsonString)
        {
            // Both directions pass true as the second argument, unlike most types in this folder,
            // which call the helpers without it.
            return JsonAWSCloudWatchTriggerDimention.Deserialize<JsonAWSCloudWatchTriggerDimention>(inJsonString, true);
        }   // GetObject()

        public static string GetJsonString(JsonAWSCloudWatchTriggerDimention inJsonAWSNotificationTriggerDimention)
        {
            return Serialize<JsonAWSCloudWatchTriggerDimention>(inJsonAWSNotificationTriggerDimention, true);
        }   // GetJsonString()

        public JsonAWSCloudWatchTriggerDimention()
            : base()
        {
        }   // JsonAWSCloudWatchTriggerDimention()

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        /// <summary>
        /// Mapped to lowercase "name" and "value" in JSON, and both may be absent.
        /// </summary>
        [DataMember(Name = "name", IsRequired = false)]
        public string Name { get; set; }

        [DataMember(Name = "value", IsRequired = false)]
        public string Value { get; set; }
    }   // JsonAWSCloudWatchTriggerDimention
}
