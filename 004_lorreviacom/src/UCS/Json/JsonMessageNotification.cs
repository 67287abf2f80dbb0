/*
 * Converts one notification record between a TBLConsoleNotification object and JSON. The
 * constructor flattens the mail and phone settings, so identifiers for a channel that was not used
 * go out as empty strings instead of the source's contents. GetObject and GetJsonString move the
 * object to and from JSON text through DataContractJsonSerializer and a memory stream. No field
 * checks are applied on the way in.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;

using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 通知情報登録のJSON用変換クラス。
    /// </summary>
    [DataContract]
    public class JsonMessageNotification : JsonBase
    {
        public static JsonMessageNotification GetObject(string inJsonString)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessageNotification));
            // No checks follow deserialization, unlike the template and message-entry converters,
            // so every field arrives exactly as sent.
            MemoryStream sMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            JsonMessageNotification sJsonMessageNotification = (JsonMessageNotification)sDataContractJsonSerializer.ReadObject(sMemoryStream);

            return sJsonMessageNotification;
        }

        public static string GetJsonString(JsonMessageNotification inJsonMessageNotification)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessageNotification));
            MemoryStream sMemoryStream = new MemoryStream();
            sDataContractJsonSerializer.WriteObject(sMemoryStream, inJsonMessageNotification);
            //MemoryStreamをStringに変換して返す
            sMemoryStream.Position = 0;
            StreamReader sr = new StreamReader(sMemoryStream);
            return sr.ReadToEnd();
        }

        public JsonMessageNotification()
        {
        }

        public JsonMessageNotification(TBLConsoleNotification inTBLConsoleNotification)
        {
            this.MessageNotificationID = inTBLConsoleNotification.ConsoleNotificaionID;

            this.NotificationRouteID = inTBLConsoleNotification.NotificationRouteID;
            this.NotificationRouteCD = inTBLConsoleNotification.NotificationRouteCD;

            // When mail was not used, the mail ID and code are sent as empty strings, so a reader
            // sees blank values whatever the source held.
            if (inTBLConsoleNotification.MailNotification == true)
            {
                this.MailNotification = true;
                this.MailNotificationID = inTBLConsoleNotification.MailNotificationID;
                this.MailNotificationCD = inTBLConsoleNotification.MailNotificationCD;
            }
            else
            {
                this.MailNotification = false;
                this.MailNotificationID = string.Empty;
                this.MailNotificationCD = string.Empty;
            }

            // The phone fields depend on the type. None clears all three strings; the two Skip
            // types keep the notification ID and code but clear the incident ID; every other type
            // keeps all three. For example, a Skip_Interval source that has an incident ID still
            // sends PhoneIncidentID as an empty string.
            if (inTBLConsoleNotification.PhoneNotificationType == Central.PhoneNotificationTypeCode.None)
            {
                this.PhoneNotificationType = PhoneNotificationTypeCode.None;
                this.PhoneNotificationID = string.Empty;
                this.PhoneNotificationCD = string.Empty;
                this.PhoneIncidentID = string.Empty;
            }
            else if (inTBLConsoleNotification.PhoneNotificationType == Central.PhoneNotificationTypeCode.Skip_NoMember)
            {
                this.PhoneNotificationType = PhoneNotificationTypeCode.Skip_NoMember;
                this.PhoneNotificationID = inTBLConsoleNotification.PhoneNotificationID;
                this.PhoneNotificationCD = inTBLConsoleNotification.PhoneNotificationCD;
                this.PhoneIncidentID = string.Empty;
            }
            else if (inTBLConsoleNotification.PhoneNotificationType == Central.PhoneNotificationTypeCode.Skip_Interval)
            {
                this.PhoneNotificationType = PhoneNotificationTypeCode.Skip_Interval;
                this.PhoneNotificationID = inTBLConsoleNotification.PhoneNotificationID;
                this.PhoneNotificationCD = inTBLConsoleNotification.PhoneNotificationCD;
                this.PhoneIncidentID = string.Empty;
            }
            else
            {
                this.PhoneNotificationID = inTBLConsoleNotification.PhoneNotificationID;
                this.PhoneNotificationCD = inTBLConsoleNotification.PhoneNotificationCD;
                this.PhoneIncidentID = inTBLConsoleNotification.PhoneIncidentID;

                // Only Automatic passes through unchanged; any other remaining type, whatever its
                // value, is reported as Manual.
                if (inTBLConsoleNotification.PhoneNotificationType == Central.PhoneNotificationTypeCode.Automatic)
                {
                    this.PhoneNotificationType = PhoneNotificationTypeCode.Automatic;
                }
                else
                {
                    this.PhoneNotificationType = PhoneNotificationTypeCode.Manual;
                }
            }
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// Filled from the source's notification ID; the route ID and code below are copied without
        /// any condition.
        /// </summary>
        [DataMember]
        public string MessageNotificationID { get; set; }

        [DataMember]
        public string NotificationRouteID { get; set; }

        [DataMember]
        public string NotificationRouteCD { get; set; }

        [DataMember]
        public bool MailNotification { get; set; }

        [DataMember]
        public string MailNotificationID { get; set; }

        [DataMember]
        public string MailNotificationCD { get; set; }

        /// <summary>
        /// When built through the constructor this is one of the five codes it assigns; after
        /// GetObject it holds whatever was sent.
        /// </summary>
        [DataMember]
        public PhoneNotificationTypeCode PhoneNotificationType { get; set; }

        [DataMember]
        public string PhoneNotificationID { get; set; }

        [DataMember]
        public string PhoneNotificationCD { get; set; }

        [DataMember]
        public string PhoneIncidentID { get; set; }
    }
}
