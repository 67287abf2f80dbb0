/*
 * Builds the JSON form of one console message, either from JSON text or from a TBLConsoleInfo row.
 * The TBLConsoleInfo constructor copies identifiers, text and times, and translates four console
 * codes into the message's own enums: two fall back to a default, and two throw UserException on
 * values they do not list. It also sets every notification field to false, empty or None. Both
 * times are stored as long numbers that go into the JSON, while their UTCDateTime wrapper
 * properties are left out of it. GetObject and GetJsonString round-trip instances through
 * DataContractJsonSerializer, which runs neither constructor when reading, so fields missing from
 * the input keep their type defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Json Message
    /// </summary>
    [DataContract]
    public class JsonMessage : JsonBase
    {
        /// <summary>
        /// GetObject from JSON ArgumentString
        /// </summary>
        /// <param name="inJsonString">JSON ArgumentString</param>
        /// <returns>Json Message</returns>
        public static JsonMessage GetObject(string inJsonString)
        {
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonMessage));
            // ReadObject reads from a stream, so the string is first encoded as UTF-16 bytes, an
            // encoding the JSON reader detects.
            var mStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            var value = (JsonMessage)jsonSerializer.ReadObject(mStream);

            // Returned as read, with no checks: enum members, IDs and texts hold whatever the JSON
            // supplied.
            return value;

        }

        /// <summary>
        /// GetJsonString
        /// </summary>
        /// <param name="inJsonMessage">Json Data</param>
        /// <returns></returns>
        public static string GetJsonString(JsonMessage inJsonMessage)
        {
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonMessage));
            var mStream = new MemoryStream();
            jsonSerializer.WriteObject(mStream, inJsonMessage);
            // WriteObject leaves the position at the end of the data, so without this rewind
            // ReadToEnd would return an empty string.
            mStream.Position = 0;
            return new StreamReader(mStream).ReadToEnd();
        }

        /// <summary>
        /// Create Message
        /// </summary>
        public JsonMessage()
        {
        }

        /// <summary>
        /// Create Message
        /// </summary>
        /// <param name="inTBLConsoleInfo"></param>
        public JsonMessage(TBLConsoleInfo inTBLConsoleInfo)
        {
            // Assigned through the wrapper property, so the stored CreateTime long is the
            // GetTimeNumber result for MessageCreateTime.
            this.CreateTime_UTCDateTime = inTBLConsoleInfo.MessageCreateTime;
            this.CreateSequence = inTBLConsoleInfo.MessageCreateSequence;
            // MessageID is taken from the row's ConsoleID, and InstanceID, two lines down, from
            // NodeInstanceID; the other copied fields keep their names.
            this.MessageID = inTBLConsoleInfo.ConsoleID;
            this.NodeID = inTBLConsoleInfo.NodeID;
            this.InstanceID = inTBLConsoleInfo.NodeInstanceID;
            // Only Error and Information map to their namesakes. Every other console message type,
            // whatever its value, becomes Warning, so this step never throws.
            if (inTBLConsoleInfo.ConsoleMessageType == ConsoleMessageTypeCode.Error)
            {
                this.MessageType = MessageTypeCode.Error;
            }
            else if (inTBLConsoleInfo.ConsoleMessageType == ConsoleMessageTypeCode.Information)
            {
                this.MessageType = MessageTypeCode.Information;
            }
            else
            {
                this.MessageType = MessageTypeCode.Warning;
            }

            // Both sides use OccurrenceReasonCode, and the five listed values are copied
            // unchanged. Any other value becomes SystemMessage instead of raising an error.
            if (inTBLConsoleInfo.OccurrenceReason == OccurrenceReasonCode.ErrorOccurred)
            {
                this.OccurrenceReason = OccurrenceReasonCode.ErrorOccurred;
            }
            else if (inTBLConsoleInfo.OccurrenceReason == OccurrenceReasonCode.ErrorRecovery)
            {
                this.OccurrenceReason = OccurrenceReasonCode.ErrorRecovery;
            }
            else if (inTBLConsoleInfo.OccurrenceReason == OccurrenceReasonCode.WarningOccurred)
            {
                this.OccurrenceReason = OccurrenceReasonCode.WarningOccurred;
            }
            else if (inTBLConsoleInfo.OccurrenceReason == OccurrenceReasonCode.WarningRecovery)
            {
                this.OccurrenceReason = OccurrenceReasonCode.WarningRecovery;
            }
            else if (inTBLConsoleInfo.OccurrenceReason == OccurrenceReasonCode.MessageAccept)
            {
                this.OccurrenceReason = OccurrenceReasonCode.MessageAccept;
            }
            else
            {
                this.OccurrenceReason = OccurrenceReasonCode.SystemMessage;
            }

            // Status has no fallback, unlike the two mappings above. ExceptMessage maps to
            // ExceptedMessage and ExceptConfirm to ExceptedConfirm, and any value outside the four
            // listed ends construction.
            if (inTBLConsoleInfo.ConsoleStatusType == ConsoleStatusTypeCode.ConfirmError)
            {
                this.MessageStatus = MessageStatusCode.ConfirmError;
            }
            else if (inTBLConsoleInfo.ConsoleStatusType == ConsoleStatusTypeCode.UnconfirmError)
            {
                this.MessageStatus = MessageStatusCode.UnconfirmError;
            }
            else if (inTBLConsoleInfo.ConsoleStatusType == ConsoleStatusTypeCode.ExceptMessage)
            {
                this.MessageStatus = MessageStatusCode.ExceptedMessage;
            }
            else if (inTBLConsoleInfo.ConsoleStatusType == ConsoleStatusTypeCode.ExceptConfirm)
            {
                this.MessageStatus = MessageStatusCode.ExceptedConfirm;
            }
            else
            {
                // The exception leaves the constructor before the monitor type, occurred time,
                // texts and notification fields are set, so the caller never receives a
                // half-filled message.
                throw new UserException("Unknown ConsoleStatusType : " + inTBLConsoleInfo.ConsoleStatusType.ToString());
            }

            // Nineteen console info types are mapped one by one. Twelve keep their name, and the
            // other seven are renamed, for example Ping to EndPoint_Ping and VMWatch_Amazon to
            // API_AmazonEC2.
            if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.CPUBusy)
            {
                this.MonitorType = MonitorTypeCode.CPUBusy;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.DiskBusy)
            {
                this.MonitorType = MonitorTypeCode.DiskBusy;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.DiskSpace)
            {
                this.MonitorType = MonitorTypeCode.DiskSpace;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.PhysicalMemory)
            {
                this.MonitorType = MonitorTypeCode.PhysicalMemory;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.VirtualMemory)
            {
                this.MonitorType = MonitorTypeCode.VirtualMemory;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.NTService)
            {
                // NTService is the only renamed type that gets no group prefix; it becomes plain
                // Service.
                this.MonitorType = MonitorTypeCode.Service;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.Process)
            {
                this.MonitorType = MonitorTypeCode.Process;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.Ping)
            {
                // Ping, Http and TCPPort all land in the EndPoint_ group.
                this.MonitorType = MonitorTypeCode.EndPoint_Ping;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.Http)
            {
                this.MonitorType = MonitorTypeCode.EndPoint_HTTP;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.TCPPort)
            {
                this.MonitorType = MonitorTypeCode.EndPoint_TCPPort;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.VMWatch_Amazon)
            {
                // The two VM-watch types become API_AmazonEC2 and API_AzureIaaS, and
                // AzureInstance, below, becomes API_AzurePaaS.
                this.MonitorType = MonitorTypeCode.API_AmazonEC2;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.VMWatch_Azure)
            {
                this.MonitorType = MonitorTypeCode.API_AzureIaaS;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.AzureInstance)
            {
                this.MonitorType = MonitorTypeCode.API_AzurePaaS;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.DBSpace)
            {
                this.MonitorType = MonitorTypeCode.DBSpace;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.DBQuery)
            {
                this.MonitorType = MonitorTypeCode.DBQuery;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.EventLog)
            {
                this.MonitorType = MonitorTypeCode.EventLog;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.TextLog)
            {
                this.MonitorType = MonitorTypeCode.TextLog;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.Message)
            {
                this.MonitorType = MonitorTypeCode.Message;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.Custom)
            {
                this.MonitorType = MonitorTypeCode.Custom;
            }
            else
            {
                // A console info type outside the nineteen listed aborts construction in the same
                // way as an unknown status.
                throw new UserException("Unknown MonitorType : " + inTBLConsoleInfo.ConsoleInfoType.ToString());
            }
            // Assigned through the wrapper property, so OccurredTime holds the GetTimeNumber
            // result for the row's OccurredTime.
            this.OccurredTime_UTCDateTime = inTBLConsoleInfo.OccurredTime;
            this.MessageCD = inTBLConsoleInfo.MessageCD;
            this.Subject = inTBLConsoleInfo.Subject;
            this.Body = inTBLConsoleInfo.Body;

            // Notification settings are not read from the console row. All three groups start
            // switched off, with empty strings rather than null in their ID and code fields.
            this.NotificationRoute = false;
            this.NotificationRouteID = string.Empty;
            this.NotificationRouteCD = string.Empty;

            this.MailNotification = false;
            this.MailNotificationID = string.Empty;
            this.MailNotificationCD = string.Empty;

            // Phone notification uses a type code instead of a bool, and None plays the
            // switched-off role; PhoneIncidentID is emptied as well.
            this.PhoneNotificationType = PhoneNotificationTypeCode.None;
            this.PhoneNotificationID = string.Empty;
            this.PhoneNotificationCD = string.Empty;
            this.PhoneIncidentID = string.Empty;
        }

        /// <summary>
        /// Create Time
        /// </summary>
        [DataMember]
        public long CreateTime
        {
            get;
            set;
        }

        /// <summary> Create Time UTC</summary>
        [IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime CreateTime_UTCDateTime
        {
            // The getter converts the stored long through GetUTCDateTime on each read and caches
            // nothing, so a change to CreateTime shows up here on the next read. Because of
            // IgnoreDataMember, only CreateTime appears in the JSON.
            get { return GetUTCDateTime(this.CreateTime); }
            // The setter converts through GetTimeNumber and overwrites CreateTime.
            set { this.CreateTime = GetTimeNumber(value); }
        }

        /// <summary>
        /// Create Sequence
        /// </summary>
        [DataMember]
        public int CreateSequence
        {
            get;
            set;
        }

        /// <summary>
        /// Message ID
        /// </summary>
        [DataMember]
        public string MessageID
        {
            get;
            set;
        }

        /// <summary>
        /// Node ID
        /// </summary>
        [DataMember]
        public string NodeID
        {
            get;
            set;
        }

        /// <summary>
        /// Instance ID
        /// </summary>
        [DataMember]
        public string InstanceID
        {
            get;
            set;
        }


        /// <summary>
        /// Message Type
        /// </summary>
        [DataMember]
        public MessageTypeCode MessageType
        {
            // DataContractJsonSerializer writes enum members such as this one as their underlying
            // numbers, not as their names.
            get;
            set;
        }

        /// <summary>
        /// Occurrence Reason
        /// </summary>
        [DataMember]
        public OccurrenceReasonCode OccurrenceReason
        {
            get;
            set;
        }

        /// <summary>
        /// Message Status
        /// </summary>
        [DataMember]
        public MessageStatusCode MessageStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Monitor Type
        /// </summary>
        [DataMember]
        public MonitorTypeCode MonitorType
        {
            get;
            set;
        }

        /// <summary>
        /// Occurred Time
        /// </summary>
        [DataMember]
        public long OccurredTime
        {
            get;
            set;
        }

        /// <summary> Occurred Time UTC</summary>
        [IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime OccurredTime_UTCDateTime
        {
            // Works the same way as CreateTime_UTCDateTime: the long OccurredTime is the
            // serialized value, and this property converts it on every get and set.
            get { return GetUTCDateTime(this.OccurredTime); }
            set { this.OccurredTime = GetTimeNumber(value); }
        }

        /// <summary>
        /// Message Code
        /// </summary>
        [DataMember]
        public string MessageCD
        {
            get;
            set;
        }

        /// <summary>
        /// Subject
        /// </summary>
        [DataMember]
        public string Subject
        {
            get;
            set;
        }

        /// <summary>
        /// Body
        /// </summary>
        [DataMember]
        public string Body
        {
            get;
            set;
        }

        /// <summary>
        /// Notification Route
        /// </summary>
        [DataMember]
        public bool NotificationRoute
        {
            // When the object comes from GetObject rather than from the TBLConsoleInfo
            // constructor, this is false if the key is absent, and the string fields below are
            // null rather than empty.
            get;
            set;
        }

        /// <summary>
        /// Notification Route ID
        /// </summary>
        [DataMember]
        public string NotificationRouteID
        {
            get;
            set;
        }

        /// <summary>
        /// Notification Route Code
        /// </summary>
        [DataMember]
        public string NotificationRouteCD
        {
            get;
            set;
        }

        /// <summary>
        /// Mail Notification
        /// </summary>
        [DataMember]
        public bool MailNotification
        {
            get;
            set;
        }

        /// <summary>
        /// Mail Notification ID
        /// </summary>
        [DataMember]
        public string MailNotificationID
        {
            get;
            set;
        }

        /// <summary>
        /// Mail Notification Code
        /// </summary>
        [DataMember]
        public string MailNotificationCD
        {
            get;
            set;
        }

        /// <summary>
        /// Phone Notification Type
        /// </summary>
        [DataMember]
        public PhoneNotificationTypeCode PhoneNotificationType
        {
            // After GetObject, a missing key leaves this at the enum's zero value, which need not
            // be None.
            get;
            set;
        }

        /// <summary>
        /// Phone Notification ID
        /// </summary>
        [DataMember]
        public string PhoneNotificationID
        {
            get;
            set;
        }

        /// <summary>
        /// Phone Notification Code
        /// </summary>
        [DataMember]
        public string PhoneNotificationCD
        {
            get;
            set;
        }

        /// <summary>
        /// Phone Incident ID
        /// </summary>
        [DataMember]
        public string PhoneIncidentID
        {
            get;
            set;
        }
 
        /// <summary>
        /// GetJsonString
        /// </summary>
        /// <returns></returns>
        public override string GetJsonString()
        {
            // Delegates to the static GetJsonString above, passing this instance.
            return GetJsonString(this);
        }
    }
}
