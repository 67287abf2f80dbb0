/*
 * Holds one StepRelay record of a running task instance. It links a previous step instance to a
 * next one through result codes and carries each side's designation code and display name. Unlike
 * JsonStepRelay, it refers to instance IDs and adds PreviousStepName and NextStepName. GetObject
 * and the static GetJsonString convert between JSON and this type via JsonBase's Deserialize and
 * Serialize, and the instance GetJsonString forwards to the static one. Each data member is
 * required and is left out when null, so under data-contract rules each must be filled before
 * writing.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

/// <summary>
/// LB4 Json Data Model 2014/09/11始動
/// </summary>

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// StepRelayインスタンス用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStepRelayInstance : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStepRelayInstanceクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStepRelayInstance文字列</param>
        /// <returns>JsonStepRelayInstanceクラスインスタンス</returns>
        public static JsonStepRelayInstance GetObject(string inJsonString)
        {
            // Produces the instance from JSON through JsonBase.Deserialize with this class as the
            // contract. What happens on bad input is up to that helper.
            return Deserialize<JsonStepRelayInstance>(inJsonString);
        }

        /// <summary>
        /// JsonStepRelayInstanceクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStepRelayInstance">JsonStepRelayInstanceクラスインスタンス</param>
        /// <returns>JsonStepRelayInstance文字列</returns>
        public static string GetJsonString(JsonStepRelayInstance inJsonStepRelayInstance)
        {
            // Serializes only the members carrying DataMember. The computed SelectReturnCDsString
            // is skipped because of IgnoreDataMember.
            return Serialize<JsonStepRelayInstance>(inJsonStepRelayInstance);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStepRelayInstance()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Resolves to the static overload taking JsonStepRelayInstance, so the virtual and
            // static paths give identical output.
            return GetJsonString(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// StepRelayInstanceID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepRelayInstanceID { get; set; }

        /// <summary>
        /// タスクインスタンスID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskInstanceID { get; set; }

        /// <summary>
        /// 前Step_ID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepInstanceID { get; set; }

        /// <summary>
        /// 前Step指定名
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepCD { get; set; }

        /// <summary>
        /// 前Step名称
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepName { get; set; }

        /// <summary>
        /// Step指定処理結果CD
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int[] SelectReturnCDs { get; set; }

        /// <summary>
        /// Step指定処理結果CD(CSV文字列)
        /// </summary>
        [IgnoreDataMember]
        public string SelectReturnCDsString
        {
            // Derived on every access from SelectReturnCDs with Code_LB4BaseInts.MergeCSVString
            // and never stored. Being read-only and ignored by the serializer, it cannot be used
            // to set the codes.
            get { return Code_LB4BaseInts.MergeCSVString(SelectReturnCDs); }
        }

        /// <summary>
        /// 次Step_ID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepInstanceID { get; set; }

        /// <summary>
        /// 次Step指定名
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepCD { get; set; }

        /// <summary>
        /// 次Step名称
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepName { get; set; }

        #endregion

    }
}
