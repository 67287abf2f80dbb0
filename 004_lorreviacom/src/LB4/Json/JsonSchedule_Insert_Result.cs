/*
 * Returns the ScheduleID created for a new schedule, parsed by GetObject and written by both
 * GetJsonString forms through JsonBase. ScheduleID is required when parsing and left out of the
 * output while null, so it has to be set before the object is written.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonSchedule_Insert_Result : JsonBase
    {
        public static JsonSchedule_Insert_Result GetObject(string inJsonString)
        {
            return Deserialize<JsonSchedule_Insert_Result>(inJsonString);
        }

        public static string GetJsonString(JsonSchedule_Insert_Result inJsonSchedule_Insert_Result)
        {
            return Serialize<JsonSchedule_Insert_Result>(inJsonSchedule_Insert_Result);
        }

        public JsonSchedule_Insert_Result()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string ScheduleID { get; set; }
    }
}
