/*
 * Holds the result returned after a node is inserted, a single NodeID, and converts it to and from
 * JSON with the data contract serializer. Neither direction checks the value.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonNode_Insert_Result : JsonBase
    {
        #region Function
        /// <summary>
        /// JSON文字列から、JsonNode_Insert_Resultオブジェクトを取得
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns></returns>
        public static JsonNode_Insert_Result GetObject(string inJsonString)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonNode_Insert_Result));

            // The text becomes UTF-16 bytes, which the serializer's reader recognises; a null
            // string fails at GetBytes.
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonNode_Insert_Result)ds.ReadObject(ms);
        }

        /// <summary>
        /// JsonNode_Insert_Resultオブジェクトから、JSON文字列を取得
        /// </summary>
        /// <param name="inJsonNode_Post">POSTされた結果</param>
        /// <returns></returns>
        public static string GetJsonString(JsonNode_Insert_Result inJsonNode_Post)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonNode_Insert_Result));

            MemoryStream ms = new MemoryStream();

            ds.WriteObject(ms, inJsonNode_Post);

            // Resets the position after writing so the StreamReader reads from the first byte.
            ms.Position = 0;

            return new StreamReader(ms).ReadToEnd();
        }
        #endregion

        #region Structure
        #region Constructor
        public JsonNode_Insert_Result()
            : base()
        {
        }
        #endregion
        #region Common
        /// <summary>
        /// Lets code holding a JsonBase reference get this object's JSON through the static
        /// serializer.
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }
        #endregion
        #region DataMembers
        /// <summary>
        /// Written as a JSON null when not set, because this member keeps the default
        /// EmitDefaultValue of true.
        /// </summary>
        [DataMember]
        public string NodeID
        {
            get;
            set;
        }
        #endregion
        #endregion
    }
}
