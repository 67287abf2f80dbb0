/*
 * Reads a node rename request, a code and a name, from JSON and passes both through the shared
 * checks before returning it. Unlike the insert form, it carries no node type, cloud or contract
 * data, and GetJsonString writes an instance back without checks.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonNode_Update : JsonBase
    {

        #region Function
        /// <summary>
        /// JSON文字列から、JsonNode_Updateオブジェクトを取得
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns></returns>
        public static JsonNode_Update GetObject(string inJsonString)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonNode_Update));

            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            // Missing NodeCD or NodeName members arrive as null and are handed to the checks in
            // that state.
            JsonNode_Update jb = (JsonNode_Update)ds.ReadObject(ms);

            // Each check returns the value to store, so a normalised code or name replaces what
            // the JSON held.
            jb.NodeCD = JsonCommon.CheckNodeCD(jb.NodeCD);
            jb.NodeName = JsonCommon.CheckNodeName(jb.NodeName);

            return jb;
        }

        /// <summary>
        /// JsonNode_Updateオブジェクトから、JSON文字列を取得
        /// </summary>
        /// <param name="inJsonNode_Update">PUTされた時のJSONの内容</param>
        /// <returns></returns>
        public static string GetJsonString(JsonNode_Update inJsonNode_Update)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonNode_Update));

            MemoryStream ms = new MemoryStream();

            ds.WriteObject(ms, inJsonNode_Update);

            // Rewinds the stream so the whole written JSON is read back.
            ms.Position = 0;

            return new StreamReader(ms).ReadToEnd();
        }

        #endregion

        #region Structure
        #region Constructor
        public JsonNode_Update()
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
        #region ID Information
        [DataMember]
        public string NodeCD
        {
            get;
            set;
        }
        [DataMember]
        public string NodeName
        {
            get;
            set;
        }
        #endregion
        #endregion
        #endregion
    }
}
