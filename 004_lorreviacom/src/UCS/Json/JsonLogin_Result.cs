/*
 * Converts login-result objects, which carry a single URL, to and from JSON text with
 * DataContractJsonSerializer. GetObject encodes the input string as UTF-16 bytes, wraps them in a
 * memory stream and reads an instance back without checking any field. The static GetJsonString
 * writes an instance into a fresh stream, rewinds it and reads the text out, and the instance
 * override forwards to that static method.
 */
using lorrevia.com.Bridge.Json;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Json Login_Result
    /// </summary>
    [DataContract]
    public class JsonLogin_Result : JsonBase
    {
        /// <summary>
        /// GetObject from JSON ArgumentString
        /// </summary>
        /// <param name="inJsonString">JSON ArgumentString</param>
        /// <returns>Json Login_Result</returns>
        public static JsonLogin_Result GetObject(string inJsonString)
        {
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonLogin_Result));
            // ReadObject reads from a stream rather than a string, so the text is first encoded as
            // UTF-16 bytes, an encoding the JSON reader detects.
            var mStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            var value = (JsonLogin_Result)jsonSerializer.ReadObject(mStream);

            return value;
        }

        /// <summary>
        /// GetJsonString
        /// </summary>
        /// <param name="inJsonLogin_Result">Json Data</param>
        /// <returns></returns>
        public static string GetJsonString(JsonLogin_Result inJsonLogin_Result)
        {
            var jsonSerializer = new DataContractJsonSerializer(typeof(JsonLogin_Result));
            var mStream = new MemoryStream();
            jsonSerializer.WriteObject(mStream, inJsonLogin_Result);
            // WriteObject leaves the position at the end of the written data, so without rewinding
            // ReadToEnd would return an empty string.
            mStream.Position = 0;
            return new StreamReader(mStream).ReadToEnd();
        }

        /// <summary>
        /// Serialized under the key "URL"; after GetObject it is null when the input has no such
        /// key.
        /// </summary>
        [DataMember]
        public string URL
        {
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
