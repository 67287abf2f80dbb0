/*
 * Holds the fields sent to create a module, converted to and from JSON through JsonBase's
 * Deserialize and Serialize, with the instance GetJsonString handing itself to the static one.
 * ModuleCD and ModuleName are required strings, and the nullable members stay out of the output
 * while null.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonModule_Insert : JsonBase
    {
        public static JsonModule_Insert GetObject(string inJsonString)
        {
            return Deserialize<JsonModule_Insert>(inJsonString);
        }

        public static string GetJsonString(JsonModule_Insert inJsonModule_Insert)
        {
            return Serialize<JsonModule_Insert>(inJsonModule_Insert);
        }

        public JsonModule_Insert()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string ModuleCD { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string ModuleName { get; set; }
        /// <summary>
        /// Enable is a bool? with EmitDefaultValue = false, so null is omitted but false is still
        /// written, because only null is the default value of a nullable.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public bool? Enable { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string Category1 { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string Category2 { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public JsonAgentTypeCode AgentType { get; set; }
        /// <summary>
        /// RunNodeType is a plain enum with EmitDefaultValue = false, so a value equal to 0 is left
        /// out of the output even though the contract marks it required. AgentType above is written
        /// at every value.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public JsonRunNodeTypeCode RunNodeType { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public JsonOpenRangeCode? OpenRange { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string OwnerAttributeCD { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public JsonAccessKeyTypeCode? AccessKeyType { get; set; }
        /// <summary>
        /// DataDownload and DataUpload are plain bools with EmitDefaultValue = true, so they are
        /// written whether true or false.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public bool DataDownload { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public bool DataUpload { get; set; }
    }
}
