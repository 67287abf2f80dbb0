/*
 * Turns a JSON string into a JsonMessageCustomizes holding its MessageCustomizes array, and turns
 * it back into JSON. Reading sorts the array with JsonMessageCustomize.Compare and throws a
 * JsonCheckException when two neighbouring entries share a MessageCD after the sort. Writing goes
 * through the same serializer type and a memory stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// MessageCustomizes JSON Object class
	/// </summary>
	public class JsonMessageCustomizes : lorrevia.com.Bridge.Json.JsonBase
	{
		public static JsonMessageCustomizes GetObject( string inJsonString ) {
			DataContractJsonSerializer serializer = new DataContractJsonSerializer( typeof( JsonMessageCustomizes ) );
			// The string is encoded as UTF-16 bytes for the serializer to read. If the result has
			// a null MessageCustomizes array, the List constructor below throws.
			MemoryStream tm = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );
			JsonMessageCustomizes outJsonMessageCustomizes = (JsonMessageCustomizes)serializer.ReadObject( tm );
			List<JsonMessageCustomize>tList = new List<JsonMessageCustomize>( outJsonMessageCustomizes.MessageCustomizes );
			tList.Sort( new Comparison<JsonMessageCustomize>( JsonMessageCustomize.Compare ) );
			outJsonMessageCustomizes.MessageCustomizes = tList.ToArray();
			// Starts at 1 so each entry is compared with the one before it; an empty or
			// one-element array passes without any check.
			for ( int i = 1; i < outJsonMessageCustomizes.MessageCustomizes.Length; i++ ) {
				if ( outJsonMessageCustomizes.MessageCustomizes[i - 1].MessageCD == outJsonMessageCustomizes.MessageCustomizes[i].MessageCD ) {
					// メッセージCDの設定が不正
					throw new JsonCheckException( "Duplicated MessageCD:" + outJsonMessageCustomizes.MessageCustomizes[i].MessageCD );
				}
			}
			return outJsonMessageCustomizes;
		}
		public static string GetJsonString( JsonMessageCustomizes inJsonMessageCustomizes )
		{
			DataContractJsonSerializer serializer = new DataContractJsonSerializer( typeof( JsonMessageCustomizes ) );
			MemoryStream tm = new MemoryStream();
			serializer.WriteObject( tm, inJsonMessageCustomizes );
			// Rewinds the stream after writing so ReadToEnd returns the whole JSON from its start.
			tm.Position = 0;
			StreamReader sr = new StreamReader( tm );
			return sr.ReadToEnd();
		}

		/// <summary>
		/// オブジェクトの生成を行います
		/// </summary>
		public JsonMessageCustomizes() {}

		/// <summary>
		/// JSON文字列を返します
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		/// <summary>
		/// メッセージカスタマイズの配列
		/// </summary>
		[DataMember]
		public JsonMessageCustomize[] MessageCustomizes { get; set; }

		/// <summary>
		/// 最後のCDではない（最後にデータが続く）場合はTrue
		/// </summary>
		[DataMember]
		public bool hasNext { get; set; }
	}
}
