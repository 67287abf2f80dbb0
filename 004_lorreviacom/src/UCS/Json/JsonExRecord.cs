/*
 * Represents one stored extension record in JSON: ID, receive time, receive number, key/value
 * pairs and data. It can be built from a TBLExtension row, and it exposes the receive time both as
 * the serialized number and as a UTCDateTime view over that same number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
	[DataContract]
	public class JsonExRecord : JsonBase, IRecordID
	{
		#region ■Method■.
		public static JsonExRecord GetObject(String inJsonString)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonExRecord));
			MemoryStream inMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			return (JsonExRecord)jsonSerializer.ReadObject(inMemoryStream);
		}
		public static String GetJsonString(JsonExRecord inJsonExUpdata)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonExRecord));
			MemoryStream outMemoryStream = new MemoryStream();
			jsonSerializer.WriteObject(outMemoryStream, inJsonExUpdata);
			outMemoryStream.Position = 0;
			return new StreamReader(outMemoryStream).ReadToEnd();
		}
		public JsonExRecord()
		{
		}
		/// <summary>
		/// Copies the row's fields and turns its KeyDictionary into a JsonExKey array in the
		/// dictionary's enumeration order; the receive time goes through the UTCDateTime setter,
		/// which stores it as a number.
		/// </summary>
		public JsonExRecord(TBLExtension inTBLExtension)
		{
			RecordID = inTBLExtension.RecordID;
			ReceiveTime_UTCDateTime = inTBLExtension.ReceiveTime;
			ReceiveNumber = inTBLExtension.ReceiveNumber;
			var list = new List<JsonExKey>();
			foreach (KeyValuePair<String, String> keyPair in inTBLExtension.KeyDictionary)
				list.Add(new JsonExKey(keyPair.Key, keyPair.Value));
			Keys = list.ToArray();
			ExtensionData = inTBLExtension.ExtensionData;
		}
		public override string GetJsonString()
		{
			return GetJsonString(this);
		}
		#endregion
		#region ■Property■
		[DataMember]
		public String RecordID { get; set; }
		/// <summary>
		/// Only this long is serialized; it is converted by the JsonBase helpers GetUTCDateTime and
		/// GetTimeNumber.
		/// </summary>
		[DataMember]
		public long ReceiveTime { get; set; }
		/// <summary>
		/// Holds no storage of its own: reading and writing go through ReceiveTime, so the two
		/// properties always agree.
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime ReceiveTime_UTCDateTime
		{
			get { return GetUTCDateTime(ReceiveTime); }
			set { ReceiveTime = GetTimeNumber(value); }
		}
		[DataMember]
		public Int32 ReceiveNumber { get; set; }
		[DataMember]
		public JsonExKey[] Keys { get; set; }
		[DataMember]
		public String ExtensionData { get; set; }
		#endregion
	}
}
