/*
 * Wraps a page of notification records for listing: an array of JsonMessageNotification plus a
 * hasNext flag. Both are converted to and from JSON with DataContractJsonSerializer through a
 * memory stream. Each element is serialized by the element type's own data contract, so the
 * blanking of unused mail and phone fields done by that type's constructor carries through.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;

using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 通知情報一覧のJSON用変換クラス。
    /// </summary>
    public class JsonMessageNotifications : JsonBase
    {
        public static JsonMessageNotifications GetObject(string inJsonString)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessageNotifications));
            // Nothing is checked after reading, and a missing array stays null.
            MemoryStream sMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            JsonMessageNotifications sJsonMessageNotifications = (JsonMessageNotifications)sDataContractJsonSerializer.ReadObject(sMemoryStream);

            return sJsonMessageNotifications;
        }

        public static string GetJsonString(JsonMessageNotifications inJsonMessageNotifications)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessageNotifications));
            MemoryStream sMemoryStream = new MemoryStream();
            sDataContractJsonSerializer.WriteObject(sMemoryStream, inJsonMessageNotifications);
            //MemoryStreamをStringに変換して返す
            sMemoryStream.Position = 0;
            StreamReader sr = new StreamReader(sMemoryStream);
            return sr.ReadToEnd();
        }

        public JsonMessageNotifications()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember]
        public JsonMessageNotification[] MessageNotifications { get; set; }

        /// <summary>
        /// Tells a caller that another page can be requested; whoever fills the array sets it, and
        /// nothing here computes it.
        /// </summary>
        [DataMember]
        public bool hasNext { get; set; }
    }
}
