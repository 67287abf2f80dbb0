/*
 * Wraps an array of AWS certificate entries so that a list can be sent or read as one JSON object.
 * GetObject and GetJsonString run DataContractJsonSerializer directly, with no checks on the
 * entries, and the instance override delegates to the static serializer.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Security.Cryptography;

using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAWSCertificates : JsonBase
    {
        public static JsonAWSCertificates GetObject(string inJsonString)
        {
            DataContractJsonSerializer jser = new DataContractJsonSerializer(typeof(JsonAWSCertificates));
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            // If the JSON has no AWSCertificates member, the property stays null rather than
            // becoming an empty array.
            JsonAWSCertificates ws = jser.ReadObject(ms) as JsonAWSCertificates;
            return ws;
        }   // GetObject()

        public static string GetJsonString(JsonAWSCertificates inJsonAWSCertificates)
        {
            DataContractJsonSerializer jser = new DataContractJsonSerializer(typeof(JsonAWSCertificates));
            MemoryStream ms = new MemoryStream();
            jser.WriteObject(ms, inJsonAWSCertificates);
            // Rewinds before reading back the written JSON.
            ms.Position = 0;
            StreamReader streamReader = new StreamReader(ms);
            return streamReader.ReadToEnd();
        }   // GetJsonString

        public JsonAWSCertificates()
            : base()
        {
        }   // JsonAWSCertificates()

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        /// <summary>
        /// List of certificates, emitted under the member name AWSCertificates.
        /// </summary>
        [DataMember]
        public JsonAWSCertificate[] AWSCertificates { get; set; }
    }   // JsonAWSCertificates
}
