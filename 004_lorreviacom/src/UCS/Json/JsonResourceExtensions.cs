/*
 * Wraps an array of resource extensions as one JSON object with a ResourceExtensions member and
 * converts it in both directions with the data contract serializer. GetObject runs no checks, so
 * the array is returned as parsed.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonResourceExtensions : JsonBase
    {
        #region Function
        /// <summary>
        /// JSON文字列から、JsonResourceExtensionsオブジェクトを取得
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns></returns>
        public static JsonResourceExtensions GetObject(string inJsonString)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonResourceExtensions));

            // Converts the text to UTF-16 bytes, an encoding the serializer's reader detects; a
            // null string throws at GetBytes.
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonResourceExtensions)ds.ReadObject(ms);
        }

        /// <summary>
        /// JsonResourceExtensionsオブジェクトから、JSON文字列を取得
        /// </summary>
        /// <param name="inJsonResourceExtensions">JsonResourceExtensions</param>
        /// <returns></returns>
        public static string GetJsonString(JsonResourceExtensions inJsonResourceExtensions)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonResourceExtensions));

            MemoryStream ms = new MemoryStream();

            ds.WriteObject(ms, inJsonResourceExtensions);

            // Rewinds so the reader returns the JSON written above rather than an empty string.
            ms.Position = 0;

            return new StreamReader(ms).ReadToEnd();
        }
        #endregion

        #region Structure
        #region Constructor
        public JsonResourceExtensions()
            : base()
        {
        }
        #endregion
        #region Common
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }
        #endregion
        #region DataMembers
        /// <summary>
        /// Null when the incoming JSON lacks this member; an empty JSON array yields a zero-length
        /// array instead.
        /// </summary>
        [DataMember]
        public JsonResourceExtension[] ResourceExtensions
        {
            get;
            set;
        }
        #endregion
        #endregion
    }
}
