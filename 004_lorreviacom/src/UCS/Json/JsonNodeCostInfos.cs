/*
 * Wraps a list of node cost-info records and a hasNext flag for JSON, converting with
 * DataContractJsonSerializer over a memory stream in both directions. Each element uses
 * JsonNodeCostInfo's contract, so end times of -1 and the numeric time form pass through
 * unchanged. The inherited Base_ node values are not written.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;

using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonNodeCostInfos : JsonBase
    {
        public static JsonNodeCostInfos GetObject(string inJsonString)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonNodeCostInfos));
            MemoryStream sMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            // No checks follow the read: a missing CostInfos stays null, and the elements arrive
            // exactly as sent.
            JsonNodeCostInfos sJsonNodeCostInfos = (JsonNodeCostInfos)sDataContractJsonSerializer.ReadObject(sMemoryStream);

            return sJsonNodeCostInfos;
        }

        public static string GetJsonString(JsonNodeCostInfos inJsonNodeCostInfos)
        {
            //DataContractJsonSerializerで変換し、
            DataContractJsonSerializer sDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonNodeCostInfos));
            MemoryStream sMemoryStream = new MemoryStream();
            sDataContractJsonSerializer.WriteObject(sMemoryStream, inJsonNodeCostInfos);
            //MemoryStreamをStringに変換して返す
            sMemoryStream.Position = 0;
            // The position reset above lets the reader start at the beginning of what WriteObject
            // wrote.
            StreamReader sr = new StreamReader(sMemoryStream);
            return sr.ReadToEnd();
        }

        public JsonNodeCostInfos()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember]
        public JsonNodeCostInfo[] CostInfos { get; set; }

        /// <summary>
        /// 指定された開始日時以降のデータが存在する場合 true
        /// </summary>
        [DataMember]
        public bool hasNext { get; set; }
    }
}
