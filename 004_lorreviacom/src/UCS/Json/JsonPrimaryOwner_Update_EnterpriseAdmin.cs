/*
 * Reads an enterprise administrator's update to a primary owner from JSON, where every member is
 * optional. It checks only the members present, against the central settings, the owner's billing
 * type and whether the owner is free of charge. The checks' results are not assigned back, so
 * GetObject returns the members exactly as parsed. GetJsonString writes the object back and leaves
 * out members that are null.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonPrimaryOwner_Update_EnterpriseAdmin : JsonBase
    {
        #region Function
        /// <summary>
        /// JSON文字列から、JsonPrimaryOwner_Update_EnterpriseAdminオブジェクトを取得
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <param name="inBillingType">BillingType</param>
        /// <param name="inNoCharge">無料オーナーならtrue。</param>
        /// <returns></returns>
        public static JsonPrimaryOwner_Update_EnterpriseAdmin GetObject(string inJsonString, BillingTypeCode inBillingType, bool inNoCharge)
        {
            // The central settings instance is fetched once and supplies each check's switch and
            // pattern values.
            INICentralValues inINICentralValues = INICentralValues.GetInstance();
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Update_EnterpriseAdmin));

            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            JsonPrimaryOwner_Update_EnterpriseAdmin jb = (JsonPrimaryOwner_Update_EnterpriseAdmin)ds.ReadObject(ms);

            // Both cost persons are checked with the same allow switch, mail address pattern and
            // billing type; a null member, absent from the JSON, is skipped.
            if (jb.CostPerson_Manager != null)
            {
                JsonCommon.CheckCostPerson(inINICentralValues.Owner_AllowCostPerson, inINICentralValues.Owner_CostPerson_MailAddrPattern, inBillingType, jb.CostPerson_Manager);
            }

            if (jb.CostPerson_Operator != null)
            {
                JsonCommon.CheckCostPerson(inINICentralValues.Owner_AllowCostPerson, inINICentralValues.Owner_CostPerson_MailAddrPattern, inBillingType, jb.CostPerson_Operator);
            }

            // The cost move check is the only one that also receives the no-charge flag.
            if (jb.CostMove != null)
            {
                JsonCommon.CheckCostMove(inINICentralValues.Owner_AllowCostMove, inBillingType, inNoCharge, jb.CostMove);
            }

            // KickerPlan is nullable, so HasValue separates an absent member from a present one;
            // the check receives the LB4_Enable setting.
            if(jb.KickerPlan.HasValue == true)
            {
                JsonCommon.CheckKickerPlan(inINICentralValues.LB4_Enable, jb.KickerPlan);
            }

            return jb;
        }

        /// <summary>
        /// JsonPrimaryOwner_Update_EnterpriseAdminオブジェクトから、JSON文字列を取得
        /// </summary>
        /// <param name="inJsonPrimaryOwner_Post">POSTされた時のJSONの内容</param>
        /// <returns></returns>
        public static string GetJsonString(JsonPrimaryOwner_Update_EnterpriseAdmin inJsonPrimaryOwner_Post)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Update_EnterpriseAdmin));

            MemoryStream ms = new MemoryStream();

            ds.WriteObject(ms, inJsonPrimaryOwner_Post);

            ms.Position = 0;

            return new StreamReader(ms).ReadToEnd();
        }
        #endregion

        #region Structure
        #region Constructor
        public JsonPrimaryOwner_Update_EnterpriseAdmin()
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
        /// EmitDefaultValue = false omits a null member on write, and IsRequired = false lets a
        /// read succeed without it, leaving it null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostPerson CostPerson_Manager
        {
            get;
            set;
        }
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostPerson CostPerson_Operator
        {
            get;
            set;
        }
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostMove CostMove
        {
            get;
            set;
        }
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public KickerPlanCode? KickerPlan
        {
            get;
            set;
        }
        #endregion
        #endregion
    }
}
