/*
 * Wraps an array of app owner entries so it can be sent or received as a single JSON object with
 * an AppOwners member. GetObject parses text with the data contract serializer, and GetJsonString
 * writes an instance back out.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAppOwners : JsonBase
    {
        #region Function
        /// <summary>
        /// JSON文字列から、JsonAppOwnersオブジェクトを取得
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns></returns>
        public static JsonAppOwners GetObject(string inJsonString)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonAppOwners));

            // Encodes the text as UTF-16 for the serializer, which detects that encoding itself.
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonAppOwners)ds.ReadObject(ms);
        }

        /// <summary>
        /// JsonAppOwnersオブジェクトから、JSON文字列を取得
        /// </summary>
        /// <param name="inJsonAppOwners">JsonAppOwners</param>
        /// <returns></returns>
        public static string GetJsonString(JsonAppOwners inJsonAppOwners)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonAppOwners));

            MemoryStream ms = new MemoryStream();

            ds.WriteObject(ms, inJsonAppOwners);

            // Without this rewind the reader would start past the written data and return an empty
            // string.
            ms.Position = 0;

            return new StreamReader(ms).ReadToEnd();
        }
        #endregion

        #region Structure
        #region Constructor
        public JsonAppOwners()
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
        /// Stays null when the incoming JSON has no AppOwners member, and a null array is written
        /// back as a JSON null.
        /// </summary>
        [DataMember]
        public JsonAppOwner[] AppOwners
        {
            get;
            set;
        }
        #endregion
        #endregion
    }
}
