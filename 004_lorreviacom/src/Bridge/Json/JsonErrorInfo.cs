/*
 * Builds the top-level error response: a main error code, value and description plus an Errors
 * array of JsonBadRequestMember entries, all serialized through the JsonBase helpers. The
 * single-error constructors repeat their arguments in a one-entry Errors array. The array
 * constructor copies its first entry into the top-level fields. Later changes to the properties
 * are not kept in step with each other.
 */
using lorrevia.com.Bridge.Common;
using System.Runtime.Serialization;
using System.Web;

namespace lorrevia.com.Bridge.Json
{
    /// <summary>
    /// サーバ・サービスエラー種別属性
    /// </summary>
    public class JsonErrorInfo : JsonBase
    {
        #region 静的メソッド

        /// <summary>
        /// JSON文字列の変換
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns>JSONオブジェクト</returns>
        /// <exception cref="UserException">不正なJson文字列の場合に発生</exception>
        public static JsonErrorInfo GetObject(string inJsonString)
        {
            return Deserialize<JsonErrorInfo>(inJsonString);
        }

        /// <summary>
        /// リソース情報をJSONテキストに変換
        /// </summary>
        /// <param name="inJsonError">リソース</param>
        /// <returns>JSONテキスト</returns>
        /// <exception cref="UserException">不正なJson文字列の場合に発生</exception>
        public static string GetJsonString(JsonErrorInfo inJsonError)
        {
            return Serialize<JsonErrorInfo>(inJsonError);
        }

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonErrorInfo()
        {
            this.ErrorCD = string.Empty;
            this.ErrorValue = string.Empty;
            this.ErrorDescription = string.Empty;
            // An empty array instead of null makes Errors serialize as an empty JSON array.
            this.Errors = new JsonBadRequestMember[] { };
        }

        /// <summary>
        /// コンストラクタ(API仕様外のエラーAPI共通用)
        /// </summary>
        /// <param name="inErrorCD">種別</param>
        /// <param name="inErrorDescription">メッセージ</param>
        public JsonErrorInfo(string inErrorCD, string inErrorDescription)
        {
            this.ErrorCD = inErrorCD;
            // ErrorValue is not assigned here, so it keeps its null default, while the Errors
            // entry gets an empty ErrorValue from its own constructor.
            this.ErrorDescription = inErrorDescription;

            this.Errors = new JsonBadRequestMember[1];
            this.Errors[0] = new JsonBadRequestMember(inErrorCD, inErrorDescription);
        }

        /// <summary>
        /// コンストラクタ(API仕様外のエラーAPI共通用)
        /// </summary>
        /// <param name="inErrorCD">種別</param>
        /// <param name="inErrorDescription">メッセージ</param>
        /// <param name="inErrorValue">エラー文字列</param>
        public JsonErrorInfo(string inErrorCD, string inErrorValue, string inErrorDescription)
        {
            this.ErrorCD = inErrorCD;
            this.ErrorValue = inErrorValue;
            this.ErrorDescription = inErrorDescription;

            // The same three values are repeated in a one-entry Errors array.
            this.Errors = new JsonBadRequestMember[1];
            this.Errors[0] = new JsonBadRequestMember(inErrorCD, inErrorValue, inErrorDescription);
        }

        /// <summary>
        /// コンストラクタ(API定義エラー判定.BadRequestエラーレスポンス)
        /// </summary>
        /// <param name="inErrors">エラー一覧</param>
        public JsonErrorInfo(JsonBadRequestMember[] inErrors)
        {
            // The caller's array is kept by reference, not copied. Later changes to its entries
            // show in Errors but not in the top-level fields copied below.
            this.Errors = inErrors;

            // With no entries, the top-level fields fall back to empty strings.
            if (this.Errors.Length == 0)
            {
                this.ErrorCD = string.Empty;
                this.ErrorValue = string.Empty;
                this.ErrorDescription = string.Empty;
                return;
            }

            // Only the first entry feeds the top-level fields; for example, entries with codes A
            // and B give ErrorCD A.
            this.ErrorCD = Errors[0].ErrorCD;
            this.ErrorValue = Errors[0].ErrorValue;
            this.ErrorDescription = Errors[0].ErrorDescription;
        }

        #endregion

        #region JSONテキストへの変換

        /// <summary>
        /// JSONテキストへの変換
        /// </summary>
        /// <returns>JSONテキスト</returns>
        public override string GetJsonString()
        {
            // Forwards to the static overload, which serializes this instance as JsonErrorInfo.
            return GetJsonString(this);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// サーバエラー種別
        /// </summary>
        [DataMember]
        public string ErrorCD { get; set; }

        /// <summary>
        /// エラー文字列
        /// </summary>
        [DataMember]
        public string ErrorValue { get; set; }

        /// <summary>
        /// サーバエラーメッセージ
        /// </summary>
        [DataMember]
        public string ErrorDescription { get; set; }


        /// <summary>
        /// サーバエラーオブジェクトメッセージ
        /// </summary>
        [DataMember]
        public JsonBadRequestMember[] Errors { get; set; }

        #endregion
    }
}
