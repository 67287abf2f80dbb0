/*
 * Request body for registering a StepSelect master record, giving the select type and the select
 * key. GetObject reads it through JsonBase.Deserialize and the static GetJsonString writes it
 * through JsonBase.Serialize. The instance override forwards to the static method. Both members
 * are required. StepSelectType is always written, even at its zero value, and a null StepSelectKey
 * is omitted, which conflicts with its required flag under data-contract rules. Per the remark, an
 * integer result code goes into StepSelectKey as its string form.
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
    /// StepSelectマスタ登録用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStepSelect_Insert : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStepSelect_Insertクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStepSelect_Insert文字列</param>
        /// <returns>JsonStepSelect_Insertクラスインスタンス</returns>
        public static JsonStepSelect_Insert GetObject(string inJsonString)
        {
            // Reads the request via JsonBase.Deserialize. Both StepSelectType and StepSelectKey
            // have to appear in the JSON.
            return Deserialize<JsonStepSelect_Insert>(inJsonString);
        }

        /// <summary>
        /// JsonStepSelect_Insertクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStepSelect_Insert">JsonStepSelect_Insertクラスインスタンス</param>
        /// <returns>JsonStepSelect_Insert文字列</returns>
        public static string GetJsonString(JsonStepSelect_Insert inJsonStepSelect_Insert)
        {
            // Writes the request via JsonBase.Serialize. The enum member is always emitted because
            // of EmitDefaultValue = true.
            return Serialize<JsonStepSelect_Insert>(inJsonStepSelect_Insert);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStepSelect_Insert()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Hands this instance to the static overload, so both serialization paths match.
            return GetJsonString(this);
        }

        #region Request Parameters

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

        #region Reply Parameters




        #endregion

        #endregion

    }
}
