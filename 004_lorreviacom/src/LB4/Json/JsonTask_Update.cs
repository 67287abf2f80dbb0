using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;

namespace  lorrevia.com.LB4.Json
{
	/// <summary>
	/// タスク更新
	/// </summary>
	[DataContract]
	public class JsonTask_Update : JsonBase
	{
		#region JsonインスタンスをC#オブジェクトに展開(静的メソッド)

		/// <summary>
		/// JsonTask_Updateオブジェクトを取得します
		/// </summary>
		/// <param name="inJsonString">Json文字列</param>
		/// <returns>JsonTask_Updateオブジェクト</returns>
		public static JsonTask_Update GetObject(string inJsonString)
		{
			// Every field here is optional, so a partial update parses, and fields that are not
			// sent come back as null.
			return Deserialize<JsonTask_Update>(inJsonString);
		}
		/// <summary>
		/// JsonTask_Updateオブジェクトのjson文字列を取得します
		/// </summary>
		/// <param name="inJsonTask_Update">JsonTask_Updateオブジェクト</param>
		/// <returns>json文字列</returns>
		public static string GetJsonString(JsonTask_Update inJsonTask_Update)
		{
			// Null fields are omitted from the output, so only the values that were set appear in
			// the update JSON.
			return Serialize(inJsonTask_Update);
		}

		#endregion
		/// <summary>
		/// JsonTask_Update
		/// </summary>
		public JsonTask_Update()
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
		/// タスクコード
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public string TaskCD { get; set; }

		/// <summary>
		/// タスク名
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public string TaskName { get; set; }

		/// <summary>
		/// 有効
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public bool? Enable { get; set; }

		/// <summary>
		/// タスク説明
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public string TaskDescription { get; set; }

		/// <summary>
		/// タスク課金タイプ
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public JsonTaskBillingTypeCode? TaskBillingType { get; set; }

		/// <summary>
		/// 同一タスク制御
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public JsonSameTaskControlCode? SameTaskControl { get; set; }

		/// <summary>
		/// ポーズ制御時間(分)
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public int? PauseSettingTimeMinutes { get; set; }

		/// <summary>
		/// タスク環境変数リスト
		/// KeyとValue対のリスト
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=false)]
		public JsonVariable[] EnvironmentVariables { get; set; }
	}
}
