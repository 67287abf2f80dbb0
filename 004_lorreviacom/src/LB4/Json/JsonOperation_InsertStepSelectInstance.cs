/*
 * Carries a step-select type and key as JSON, parsed by GetObject and written by either
 * GetJsonString form through JsonBase.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonOperation_InsertStepSelectInstance : JsonBase
    {
        public static JsonOperation_InsertStepSelectInstance GetObject(string inJsonString)
        {
            return Deserialize<JsonOperation_InsertStepSelectInstance>(inJsonString);
        }

        public static string GetJsonString(JsonOperation_InsertStepSelectInstance inJsonChangeScheduleTime)
        {
            return Serialize<JsonOperation_InsertStepSelectInstance>(inJsonChangeScheduleTime);
        }

        public JsonOperation_InsertStepSelectInstance()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// StepSelectType is a plain enum written even at its 0 value. StepSelectKey is required on
        /// input and dropped from the output while null, so it needs a value before writing.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public JsonStepSelectTypeCode StepSelectType { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string StepSelectKey { get; set; }
    }
}
