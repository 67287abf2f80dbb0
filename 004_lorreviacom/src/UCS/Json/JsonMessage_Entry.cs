/*
 * Holds one message to register (type, code, subject, body) and converts it to and from JSON with
 * DataContractJsonSerializer. GetObject runs Check right after parsing. The batch converter calls
 * the same Check on each element, so both entry points share these rules.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;


namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// メッセージ登録（単数）のJSON用変換クラス。
    /// </summary>
    [DataContract]
    public class JsonMessage_Entry : JsonBase
    {
        public static JsonMessage_Entry GetObject(string inJsonString)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessage_Entry));
            MemoryStream sMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            JsonMessage_Entry sJsonMessage_Entry = (JsonMessage_Entry)sDataContractJsonSerializer.ReadObject(sMemoryStream);

            // Check runs on the parsed object before it is returned, so this method never hands
            // back an unchecked entry.
            sJsonMessage_Entry.Check();

            return sJsonMessage_Entry;
        }

        public static string GetJsonString(JsonMessage_Entry inJsonMessage)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessage_Entry));
            MemoryStream sMemoryStream = new MemoryStream();
            sDataContractJsonSerializer.WriteObject(sMemoryStream, inJsonMessage);
            //MemoryStreamをStringに変換して返す
            sMemoryStream.Position = 0;
            StreamReader sr = new StreamReader(sMemoryStream);
            return sr.ReadToEnd();
        }

        public JsonMessage_Entry()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// MessageCD and Subject are replaced by what their checks return. The results of the
        /// MessageType and Body checks, if any, are not kept, so those two fields stay as received.
        /// </summary>
        public void Check()
        {
            JsonCommon.CheckMessageType(this.MessageType);
            this.MessageCD = JsonCommon.CheckNotificationCD_SendxxxEx(this.MessageCD);
            this.Subject = JsonCommon.CheckSubject(this.Subject);
            JsonCommon.CheckBody(this.Body);
        }

        [DataMember]
        public MessageTypeCode MessageType { get; set; }

        [DataMember]
        public string MessageCD { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Body { get; set; }
    }
}
