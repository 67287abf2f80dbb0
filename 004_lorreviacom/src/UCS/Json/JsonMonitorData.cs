/*
 * Carries monitor data as a plain array of strings and converts it to and from JSON. GetObject
 * encodes the input string as UTF-16 bytes, reads it with DataContractJsonSerializer and returns
 * the result without checks. GetJsonString writes into a memory stream, rewinds it and reads the
 * text back, and the override forwards this instance to it.
 */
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
    /// Json MonitorData
    /// </summary>
    [DataContract]
    public class JsonMonitorData : JsonBase
    {
        /// <summary>
        /// GetObject from JSON ArgumentString
        /// </summary>
        /// <param name="inJsonString">JSON ArgumentString</param>
        /// <returns>Json MonitorData</returns>
        public static JsonMonitorData GetObject(string inJsonString)
        {
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonMonitorData));
            var mStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            var value = (JsonMonitorData)jsonSerializer.ReadObject(mStream);

            return value;
        }

        /// <summary>
        /// GetJsonString
        /// </summary>
        /// <param name="inJsonMonitorData">Json Data</param>
        /// <returns></returns>
        public static string GetJsonString(JsonMonitorData inJsonMonitorData)
        {
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonMonitorData));
            var mStream = new MemoryStream();
            jsonSerializer.WriteObject(mStream, inJsonMonitorData);
            // WriteObject leaves the position at the end of the written data, so without rewinding
            // ReadToEnd would return an empty string.
            mStream.Position = 0;
            return new StreamReader(mStream).ReadToEnd();
        }

        /// <summary>
        /// 監視データ
        /// </summary>
        [DataMember]
        public string[] MonitorData
        {
            // Serialized as a JSON array of strings. It is null after GetObject if the key is
            // missing, and its elements are kept exactly as given.
            get;
            set;
        }

        /// <summary>
        /// GetJsonString
        /// </summary>
        /// <returns></returns>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
