/*
 * Carries the single result code of an access check as JSON, converted in both directions with
 * DataContractJsonSerializer.
 */
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAccessCheck : JsonBase
    {
        /// <summary>
        /// DataContractJsonSerializer writes an enum as its underlying number, so Allow becomes
        /// {"Result":100}, NotAllow 200 and NotAllowRepeat 300. Because the values are explicit,
        /// reordering the members does not change this wire form.
        /// </summary>
        public enum ResultCode
        {
            Allow = 100,
            NotAllow = 200,
            NotAllowRepeat = 300,
        }

        public static JsonAccessCheck GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAccessCheck));

            // The input is encoded as UTF-16 bytes, which the serializer detects. GetJsonString
            // below reads its output back as UTF-8 text.
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonAccessCheck)serializer.ReadObject(stream);
        }

        public static string GetJsonString(JsonAccessCheck inJsonAccessCheck)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAccessCheck));

            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonAccessCheck);

            stream.Position = 0;
            StreamReader streamReader = new StreamReader(stream);

            return streamReader.ReadToEnd();
        }

        public JsonAccessCheck()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember]
        public ResultCode Result { get; set; }
    }
}
