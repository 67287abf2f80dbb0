/*
 * Reply model for registering a StepSelect master record, carrying only the StepSelectID.
 * GetObject parses it with JsonBase.Deserialize, and the static GetJsonString writes it with
 * JsonBase.Serialize. The instance GetJsonString override forwards to that static method.
 * StepSelectID is marked required and is omitted when null, so under data-contract rules it must
 * be filled before writing.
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
    /// StepSelectマスタ登録結果用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStepSelect_Insert_Result : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStepSelect_Insert_Resultクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStepSelect_Insert_Result文字列</param>
        /// <returns>JsonStepSelect_Insert_Resultクラスインスタンス</returns>
        public static JsonStepSelect_Insert_Result GetObject(string inJsonString)
        {
            // Parses the reply through JsonBase.Deserialize. Under data-contract rules,
            // StepSelectID has to be present.
            return Deserialize<JsonStepSelect_Insert_Result>(inJsonString);
        }

        /// <summary>
        /// JsonStepSelect_Insert_Resultクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStepSelect_Insert_Result">JsonStepSelect_Insert_Resultクラスインスタンス</param>
        /// <returns>JsonStepSelect_Insert_Result文字列</returns>
        public static string GetJsonString(JsonStepSelect_Insert_Result inJsonStepSelect_Insert_Result)
        {
            // Serializes the single StepSelectID member through JsonBase.Serialize.
            return Serialize<JsonStepSelect_Insert_Result>(inJsonStepSelect_Insert_Result);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStepSelect_Insert_Result()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Passes this to the static overload, so the override adds no behavior of its own.
            return GetJsonString(this);
        }

        #region Request Parameters




        #endregion

        #region Reply Parameters

        /// <summary>
        /// StepSelectID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectID { get; set; }

        #endregion

        #endregion

    }
}
