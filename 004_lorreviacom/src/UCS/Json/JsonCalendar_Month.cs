/*
 * Holds one month number and the day numbers that are holidays in it, as an element of the
 * calendar's Months array. Serialization goes through the JsonBase helpers. Compare orders months
 * for Array.Sort in the calendar check.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    public class JsonCalendar_Month : JsonBase
    {
        public static JsonCalendar_Month GetObject(string inJsonString)
        {
            return JsonCalendar_Month.Deserialize<JsonCalendar_Month>(inJsonString);
        }   // GetObject()

        public static string GetJsonString(JsonCalendar_Month inJsonCalendar_Months)
        {
            return Serialize<JsonCalendar_Month>(inJsonCalendar_Months);
        }   // GetJsonString()

        public JsonCalendar_Month()
        {
        }   // JsonCalendar_Month()

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        [DataMemberAttribute]
        public int Month { get; set; }

        /// <summary>
        /// Day-of-month numbers; the calendar check sorts this array in place and rejects
        /// duplicates.
        /// </summary>
        [DataMemberAttribute]
        public int[] Holidays { get; set; }
        
        /// <summary>
        /// Returns a negative, zero or positive value by subtraction; for example, comparing March
        /// with January gives 3 - 1 = 2, so March sorts after January.
        /// </summary>
        public static int Compare(JsonCalendar_Month inX, JsonCalendar_Month inY)
        {
            return inX.Month - inY.Month;
        }   // Compare()
    }   // JsonCalendar_Month
}
