/*
 * Reply model for registering a StepSelect instance record, carrying only the new
 * StepSelectInstanceID. GetObject reads it through JsonBase.Deserialize, and the static
 * GetJsonString writes it through JsonBase.Serialize. The instance GetJsonString override forwards
 * to that static method. The ID is marked required and is not emitted when null, so under
 * data-contract rules it needs a value before writing.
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
    /// StepSelectインスタンス登録結果用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStepSelectInstance_Insert_Result : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStepSelectInstance_Insert_Resultクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStepSelectInstance_Insert_Result文字列</param>
        /// <returns>JsonStepSelectInstance_Insert_Resultクラスインスタンス</returns>
        public static JsonStepSelectInstance_Insert_Result GetObject(string inJsonString)
        {
            // Builds the reply from JSON via JsonBase.Deserialize. Under data-contract rules,
            // StepSelectInstanceID must be present in the input.
            return Deserialize<JsonStepSelectInstance_Insert_Result>(inJsonString);
        }

        /// <summary>
        /// JsonStepSelectInstance_Insert_Resultクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStepSelectInstance_Insert_Result">JsonStepSelectInstance_Insert_Resultクラスインスタンス</param>
        /// <returns>JsonStepSelectInstance_Insert_Result文字列</returns>
        public static string GetJsonString(JsonStepSelectInstance_Insert_Result inJsonStepSelectInstance_Insert_Result)
        {
            // Serializes the lone StepSelectInstanceID member. Its required flag means a null ID
            // conflicts with data-contract rules on writing.
            return Serialize<JsonStepSelectInstance_Insert_Result>(inJsonStepSelectInstance_Insert_Result);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStepSelectInstance_Insert_Result()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Forwards to the static overload taking this type, keeping a single serialization
            // path.
            return GetJsonString(this);
        }

        #region Reply Parameters

        /// <summary>
        /// StepSelectInstanceID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectInstanceID { get; set; }

        #endregion

        #endregion

    }
}
