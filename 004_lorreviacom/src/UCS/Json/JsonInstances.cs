/*
 * Carries one batch of JsonInstance entries and a flag saying more remain, converted to and from
 * JSON with no checks.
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
	public class JsonInstances : JsonBase
	{
		#region ■Method■.
		public static JsonInstances GetObject(string inJsonString)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonInstances));
			MemoryStream inMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			return (JsonInstances)jsonSerializer.ReadObject(inMemoryStream);
		}
		public static String GetJsonString(JsonInstances inJsonInstances)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonInstances));
			MemoryStream outMemoryStream = new MemoryStream();
			jsonSerializer.WriteObject(outMemoryStream, inJsonInstances);
			outMemoryStream.Position = 0;
			return new StreamReader(outMemoryStream).ReadToEnd();
		}
		public JsonInstances()
		{
		}
		public override string GetJsonString()
		{
			return GetJsonString(this);
		}
		#endregion
		#region ■Property■.
		[DataMember]
		public JsonInstance[] Instances { get; set; }
		/// <summary>
		/// Serialized under the exact name "hasNext", matching the same member in
		/// JsonExReceiveData.
		/// </summary>
		[DataMember]
		public bool hasNext { get; set; }
		#endregion
	}
}
