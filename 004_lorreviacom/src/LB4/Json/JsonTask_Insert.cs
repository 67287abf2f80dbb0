using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	/// <summary>
	/// タスク登録
	/// </summary>
	[DataContract]
	public class JsonTask_Insert : JsonBase
	{
		#region JsonインスタンスをC#オブジェクトに展開(静的メソッド)

		/// <summary>
		/// TaskInsertオブジェクトを取得します
		/// </summary>
		/// <param name="inJsonString">Json文字列</param>
		/// <returns>JsonTask_Insertオブジェクト</returns>
		public static JsonTask_Insert GetObject(string inJsonString)
		{
			// Only TaskCD and TaskName are required. Every other field is nullable, so a field
			// that is not sent stays null and is not serialized.
			return Deserialize<JsonTask_Insert>(inJsonString);
		}
		/// <summary>
		/// JsonTask_Insertオブジェクトのjson文字列を取得します
		/// </summary>
		/// <param name="inJsonTask_Insert">JsonTask_Insertオブジェクト</param>
		/// <returns>json文字列</returns>
		public static string GetJsonString(JsonTask_Insert inJsonTask_Insert)
		{
			// Because the optional fields are nullable, a field that is not set is omitted rather
			// than sent as false, zero or the first enum value.
			return Serialize(inJsonTask_Insert);
		}

		#endregion

		/// <summary>
		/// JsonTask_Insert
		/// </summary>
		public JsonTask_Insert()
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
		[DataMember(EmitDefaultValue=false, IsRequired=true)]
		public string TaskCD { get; set; }

		/// <summary>
		/// タスク名
		/// </summary>
		[DataMember(EmitDefaultValue=false, IsRequired=true)]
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
