/*
 * Wraps an array of billing node entries as a single JSON object, with conversion delegated to the
 * JsonBase helpers.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonBillingNodeInfos : JsonBase
    {
        public static JsonBillingNodeInfos GetObject(string inJsonString)
        {
            return JsonBillingNodeInfos.Deserialize<JsonBillingNodeInfos>(inJsonString);
        }   // GetObject()

        public static string GetJsonString(JsonBillingNodeInfos inJsonBillingNodeInfos)
        {
            return Serialize<JsonBillingNodeInfos>(inJsonBillingNodeInfos);
        }   // GetJsonString()

        public JsonBillingNodeInfos()
            : base()
        {
        }   // JsonBillingNodeInfos()

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        /// <summary>
        /// The array is null when the member is missing from the JSON.
        /// </summary>
        [DataMember]
        public JsonBillingNodeInfo[] BillingNodeInfos { get; set; }
    }   // JsonBillingNodeInfos
}
