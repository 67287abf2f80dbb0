/*
 * One batch of JsonAccounting records plus a hasNext flag, converted to and from JSON with
 * DataContractJsonSerializer.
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
    public class JsonAccountings : JsonBase
    {
        public static JsonAccountings GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAccountings));

            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonAccountings)serializer.ReadObject(stream);
        }

        public static string GetJsonString(JsonAccountings inJsonAccountings)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAccountings));

            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonAccountings);

            stream.Position = 0;
            StreamReader streamReader = new StreamReader(stream);

            return streamReader.ReadToEnd();
        }

        public JsonAccountings()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// The order of entries in the JSON array is kept in both directions.
        /// </summary>
        [DataMember]
        public JsonAccounting[] Accountings { get; set; }

        /// <summary>
        /// The lower-case property name is used as the JSON key "hasNext" because no DataMember
        /// Name is given, so renaming the property changes the key.
        /// </summary>
        [DataMember]
        public bool hasNext { get; set; }
    }
}
