/*
 * Carries a per-user cost-allocation entry between a CostPerson record and JSON. The constructor
 * copies the department, person name and mail address, and conversion in both directions goes
 * through JsonBase's Serialize and Deserialize helpers.
 */
using lorrevia.com.BCL.DB;
using lorrevia.com.Bridge.Json;
using System.Runtime.Serialization;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 配賦情報登録（利用者）のJSON用変換クラス。
    /// </summary>
    public class JsonCostPerson : JsonBase
    {
        public static JsonCostPerson GetObject(string inJsonString)
        {
            return Deserialize<JsonCostPerson>(inJsonString);
        }

        public static string GetJsonString(JsonCostPerson inJsonCostPerson)
        {
            return Serialize(inJsonCostPerson);
        }

        public JsonCostPerson()
        {
        }

        public JsonCostPerson(CostPerson inCostPerson)
        {
            this.DepartmentName = inCostPerson.DepartmentName;
            this.PersonName = inCostPerson.PersonName;
            this.MailAddr = inCostPerson.MailAddr;
        }

        /// <summary>
        /// Overrides the JsonBase member by delegating to the static overload, so a caller holding
        /// only a JsonBase still gets this type's JSON.
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// All three members are marked required and not emitted at their default, null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string DepartmentName { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PersonName { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string MailAddr { get; set; }
    }
}
