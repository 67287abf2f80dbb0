/*
 * Holds the reply to an AWS certificate registration, which is only the CertificateID, and
 * converts it to and from JSON. Unlike the request type, it applies no checks or credential
 * handling. GetObject and GetJsonString are plain DataContractJsonSerializer round trips, and the
 * instance GetJsonString override delegates to the static one.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAWSCertificate_Insert_Result : JsonBase
    {
        public static JsonAWSCertificate_Insert_Result GetObject(string inJsonString)
        {
            DataContractJsonSerializer jser = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Insert_Result));
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            // With the as-cast, a result of another type gives null instead of throwing.
            JsonAWSCertificate_Insert_Result jacd = jser.ReadObject(ms) as JsonAWSCertificate_Insert_Result;
            return jacd;
        }   // GetObject()

        public static string GetJsonString(JsonAWSCertificate_Insert_Result inJsonAWSCertificate_Post)
        {
            DataContractJsonSerializer jser = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Insert_Result));
            MemoryStream ms = new MemoryStream();
            jser.WriteObject(ms, inJsonAWSCertificate_Post);
            // The stream is rewound after writing so that ReadToEnd returns the whole JSON text.
            ms.Position = 0;
            StreamReader streamReader = new StreamReader(ms);
            return streamReader.ReadToEnd();
        }   // GetJsonString()

        public JsonAWSCertificate_Insert_Result()
            : base()
        {
        }   // JsonAWSCertificate_Insert_Result

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        /// <summary>
        /// Identifier assigned to the newly registered certificate.
        /// </summary>
        [DataMember]
        public string CertificateID { get; set; }

    }   // JsonAWSCertificate_Insert_Result
}
