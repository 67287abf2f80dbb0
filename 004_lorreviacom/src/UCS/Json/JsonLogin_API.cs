/*
 * Reads a login request from the API side, adding user ID, user name, role and login URL to the
 * base members. GetObject checks the fields in a fixed order and throws JsonCheckException at the
 * first failure: the destination code must parse, and user ID, user name and login URL must be
 * non-empty. The role must be a declared number, and a null or empty MessageID becomes an empty
 * string.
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
	public class JsonLogin_API : JsonLogin
	{
		#region ＜LoginUserRoleTypeCode＞.
		/// <summary>
		/// Values are explicit and not in declaration order (NodeAdmin 1050 sits between 1000 and
		/// 1100), and JSON carries these numbers, not names.
		/// </summary>
		public enum LoginUserRoleTypeCode : Int32
		{
			EnterpriseAdmin = 1000,
			ServiceAdmin = 1100,
			NodeAdmin = 1050,
			User = 1200,
		}
		#endregion

		#region ■Method■.
		public static JsonLogin_API GetObject(string inJsonString)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonLogin_API));
			MemoryStream inMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			// The inherited DestinationCD and MessageID are filled here too, because the base
			// class is also a data contract.
			JsonLogin_API data = (JsonLogin_API)jsonSerializer.ReadObject(inMemoryStream);
			{
				// DestinationCD
				if (!EnumMethod.TryParse<DestinationTypeCode>(data.DestinationCD, true, out data.m_DestinationType))
					throw new JsonCheckException("Invalid DestinationCD:" + data.DestinationCD);
			}
			{
				// MessageID
				if (String.IsNullOrEmpty(data.MessageID))
					data.MessageID = string.Empty;
			}
			{
				// UserID
				if (String.IsNullOrEmpty(data.UserID))
					throw new JsonCheckException("UserID is Empty");
			}
			{
				// UserName
				if (String.IsNullOrEmpty(data.UserName))
					throw new JsonCheckException("UserName is Empty");
			}
			{
				// UserRoleType
				int userRoleType = (int)data.UserRoleType;
				// The deserialized role can hold any integer, so it is checked against the
				// declared values 1000, 1050, 1100 and 1200; e.g. 1300 throws.
				if (!EnumMethod.IsDefined_Number<LoginUserRoleTypeCode>(userRoleType))
					throw new JsonCheckException("Invalid UserRoleType:" + userRoleType.ToString());
			}
			{
				// LoginURL
				if (String.IsNullOrEmpty(data.LoginURL))
					throw new JsonCheckException("LoginURL is Empty");
			}
			// At this point DestinationType is set, MessageID is non-null, and the user ID, user
			// name and login URL are non-empty.
			return data;
		}
		public static String GetJsonString(JsonLogin_API inJsonLogin)
		{
			DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonLogin_API));
			MemoryStream outMemoryStream = new MemoryStream();
			jsonSerializer.WriteObject(outMemoryStream, inJsonLogin);
			outMemoryStream.Position = 0;
			return new StreamReader(outMemoryStream).ReadToEnd();
		}
		public JsonLogin_API()
		{
		}
		public override string GetJsonString()
		{
			return GetJsonString(this);
		}
		#endregion

		#region ■Property■.
		[DataMember]
		public String UserID { get; set; }

		[DataMember]
		public String UserName { get; set; }

		[DataMember]
		public LoginUserRoleTypeCode UserRoleType { get; set; }

		[DataMember]
		public String LoginURL { get; set; }
		#endregion
	}
}
