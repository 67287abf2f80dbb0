/*
 * Carries an optional new schedule time for a task as JSON. The time is stored as a nullable Int64
 * for the wire and shown as a UTCDateTime through an unserialized property. That property converts
 * with the _Null variants of the JsonBase helpers, GetUTCDateTime_Null and GetTimeNumber_Null.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonOperation_TaskChangeScheduleTime : lorrevia.com.Bridge.Json.JsonBase
    {
        // 変更後の待機時間
        // Numberの場合にはオフセットタイム変更、
        // nullを指定するとTriggerルール設定済み時間を使い、かつNextScheduleTimerに現在指定されている時間が設定される。
        // Triggerルール未設定の場合にはエラーが返ります。
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public Nullable<Int64> ScheduleTime { get; set; }
        /// <summary>
        /// Ignored by the serializer, so only ScheduleTime travels, and it is left out of the JSON
        /// entirely when null.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime ScheduleTime_UTCDateTime
        {
            get { return GetUTCDateTime_Null(ScheduleTime); }
            set { ScheduleTime = GetTimeNumber_Null(value); }
        }

        public static JsonOperation_TaskChangeScheduleTime GetObject(String inJsonString)
        {
            return Deserialize<JsonOperation_TaskChangeScheduleTime>(inJsonString);
        }
        public static String GetJsonString(JsonOperation_TaskChangeScheduleTime inJsonChangeScheduleTime)
        {
            return Serialize<JsonOperation_TaskChangeScheduleTime>(inJsonChangeScheduleTime);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
