/*
 * Describes one node's billing entry (identifiers, pricing, limits and remarks) and converts it to
 * and from JSON through the JsonBase helpers. The DataMember settings divide the fields into two
 * groups: the first seven are left out of the JSON when they hold their default value, and the
 * last five are always written.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonBillingNodeInfo : JsonBase
    {
        public static JsonBillingNodeInfo GetObject(string inJsonString)
        {
            return JsonBillingNodeInfo.Deserialize<JsonBillingNodeInfo>(inJsonString);
        }   // GetObject()

        public static string GetJsonString(JsonBillingNodeInfo inJsonBillingNodeInfo)
        {
            return Serialize<JsonBillingNodeInfo>(inJsonBillingNodeInfo);
        }   // GetJsonString()

        public JsonBillingNodeInfo()
            : base()
        {
        }   // JsonBillingNodeInfo()

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }   // GetJsonString()

        /// <summary>
        /// With EmitDefaultValue false, a null string or a zero int in these seven members is
        /// omitted from the output; for example, Price = 0 writes no "Price" entry.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NodeID { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NodeCD { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string BillingName { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int BillingType { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int Price { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int StatsLimitDays { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int EndpointNumber { get; set; }
        /// <summary>
        /// From here on EmitDefaultValue is true, so a zero UnitPrice or a null Remarks is still
        /// written, as 0 or null.
        /// </summary>
        [DataMember(EmitDefaultValue = true , IsRequired = true)]
        public int UnitPrice { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public string BillingUnitName { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int BillingUnitType { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int Quentity { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public string Remarks { get; set; }
    }   // JsonBillingNodeInfo
}
