/*
 * Carries the version string and edition number returned after a module version is inserted,
 * parsed with GetObject and written back with either GetJsonString form, both going through
 * JsonBase. ModuleVersionString may be absent from the input and is still written when null, while
 * ModuleEditionNumber is required and written even when 0.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonModuleVersion_Insert_Result : JsonBase
    {
        public static JsonModuleVersion_Insert_Result GetObject(string inJsonString)
        {
            return Deserialize<JsonModuleVersion_Insert_Result>(inJsonString);
        }

        public static string GetJsonString(JsonModuleVersion_Insert_Result inJsonModuleVersion_Insert_Result)
        {
            return Serialize<JsonModuleVersion_Insert_Result>(inJsonModuleVersion_Insert_Result);
        }

        public JsonModuleVersion_Insert_Result()
        {

        }
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }


        [DataMember(EmitDefaultValue = true, IsRequired = false)] public string ModuleVersionString { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public int ModuleEditionNumber { get; set; }		
    }
}
