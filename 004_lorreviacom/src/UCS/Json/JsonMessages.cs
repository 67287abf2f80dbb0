/*
 * Wraps an array of JsonMessage objects and a hasNext flag as one JSON document. GetObject encodes
 * the input as UTF-16 bytes and reads an instance through DataContractJsonSerializer without
 * checking it. The static GetJsonString writes an instance to a memory stream, rewinds it and
 * reads the text, and the override passes this instance to it.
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
    /// Json Messages
    /// </summary>
    [DataContract]
    public class JsonMessages : JsonBase
    {
        /// <summary>
        /// GetObject from JSON ArgumentString
        /// </summary>
        /// <param name="inJsonString">JSON ArgumentString</param>
        /// <returns>Json Messages</returns>
        public static JsonMessages GetObject(string inJsonString)
        {
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonMessages));
            var mStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            var value = (JsonMessages)jsonSerializer.ReadObject(mStream);

            return value;
        }

        /// <summary>
        /// GetJsonString
        /// </summary>
        /// <param name="inJsonMessages">Json Data</param>
        /// <returns></returns>
        public static string GetJsonString(JsonMessages inJsonMessages)
        {
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonMessages));
            var mStream = new MemoryStream();
            jsonSerializer.WriteObject(mStream, inJsonMessages);
            // WriteObject leaves the position at the end of the data, so without rewinding
            // ReadToEnd would return an empty string.
            mStream.Position = 0;
            return new StreamReader(mStream).ReadToEnd();
        }

        /// <summary>
        /// Messages
        /// </summary>
        [DataMember]
        public JsonMessage[] Messages
        {
            // Each element is serialized with JsonMessage's own data contract. The array is null
            // after GetObject when the key is missing.
            get;
            set;
        }

        /// <summary>
        /// Has next
        /// </summary>
        [DataMember]
        public bool hasNext
        {
            // The JSON key is the property name exactly as written, lowercase hasNext, and the
            // value is false when the key is absent.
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
