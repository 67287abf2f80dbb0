/*
 * Carries one relay message as a JSON data contract and converts it to and from JSON text with
 * DataContractJsonSerializer. An instance is either built empty for deserialization or copied from
 * a JsonMessage, after which GetJsonString emits every [DataMember] property. The two time values
 * travel as Int64 numbers. The paired *_UTCDateTime properties convert them through base-class
 * helpers and are never written to JSON.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonRelayMessage : JsonBase
    {
        /// <summary>
        /// Parses JSON text into a new instance. Malformed JSON or a mismatched shape surfaces as
        /// the serializer's exception, and a null string fails in Encoding.GetBytes.
        /// </summary>
        public static JsonRelayMessage GetObject(string inJsonString)
        {
            DataContractJsonSerializer Serializer = new DataContractJsonSerializer(typeof(JsonRelayMessage));
            // The text becomes UTF-16 little-endian bytes, and the serializer's JSON reader
            // detects that encoding from the bytes, so no encoding argument is passed.
            MemoryStream MemoryStreamData = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonRelayMessage)Serializer.ReadObject(MemoryStreamData);
        }

        /// <summary>
        /// Writes the instance into an in-memory stream, which the serializer fills with UTF-8, and
        /// reads it back as a string.
        /// </summary>
        public static string GetJsonString(JsonRelayMessage inJsonRelayMessage)
        {
            DataContractJsonSerializer Serializer = new DataContractJsonSerializer(typeof(JsonRelayMessage));
            MemoryStream MemoryStreamData = new MemoryStream();
            Serializer.WriteObject(MemoryStreamData, inJsonRelayMessage);

            // The write leaves the position at the end; without rewinding, ReadToEnd would return
            // an empty string.
            MemoryStreamData.Position = 0;
            StreamReader SR = new StreamReader(MemoryStreamData);

            return SR.ReadToEnd();
        }

        public JsonRelayMessage()
        {
        }

        /// <summary>
        /// Copies every field from the source message except NodeCD, which starts as an empty
        /// string rather than taking any value from inJsonMessage.
        /// </summary>
        public JsonRelayMessage(JsonMessage inJsonMessage)
        {
            this.CreateTime = inJsonMessage.CreateTime;
            this.CreateSequence = inJsonMessage.CreateSequence;

            this.NodeID = inJsonMessage.NodeID;
            this.NodeCD = string.Empty;
            this.InstanceID = inJsonMessage.InstanceID;

            this.MessageType = inJsonMessage.MessageType;
            this.OccurrenceReason = inJsonMessage.OccurrenceReason;
            this.MessageStatus = inJsonMessage.MessageStatus;
            this.MonitorType = inJsonMessage.MonitorType;
            this.OccurredTime = inJsonMessage.OccurredTime;

            this.MessageID = inJsonMessage.MessageID;
            this.MessageCD = inJsonMessage.MessageCD;
            this.Subject = inJsonMessage.Subject;
            this.Body = inJsonMessage.Body;

            this.MailNotification = inJsonMessage.MailNotification;
            this.PhoneNotificationType = inJsonMessage.PhoneNotificationType;
            this.PhoneIncidentID = inJsonMessage.PhoneIncidentID;
        }

        /// <summary>
        /// Fulfils the JsonBase contract by delegating to the static serializer above.
        /// </summary>
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember]
        public Int64 CreateTime { get; set; }
        /// <summary>
        /// Not serialized; reads and writes CreateTime through the base helpers, so setting it
        /// replaces the numeric value that goes into JSON.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime CreateTime_UTCDateTime
        {
            get
            {
                return GetUTCDateTime(this.CreateTime);
            }
            set
            {
                this.CreateTime = GetTimeNumber(value);
            }
        }
        [DataMember]
        public Int32 CreateSequence { get; set; }

        [DataMember]
        public string NodeID { get; set; }
        [DataMember]
        public string NodeCD { get; set; }
        [DataMember]
        public string InstanceID { get; set; }

        [DataMember]
        public MessageTypeCode MessageType { get; set; }
        [DataMember]
        public OccurrenceReasonCode OccurrenceReason { get; set; }
        [DataMember]
        public MessageStatusCode MessageStatus { get; set; }
        [DataMember]
        public MonitorTypeCode MonitorType { get; set; }
        [DataMember]
        public Int64 OccurredTime { get; set; }
        [IgnoreDataMember]
        public UTCDateTime OccurredTime_UTCDateTime
        {
            get
            {
                return GetUTCDateTime(this.OccurredTime);
            }
            set
            {
                this.OccurredTime = GetTimeNumber(value);
            }
        }

        [DataMember]
        public string MessageID { get; set; }
        [DataMember]
        public string MessageCD { get; set; }
        [DataMember]
        public string Subject { get; set; }
        [DataMember]
        public string Body { get; set; }

        [DataMember]
        public bool MailNotification { get; set; }
        [DataMember]
        public PhoneNotificationTypeCode PhoneNotificationType { get; set; }
        [DataMember]
        public string PhoneIncidentID { get; set; }
    }
}
