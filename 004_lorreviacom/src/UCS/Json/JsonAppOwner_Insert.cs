/*
 * Reads a JSON request for creating an app owner and returns an object whose fields have been
 * replaced by the results of the JsonCommon checks, and writes such an object back to JSON.
 * GetObject deserializes first, then looks up the billing attribute through
 * JsonPrimaryOwner_Insert, because the owner-code check needs its auto-code settings, and only
 * then checks name, route, attribute and start date. StartTime is not a data member, so it exists
 * only after GetObject has derived it from StartDate.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
	[DataContract]
	public class JsonAppOwner_Insert : JsonBase
	{
		#region ■Method■.
		public static JsonAppOwner_Insert GetObject(string inJsonString, INICentralValues inINICentralValues,
			BillingTypeCode inBillingType, bool inNoCharge, out INIBillingAttribute outINIBillingAttribute)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonAppOwner_Insert));
			// The text is encoded as UTF-16 bytes, and the JSON reader detects that encoding from
			// the stream.
			MemoryStream inMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			JsonAppOwner_Insert jsonAppOwner_Insert = (JsonAppOwner_Insert)jsonSerializer.ReadObject(inMemoryStream);
			// The out value is assigned before the owner-code check because that check reads
			// AllowAutoCD and both prefixes from it.
			outINIBillingAttribute = JsonPrimaryOwner_Insert.GetINIBillingAttribute(inINICentralValues, inBillingType);
			jsonAppOwner_Insert.AppOwnerCD = JsonCommon.CheckOwnerCD_Insert(
				jsonAppOwner_Insert.AppOwnerCD, inBillingType, inNoCharge, outINIBillingAttribute.AllowAutoCD,
				outINIBillingAttribute.AutoCD_Prefix, outINIBillingAttribute.AutoCD_Prefix_Trial);
			jsonAppOwner_Insert.AppOwnerName = JsonCommon.CheckOwnerName(jsonAppOwner_Insert.AppOwnerName);
			jsonAppOwner_Insert.WebGateRouteCD = JsonCommon.CheckWebGateRouteCD(jsonAppOwner_Insert.WebGateRouteCD);
			jsonAppOwner_Insert.OwnerAttributeCD = JsonCommon.CheckOwnerAttributeCD(jsonAppOwner_Insert.OwnerAttributeCD);
			// The only place StartTime is set from StartDate; an object built with the constructor
			// keeps StartTime at its default until passed through here.
			jsonAppOwner_Insert.StartTime = JsonCommon.CheckStartDate_AppOwner(jsonAppOwner_Insert.StartDate);
			return jsonAppOwner_Insert;
		}
		public static String GetJsonString(JsonAppOwner_Insert inJsonAppOwner_Insert)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonAppOwner_Insert));
			MemoryStream outMemoryStream = new MemoryStream();
			jsonSerializer.WriteObject(outMemoryStream, inJsonAppOwner_Insert);
			// Rewinds the stream after writing so ReadToEnd reads from the start; without it the
			// result would be empty.
			outMemoryStream.Position = 0;
			return new StreamReader(outMemoryStream).ReadToEnd();
		}
		#endregion

		/// <summary>
		/// DataContractJsonSerializer creates objects without running constructors, so these
		/// defaults apply only to instances built in code, not to deserialized ones.
		/// </summary>
		public JsonAppOwner_Insert()
		{
			this.StartDate = "19700101";
			this.WebGateRouteCD = Code_WebGateRouteCD.Default_WebGateRouteCD;
			this.OwnerAttributeCD = Code_OwnerAttributeCD.Default_OwnerAttributeCD;
		}

		public override string GetJsonString()
		{
			return GetJsonString(this);
		}

		#region ■Property■.
		[DataMember]
		public string AppOwnerCD { get; set; }
		[DataMember]
		public string AppOwnerName { get; set; }
		[DataMember]
		public string WebGateRouteCD { get; set; }
		[DataMember]
		public string OwnerAttributeCD { get; set; }
		[DataMember]
		public string StartDate { get; set; }
		[IgnoreDataMember]
		public UTCDateTime StartTime { get; private set; }
		#endregion
	}
}
