/*
 * JSON wrapper that holds an array of JsonAccessInfo entries under the key "AccessInfos". It is
 * converted in both directions with DataContractJsonSerializer.
 */
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAccessInfos : JsonBase
    {
        public static JsonAccessInfos GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAccessInfos));

            // The string's UTF-16 bytes are given to the serializer, which recognises that
            // encoding by itself.
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonAccessInfos)serializer.ReadObject(stream);
        }

        public static string GetJsonString(JsonAccessInfos inJsonAccessInfos)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAccessInfos));

            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonAccessInfos);

            stream.Position = 0;
            StreamReader streamReader = new StreamReader(stream);

            return streamReader.ReadToEnd();
        }

        public JsonAccessInfos()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// A null array is written as null rather than []. Reading JSON without this key leaves the
        /// property null, so callers see null rather than an empty array.
        /// </summary>
        [DataMember]
        public JsonAccessInfo[] AccessInfos { get; set; }
    }
}
