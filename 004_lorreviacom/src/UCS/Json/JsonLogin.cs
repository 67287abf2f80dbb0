/*
 * Base JSON login request carrying a destination code and message ID. DestinationType is not a
 * data member: JsonLogin.GetObject leaves it at 0, which is not a declared value, and
 * JsonLogin_API.GetObject fills it by parsing DestinationCD into m_DestinationType.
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
	public class JsonLogin : JsonBase
	{
		#region ■Method■.
		public static JsonLogin GetObject(String inJsonString)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonLogin));
			MemoryStream inMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			return (JsonLogin)jsonSerializer.ReadObject(inMemoryStream);
		}

		public static String GetJsonString(JsonLogin inJsonLogin)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonLogin));
			MemoryStream outMemoryStream = new MemoryStream();
			jsonSerializer.WriteObject(outMemoryStream, inJsonLogin);
			outMemoryStream.Position = 0;
			return new StreamReader(outMemoryStream).ReadToEnd();
		}

		public JsonLogin()
		{
		}
		public override string GetJsonString()
		{
			return GetJsonString(this);
		}
		#endregion

		#region ■Property■.
		#region ○DestinationTypeCode.
		/// <summary>
		/// Admin is 1 and APIServer is implicitly 2, so 0 means nothing has been parsed.
		/// </summary>
		public enum DestinationTypeCode : Int32
		{
			Admin = 1,
			APIServer,
		}
		#endregion

		public DestinationTypeCode DestinationType
		{
			get { return m_DestinationType; }
		}

		/// <summary>
		/// A public field, so it can be passed as an out argument to the parser; it has no
		/// DataMember attribute, so it is never written to JSON.
		/// </summary>
		public DestinationTypeCode m_DestinationType;

		[DataMember]
		public String DestinationCD { get; set; }

		[DataMember]
		public String MessageID { get; set; }
		#endregion
	}
}
