/*
 * Carries a list of message IDs to be confirmed, converting between this object and JSON with
 * DataContractJsonSerializer over a memory stream. The text is encoded as UTF-16 on the way in and
 * read back from the serializer's output on the way out.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;

using lorrevia.com.Bridge.Json;


namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// メッセージ確認のJSON用変換クラス。
    /// </summary>
    public class JsonMessage_Confirm : JsonBase
    {
        public static JsonMessage_Confirm GetObject(string inJsonString)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessage_Confirm));
            MemoryStream sMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            JsonMessage_Confirm sJsonMessage_Confirm = (JsonMessage_Confirm)sDataContractJsonSerializer.ReadObject(sMemoryStream);

            // The IDs are returned as parsed: nothing is checked, duplicates are not removed, and
            // a missing array stays null.
            return sJsonMessage_Confirm;
        }

        public static string GetJsonString(JsonMessage_Confirm inJsonMessageConfirm)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessage_Confirm));
            MemoryStream sMemoryStream = new MemoryStream();
            sDataContractJsonSerializer.WriteObject(sMemoryStream, inJsonMessageConfirm);
            //MemoryStreamをStringに変換して返す
            sMemoryStream.Position = 0;
            StreamReader sr = new StreamReader(sMemoryStream);
            return sr.ReadToEnd();
        }

        public JsonMessage_Confirm()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember]
        public string[] MessageIDs { get; set; }
    }
}
