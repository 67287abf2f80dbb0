/*
 * Carries the response to an owner registration: the new owner's ID and code, plus the
 * shared-order state and the shared owner code. It converts to and from JSON with
 * DataContractJsonSerializer. It performs no checks or defaulting of its own, and every member is
 * a plain data member.
 */
namespace lorrevia.com.UCS.Json
{
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;
	using System.IO;
	using System.Text;
	using lorrevia.com.Bridge;
	using lorrevia.com.Bridge.Json;

	/// <summary>
	///JSON形式の登録リクエストのレスポンス値を表現するためのデータクラス。
	///</summary>
	[DataContract]
	public class JsonPrimaryOwner_Insert_Result : JsonBase
	{
		#region Json
		/// <summary>
		///JSON文字列をデータクラスのインスタンスに格納して返す
		///</summary>
		public static JsonPrimaryOwner_Insert_Result GetObject(string inJsonString)
		{
			// The input string is encoded as UTF-16 bytes before deserialization.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Insert_Result));
			MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			return (JsonPrimaryOwner_Insert_Result)serializer.ReadObject(ms);
		}

		/// <summary>
		///データクラスのインスタンスをJSON文字列に変換する
		///</summary>
		public static string GetJsonString(JsonPrimaryOwner_Insert_Result inJsonPrimaryOwner_Post)
		{
			// Serialization writes into a memory stream that is read back as text.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Insert_Result));
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			serializer.WriteObject(ms, inJsonPrimaryOwner_Post);
			// The stream is rewound because WriteObject leaves the position at the end; without
			// this, ReadToEnd would return nothing.
			ms.Position = 0;
			StreamReader sr = new StreamReader(ms);
			return sr.ReadToEnd();
		}
		#endregion
		#region Constructor
		/// <summary>
		/// 空のJsonPrimaryOwner_Insert_Resultオブジェクトを生成する
		/// </summary>
		public JsonPrimaryOwner_Insert_Result() : base() { }
		#endregion
		#region Test
		/// <summary>
		/// JSON文字列を返します。
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			// Lets callers holding a JsonBase serialize this type through its own contract.
			return JsonPrimaryOwner_Insert_Result.GetJsonString(this);
		}
		#endregion
		#region DataMember

		/// <summary>
		/// オーナーID
		/// </summary>
		[DataMember]
		public string OwnerID { get; set; }

		/// <summary>
		/// オーナーコード
		/// </summary>
		[DataMember]
		public string OwnerCD { get; set; }

		/// <summary>
		/// 共有オーダーに以下のどの状態にあるか
		/// SharedOrderTypeCode.Pulish 発行先オーナー
		/// SharedOrderTypeCode.PublishChild 供給元オーナー
		/// </summary>
		[DataMember]
		public SharedOrderTypeCode SharedOrderType { get; set; }

		/// <summary>
		/// 共有オーダーに指定した、オーナーコード(UTF16_20)
		/// </summary>
		[DataMember]
		public string SharedCD { get; set; }
		#endregion
	}
}
