/*
 * Carries a request to change an Azure application credential, with the same fields and conversion
 * steps as the insert request. GetObject deserializes, checks the display name and password, then
 * splits CredentialString into the application ID, directory ID and client secret, each of which
 * is checked. GetJsonString rebuilds CredentialString from those three parts before serializing,
 * so the parts must be set first.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAzureCertificate_Update : JsonBase
    {
        public static JsonAzureCertificate_Update GetObject(string inJsonString)
        {
            JsonAzureCertificate_Update jAc = JsonAzureCertificate_Update.Deserialize<JsonAzureCertificate_Update>(inJsonString);
            // Each check's result is stored back into the field it checked.
            jAc.DisplayName = JsonCommon.CheckAzureDisplayName(jAc.DisplayName);
            jAc.CredentialPassword = JsonCommon.CheckAzureCredentialPassword(jAc.CredentialPassword);
            // The serializer ignores the three part properties, so CredentialString is their only
            // source on input.
            AzureCredential azcre = new AzureCredential(jAc.CredentialString);
            jAc.ApplicationID = JsonCommon.CheckAzureApplicationID(azcre.ApplicationID);
            jAc.DirectoryID = JsonCommon.CheckAzureDirectoryID(azcre.DirectoryID);
            jAc.ClientSecret = JsonCommon.CheckAzureClientSecret(azcre.ClientSecret);
            return jAc;
        }   // GetObject()

        public static string GetJsonString(JsonAzureCertificate_Update inJsonAzureCertificate_Update)
        {
            AzureCredential cre = new AzureCredential(inJsonAzureCertificate_Update.ApplicationID, inJsonAzureCertificate_Update.DirectoryID, inJsonAzureCertificate_Update.ClientSecret);
            // The argument is changed: any CredentialString it held is replaced by the one
            // composed here.
            inJsonAzureCertificate_Update.CredentialString = cre.CredentialString;
            return Serialize<JsonAzureCertificate_Update>(inJsonAzureCertificate_Update);
        }   // GetJsonString()

        public JsonAzureCertificate_Update()
            : base()
        {
        }   // JsonAzureCertificate_Update()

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
    }   // JsonAzureCertificate_Update
}
