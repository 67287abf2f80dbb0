/*
 * Defines the data contract for a schedule record exchanged as JSON: identifiers, an enable flag,
 * a start and optional end each given as a date string plus a four-character HHMM string, a
 * schedule type, optional week, day and month lists, a holiday shift type, time strings and
 * additional argument strings. The static GetObject and GetJsonString pair hands off to JsonBase's
 * Deserialize and Serialize, and the instance override routes back to the static writer.
 * Properties marked IgnoreDataMember are never serialized. They rebuild display text from the
 * serialized members on every read and keep no state of their own.
 */
using System.Runtime;
using System.Runtime.Serialization;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonSchedule : JsonBase
    {
        /// <summary>
        /// Parses a JSON string into a schedule through JsonBase's generic Deserialize. The static
        /// GetJsonString below goes the other way.
        /// </summary>
        public static JsonSchedule GetObject(string inJsonString)
        {
            return Deserialize<JsonSchedule>(inJsonString);
        }
        public static string GetJsonString(JsonSchedule inJsonSchedule)
        {
            return Serialize(inJsonSchedule);
        }

        /// <summary>
        /// Leaves every member at its default: null strings and arrays, false for Enable and the
        /// zero value of each enum.
        /// </summary>
        public JsonSchedule()
        {
        }

        /// <summary>
        /// Overrides the JsonBase member, so a call through a base-class reference still serializes
        /// as JsonSchedule through the static overload.
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// For the data contract serializers, IsRequired makes reading fail when the member is
        /// absent. EmitDefaultValue false drops a null on writing, and with both set, writing a
        /// null value raises an error. This holds for every member marked this way.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string ScheduleID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string TaskID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string ScheduleName { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CalendarID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CalendarCD { get; set; }

        /// <summary>
        /// EmitDefaultValue is true, so false is written rather than dropped.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public bool Enable { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StartDate { get; set; }

        /// <summary>
        /// Expected to hold at least four characters, hours then minutes, such as "0930".
        /// EditStartDateTime slices it by position.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StartHHMM { get; set; }

        /// <summary>
        /// Builds "&lt;display date&gt; HH:MM" on each read. StartDate goes through
        /// UTCDateTime.ToDisplayDate, then a StartHHMM of "0930" becomes "09:30". A StartHHMM that
        /// is null or shorter than four characters makes this getter throw.
        /// </summary>
        [IgnoreDataMember]
        public string EditStartDateTime
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append((new UTCDateTime(StartDate)).ToDisplayDate());
                sb.Append(" ");
                sb.Append(StartHHMM.Substring(0, 2));
                sb.Append(":");
                sb.Append(StartHHMM.Substring(2, 2));

                return sb.ToString();
            }
        }


        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string EndDate { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string EndHHMM { get; set; }

        /// <summary>
        /// Uses the same layout as EditStartDateTime for the end. Only EndDate is tested for null,
        /// so whenever EndDate is set, EndHHMM must have at least four characters.
        /// </summary>
        [IgnoreDataMember]
        public string EditEndDateTime
        {
            get
            {
                if (EndDate == null)
                {
                    return string.Empty;
                }

                StringBuilder sb = new StringBuilder();

                sb.Append((new UTCDateTime(EndDate)).ToDisplayDate());
                sb.Append(" ");
                sb.Append(EndHHMM.Substring(0, 2));
                sb.Append(":");
                sb.Append(EndHHMM.Substring(2, 2));

                return sb.ToString();
            }
        }


        /// <summary>
        /// Written even at the enum's zero value, and it must be present when read.
        /// HolidayShiftType is marked the same way.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonScheduleTypeCode ScheduleType { get; set; }


        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonWeekTypeCode[] WeekTypes { get; set; }

        /// <summary>
        /// Joins the codes with commas, using each enum value's ToString. That gives the member
        /// name, or the number for a value with no defined name.
        /// </summary>
        [IgnoreDataMember]
        public string WeekTypes_CSVString
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // A null WeekTypes gives an empty string. EmitDefaultValue is false on that member, so a
                // schedule read from JSON without it will have a null array.
                foreach (JsonWeekTypeCode item in this.WeekTypes ?? new JsonWeekTypeCode[0])
                {
                    // A comma goes in only after something has been written, so the result has no
                    // leading or trailing separator.
                    if (0 < sb.Length)
                    {
                        sb.Append(",");
                    }

                    sb.Append(item.ToString());
                }

                return sb.ToString();
            }
        }


        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int[] WeekNumbers { get; set; }

        /// <summary>
        /// Example: WeekNumbers {1, 3} gives "1,3", and an empty array gives an empty string.
        /// </summary>
        [IgnoreDataMember]
        public string WeekNumbers_CSVString
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // A null WeekNumbers gives an empty string, and an absent JSON member leaves it null.
                foreach (int item in this.WeekNumbers ?? new int[0])
                {
                    if (0 < sb.Length)
                    {
                        sb.Append(",");
                    }

                    sb.Append(item.ToString());
                }

                return sb.ToString();
            }
        }


        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int[] DayNumbers { get; set; }

        /// <summary>
        /// Works like WeekNumbers_CSVString: {5, 20} gives "5,20".
        /// </summary>
        [IgnoreDataMember]
        public string DayNumbers_CSVString
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // A null DayNumbers gives an empty string, and an absent JSON member leaves it null.
                foreach (int item in DayNumbers ?? new int[0])
                {
                    if (0 < sb.Length)
                    {
                        sb.Append(",");
                    }

                    sb.Append(item.ToString());
                }

                return sb.ToString();
            }
        }


        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonHolidayShiftTypeCode HolidayShiftType { get; set; }


        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string[] Times { get; set; }

        /// <summary>
        /// Unlike the other list properties, Times gets no null fallback, so reading this with a
        /// null Times throws. The separator test checks the buffer, so an empty first entry adds no
        /// comma: {"", "0900"} gives "0900".
        /// </summary>
        [IgnoreDataMember]
        public string Times_CSVString
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                foreach (string item in this.Times)
                {
                    if (0 < sb.Length)
                    {
                        sb.Append(",");
                    }

                    sb.Append(item);
                }

                return sb.ToString();
            }
        }


        /// <summary>
        /// Months emits a JSON null when unset (EmitDefaultValue is true), unlike the other
        /// optional arrays, which are left out entirely. Either way Months_CSVString gives an empty
        /// string for a null array.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public int[] Months { get; set; }

        /// <summary>
        /// Example: Months {1, 4, 7} gives "1,4,7".
        /// </summary>
        [IgnoreDataMember]
        public string Months_CSVString
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                foreach (int item in this.Months ?? new int[0])
                {
                    if (0 < sb.Length)
                    {
                        sb.Append(",");
                    }

                    sb.Append(item.ToString());
                }

                return sb.ToString();
            }
        }



        /// <summary>
        /// The five Additional* strings must appear when read. Since null is omitted yet the member
        /// is required, each must be non-null when written.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string AdditionalArguments { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string AdditionalArgumentsChanges { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string AdditionalEnvironmentVariables { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string AdditionalSelectNodes { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string AdditionalSelectTags { get; set; }
    }
}
