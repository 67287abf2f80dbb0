/*
 * Defines the request and reply bodies for reporting a finished data download. The request holds
 * its start and end times as Int64 numbers, which are what goes into the JSON. It exposes each
 * time as a UTCDateTime through an unserialized property that converts with the JsonBase helpers
 * GetUTCDateTime and GetTimeNumber. The reply carries only the transport ID. Each type parses with
 * GetObject and writes with GetJsonString.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonDataDownloadComplete : lorrevia.com.Bridge.Json.JsonBase
    {
        // 本体をサーバーにアップロード（転送）開始した時刻を指すUTCの時刻
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 TransportStartTime { get; set; }
        /// <summary>
        /// This property is skipped by the serializer. Reading converts the stored number and
        /// writing replaces it, so the two views of the time cannot drift apart.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime TransportStartTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportStartTime); }
            set { TransportStartTime = GetTimeNumber(value); }
        }

        // 本体をサーバーにアップロード（転送）終了した時刻を指すUTCの時刻
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 TransportEndTime { get; set; }
        [IgnoreDataMember]
        public UTCDateTime TransportEndTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportEndTime); }
            set { TransportEndTime = GetTimeNumber(value); }
        }

        public static JsonDataDownloadComplete GetObject(String inJsonString)
        {
            return Deserialize<JsonDataDownloadComplete>(inJsonString);
        }
        public static String GetJsonString(JsonDataDownloadComplete inJsonDataDownloadComplete)
        {
            return Serialize<JsonDataDownloadComplete>(inJsonDataDownloadComplete);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
    /// <summary>
    /// DataTransportID is marked optional yet emitted at its default, so a null ID is written into
    /// the JSON rather than left out.
    /// </summary>
    [DataContract]
    public class JsonDataDownloadComplete_Result : lorrevia.com.Bridge.Json.JsonBase
    {
        // このデータ転送（Transport）の固有識別番号
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public String DataTransportID { get; set; }
        public static JsonDataDownloadComplete_Result GetObject(String inJsonString)
        {
            return Deserialize<JsonDataDownloadComplete_Result>(inJsonString);
        }
        public static String GetJsonString(JsonDataDownloadComplete_Result inJsonDataDownloadComplete_Result)
        {
            return Serialize<JsonDataDownloadComplete_Result>(inJsonDataDownloadComplete_Result);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
