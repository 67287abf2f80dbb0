/*
 * Converts an access record, holding an owner ID and a date string, between JSON text and an
 * object using DataContractJsonSerializer. GetObject reads a string into a new instance. The
 * static GetJsonString writes an instance out, and the instance override calls it on itself.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAccessInfo : JsonBase
    {
        #region Function
        /// <summary>
        /// JSON文字列から、JsonAccessInfoオブジェクトを取得
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns></returns>
        public static JsonAccessInfo GetObject(string inJsonString)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonAccessInfo));

            // The string is encoded as UTF-16 little-endian bytes, which the serializer's JSON
            // reader detects on its own; a null string throws here, before any parsing starts.
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonAccessInfo)ds.ReadObject(ms);
        }

        /// <summary>
        /// JsonAccessInfoオブジェクトから、JSON文字列を取得
        /// </summary>
        /// <param name="inJsonAccessCount">JsonAccessInfo</param>
        /// <returns></returns>
        public static string GetJsonString(JsonAccessInfo inJsonAccessCount)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonAccessInfo));

            MemoryStream ms = new MemoryStream();

            ds.WriteObject(ms, inJsonAccessCount);

            // Rewinds the stream after writing; otherwise ReadToEnd would start at the end and
            // return an empty string.
            ms.Position = 0;

            return new StreamReader(ms).ReadToEnd();
        }
        #endregion

        #region Structure
        #region Constructor
        public JsonAccessInfo()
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
        [DataMember]
        public string OwnerID
        {
            get;
            set;
        }
        [DataMember]
        public string DateString
        {
            get;
            set;
        }
        #endregion
        #endregion
    }
}
