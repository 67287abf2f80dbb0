/*
 * Holds the reply to an Azure credential registration, which carries only the new CertificateID.
 * Both directions delegate to the JsonBase helpers with no checks.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAzureCertificate_Insert_Result : JsonBase
    {
        public static JsonAzureCertificate_Insert_Result GetObject(string inJsonString)
        {
            return JsonAzureCertificate_Insert_Result.Deserialize<JsonAzureCertificate_Insert_Result>(inJsonString);
        }   // GetObject()

        public static string GetJsonString(JsonAzureCertificate_Insert_Result inJsonAzureCertificate_Insert_Result)
        {
            return Serialize<JsonAzureCertificate_Insert_Result>(inJsonAzureCertificate_Insert_Result);
        }   // GetJsonString()

        public JsonAzureCertificate_Insert_Result()
            : base()
        {
        }   // JsonAzureCertificate_Insert_Result()

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        /// <summary>
        /// Identifier assigned to the registered Azure credential.
        /// </summary>
        [DataMember]
        public string CertificateID { get; set; }

    }   // JsonAzureCertificate_Insert_Result
}
