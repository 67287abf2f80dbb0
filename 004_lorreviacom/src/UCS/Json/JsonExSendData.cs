/*
 * Reads and validates extension data sent by a client. GetObject deserializes, checks every key
 * and value, then every data string, against byte limits read from INISystemValues, and throws
 * JsonCheckException at the first failure. KeyDictionary gives a lazily built lookup over Keys.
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
	public class JsonExSendData : JsonBase
	{
		#region ■Method■.
		public static JsonExSendData GetObject(string inJsonString)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonExSendData));
			MemoryStream inMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			JsonExSendData jsonExUpdata = (JsonExSendData)jsonSerializer.ReadObject(inMemoryStream);
			// A missing ExtensionData array is replaced by an empty one so the loop below runs
			// zero times.
			if (jsonExUpdata.ExtensionData == null)
				jsonExUpdata.ExtensionData = new string[] { };
			Central.INISystemValues inINISystemValues = Central.INISystemValues.GetInstance();
			foreach (JsonExKey jsonExKey in jsonExUpdata.Keys)
			{
				// Keys must fit the byte limit and be pure ASCII, values only have to fit their
				// limit, and the length check runs before the ASCII check.
				if (!doCheckUTF8Length(jsonExKey.Key, inINISystemValues.API_ExtensionKeyMaximumBytes))
					throw new JsonCheckException("Invalid Key(Maximum Error):" + jsonExKey.Key);
				if (!doCheckASCII(jsonExKey.Key))
					throw new JsonCheckException("Invalid Key(ASCII Error):" + jsonExKey.Key);
				if (!doCheckUTF8Length(jsonExKey.Value, inINISystemValues.API_ExtensionValueMaximumBytes))
					throw new JsonCheckException("Invalid Value(Maximum Error):" + jsonExKey.Value);
			}
			foreach (String extensionData in jsonExUpdata.ExtensionData)
			{
				if (!doCheckUTF8Length(extensionData, inINISystemValues.API_ExtensionDataMaximumBytes))
					throw new JsonCheckException("Invalid ExtensionData(Maximum Error)");
			}
			return jsonExUpdata;
		}
		/// <summary>
		/// Round-trips through ASCII: the encoder replaces non-ASCII characters with '?', so "é"
		/// becomes "?" and no longer matches, giving false. A null input makes GetBytes throw,
		/// which is caught and also returns false.
		/// </summary>
		private static bool doCheckASCII(String inString)
		{
			try
			{
				byte[] inASCIIBytes = Encoding.ASCII.GetBytes(inString);
				String outASCIIString = Encoding.ASCII.GetString(inASCIIBytes);
				if (inString != outASCIIString)
					return false;
				return true;
			}
			catch { return false; }
		}
		/// <summary>
		/// Counts UTF-8 bytes, not characters; "あ" is 3 bytes, so with a limit of 2 it fails, and a
		/// length equal to the limit passes. A null string throws inside the try and returns false.
		/// </summary>
		private static bool doCheckUTF8Length(String inString, int inMaximumBytes)
		{
			try
			{
				int length = Encoding.UTF8.GetBytes(inString).Length;
				if (length > inMaximumBytes)
					return false;
				return true;
			}
			catch { return false; }
		}
		public static String GetJsonString(JsonExSendData inJsonExUpdata)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonExSendData));
			MemoryStream outMemoryStream = new MemoryStream();
			jsonSerializer.WriteObject(outMemoryStream, inJsonExUpdata);
			outMemoryStream.Position = 0;
			return new StreamReader(outMemoryStream).ReadToEnd();
		}
		public JsonExSendData()
		{
		}
		public override string GetJsonString()
		{
			return GetJsonString(this);
		}
		#endregion
		#region ■Property■.
		[DataMember]
		public JsonExKey[] Keys { get; set; }
		/// <summary>
		/// Cache behind KeyDictionary; null until the first read.
		/// </summary>
		private Dictionary<String, String> m_KeyDictionary = null;
		[IgnoreDataMember]
		public Dictionary<String, String> KeyDictionary
		{
			get
			{
				// Built once on first read; changing Keys afterwards does not affect the cached
				// dictionary. If a key repeats, the first pair wins, e.g. [{a,1},{a,2}] gives a=1;
				// null Keys gives an empty dictionary.
				if (m_KeyDictionary == null)
				{
					m_KeyDictionary = new Dictionary<String, String>();
					if (Keys != null)
						foreach (JsonExKey jsonExKey in Keys)
							if (!m_KeyDictionary.ContainsKey(jsonExKey.Key))
								m_KeyDictionary.Add(jsonExKey.Key, jsonExKey.Value);
				}
				return m_KeyDictionary;
			}
		}
		[DataMember]
		public string[] ExtensionData { get; set; }
		#endregion
	}
}
