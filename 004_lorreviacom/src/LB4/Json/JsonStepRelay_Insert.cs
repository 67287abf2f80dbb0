/*
 * Request body for registering a StepRelay master record. It names the previous and next steps by
 * key and optionally lists the result codes that choose the relay. Static GetObject and
 * GetJsonString convert between JSON and this type through JsonBase's Deserialize and Serialize,
 * and the instance GetJsonString forwards to the static one. PreviousStepKey and NextStepKey are
 * required, but SelectReturnCDs has IsRequired = false. A request without codes therefore still
 * reads, leaving the array null, and a null array is simply omitted when written.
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
    /// StepRelayマスタ登録用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStepRelay_Insert : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStepRelay_Insertクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStepRelay_Insert文字列</param>
        /// <returns>JsonStepRelay_Insertクラスインスタンス</returns>
        public static JsonStepRelay_Insert GetObject(string inJsonString)
        {
            // Builds the request from JSON via JsonBase.Deserialize. Under data-contract rules,
            // only the two step keys have to be present.
            return Deserialize<JsonStepRelay_Insert>(inJsonString);
        }

        /// <summary>
        /// JsonStepRelay_Insertクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStepRelay_Insert">JsonStepRelay_Insertクラスインスタンス</param>
        /// <returns>JsonStepRelay_Insert文字列</returns>
        public static string GetJsonString(JsonStepRelay_Insert inJsonStepRelay_Insert)
        {
            // Writes the request through JsonBase.Serialize. Members left null are not emitted
            // because every one uses EmitDefaultValue = false.
            return Serialize<JsonStepRelay_Insert>(inJsonStepRelay_Insert);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStepRelay_Insert()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Calls the static overload with this, so both ways of serializing share one code
            // path.
            return GetJsonString(this);
        }

        #region Request Parameters

        /// <summary>
        /// 前StepKey
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepKey { get; set; }

        /// <summary>
        /// Step指定処理結果CD(複数CD表現可))
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int[] SelectReturnCDs { get; set; }

        /// <summary>
        /// 次StepKey
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepKey { get; set; }




        #endregion

        #region Reply Parameters




        #endregion

        #endregion

    }
}
