/*
 * Wraps an owner code and an array of JsonRelayMessage items so that a batch of relay messages
 * serializes as one JSON object, using the same stream-based round trip as the single-message
 * type.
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
    public class JsonRelayMessages : JsonBase
    {
        public static JsonRelayMessages GetObject(string inJsonString)
        {
            DataContractJsonSerializer Serializer = new DataContractJsonSerializer(typeof(JsonRelayMessages));
            MemoryStream MemoryStreamData = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonRelayMessages)Serializer.ReadObject(MemoryStreamData);
        }

        /// <summary>
        /// Serializes the whole batch; each array element is written with the JsonRelayMessage data
        /// contract, and the stream is rewound before it is read back.
        /// </summary>
        public static string GetJsonString(JsonRelayMessages inJsonRelayMessages)
        {
            DataContractJsonSerializer Serializer = new DataContractJsonSerializer(typeof(JsonRelayMessages));
            MemoryStream MemoryStreamData = new MemoryStream();
            Serializer.WriteObject(MemoryStreamData, inJsonRelayMessages);

            MemoryStreamData.Position = 0;
            StreamReader SR = new StreamReader(MemoryStreamData);

            return SR.ReadToEnd();
        }

        public JsonRelayMessages()
        {
        }

        public override String GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember]
        public string OwnerCD { get; set; }
        /// <summary>
        /// A null array is written as JSON null rather than as an empty list.
        /// </summary>
        [DataMember]
        public JsonRelayMessage[] RelayMessages { get; set; }
    }
}
