/*
 * Holds one StepSelect record of a task instance: the task instance, the step instance, the select
 * type and the key that selects the step. Compared with JsonStepSelect, it uses instance IDs and
 * has no edited key. GetObject and the static GetJsonString convert through JsonBase's Deserialize
 * and Serialize, and the instance GetJsonString forwards to the static one. All members are
 * required. StepSelectType is always emitted, even at its zero value, while the string members are
 * left out when null.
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
    /// StepSelectインスタンス用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStepSelectInstance : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStepSelectInstanceクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStepSelectInstance文字列</param>
        /// <returns>JsonStepSelectInstanceクラスインスタンス</returns>
        public static JsonStepSelectInstance GetObject(string inJsonString)
        {
            // Deserializes with this class as the contract via JsonBase.Deserialize. Under
            // data-contract rules, all five members must be present.
            return Deserialize<JsonStepSelectInstance>(inJsonString);
        }

        /// <summary>
        /// JsonStepSelectInstanceクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStepSelectInstance">JsonStepSelectInstanceクラスインスタンス</param>
        /// <returns>JsonStepSelectInstance文字列</returns>
        public static string GetJsonString(JsonStepSelectInstance inJsonStepSelectInstance)
        {
            // Serializes via JsonBase.Serialize. The enum StepSelectType is written even at its
            // default value because of EmitDefaultValue = true.
            return Serialize<JsonStepSelectInstance>(inJsonStepSelectInstance);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStepSelectInstance()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Uses the static overload with this, so the override and the static method produce
            // the same text.
            return GetJsonString(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// StepSelectInstanceID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectInstanceID { get; set; }

        /// <summary>
        /// タスクインスタンスID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskInstanceID { get; set; }

        /// <summary>
        /// StepインスタンスID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepInstanceID { get; set; }

        /// <summary>
        /// StepSelect区分
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonStepSelectTypeCode StepSelectType { get; set; }

        /// <summary>
        /// StepSelectキー
        /// </summary>
        /// <remarks>Step処理結果CDが整数の場合は文字列に変換して指定。Step処理結果CDが文字列の場合はそのまま指定</remarks>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectKey { get; set; }

        #endregion

    }
}
