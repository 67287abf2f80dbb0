/*
 * Returns the ModuleID of a newly inserted module as JSON, with GetObject parsing through
 * JsonBase.Deserialize and both GetJsonString forms going through Serialize. ModuleID is required
 * on input and dropped from the output while null, so it must be set before writing.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonModule_Insert_Result : JsonBase
    {
        public static JsonModule_Insert_Result GetObject(string inJsonString)
        {
            return Deserialize<JsonModule_Insert_Result>(inJsonString);
        }

        public static string GetJsonString(JsonModule_Insert_Result inJsonModule_Insert_Result)
        {
            return Serialize<JsonModule_Insert_Result>(inJsonModule_Insert_Result);
        }

        public JsonModule_Insert_Result()
        {

        }
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }


        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string ModuleID { get; set; }		
    }
}
