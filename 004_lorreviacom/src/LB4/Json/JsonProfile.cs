/*
 * Holds owner and user IDs, codes and names plus a mail address as JSON, parsed by GetObject and
 * written by both GetJsonString forms, with the instance one passing itself to the static one.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonProfile : JsonBase
    {
        public static JsonProfile GetObject(string inJsonString)
        {
            return Deserialize<JsonProfile>(inJsonString);
        }

        public static string GetJsonString(JsonProfile inJsonProFile)
        {
            return Serialize<JsonProfile>(inJsonProFile);
        }

        public JsonProfile()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// Every member is a required string with EmitDefaultValue = false. Input missing any of
        /// them breaks the contract's IsRequired rule, and each one must be non-null before the
        /// object is written.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string OwnerID { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string OwnerCD { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string OwnerName { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string UserID { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string UserCD { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string UserName { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string MailAddr { get; set; }  
    }
}
