/*
 * Carries one batch of extension records returned to a caller, with a flag saying more remain and
 * a token passed through as DeleteToken. It only converts to and from JSON and applies no checks.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
	[DataContract]
	public class JsonExReceiveData : JsonBase
	{
		#region ■Method■.
		public static JsonExReceiveData GetObject(string inJsonString)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonExReceiveData));
			MemoryStream inMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			return (JsonExReceiveData)jsonSerializer.ReadObject(inMemoryStream);
		}
		public static String GetJsonString(JsonExReceiveData inJsonExUpdata)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonExReceiveData));
			MemoryStream outMemoryStream = new MemoryStream();
			jsonSerializer.WriteObject(outMemoryStream, inJsonExUpdata);
			outMemoryStream.Position = 0;
			return new StreamReader(outMemoryStream).ReadToEnd();
		}
		public JsonExReceiveData()
		{
		}
		public override string GetJsonString()
		{
			return GetJsonString(this);
		}
		#endregion
		#region ■Property■.
		[DataMember]
		public JsonExRecord[] ExtensionRecords { get; set; }
		/// <summary>
		/// The JSON member name is taken from the property name as written, so the lower-case
		/// "hasNext" is part of the wire format, and renaming the property changes the JSON.
		/// </summary>
		[DataMember]
		public bool hasNext { get; set; }
		[DataMember]
		public string DeleteToken { get; set; }
		#endregion
	}
}
