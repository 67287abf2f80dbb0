/*
 * Data contract for a CloudWatch alarm notification, read and written through JsonBase's generic
 * Deserialize and Serialize helpers. Each DataMember Name fixes the JSON key, and the nested
 * Trigger is mapped by JsonAWSCloudWatchTrigger. The state change time is kept as a string, with a
 * parsed UTCDateTime view built on demand.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAWSCloudWatchMessage : JsonBase
    {
        /// <summary>
        /// Cache for the parsed time; it stays null until StateChangeTime_UTCDateTime is first
        /// read.
        /// </summary>
        private UTCDateTime m_StateChangeTime_UTCDateTime;

        public static JsonAWSCloudWatchMessage GetObject(string inJsonString)
        {
            return Deserialize<JsonAWSCloudWatchMessage>(inJsonString);
        }

        public static string GetJsonString(JsonAWSCloudWatchMessage inJsonAWSNotificationMessage)
        {
            return Serialize<JsonAWSCloudWatchMessage>(inJsonAWSNotificationMessage);
        }

        public JsonAWSCloudWatchMessage()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        #region Json Member

        [DataMember(Name = "AlarmName")]
        public string AlarmName { get; set; }

        [DataMember(Name = "AlarmDescription")]
        public string AlarmDescription { get; set; }

        [DataMember(Name = "AWSAccountId")]
        public string AWSAccountId { get; set; }

        [DataMember(Name = "NewStateValue")]
        public string NewStateValue { get; set; }

        [DataMember(Name = "NewStateReason")]
        public string NewStateReason { get; set; }

        [DataMember(Name = "StateChangeTime")]
        public string StateChangeTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime StateChangeTime_UTCDateTime
        {
            get
            {
                // Parsed once from StateChangeTime and then reused, so changing StateChangeTime
                // afterwards does not update it. The property is not serialized and never appears
                // in the JSON.
                if (m_StateChangeTime_UTCDateTime == null) { m_StateChangeTime_UTCDateTime = new UTCDateTime(StateChangeTime); }
                return m_StateChangeTime_UTCDateTime;
            }
        }

        [DataMember(Name = "Region")]
        public string Region { get; set; }

        [DataMember(Name = "OldStateValue")]
        public string OldStateValue { get; set; }

        [DataMember(Name = "Trigger")]
        public JsonAWSCloudWatchTrigger Trigger { get; set; }

        #endregion


    }
}
