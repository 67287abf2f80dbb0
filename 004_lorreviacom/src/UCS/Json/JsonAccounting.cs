/*
 * JSON record of one owner's billing: owner ID, code and name, billing type and code, and the
 * total. It is converted with DataContractJsonSerializer, and JsonAccountings carries arrays of
 * it.
 */
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAccounting : JsonBase
    {
        public static JsonAccounting GetObject(string inJsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAccounting));

            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonAccounting)serializer.ReadObject(stream);
        }

        public static string GetJsonString(JsonAccounting inJsonAccounting)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonAccounting));

            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, inJsonAccounting);

            stream.Position = 0;
            StreamReader streamReader = new StreamReader(stream);

            // The rewind to position 0 above is needed; without it the reader starts at the end of
            // the stream and returns an empty string.
            return streamReader.ReadToEnd();
        }

        public JsonAccounting()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember]
        public string OwnerID { get; set; }

        [DataMember]
        public string OwnerCD { get; set; }

        [DataMember]
        public string OwnerName { get; set; }

        /// <summary>
        /// BillingTypeCode comes from Bridge.Common. If it is an enum, the serializer writes its
        /// numeric value rather than its name.
        /// </summary>
        [DataMember]
        public BillingTypeCode BillingType { get; set; }

        [DataMember]
        public string BillingCD { get; set; }

        /// <summary>
        /// If the TotalBilling key is missing, the value stays 0 and cannot be told apart from a
        /// real zero total.
        /// </summary>
        [DataMember]
        public int TotalBilling { get; set; }
    }
}
