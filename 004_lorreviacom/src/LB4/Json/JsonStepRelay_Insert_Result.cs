/*
 * Reply model for registering a StepRelay master record, carrying only the StepRelayID. GetObject
 * parses it from JSON with JsonBase.Deserialize, and the static GetJsonString writes it with
 * JsonBase.Serialize. The instance GetJsonString override forwards to that static method.
 * StepRelayID is marked required and is omitted when null, so under data-contract rules it must be
 * set before writing.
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
    /// StepRelayマスタ登録結果用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStepRelay_Insert_Result : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStepRelay_Insert_Resultクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStepRelay_Insert_Result文字列</param>
        /// <returns>JsonStepRelay_Insert_Resultクラスインスタンス</returns>
        public static JsonStepRelay_Insert_Result GetObject(string inJsonString)
        {
            // Parses the reply through JsonBase.Deserialize with this class as the contract. Under
            // data-contract rules, StepRelayID must appear in the input.
            return Deserialize<JsonStepRelay_Insert_Result>(inJsonString);
        }

        /// <summary>
        /// JsonStepRelay_Insert_Resultクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStepRelay_Insert_Result">JsonStepRelay_Insert_Resultクラスインスタンス</param>
        /// <returns>JsonStepRelay_Insert_Result文字列</returns>
        public static string GetJsonString(JsonStepRelay_Insert_Result inJsonStepRelay_Insert_Result)
        {
            // Serializes the single StepRelayID member. A null ID conflicts with its required flag
            // under data-contract rules.
            return Serialize<JsonStepRelay_Insert_Result>(inJsonStepRelay_Insert_Result);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStepRelay_Insert_Result()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Forwards to the static overload taking this type, so output is identical whichever
            // form is called.
            return GetJsonString(this);
        }

        #region Request Parameters




        #endregion

        #region Reply Parameters

        /// <summary>
        /// StepRelayID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepRelayID { get; set; }

        #endregion

        #endregion

    }
}
