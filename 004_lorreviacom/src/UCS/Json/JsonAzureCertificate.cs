/*
 * Represents a stored Azure application credential as JSON, keeping CredentialString and its three
 * parts (application, directory and client secret) linked in both directions. When an object is
 * built from a TBLAzureApplication, the parts are set and CredentialString is composed the first
 * time it is read, including during serialization. When the JSON is deserialized, only
 * CredentialString is set, and the first read of any part splits it into all three fields. Each
 * side is cached once filled, so later changes to one side do not refresh the other.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAzureCertificate : JsonBase
    {
        public static JsonAzureCertificate GetObject(string inJsonString)
        {
            return JsonAzureCertificate.Deserialize<JsonAzureCertificate>(inJsonString);
        }   // GetObject()

        public static string GetJsonString(JsonAzureCertificate inJsonAzureCertificate)
        {
            return Serialize<JsonAzureCertificate>(inJsonAzureCertificate);
        }   // GetJsonString()

        public JsonAzureCertificate()
            : base()
        {
        }   // JsonAzureCertificate()

        /// <summary>
        /// Copies the stored row, with AzureApplicationID becoming CertificateID. The setters fill
        /// only the part fields and leave m_CredentialString null until it is read.
        /// </summary>
        public JsonAzureCertificate(TBLAzureApplication inTBLAzureApplication)
            : base()
        {
            CertificateID = inTBLAzureApplication.AzureApplicationID;
            DisplayName = inTBLAzureApplication.DisplayName;
            ApplicationID = inTBLAzureApplication.ApplicationID;
            DirectoryID = inTBLAzureApplication.DirectoryID;
            ClientSecret = inTBLAzureApplication.ClientSecret;
        }   // JsonAzureCertificate()

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        [DataMember]
        public string CertificateID { get; set; }
        
        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Backing field shared by the getter and setter below; null means the value has not yet
        /// been composed from the parts.
        /// </summary>
        string m_CredentialString = null;
        [DataMember]
        public string CredentialString
        {
            get
            {
                // Composed only while the field is null, so the first result is kept even if
                // ApplicationID, DirectoryID or ClientSecret change later.
                if (m_CredentialString == null)
                    m_CredentialString = AzureCredential.GetCredentialString(m_ApplicationID, m_DirectoryID, m_ClientSecret);
                return m_CredentialString;
            }
            set
            {
                m_CredentialString = value;
            }
        }

        string m_ApplicationID = null;
        [IgnoreDataMember]
        public string ApplicationID
        {
            get
            {
                // A single call fills all three part fields through the out parameters, so the
                // other two getters find their fields set and do not split the string again.
                if (m_ApplicationID == null)
                    AzureCredential.SetCredentialString(m_CredentialString, out m_ApplicationID, out m_DirectoryID, out m_ClientSecret);
                return m_ApplicationID;
            }
            set
            {
                m_ApplicationID = value;
            }
        }

        string m_DirectoryID = null;
        [IgnoreDataMember]
        public string DirectoryID
        {
            get
            {
                if (m_DirectoryID == null)
                    AzureCredential.SetCredentialString(m_CredentialString, out m_ApplicationID, out m_DirectoryID, out m_ClientSecret);
                return m_DirectoryID;
            }
            set
            {
                m_DirectoryID = value;
            }
        }

        string m_ClientSecret = null;
        [IgnoreDataMember]
        public string ClientSecret
        {
            get
            {
                if (m_ClientSecret == null)
                    AzureCredential.SetCredentialString(m_CredentialString, out m_ApplicationID, out m_DirectoryID, out m_ClientSecret);
                return m_ClientSecret;
            }
            set
            {
                m_ClientSecret = value;
            }
        }
    }   // JsonAzureCertificate
}
