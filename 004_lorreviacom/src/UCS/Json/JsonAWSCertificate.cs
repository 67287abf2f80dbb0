/*
 * JSON form of an AWS certificate record: its ID and name, plus the access key pair packed into
 * one CredentialString. Only CredentialString is serialized; AccessKey and SecretAccessKey are
 * ignored by the serializer. When the keys are unset, their getters unpack both from
 * CredentialString on first read with AWSCredential.SetCredentialString. In the other direction,
 * CredentialString is packed from the two keys on first read, for example when a record built from
 * TBLAmazonCertificate is serialized.
 */
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.AWS.Common;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAWSCertificate : JsonBase
    {
        private string m_CredentialString;
        private string m_AccessKey;
        private string m_SecretAccessKey;

        public static JsonAWSCertificate GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAWSCertificate));

            // The JSON string is passed in as UTF-16 bytes, and DataContractJsonSerializer detects
            // that encoding from the bytes.
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonAWSCertificate)serializer.ReadObject(stream);
        }

        public static string GetJsonString(JsonAWSCertificate inJsonAWSCertificate)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAWSCertificate));

            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonAWSCertificate);

            stream.Position = 0;
            StreamReader streamReader = new StreamReader(stream);

            // The serializer writes UTF-8 and StreamReader reads UTF-8 by default. Rewinding to
            // position 0 first is what lets ReadToEnd return the whole JSON text.
            return streamReader.ReadToEnd();
        }

        public JsonAWSCertificate()
        {
        }

        public JsonAWSCertificate(TBLAmazonCertificate inTBLAmazonCertificate)
        {
            this.CertificateID = inTBLAmazonCertificate.AmazonCertificateID;
            this.CertificateName = inTBLAmazonCertificate.AmazonCertificateName;
            this.AccessKey = inTBLAmazonCertificate.AccessKeyID;
            this.SecretAccessKey = inTBLAmazonCertificate.SecretAccessKey;
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember]
        public string CertificateID { get; set; }

        [DataMember]
        public string CertificateName { get; set; }

        [DataMember]
        public string CredentialString
        {
            get
            {
                // The packed string is cached after it is first built. Setting AccessKey or
                // SecretAccessKey later does not refresh it, so set both keys before anything
                // reads this property.
                if (m_CredentialString == null)
                {
                    m_CredentialString = AWSCredential.GetCredentialString(m_AccessKey, m_SecretAccessKey);
                }
                return m_CredentialString;
            }
            set
            {
                m_CredentialString = value;
            }
        }

        [IgnoreDataMember]
        public string AccessKey
        {
            get
            {
                if (m_AccessKey == null)
                {
                    // This call fills both key fields at once, so a later read of SecretAccessKey
                    // returns its cached value without decoding again.
                    AWSCredential.SetCredentialString(m_CredentialString, out m_AccessKey, out m_SecretAccessKey);
                }
                return m_AccessKey;
            }
            set
            {
                m_AccessKey = value;
            }
        }

        [IgnoreDataMember]
        public string SecretAccessKey
        {
            get
            {
                if (m_SecretAccessKey == null)
                {
                    AWSCredential.SetCredentialString(m_CredentialString, out m_AccessKey, out m_SecretAccessKey);
                }
                return m_SecretAccessKey;
            }
            set
            {
                m_SecretAccessKey = value;
            }
        }
    }
}
