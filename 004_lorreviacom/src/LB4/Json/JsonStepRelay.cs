/*
 * Holds one StepRelay master record: within a task, it links a previous step to a next step
 * through a set of result codes. GetObject reads an instance from JSON and the two GetJsonString
 * methods write it back, both through JsonBase's generic Deserialize and Serialize with this class
 * as the contract. Each data member is marked IsRequired with EmitDefaultValue = false. Under
 * data-contract rules, that means each member must be present when reading and must be set when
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
    /// StepRelayマスタ用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStepRelay : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStepRelayクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStepRelay文字列</param>
        /// <returns>JsonStepRelayクラスインスタンス</returns>
        public static JsonStepRelay GetObject(string inJsonString)
        {
            // Returns whatever JsonBase.Deserialize yields for this contract. Handling of
            // malformed text or missing required members is left to that helper.
            return Deserialize<JsonStepRelay>(inJsonString);
        }

        /// <summary>
        /// JsonStepRelayクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStepRelay">JsonStepRelayクラスインスタンス</param>
        /// <returns>JsonStepRelay文字列</returns>
        public static string GetJsonString(JsonStepRelay inJsonStepRelay)
        {
            // The type argument pins the contract to JsonStepRelay, so the output holds only the
            // DataMember properties below and never SelectReturnCDsString.
            return Serialize<JsonStepRelay>(inJsonStepRelay);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStepRelay()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Binds to the static one-argument overload above, so a call through a JsonBase
            // reference produces the same text as calling the static form directly.
            return GetJsonString(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// StepRelayID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepRelayID { get; set; }

        /// <summary>
        /// タスクID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskID { get; set; }

        /// <summary>
        /// 前Step_ID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepID { get; set; }

        /// <summary>
        /// 前Step指定名
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepCD { get; set; }

        /// <summary>
        /// Step指定処理結果CD(複数CD表現可))
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int[] SelectReturnCDs { get; set; }

        /// <summary>
        /// Step指定処理結果CD(CSV文字列)
        /// </summary>
        [IgnoreDataMember]
        public string SelectReturnCDsString
        {
            // Rebuilt from SelectReturnCDs on every read by Code_LB4BaseInts.MergeCSVString. It
            // has no setter and IgnoreDataMember keeps it out of the JSON, so to change this text,
            // change the array.
            get { return Code_LB4BaseInts.MergeCSVString(SelectReturnCDs); }
        }

        /// <summary>
        /// 次Step_ID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepID { get; set; }

        /// <summary>
        /// 次Step指定名
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepCD { get; set; }

        #endregion

    }
}
