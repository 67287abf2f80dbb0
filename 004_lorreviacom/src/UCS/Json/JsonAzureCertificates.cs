/*
 * Wraps an array of Azure certificate entries so that a list travels as one JSON object.
 * Conversion goes through the JsonBase helpers without checks.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAzureCertificates : JsonBase
    {
        public static JsonAzureCertificates GetObject(string inJsonString)
        {
            return JsonAzureCertificates.Deserialize<JsonAzureCertificates>(inJsonString);
        }   // GetObject()

        public static string GetJsonString(JsonAzureCertificates inJsonAzureCertificates)
        {
            return Serialize<JsonAzureCertificates>(inJsonAzureCertificates);
        }   // GetJsonString()

        public JsonAzureCertificates()
            : base()
        {
        }   // JsonAzureCertificates()

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        /// <summary>
        /// This array stays null when the member is absent from the JSON.
        /// </summary>
        [DataMember]
        public JsonAzureCertificate[] AzureCertificates { get; set; }
    }   // JsonAzureCertificates
}
