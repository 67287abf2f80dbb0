/*
 * Returns the StepSelectInstanceID produced for a step-select instance, read by GetObject and
 * written by both GetJsonString forms through JsonBase's helpers. The ID is required when parsing
 * and left out of the output while null, so code writing this object must fill it first.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonOperation_InsertStepSelectInstance_Result : JsonBase
    {
        public static JsonOperation_InsertStepSelectInstance_Result GetObject(string inJsonString)
        {
            return Deserialize<JsonOperation_InsertStepSelectInstance_Result>(inJsonString);
        }

        public static string GetJsonString(JsonOperation_InsertStepSelectInstance_Result inJsonChangeScheduleTime)
        {
            return Serialize<JsonOperation_InsertStepSelectInstance_Result>(inJsonChangeScheduleTime);
        }

        public JsonOperation_InsertStepSelectInstance_Result()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }
        
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string StepSelectInstanceID { get; set; }
    }
}
