/*
 * Wraps the owner search response: an array of JsonPrimaryOwner records and a hasNext flag that
 * says whether more data follows. It converts to and from JSON with DataContractJsonSerializer,
 * and each array element uses JsonPrimaryOwner's own contract.
 */
namespace lorrevia.com.UCS.Json
{
	using System.IO;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;
	using System.Text;
	using lorrevia.com.Bridge;
	using lorrevia.com.Bridge.Json;

	/// <summary>
	///オーナー検索リクエストのレスポンスで使うJSON形式のオーナー情報を表現するためのデータクラス。
	///複数のオーナーをもつことができる
	///</summary>
	[DataContract]
	public class JsonPrimaryOwners : JsonBase
	{
		#region Json
		/// <summary>
		///JSON文字列をデータクラスのインスタンスに格納して返す
		///</summary>
		public static JsonPrimaryOwners GetObject(string inJsonString)
		{
			// The input is encoded as UTF-16 bytes. The nested owners are deserialized without
			// running JsonPrimaryOwner's constructors.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPrimaryOwners));
			System.IO.MemoryStream ms = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			return (JsonPrimaryOwners)serializer.ReadObject(ms);
		}

		/// <summary>
		///データクラスのインスタンスをJSON文字列に変換する
		///</summary>
		public static string GetJsonString(JsonPrimaryOwners inJsonPrimaryOwners)
		{
			// All owners in the array are written into one JSON document.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonPrimaryOwners));
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			serializer.WriteObject(ms, inJsonPrimaryOwners);
			// The stream is rewound after WriteObject so ReadToEnd starts at the beginning.
			ms.Position = 0;
			StreamReader sr = new StreamReader(ms);
			return sr.ReadToEnd();
		}
		#endregion
		#region Constructor
		/// <summary>
		/// 空のJsonPrimaryOwnersオブジェクトを生成する
		/// </summary>
		public JsonPrimaryOwners() : base() { }
		#endregion
		#region Test
		/// <summary>
		/// JSON文字列を返します。
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			// Delegates to the static serializer for this type.
			return JsonPrimaryOwners.GetJsonString(this);
		}
		#endregion

		#region DataMember
		/// <summary>
		/// オーナーリスト
		/// </summary>
		[DataMember]
		public JsonPrimaryOwner[] PrimaryOwners { get; set; }
		/// <summary>
		/// 次のデータがあるかどうか
		/// </summary>
		[DataMember]
		public bool hasNext { get; set; }
		#endregion
	}
}
