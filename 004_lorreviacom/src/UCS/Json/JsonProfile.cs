/*
 * Combines one owner's ID, code and name with one user's ID, code, name and mail address into a
 * single flat record. It is converted to and from JSON with DataContractJsonSerializer. The
 * row-based constructor copies fields straight from a TBLUniversalOwner and a TBLUser, and no
 * checks run in either direction.
 */
namespace lorrevia.com.UCS.Json
{
	using System.IO;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;
	using System.Text;
	using lorrevia.com.Bridge;
	using lorrevia.com.Bridge.Json;
	using lorrevia.com.Bridge.Common;
	using lorrevia.com.BCL.DB;

	/// <summary>
	///JSON形式のプロフィール情報を表現するためのデータクラス。
	///UCSでバラバラに持っている、オーナー情報、ユーザー情報をシンプルに1つのJSON_Profile_Getで返すために使う
	///</summary>
	[DataContract]
	public class JsonProfile : JsonBase
	{
		#region Json
		/// <summary>
		///JSON文字列をデータクラスのインスタンスに格納して返す
		///</summary>
		public static JsonProfile GetObject(string inJsonString)
		{
			// The input string is encoded as UTF-16 bytes before deserialization.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonProfile));
			System.IO.MemoryStream ms = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			return (JsonProfile)serializer.ReadObject(ms);
		}

		/// <summary>
		///データクラスのインスタンスをJSON文字列に変換する
		///</summary>
		public static string GetJsonString(JsonProfile inJsonProfile)
		{
			// Writes the profile to a memory stream and reads it back as text.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonProfile));
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			serializer.WriteObject(ms, inJsonProfile);
			// The stream is rewound because WriteObject leaves the position at the end.
			ms.Position = 0;
			StreamReader sr = new StreamReader(ms);
			return sr.ReadToEnd();
		}
		#endregion
		#region Constructor
		/// <summary>
		/// 空のJsonProfileオブジェクトを生成する
		/// </summary>
		public JsonProfile() : base() { }

		/// <summary>
		/// DBのTBLOwnerテーブルと紐付くTBLOwner、TBLUserのインスタンスから、JsonProfileオブジェクトを生成する
		/// </summary>
		public JsonProfile(TBLUniversalOwner inTBLUniversalOwner, TBLUser inTBLUser)
		{
			//オーナー情報
			OwnerID = inTBLUniversalOwner.OwnerID;
			// Both rows are dereferenced without null checks, so either argument being null throws
			// here.
			OwnerCD = inTBLUniversalOwner.OwnerCD;
			OwnerName = inTBLUniversalOwner.OwnerName;
			//ユーザー情報
			UserID = inTBLUser.UserID;
			// The user fields are copied as they are; no trimming or validation is done on them.
			UserCD = inTBLUser.UserCD;
			UserName = inTBLUser.UserName;
			MailAddr = inTBLUser.MailAddr;
		}
		#endregion
		#region Test
		/// <summary>
		/// JSON文字列を返します。
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			// Delegates to the static serializer so a JsonBase reference serializes with this
			// type's contract.
			return JsonProfile.GetJsonString(this);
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
		/// オーナー名
		/// </summary>
		[DataMember]
		public string OwnerName { get; set; }

		/// <summary>
		/// ユーザーID
		/// </summary>
		[DataMember]
		public string UserID { get; set; }

		/// <summary>
		/// ユーザーコード
		/// </summary>
		[DataMember]
		public string UserCD { get; set; }

		/// <summary>
		/// ユーザー名
		/// </summary>
		[DataMember]
		public string UserName { get; set; }

		/// <summary>
		/// メールアドレス
		/// </summary>
		[DataMember]
		public string MailAddr { get; set; }
		#endregion
	}
}
