/*
 * Lists the module fields an update may change, mapped to JSON through JsonBase in the same way as
 * the insert contract. Every member is optional and left out while null, so the JSON carries only
 * the fields the caller set. Unlike the insert form, this contract does not include agent type,
 * run node type, access key type or the download and upload flags.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.XPath;


namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonModule_Update : JsonBase
    {
        public static JsonModule_Update GetObject(string inJsonString)
        {
            return Deserialize<JsonModule_Update>(inJsonString);
        }

        public static string GetJsonString(JsonModule_Update inJsonModule_Update)
        {
            return Serialize<JsonModule_Update>(inJsonModule_Update);
        }

        public JsonModule_Update()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string ModuleCD { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string ModuleName { get; set; }
        /// <summary>
        /// Because Enable is nullable, leaving it null omits it while false is still written, which
        /// keeps an unset flag distinct from a false one.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public bool? Enable { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string Category1 { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string Category2 { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public JsonOpenRangeCode? OpenRange { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string OwnerAttributeCD { get; set; }
    }
}
