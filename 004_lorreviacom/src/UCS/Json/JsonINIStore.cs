using System.Runtime.Serialization;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// Carries one settings record as a single string; the record's own format is not parsed or
	/// checked here, so callers must validate INIRecordString themselves.
	/// </summary>
	[DataContract]
	public class JsonINIStore : lorrevia.com.Bridge.Json.JsonBase
	{
		/// <summary>
		/// JSON文字列をJsonINIStoreオブジェクトに変換します
		/// </summary>
		/// <param name="inJsonString"></param>
		/// <returns></returns>
		public static JsonINIStore GetObject( string inJsonString )
		{
			// No checks follow deserialization, unlike the hook insert and update objects; a
			// missing INIRecordString simply stays null.
			return Deserialize<JsonINIStore>( inJsonString );
		}

		/// <summary>
		/// JsonINIStoreオブジェクトをJSON文字列に変換します
		/// </summary>
		/// <param name="inJsonINIStore"></param>
		/// <returns></returns>
		public static string GetJsonString( JsonINIStore inJsonINIStore )
		{
			return Serialize<JsonINIStore>( inJsonINIStore );
		}

		/// <summary>
		/// オブジェクトの生成を行います
		/// </summary>
		public JsonINIStore() {}

		/// <summary>
		/// JSON文字列を返します
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		/// <summary>
		/// INIレコードの文字列
		/// </summary>
		[DataMember]
		public string INIRecordString { get; set; }
	}
}
