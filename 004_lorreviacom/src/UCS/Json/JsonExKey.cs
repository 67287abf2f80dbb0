/*
 * Models one extension key/value pair as JSON and converts between a string dictionary and an
 * array of these pairs for the data-member arrays used by the extension classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
	[DataContract]
	public class JsonExKey : JsonBase
	{
		#region ■Method■.
		public static JsonExKey GetObject(String inJsonString)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonExKey));
			MemoryStream inMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			return (JsonExKey)jsonSerializer.ReadObject(inMemoryStream);
		}
		public static String GetJsonString(JsonExKey inJsonExKey)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonExKey));
			MemoryStream outMemoryStream = new MemoryStream();
			jsonSerializer.WriteObject(outMemoryStream, inJsonExKey);
			outMemoryStream.Position = 0;
			return new StreamReader(outMemoryStream).ReadToEnd();
		}
		/// <summary>
		/// The array order follows the dictionary's enumeration order; an empty dictionary yields
		/// an empty array.
		/// </summary>
		public static JsonExKey[] GetJsonExKeys(Dictionary<String, String> inKeyDictionary)
		{
			List<JsonExKey> jsonExKeyList = new List<JsonExKey>();
			foreach (KeyValuePair<String, String> keyPair in inKeyDictionary)
				jsonExKeyList.Add(new JsonExKey(keyPair.Key, keyPair.Value));
			return jsonExKeyList.ToArray();
		}
		public JsonExKey()
		{
		}
		/// <summary>
		/// Sets both members directly with no checks; length and ASCII limits are applied only by
		/// JsonExSendData.GetObject.
		/// </summary>
		public JsonExKey(String inKey, String inValue)
		{
			this.Key = inKey;
			this.Value = inValue;
		}
		public override string GetJsonString()
		{
			return GetJsonString(this);
		}
		#endregion
		#region ■Property■.
		/// <summary>
		/// Key and Value appear in JSON under these exact property names.
		/// </summary>
		[DataMember]
		public String Key { get; set; }
		[DataMember]
		public String Value { get; set; }
		#endregion
	}
}
