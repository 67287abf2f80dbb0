/*
 * Holds the schedule fields an update may change, mapped to JSON through JsonBase like the insert
 * contract. Each member is optional and omitted while null, so a caller sets only what should
 * change and the rest stays out of the output. ScheduleType is not a member here, so this contract
 * carries no change to the recurrence kind.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonSchedule_Update : JsonBase
    {
        public static JsonSchedule_Update GetObject(string inJsonString)
        {
            return Deserialize<JsonSchedule_Update>(inJsonString);
        }

        public static string GetJsonString(JsonSchedule_Update inJsonSchedule_Update)
        {
            return Serialize<JsonSchedule_Update>(inJsonSchedule_Update);
        }

        public JsonSchedule_Update()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string ScheduleName { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string CalendarKey { get; set; }
        /// <summary>
        /// CalendarID is never serialized, and only CalendarKey is sent or read.
        /// </summary>
        [IgnoreDataMember] public string CalendarID { get; set; }
        /// <summary>
        /// Enable is nullable, so null is left out while false is written as an explicit value.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public bool? Enable { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string StartDate { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string StartHHMM { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string EndDate { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string EndHHMM { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public JsonWeekTypeCode[] WeekTypes { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public int[] WeekNumbers { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public int[] DayNumbers { get; set; }
        /// <summary>
        /// HolidayShiftType is nullable here but a plain required enum in the insert contract, so
        /// an update can leave it out, and its 0 value is still written when set.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public JsonHolidayShiftTypeCode? HolidayShiftType { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string[] Times { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public int[] Months { get; set; }

        /// <summary>
        /// The Additional* strings are optional here, unlike the insert contract where they are
        /// required, and each is omitted while null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string AdditionalArguments { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string AdditionalArgumentsChanges { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string AdditionalEnvironmentVariables { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string AdditionalSelectNodes { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string AdditionalSelectTags { get; set; }
    }
}
