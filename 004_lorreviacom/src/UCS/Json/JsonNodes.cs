/*
 * Wraps an array of JsonNode objects and a hasNext flag in one data contract, and converts it to
 * and from JSON text with the same serializer round trip as JsonNode. Each element is serialized
 * through JsonNode's own contract.
 */
using lorrevia.com.Bridge.Json;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.UCS.Json
{
    [DataContractAttribute()]
    public class JsonNodes : JsonBase
    {
        public static JsonNodes GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonNodes));
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonNodes)serializer.ReadObject(stream);
        }

        public static string GetJsonString(JsonNodes inJsonNodes)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonNodes));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonNodes);
            // Rewinding is required before reading back, or the result is empty.
            stream.Position = 0;
            return new StreamReader(stream).ReadToEnd();
        }

        public JsonNodes()
            : base()
        {
        }

        public override String GetJsonString()
        {
            return JsonNodes.GetJsonString(this);
        }

        [DataMemberAttribute()]
        public JsonNode[] Nodes
        {
            get;
            set;
        }

        /// <summary>
        /// Serialized under the property name as written, hasNext, in lower case unlike Nodes.
        /// </summary>
        [DataMemberAttribute()]
        public Boolean hasNext
        {
            get;
            set;
        }
    }
}
