/*
 * Data contract for the trigger block of a CloudWatch alarm notification, nested inside
 * JsonAWSCloudWatchMessage. Every scalar is kept as a string, including numeric ones such as
 * Period, EvaluationPeriods and Threshold, so callers must parse them. Dimensions holds an array
 * of JsonAWSCloudWatchTriggerDimention objects.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAWSCloudWatchTrigger : JsonBase
    {
        public static JsonAWSCloudWatchTrigger GetObject(string inJsonString)
        {
            // Passes true as the extra argument to Deserialize, unlike the message class.
            // Serialize below passes the same value, so both directions use the same setting.
            return Deserialize<JsonAWSCloudWatchTrigger>(inJsonString, true);
        }

        public static string GetJsonString(JsonAWSCloudWatchTrigger inJsonAWSNotificationTrigger)
        {
            return Serialize<JsonAWSCloudWatchTrigger>(inJsonAWSNotificationTrigger, true);
        }



        public JsonAWSCloudWatchTrigger()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        #region Json Member

        [DataMember(Name = "MetricName")]
        public string MetricName { get; set; }

        [DataMember(Name = "Namespace")]
        public string Namespace { get; set; }

        [DataMember(Name = "StatisticType")]
        public string StatisticType { get; set; }

        [DataMember(Name = "Statistic")]
        public string Statistic { get; set; }

        [DataMember(Name = "Unit")]
        public string Unit { get; set; }

        [DataMember(Name = "Dimensions")]
        public JsonAWSCloudWatchTriggerDimention[] Dimensions { get; set; }

        /// <summary>
        /// Kept as a string rather than a number: the value is read and written as text, and
        /// nothing here parses it.
        /// </summary>
        [DataMember(Name = "Period")]
        public string Period { get; set; }

        [DataMember(Name = "EvaluationPeriods")]
        public string EvaluationPeriods { get; set; }

        [DataMember(Name = "ComparisonOperator")]
        public string ComparisonOperator { get; set; }

        [DataMember(Name = "Threshold")]
        public string Threshold { get; set; }

        [DataMember(Name = "TreatMissingData")]
        public string TreatMissingData { get; set; }

        [DataMember(Name = "EvaluateLowSampleCountPercentile")]
        public string EvaluateLowSampleCountPercentile { get; set; }

        #endregion

    }
}
