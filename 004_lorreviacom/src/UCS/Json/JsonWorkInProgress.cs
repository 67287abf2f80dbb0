using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// WorkInProgress JSON Object class
	/// </summary>
	[DataContract]
	public class JsonWorkInProgressMember : lorrevia.com.Bridge.Json.JsonBase
	{
		/// <summary>
		/// JSON文字列をJsonWorkInProgressオブジェクトに変換します
		/// </summary>
		/// <param name="inJsonString"></param>
		/// <returns></returns>
		public static JsonWorkInProgressMember GetObject( string inJsonString ) {
			// Reads the string as UTF-16 bytes, which DataContractJsonSerializer detects from the
			// encoding; passing UTF-8 bytes built another way would need the same consistency.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer( typeof( JsonWorkInProgressMember ) );
			MemoryStream tm = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );
			return (JsonWorkInProgressMember)serializer.ReadObject( tm );
		}

		/// <summary>
		/// JsonWorkInProgressオブジェクトをJSON文字列に変換します
		/// </summary>
		/// <param name="inJsonWorkInProgress"></param>
		/// <returns></returns>
		public static string GetJsonString( JsonWorkInProgressMember inJsonWorkInProgress )
		{
			// The serializer writes UTF-8, and StreamReader detects UTF-8 by default, so the
			// returned string decodes correctly.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer( typeof( JsonWorkInProgressMember ) );
			MemoryStream tm = new MemoryStream();
			serializer.WriteObject( tm, inJsonWorkInProgress );
			// Without rewinding, ReadToEnd would start at the end of the written data and return
			// an empty string.
			tm.Position = 0;
			StreamReader sr = new StreamReader( tm );
			return sr.ReadToEnd();
		}

		/// <summary>
		/// オブジェクトの生成を行います
		/// </summary>
		public JsonWorkInProgressMember() {}

		/// <summary>
		/// JSON文字列を返します
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		/// <summary>
		/// オーナーCD
		/// </summary>
		[DataMember]
		public string OwnerCD { get; set; }

		/// <summary>
		/// モニター数
		/// </summary>
		[DataMember]
		public int MonitorCount { get; set; }

		/// <summary>
		/// メール送信中 件数
		/// </summary>
		[DataMember]
		public int MailCount { get; set; }

		/// <summary>
		/// Web Hook 実行中 件数
		/// </summary>
		[DataMember]
		public int WebHookCount { get; set; }

		/// <summary>
		/// 統計情報送信中 件数
		/// </summary>
		[DataMember]
		public int StatisticsCount { get; set; }
	}


	/// <summary>
	/// WorkInProgress JSON Object class
	/// </summary>
	[DataContract]
	public class JsonWorkInProgress : lorrevia.com.Bridge.Json.JsonBase
	{
		/// <summary>
		/// JSON文字列をJsonWorkInProgressオブジェクトに変換します
		/// </summary>
		/// <param name="inJsonString"></param>
		/// <returns></returns>
		public static JsonWorkInProgress GetObject( string inJsonString ) {
			// Same UTF-16 read as the member class; Members is null if the JSON omits it.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer( typeof( JsonWorkInProgress ) );
			MemoryStream tm = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );
			return (JsonWorkInProgress)serializer.ReadObject( tm );
		}

		/// <summary>
		/// JsonWorkInProgressオブジェクトをJSON文字列に変換します
		/// </summary>
		/// <param name="inJsonWorkInProgresses"></param>
		/// <returns></returns>
		public static string GetJsonString( JsonWorkInProgress inJsonWorkInProgresses )
		{
			DataContractJsonSerializer serializer = new DataContractJsonSerializer( typeof( JsonWorkInProgress ) );
			MemoryStream tm = new MemoryStream();
			serializer.WriteObject( tm, inJsonWorkInProgresses );
			tm.Position = 0;
			StreamReader sr = new StreamReader( tm );
			return sr.ReadToEnd();
		}

		/// <summary>
		/// オブジェクトの生成を行います
		/// </summary>
		public JsonWorkInProgress() {}

		/// <summary>
		/// JSON文字列を返します
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		/// <summary>
		/// オーナーの配列
		/// </summary>
		[DataMember]
		public JsonWorkInProgressMember[] Members { get; set; }
	}
}
