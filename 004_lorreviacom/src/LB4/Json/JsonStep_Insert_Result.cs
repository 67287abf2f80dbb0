/*
 * Reply model for registering a Step master record, carrying only the new StepID. GetObject parses
 * it through JsonBase.Deserialize, and the static GetJsonString writes it through
 * JsonBase.Serialize. The instance GetJsonString override forwards to that static method. StepID
 * is marked required and is omitted when null, so under data-contract rules it must be set before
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
    /// Stepマスタ登録結果用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStep_Insert_Result : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStep_Insert_Resultクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStep_Insert_Result文字列</param>
        /// <returns>JsonStep_Insert_Resultクラスインスタンス</returns>
        public static JsonStep_Insert_Result GetObject(string inJsonString)
        {
            // Builds the reply from JSON via JsonBase.Deserialize. Under data-contract rules,
            // StepID must appear in the input.
            return Deserialize<JsonStep_Insert_Result>(inJsonString);
        }

        /// <summary>
        /// JsonStep_Insert_Resultクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStep_Insert_Result">JsonStep_Insert_Resultクラスインスタンス</param>
        /// <returns>JsonStep_Insert_Result文字列</returns>
        public static string GetJsonString(JsonStep_Insert_Result inJsonStep_Insert_Result)
        {
            // Serializes the single StepID member via JsonBase.Serialize.
            return Serialize<JsonStep_Insert_Result>(inJsonStep_Insert_Result);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStep_Insert_Result()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Forwards to the static overload, keeping one serialization path for this type.
            return GetJsonString(this);
        }

        #region Request Parameters




        #endregion

        #region Reply Parameters

        /// <summary>
        /// StepID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepID { get; set; }

        #endregion

        #endregion

    }
}
