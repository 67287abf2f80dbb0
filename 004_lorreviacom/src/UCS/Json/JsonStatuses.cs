/*
 * Converts a JsonStatuses object, whose data-contract member is an array of JsonStatus, to and
 * from JSON text using DataContractJsonSerializer. The instance GetJsonString override calls the
 * static writer, so both paths produce the same output.
 */
namespace lorrevia.com.UCS.Json
{
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.Bridge.Json;
    using System.IO;
    using System.Text;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;

    /// <summary>
    /// JsonStatus
    /// </summary>
    [DataContract]
    public class JsonStatuses : JsonBase
    {
        #region Static methods (static)
        /// <summary>
        /// JSON文字列からJsonStatusesに変換します。
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns>変換したJsonStatusesクラス</returns>
        public static JsonStatuses GetObject(string inJsonString)
        {
            DataContractJsonSerializer f_HrJson = new DataContractJsonSerializer(typeof(JsonStatuses));
            // The string is encoded as UTF-16 bytes into a memory stream, because ReadObject takes
            // a stream rather than a string.
            MemoryStream f_JsonMS = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonStatuses)f_HrJson.ReadObject(f_JsonMS);
        }
        /// <summary>
        /// JsonStatusesからJSON文字列に変換します。
        /// </summary>
        /// <param name="inJsonStatuses">JsonStatuses</param>
        /// <returns>変換したJSON文字列</returns>
        public static string GetJsonString(JsonStatuses inJsonStatuses)
        {
            var f_Json = new DataContractJsonSerializer(typeof(JsonStatuses));
            var f_MS = new MemoryStream();
            f_Json.WriteObject(f_MS, inJsonStatuses);
            // WriteObject leaves the stream position at the end of the written JSON. Without
            // rewinding to 0, ReadToEnd would return an empty string.
            f_MS.Position = 0;
            return new StreamReader(f_MS).ReadToEnd();
        }
        #endregion
        #region Constructors
        /// <summary>
        /// コンストラクター
        /// </summary>
        public JsonStatuses()
        {
        }
        #endregion
        /// <summary>
        /// JSON文字列を取得します。
        /// </summary>
        /// <returns>JSON文字列</returns>
        public override string GetJsonString()
        {
            // Delegates to the static converter so the base-class contract and the static call
            // always give the same text.
            return JsonStatuses.GetJsonString(this);
        }
        /// <summary>
        /// Serialized under the property name "Statuses". JSON produced elsewhere must use that key
        /// for GetObject to fill the array.
        /// </summary>
        [DataMember]
        public JsonStatus[] Statuses { get; set; }
    }
}
