/*
 * Carries the result of an app-owner insert (new ID, owner code, shared-order type and shared
 * code) and converts it to and from JSON with no checks on either path.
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
	public class JsonAppOwner_Insert_Result : JsonBase
	{
		#region ■Method■.
		public static JsonAppOwner_Insert_Result GetObject(string inJsonString)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonAppOwner_Insert_Result));
			MemoryStream inMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			return (JsonAppOwner_Insert_Result)jsonSerializer.ReadObject(inMemoryStream);
		}
		public static String GetJsonString(JsonAppOwner_Insert_Result inJsonAppOwner_Post)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonAppOwner_Insert_Result));
			MemoryStream outMemoryStream = new MemoryStream();
			jsonSerializer.WriteObject(outMemoryStream, inJsonAppOwner_Post);
			outMemoryStream.Position = 0;
			return new StreamReader(outMemoryStream).ReadToEnd();
		}
		public JsonAppOwner_Insert_Result()
		{
		}
		public override string GetJsonString()
		{
			return GetJsonString(this);
		}
		#endregion

		#region ■Property■.
		[DataMember]
		public string AppOwnerID { get; set; }
		[DataMember]
		public string AppOwnerCD { get; set; }
		/// <summary>
		/// The enum is written to and read from JSON as its underlying number, so renumbering
		/// SharedOrderTypeCode changes the wire format.
		/// </summary>
		[DataMember]
		public SharedOrderTypeCode SharedOrderType { get; set; }
		[DataMember]
		public string SharedCD { get; set; }
		#endregion
	}
}
