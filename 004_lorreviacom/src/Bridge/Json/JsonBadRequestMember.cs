/*
 * Represents one error entry with a code, an offending value and a description, converted to and
 * from JSON through the JsonBase helpers. The static GetObject and GetJsonString wrap Deserialize
 * and Serialize for this type, and the instance GetJsonString forwards to the static one. Every
 * constructor sets all three strings, using empty strings for the ones it is not given.
 * JsonErrorInfo builds and holds arrays of these entries.
 */
using lorrevia.com.Bridge.Common;
using System.Runtime.Serialization;
using System.Web;

namespace lorrevia.com.Bridge.Json
{
    /// <summary>
    /// サーバ・サービスエラー種別属性
    /// </summary>
    public class JsonBadRequestMember : JsonBase
    {
        #region 静的メソッド

        /// <summary>
        /// JSON文字列の変換
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns>JSONオブジェクト</returns>
        /// <exception cref="UserException">不正なJson文字列の場合に発生</exception>
        public static JsonBadRequestMember GetObject(string inJsonString)
        {
            return Deserialize<JsonBadRequestMember>(inJsonString);
        }

        /// <summary>
        /// リソース情報をJSONテキストに変換
        /// </summary>
        /// <param name="inJsonError">リソース</param>
        /// <returns>JSONテキスト</returns>
        /// <exception cref="UserException">不正なJson文字列の場合に発生</exception>
        public static string GetJsonString(JsonBadRequestMember inJsonError)
        {
            return Serialize<JsonBadRequestMember>(inJsonError);
        }

        /// <summary>
        /// オブジェクトの比較
        /// </summary>
        /// <param name="inX">オブジェクトX</param>
        /// <param name="inY">オブジェクトY</param>
        /// <returns>比較結果</returns>
        public static int Compare(JsonBadRequestMember inX, JsonBadRequestMember inY)
        {
            // Orders entries by ErrorCD ignoring letter case, so "E01" and "e01" compare as 0. The
            // signature fits a Comparison delegate, so it can be used for sorting.
            return string.Compare(inX.ErrorCD, inY.ErrorCD, true);
        }

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonBadRequestMember()
        {
            // Empty strings instead of nulls make the three members appear as "" rather than null
            // in the JSON output.
            this.ErrorCD = string.Empty;
            this.ErrorValue = string.Empty;
            this.ErrorDescription = string.Empty;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inErrorCD">種別</param>
        /// <param name="inErrorDescription">メッセージ</param>
        public JsonBadRequestMember(string inErrorCD, string inErrorDescription)
        {
            this.ErrorCD = inErrorCD;
            this.ErrorValue = string.Empty;
            this.ErrorDescription = inErrorDescription;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inErrorCD">種別</param>
        /// <param name="inErrorDescription">メッセージ</param>
        /// <param name="inErrorValue">エラー文字列</param>
        public JsonBadRequestMember(string inErrorCD, string inErrorValue, string inErrorDescription)
        {
            this.ErrorCD = inErrorCD;
            this.ErrorValue = inErrorValue;
            this.ErrorDescription = inErrorDescription;
        }

        #endregion

        #region JSONテキストへの変換

        /// <summary>
        /// JSONテキストへの変換
        /// </summary>
        /// <returns>JSONテキスト</returns>
        public override string GetJsonString()
        {
            // Passes this instance to the static overload, which serializes it as
            // JsonBadRequestMember.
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

        #endregion
    }
}
