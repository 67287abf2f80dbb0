/*
 * Parses and writes a batch of messages for one host. GetObject deserializes the batch, replaces
 * HostName with the value JsonCommon.CheckHostName returns, and then runs each JsonMessage_Entry's
 * own Check. The batch path therefore applies the same per-message rules as the single-entry path.
 * GetJsonString writes without any checks.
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
    /// メッセージ登録（複数）のJSON用変換クラス。
    /// </summary>
    [DataContract]
    public class JsonMessage_Entries : JsonBase
    {
        public static JsonMessage_Entries GetObject(string inJsonString)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessage_Entries));
            MemoryStream sMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            JsonMessage_Entries sJsonMessage_Entries = (JsonMessage_Entries)sDataContractJsonSerializer.ReadObject(sMemoryStream);

            sJsonMessage_Entries.HostName = JsonCommon.CheckHostName(sJsonMessage_Entries.HostName);
            // The loop needs Messages to be present: a batch without the array makes foreach throw
            // NullReferenceException, while an empty array passes with no checks run. If any
            // entry's check throws, parsing stops and no batch is returned.
            foreach (JsonMessage_Entry sJsonMessage in sJsonMessage_Entries.Messages)
            {
                sJsonMessage.Check();
            }

            return sJsonMessage_Entries;
        }

        public static string GetJsonString(JsonMessage_Entries inJsonMessage_Entries)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessage_Entries));
            MemoryStream sMemoryStream = new MemoryStream();
            sDataContractJsonSerializer.WriteObject(sMemoryStream, inJsonMessage_Entries);
            //MemoryStreamをStringに変換して返す
            sMemoryStream.Position = 0;
            StreamReader sr = new StreamReader(sMemoryStream);
            return sr.ReadToEnd();
        }

        public JsonMessage_Entries()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember]
        public string HostName { get; set; }

        /// <summary>
        /// Check changes entries in place, so after GetObject their MessageCD and Subject hold the
        /// checked values.
        /// </summary>
        [DataMember]
        public JsonMessage_Entry[] Messages { get; set; }
    }
}
