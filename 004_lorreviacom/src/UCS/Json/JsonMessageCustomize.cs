/*
 * Converts a notification template (code, enabled flag, subject, body) between a
 * TBLMessageCustomize object, this object and JSON text. Reading parses with
 * DataContractJsonSerializer and then replaces the code, subject and body with the values returned
 * by the JsonCommon checks. Writing serializes into a memory stream and reads it back as a string.
 * Compare gives an ordering by code for sorting lists of templates.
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
    /// 通知定型文登録のJSON用変換クラス。
    /// </summary>
    [DataContract]
    public class JsonMessageCustomize : JsonBase
    {
        /// <summary>
        /// Orders by MessageCD ignoring case, so "ab" and "AB" compare as 0; the signature fits
        /// Comparison&lt;T&gt;, so it can be passed to List.Sort.
        /// </summary>
        public static int Compare(JsonMessageCustomize inX, JsonMessageCustomize inY)
        {
            return string.Compare(inX.MessageCD, inY.MessageCD, true);
        }

        public static JsonMessageCustomize GetObject(string inJsonString)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessageCustomize));
            // The text is encoded as UTF-16, which the serializer's JSON reader detects on its
            // own.
            MemoryStream sMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            JsonMessageCustomize sJsonMessageCustomize = (JsonMessageCustomize)sDataContractJsonSerializer.ReadObject(sMemoryStream);

            // Enable is not checked; the other three fields are overwritten with whatever the
            // checks return.
            sJsonMessageCustomize.MessageCD = JsonCommon.CheckMessageCustomize_MessageCD(sJsonMessageCustomize.MessageCD);
            sJsonMessageCustomize.Subject = JsonCommon.CheckMessageCustomize_Subject(sJsonMessageCustomize.Subject);
            sJsonMessageCustomize.Body = JsonCommon.CheckMessageCustomize_Body(sJsonMessageCustomize.Body);

            return sJsonMessageCustomize;
        }

        public static string GetJsonString(JsonMessageCustomize inJsonMessageCustomize)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonMessageCustomize));
            MemoryStream sMemoryStream = new MemoryStream();
            sDataContractJsonSerializer.WriteObject(sMemoryStream, inJsonMessageCustomize);
            // WriteObject leaves the position at the end of the stream; without rewinding,
            // ReadToEnd would return an empty string.
            sMemoryStream.Position = 0;
            StreamReader sr = new StreamReader(sMemoryStream);
            return sr.ReadToEnd();
        }

        public JsonMessageCustomize()
        {
        }

        public JsonMessageCustomize(TBLMessageCustomize inTBLMessageCustomize)
        {
            this.MessageCD = inTBLMessageCustomize.MessageCD;
            this.Enable = inTBLMessageCustomize.IsEnable;
            this.Subject = inTBLMessageCustomize.Subject;
            this.Body = inTBLMessageCustomize.Body;
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember]
        public string MessageCD { get; set; }

        [DataMember]
        public bool Enable { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Body { get; set; }
    }
}
