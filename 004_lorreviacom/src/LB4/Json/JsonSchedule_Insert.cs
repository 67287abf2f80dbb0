/*
 * Describes a new schedule as JSON: its name, an optional calendar, a start and end window, and a
 * recurrence set by the schedule type with week, day, month and time lists. It also holds holiday
 * shifting and extra run settings. GetObject and both GetJsonString forms go through JsonBase, and
 * the instance override lets code holding a JsonBase write it. Nullable and reference members are
 * omitted while null, so unset recurrence lists do not appear in the output.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonSchedule_Insert : JsonBase
    {
        public static JsonSchedule_Insert GetObject(string inJsonString)
        {
            return Deserialize<JsonSchedule_Insert>(inJsonString);
        }

        public static string GetJsonString(JsonSchedule_Insert inJsonSchedule_Insert)
        {
            return Serialize<JsonSchedule_Insert>(inJsonSchedule_Insert);
        }

        public JsonSchedule_Insert()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string ScheduleName { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string CalendarKey { get; set; }
        /// <summary>
        /// CalendarID is kept out of the JSON and only CalendarKey is sent, so a value placed here
        /// exists only on the in-memory object and is lost after a round trip.
        /// </summary>
        [IgnoreDataMember] public string CalendarID { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public bool? Enable { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string StartDate { get; set; }
        /// <summary>
        /// Dates and HHMM times are plain strings, so their format is not checked when parsing or
        /// writing.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string StartHHMM { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string EndDate { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public string EndHHMM { get; set; }
        /// <summary>
        /// ScheduleType and HolidayShiftType are required enums written even at 0, while the arrays
        /// below are dropped while null.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public JsonScheduleTypeCode ScheduleType { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public JsonWeekTypeCode[] WeekTypes { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public int[] WeekNumbers { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public int[] DayNumbers { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public JsonHolidayShiftTypeCode HolidayShiftType { get; set; }
        /// <summary>
        /// Times is the one required list. If it is left null it is omitted from the output, so it
        /// must hold a value before writing.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string[] Times { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = false)] public int[] Months { get; set; }

        /// <summary>
        /// The Additional* strings are all required on input and omitted while null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string AdditionalArguments { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string AdditionalArgumentsChanges { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string AdditionalEnvironmentVariables { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string AdditionalSelectNodes { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string AdditionalSelectTags { get; set; }
    }
}
