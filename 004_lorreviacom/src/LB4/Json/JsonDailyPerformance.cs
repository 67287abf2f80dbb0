/*
 * Carries one day's usage figures as a JSON data contract: owner and center step counts, public
 * module counts (each also in a _Type2 form), and upload and download byte totals. GetObject
 * parses text into an instance through the JsonBase Deserialize helper, and GetJsonString writes
 * one back through Serialize.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonDailyPerformance : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Only the date is marked not to be written at its default. A null date is left out of the
        /// JSON, while every count and size is written even when zero.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public String PerformanceDate { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int OwnerStepCount { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int CenterStepCount { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int PublicModuleCount { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int OwnerStepCount_Type2 { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int CenterStepCount_Type2 { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int PublicModuleCount_Type2 { get; set; }

        /// <summary>
        /// Sizes are Int64 so that byte totals past the int range still fit.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 DataUploadSize { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 DataDownloadSize { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 ModuleDownloadSize { get; set; }

        public static JsonDailyPerformance GetObject(String inJsonString)
        {
            return Deserialize<JsonDailyPerformance>(inJsonString);
        }
        public static String GetJsonString(JsonDailyPerformance inJsonDailyPerformance)
        {
            return Serialize<JsonDailyPerformance>(inJsonDailyPerformance);
        }
        /// <summary>
        /// The instance form defers to the static one, so both paths produce the same text.
        /// </summary>
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
