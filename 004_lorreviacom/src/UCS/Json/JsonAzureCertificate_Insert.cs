/*
 * Carries a request to register an Azure application credential. The application ID, directory ID
 * and client secret are not serialized and exist in JSON only inside CredentialString. GetObject
 * deserializes, checks the display name and password with JsonCommon, then splits CredentialString
 * through AzureCredential and checks each part. GetJsonString reverses this by composing
 * CredentialString from the three parts before serializing.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAzureCertificate_Insert : JsonBase
    {
        public static JsonAzureCertificate_Insert GetObject(string inJsonString)
        {
            JsonAzureCertificate_Insert jAc = JsonAzureCertificate_Insert.Deserialize<JsonAzureCertificate_Insert>(inJsonString);
            // Values returned by the checks overwrite the originals, so the object keeps their
            // checked form.
            jAc.DisplayName = JsonCommon.CheckAzureDisplayName(jAc.DisplayName);
            jAc.CredentialPassword = JsonCommon.CheckAzureCredentialPassword(jAc.CredentialPassword);
            // The three parts can come only from CredentialString, because their own properties
            // are ignored by the serializer.
            AzureCredential azcre = new AzureCredential(jAc.CredentialString);
            jAc.ApplicationID = JsonCommon.CheckAzureApplicationID(azcre.ApplicationID);
            jAc.DirectoryID = JsonCommon.CheckAzureDirectoryID(azcre.DirectoryID);
            jAc.ClientSecret = JsonCommon.CheckAzureClientSecret(azcre.ClientSecret);
            return jAc;
        }   // GetObject()

        public static string GetJsonString(JsonAzureCertificate_Insert inJsonAzureCertificate_Insert)
        {
            AzureCredential cre = new AzureCredential(inJsonAzureCertificate_Insert.ApplicationID, inJsonAzureCertificate_Insert.DirectoryID, inJsonAzureCertificate_Insert.ClientSecret);
            // The argument is changed: its CredentialString is replaced by one built from the
            // current parts.
            inJsonAzureCertificate_Insert.CredentialString = cre.CredentialString;
            return Serialize<JsonAzureCertificate_Insert>(inJsonAzureCertificate_Insert);
        }   // GetJsonString()

        public JsonAzureCertificate_Insert()
            : base()
        {
        }   // JsonAzureCertificate_Insert()

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string CredentialString { get; set; }

        [IgnoreDataMember]
        public string ApplicationID { get; set; }

        [IgnoreDataMember]
        public string DirectoryID { get; set; }

        [IgnoreDataMember]
        public string ClientSecret { get; set; }

        [DataMember]
        public string CredentialPassword { get; set; }
    }   // JsonAzureCertificate_Insert
}
