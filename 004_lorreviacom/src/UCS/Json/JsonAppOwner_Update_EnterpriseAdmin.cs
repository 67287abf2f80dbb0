/*
 * JSON body for an application owner update that carries only an optional AppOwnerName.
 * Deserializing passes the name through JsonCommon.CheckOwnerName when one is present. Serializing
 * leaves the key out when the name is null.
 */
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAppOwner_Update_EnterpriseAdmin : JsonBase
    {
        public static JsonAppOwner_Update_EnterpriseAdmin GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAppOwner_Update_EnterpriseAdmin));

            MemoryStream stream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));
            JsonAppOwner_Update_EnterpriseAdmin jsonAppOwner_Update = (JsonAppOwner_Update_EnterpriseAdmin)serializer.ReadObject(stream);

            // A missing key leaves the name null. Only a supplied name goes to CheckOwnerName, and
            // its return value replaces the name; any exception it throws propagates out of
            // GetObject.
            if (jsonAppOwner_Update.AppOwnerName != null)
            {
                jsonAppOwner_Update.AppOwnerName = JsonCommon.CheckOwnerName(jsonAppOwner_Update.AppOwnerName);
            }

            return jsonAppOwner_Update;
        }

        public static string GetJsonString(JsonAppOwner_Update_EnterpriseAdmin inJsonAppOwner_Update_EnterpriseAdmin)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAppOwner_Update_EnterpriseAdmin));

            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonAppOwner_Update_EnterpriseAdmin);

            stream.Position = 0;
            StreamReader streamReader = new StreamReader(stream);

            return streamReader.ReadToEnd();
        }

        public JsonAppOwner_Update_EnterpriseAdmin()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// EmitDefaultValue = false drops the key when the value is null, and IsRequired = false
        /// lets input omit it, so an object without a name round-trips as {}.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AppOwnerName { get; set; }



    }
}
