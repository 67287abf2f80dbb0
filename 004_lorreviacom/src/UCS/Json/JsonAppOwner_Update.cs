/*
 * Reads a JSON request for updating an app owner, covering only name, web-gate route and owner
 * attribute; the owner code and start date cannot change through it. GetObject passes each of the
 * three fields through the same JsonCommon checks used for inserts and stores what they return, so
 * serializing afterwards yields the checked values.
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
	public class JsonAppOwner_Update : JsonBase
	{
		#region ■Method■.
		public static JsonAppOwner_Update GetObject(string inJsonString)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonAppOwner_Update));
			MemoryStream inMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			JsonAppOwner_Update jsonAppOwner_Update = (JsonAppOwner_Update)jsonSerializer.ReadObject(inMemoryStream);
			// Each check's return value replaces the field, so these three calls must stay between
			// ReadObject and the return.
			jsonAppOwner_Update.AppOwnerName = JsonCommon.CheckOwnerName(jsonAppOwner_Update.AppOwnerName);
			jsonAppOwner_Update.WebGateRouteCD = JsonCommon.CheckWebGateRouteCD(jsonAppOwner_Update.WebGateRouteCD);
			jsonAppOwner_Update.OwnerAttributeCD = JsonCommon.CheckOwnerAttributeCD(jsonAppOwner_Update.OwnerAttributeCD);
			return jsonAppOwner_Update;
		}
		public static String GetJsonString(JsonAppOwner_Update inJsonAppOwner_Update)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonAppOwner_Update));
			MemoryStream outMemoryStream = new MemoryStream();
			jsonSerializer.WriteObject(outMemoryStream, inJsonAppOwner_Update);
			outMemoryStream.Position = 0;
			return new StreamReader(outMemoryStream).ReadToEnd();
		}
		/// <summary>
		/// Unlike the insert class, no defaults are set; members missing from the JSON stay null
		/// until the checks above see them.
		/// </summary>
		public JsonAppOwner_Update()
		{
		}
		public override string GetJsonString()
		{
			return GetJsonString(this);
		}
		#endregion

		#region ■Property■.
		[DataMember]
		public string AppOwnerName { get; set; }
		[DataMember]
		public string WebGateRouteCD { get; set; }
		[DataMember]
		public string OwnerAttributeCD { get; set; }
		#endregion
	}
}
