/*
 * Carries a cost-allocation change between a CostMove record and JSON. The constructor copies four
 * fields from the record. The static GetObject and GetJsonString hand the JSON text or the object
 * to JsonBase's Deserialize and Serialize helpers, and the instance GetJsonString goes through the
 * static one.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;
using lorrevia.com.BCL.DB;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 配賦情報変更 のJSON用Conversion Class
    /// </summary>
    public class JsonCostMove : JsonBase
    {
        public static JsonCostMove GetObject(string inJsonString)
        {
            return Deserialize<JsonCostMove>(inJsonString);
        }

        public static string GetJsonString(JsonCostMove inJsonCostPerson)
        {
            return Serialize(inJsonCostPerson);
        }

        public JsonCostMove()
        {
        }

        public JsonCostMove(CostMove inCostMove)
        {
            this.DepartmentName = inCostMove.DepartmentName;
            this.DestinationNumber = inCostMove.DestinationNumber;
            this.CostCenterNumber = inCostMove.CostCenterNumber;
            this.Disable = inCostMove.Disable;
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string DepartmentName { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string DestinationNumber { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string CostCenterNumber { get; set; }

        /// <summary>
        /// The three strings are marked not to emit default values, but this flag is marked to be
        /// emitted even at its default, false.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool Disable { get; set; }
    }
}
