/*
 * Holds one calendar year (identifier, code, name, year and per-month holiday lists) and converts
 * it through the JsonBase helpers. Check validates the content after deserialization and also
 * normalizes it: the name is replaced by its checked form, each holiday array is sorted, and the
 * Months array is sorted by month number. Any rule it breaks raises a JsonCheckException whose
 * message names the failing value.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    public class JsonCalendar : JsonBase
    {
        public static JsonCalendar GetObject(string inJsonString)
        {
            return JsonCalendar.Deserialize<JsonCalendar>(inJsonString);
        }   // GetObject()

        public static string GetJsonString(JsonCalendar inJsonCalendar)
        {
            return Serialize<JsonCalendar>(inJsonCalendar);
        }   // GetJsonString()

        public JsonCalendar()
        {
        }   // JsonCalendar()

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        [DataMemberAttribute]
        public string CalendarID { get; set; }

        [DataMemberAttribute]
        public string CalendarCD { get; set; }

        [DataMemberAttribute]
        public string CalendarName { get; set; }

        [DataMemberAttribute]
        public int Year { get; set; }

        [DataMemberAttribute]
        public JsonCalendar_Month[] Months { get; set; }

        /// <summary>
        /// Months and every Holidays array must be non-null, or a NullReferenceException is raised
        /// instead of a JsonCheckException. A null CalendarName skips the name check.
        /// </summary>
        public void Check()
        {
            string Name;

            if (CalendarName != null)
            {
                // The checked name in Name replaces the input.
                if (Code_CalendarName.Check(CalendarName, out Name) != Code_CalendarName.CheckResultCode.OK)
                    throw new JsonCheckException("Invalid Calendar Name");
                CalendarName = Name;
            }

            int year = this.Year;
            // The year is padded to four digits so it can start a yyyyMMdd string; for example,
            // 2024 becomes "2024".
            string stryear = year.ToString("0000");
            foreach (JsonCalendar_Month month in this.Months)
            {
                int n = month.Month;
                string strmonth = n.ToString("00");
                // Month ranges are checked before the sort, so the sort and Compare only ever see
                // values from 1 to 12.
                if (month.Month < 1)
                    throw new JsonCheckException("Month Range Error(Low):" + strmonth);
                if (month.Month > 12)
                    throw new JsonCheckException("Month Range Error(High):" + strmonth);

                if (month.Holidays.Length > 0)
                {
                    foreach (int day in month.Holidays)
                    {
                        // Builds yyyyMMdd for parsing; for example, year 2024, month 3 and day 5
                        // give "20240305", and a day that cannot be parsed into a date is
                        // rejected.
                        string strday = stryear + strmonth + day.ToString("00");
                        UTCDateTime udt;
                        if (UTCDateTime.TryParse(strday, out udt) == false)
                            throw new JsonCheckException("Day Error:" + strday);
                    }
                    if (month.Holidays.Length > 1)
                    {
                        // The sort is done in place, so the caller's Holidays array is left in
                        // ascending order, and duplicates then sit next to each other for the scan
                        // below.
                        Array.Sort<int>(month.Holidays);
                        for (int k = 0; k < month.Holidays.Length - 1; k++)
                        {
                            if (month.Holidays[k] == month.Holidays[k + 1])
                                throw new JsonCheckException("Day Duplicate Error:" + strmonth + "/" + month.Holidays[k].ToString("00"));
                        }
                        // At this point all days are distinct and parse, so equal counts mean
                        // every day is a holiday; for example, 29 distinct days in February 2024
                        // throw.
                        if (month.Holidays.Length == DateTime.DaysInMonth(this.Year, month.Month))
                            throw new JsonCheckException("All Days Holidayr:" + stryear + "/" + strmonth);
                    }
                }
            }
            // Sorting puts duplicate months next to each other and leaves Months in ascending
            // order for the caller.
            Array.Sort<JsonCalendar_Month>(this.Months, JsonCalendar_Month.Compare);
            if (this.Months.Length > 1)
            {
                for (int k = 0; k < this.Months.Length - 1; k++)
                {
                    if (this.Months[k].Month == this.Months[k + 1].Month)
                        throw new JsonCheckException("Month Duplicate Error:" + stryear + "/" + this.Months[k].Month.ToString("00"));
                }
            }
        }   // Check()
    }   // JsonCalendar
}
