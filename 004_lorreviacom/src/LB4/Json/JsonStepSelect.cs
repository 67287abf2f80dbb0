/*
 * Holds one StepSelect master record: a step within a task and the key under which it is selected.
 * It also holds the StepSelect type code and an optional edited key. GetObject and the static
 * GetJsonString convert through JsonBase's Deserialize and Serialize, and the instance
 * GetJsonString forwards to the static one. StepSelectType uses EmitDefaultValue = true, so the
 * enum is always written, even at its zero value. Every other member except EditedStepSelectKey is
 * required and is omitted when null. Per the remark on StepSelectKey, an integer result code is
 * stored as its string form.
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
    /// StepSelectマスタ用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStepSelect : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStepSelectクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStepSelect文字列</param>
        /// <returns>JsonStepSelectクラスインスタンス</returns>
        public static JsonStepSelect GetObject(string inJsonString)
        {
            // Reads the record through JsonBase.Deserialize. EditedStepSelectKey is the only
            // member allowed to be missing, and it then stays null.
            return Deserialize<JsonStepSelect>(inJsonString);
        }

        /// <summary>
        /// JsonStepSelectクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStepSelect">JsonStepSelectクラスインスタンス</param>
        /// <returns>JsonStepSelect文字列</returns>
        public static string GetJsonString(JsonStepSelect inJsonStepSelect)
        {
            // Writes the record through JsonBase.Serialize. StepSelectType always appears, while
            // null string members drop out of the output.
            return Serialize<JsonStepSelect>(inJsonStepSelect);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStepSelect()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Delegates to the static overload above with this instance, so behavior matches the
            // static call exactly.
            return GetJsonString(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// StepSelectID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectID { get; set; }

        /// <summary>
        /// タスクID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskID { get; set; }

        /// <summary>
        /// StepID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepID { get; set; }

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

        /// <summary>
        /// 変更後SelectKey
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string EditedStepSelectKey { get; set; }

        #endregion

    }
}
