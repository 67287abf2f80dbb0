/*
 * Carries a request to change an AWS certificate, with the same fields and conversions as the
 * insert request. Access key and secret access key are not serialized and exist on the wire only
 * inside CredentialString. GetObject parses the JSON, runs the name and password through
 * JsonCommon checks, then splits CredentialString into the keys, checking each one. GetJsonString
 * rebuilds CredentialString from the keys before writing, so the keys must be set first.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
//
using lorrevia.com.Bridge.Json;
using lorrevia.com.AWS.Common;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAWSCertificate_Update : JsonBase
    {
        public static JsonAWSCertificate_Update GetObject(string inJsonString)
        {
            DataContractJsonSerializer jser = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Update));
            // The text is encoded as UTF-16 bytes, which the JSON reader recognises without being
            // told the encoding.
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            object obj = jser.ReadObject(ms);
            JsonAWSCertificate_Update jac_i = obj as JsonAWSCertificate_Update;
            // The checked values are written back, so later code sees only what the checks
            // returned.
            jac_i.CertificateName = JsonCommon.CheckAWSCertificateName(jac_i.CertificateName);
            jac_i.CredentialPassword = JsonCommon.CheckAWSCredentialPassword(jac_i.CredentialPassword);
            // The keys are recovered from CredentialString alone, since the two key properties are
            // ignored during deserialization.
            AWSCredential cre = new AWSCredential(jac_i.CredentialString);
            jac_i.AccessKey = JsonCommon.CheckAWSAccessKey(cre.AccessKey);
            jac_i.SecretAccessKey = JsonCommon.CheckAWSSecretAccessKey(cre.SecretAccessKey);
            return jac_i;
        }   // GetObject()

        public static string GetJsonString(JsonAWSCertificate_Update inJsonAWSCertificate_Update)
        {
            AWSCredential cre = new AWSCredential(inJsonAWSCertificate_Update.AccessKey, inJsonAWSCertificate_Update.SecretAccessKey);
            // The argument is changed: CredentialString is replaced by one derived from AccessKey
            // and SecretAccessKey.
            inJsonAWSCertificate_Update.CredentialString = cre.CredentialString;
            DataContractJsonSerializer jser = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Update));
            MemoryStream ms = new MemoryStream();
            jser.WriteObject(ms, inJsonAWSCertificate_Update);
            // Rewinding is required, or the reader would start after the written data and return
            // nothing.
            ms.Position = 0;
            StreamReader streamReader = new StreamReader(ms);
            return streamReader.ReadToEnd();
        }   // GetJsonString()

        public JsonAWSCertificate_Update()
            : base()
        {
        }   // JsonAWSCertificate_Update

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        [DataMember]
        public string CertificateName { get; set; }

        [DataMember]
        public string CredentialString { get; set; }

        [IgnoreDataMember]
        public string AccessKey { get; set; }

        [IgnoreDataMember]
        public string SecretAccessKey { get; set; }

        [DataMember]
        public string CredentialPassword { get; set; }
    }   // JsonAWSCertificate_Update
}
