using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	/// <summary>
	/// モジュールカテゴリー
	/// </summary>
	[DataContract]
	public class JsonModuleCategories : JsonBase
	{
		#region JsonインスタンスをC#オブジェクトに展開(静的メソッド)

		/// <summary>
		/// JsonModuleCategoriesオブジェクトを取得します
		/// </summary>
		/// <param name="inJsonString">Json文字列</param>
		/// <returns>JsonModuleCategoriesオブジェクト</returns>
		public static JsonModuleCategories GetObject(string inJsonString)
		{
			// Categories is required, so JSON without it fails to parse.
			return Deserialize<JsonModuleCategories>(inJsonString);
		}
		/// <summary>
		/// JsonModuleCategoriesオブジェクトのjson文字列を取得します
		/// </summary>
		/// <param name="inJsonModuleCategories">JsonModuleCategoriesオブジェクト</param>
		/// <returns>json文字列</returns>
		public static string GetJsonString(JsonModuleCategories inJsonModuleCategories)
		{
			// A null Categories array is omitted when writing, because EmitDefaultValue is false.
			return Serialize(inJsonModuleCategories);
		}

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>

		public JsonModuleCategories()
		{
		}

		/// <summary>
		/// Json文字列を取得します
		/// </summary>
		/// <returns>Json文字列</returns>
		public override string GetJsonString()
		{
			// Calls the static overload so that both forms serialize in the same way.
			return GetJsonString(this);
		}

		/// <summary>
		/// カテゴリー
		/// stringの配列。
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string[] Categories
		{
			get;
			set;
		}
	}
}
