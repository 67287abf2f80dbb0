using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	/// <summary>
	/// タスク登録結果
	/// </summary>
	[DataContract]
	public class JsonTask_Insert_Result : JsonBase
	{
		#region JsonインスタンスをC#オブジェクトに展開(静的メソッド)

		/// <summary>
		/// JsonTask_Insert_Resultオブジェクトを取得します
		/// </summary>
		/// <param name="inJsonString">Json文字列</param>
		/// <returns>JsonTask_Insert_Resultオブジェクト</returns>
		public static JsonTask_Insert_Result GetObject(string inJsonString)
		{
			// TaskID is required, so a result without it fails to deserialize.
			return Deserialize<JsonTask_Insert_Result>(inJsonString);
		}
		/// <summary>
		/// JsonTask_Insert_Resultオブジェクトのjson文字列を取得します
		/// </summary>
		/// <param name="inJsonTask_Insert_Result">JsonTask_Insert_Resultオブジェクト</param>
		/// <returns>json文字列</returns>
		public static string GetJsonString(JsonTask_Insert_Result inJsonTask_Insert_Result)
		{
			// Serializes the insert result, which carries only the new TaskID.
			return Serialize(inJsonTask_Insert_Result);
		}

		#endregion

		/// <summary>
		/// JsonTask_Insert_Result
		/// </summary>
		public JsonTask_Insert_Result()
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
		/// タスクID
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=true)]
		public string TaskID { get; set; }
	}
}
