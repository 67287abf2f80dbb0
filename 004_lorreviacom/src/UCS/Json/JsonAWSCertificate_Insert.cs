/*
 * Carries a request to register an AWS certificate as JSON, where the access key and secret access
 * key travel only inside the combined CredentialString. GetObject parses the JSON, passes the name
 * and password through JsonCommon checks, then splits CredentialString with AWSCredential into the
 * two ignored key properties. GetJsonString runs the other way and rebuilds CredentialString from
 * the keys before writing. Callers must therefore set AccessKey and SecretAccessKey, not
 * CredentialString, before serializing.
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
    public class JsonAWSCertificate_Insert : JsonBase
    {
        public static JsonAWSCertificate_Insert GetObject(string inJsonString)
        {
            DataContractJsonSerializer jser = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Insert));
            // The string is handed to the serializer as UTF-16 bytes, and the JSON reader detects
            // that encoding itself.
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            object obj = jser.ReadObject(ms);
            JsonAWSCertificate_Insert jac_i = obj as JsonAWSCertificate_Insert;
            // Each check's return value replaces the field, so the returned object holds the
            // checked form rather than the raw input.
            jac_i.CertificateName = JsonCommon.CheckAWSCertificateName(jac_i.CertificateName);
            jac_i.CredentialPassword = JsonCommon.CheckAWSCredentialPassword(jac_i.CredentialPassword);
            // CredentialString is the only source of the keys on input, because AccessKey and
            // SecretAccessKey are skipped by the serializer.
            AWSCredential cre = new AWSCredential(jac_i.CredentialString);
            jac_i.AccessKey = JsonCommon.CheckAWSAccessKey(cre.AccessKey);
            jac_i.SecretAccessKey = JsonCommon.CheckAWSSecretAccessKey(cre.SecretAccessKey);
            return jac_i;
        }   // GetObject()

        public static string GetJsonString(JsonAWSCertificate_Insert inJsonAWSCertificate_Insert)
        {
            AWSCredential cre = new AWSCredential(inJsonAWSCertificate_Insert.AccessKey, inJsonAWSCertificate_Insert.SecretAccessKey);
            // This changes the argument: any CredentialString it already held is overwritten by
            // one built from the current keys.
            inJsonAWSCertificate_Insert.CredentialString = cre.CredentialString;
            DataContractJsonSerializer jser = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Insert));
            MemoryStream ms = new MemoryStream();
            jser.WriteObject(ms, inJsonAWSCertificate_Insert);
            // Rewinds the stream so the reader starts at the written JSON instead of at its end.
            ms.Position = 0;
            StreamReader streamReader = new StreamReader(ms);
            return streamReader.ReadToEnd();
        }   // GetJsonString()

        public JsonAWSCertificate_Insert()
            : base()
        {
        }   // JsonAWSCertificate_Insert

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
    }   // JsonAWSCertificate_Insert
}
