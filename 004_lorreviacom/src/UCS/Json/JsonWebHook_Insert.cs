using System;
using System.Runtime.Serialization;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// Hook Insert JSON object class.
	/// </summary>
	[DataContract]
	public class JsonWebHook_Insert : lorrevia.com.Bridge.Json.JsonBase
	{
		/// <summary>
		/// Hook登録のJSON文字列をオブジェクトに変換します
		/// </summary>
		/// <param name="inJsonString"></param>
		/// <returns></returns>
		public static JsonWebHook_Insert GetObject( string inJsonString )
		{
			// Deserialization runs first and the checks below throw JsonCheckException, so the
			// caller gets either a fully normalized object or an exception, never a half-checked
			// one.
			JsonWebHook_Insert x = Deserialize<JsonWebHook_Insert>( inJsonString );
			// NodeID is optional: null or empty becomes an empty string, so later code can compare
			// it without a null check.
			if ( string.IsNullOrEmpty( x.NodeID ) ) {
				x.NodeID = string.Empty;
			}
			else {
				// Upper-casing happens before the GUID check, so the check and any later storage
				// see one case; for example a lower-case GUID string is accepted and stored
				// upper-cased.
				x.NodeID = x.NodeID.ToUpper();
				if ( !Bridge.Common.GUID.CheckGUIDString_UnFormat( x.NodeID ) ) {
					// NodeIDが正しくない
					throw new JsonCheckException( "Invalid NodeID:" + x.NodeID );
				}
			}
			// UserID is required here: a missing UserID is null and ToUpper throws
			// NullReferenceException rather than JsonCheckException.
			x.UserID = x.UserID.ToUpper();
			if ( !Bridge.Common.GUID.CheckGUIDString_UnFormat( x.UserID ) ) {
				// UserIDが正しくない
				throw new JsonCheckException( "Invalid UserID:" + x.UserID );
			}
			// The checker's return value replaces the field, so any normalization it does is kept.
			x.UserPassword = JsonCommon.CheckUserPassword( x.UserPassword );
			x.NotificationCD = JsonCommon.CheckNotificationCD_SendxxxEx( x.NotificationCD );
			// A missing HookName becomes empty instead of going through CheckHookName, so the name
			// check is not applied to an absent name.
			if ( x.HookName == null ) {
				x.HookName = string.Empty;
			}
			else {
				x.HookName = JsonCommon.CheckHookName( x.HookName );
			}
			// NotificationType stays null when omitted; the analyze flags are never checked, and
			// null there also means not supplied.
			if ( x.NotificationType != null ) {
				x.NotificationType = JsonCommon.CheckNotificationType( (NotificationTypeCode)x.NotificationType );
			}
			return x;
		}

		/// <summary>
		/// Hook登録用JsonWebHook_Insertオブジェクトを、JSON文字列に変換します
		/// </summary>
		/// <param name="inJsonWebHook_Insert"></param>
		/// <returns></returns>
		public static string GetJsonString( JsonWebHook_Insert inJsonWebHook_Insert ) {
			return Serialize<JsonWebHook_Insert>( inJsonWebHook_Insert );
		}

		/// <summary>
		/// オブジェクトの生成を行います
		/// </summary>
		public JsonWebHook_Insert() {}

		/// <summary>
		/// JSON文字列を返します
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		/// <summary>
		/// ノードID
		/// </summary>
		[DataMember]
		public string NodeID { get; set; }

		/// <summary>
		/// ユーザーID
		/// </summary>
		[DataMember]
		public string UserID { get; set; }

		/// <summary>
		/// ユーザーパスワード
		/// </summary>
		[DataMember]
		public string UserPassword { get; set; }

		/// <summary>
		/// 通知CD
		/// </summary>
		[DataMember( IsRequired = false )]
		public string NotificationCD { get; set; }

		/// <summary>
		/// 通知名
		/// </summary>
		[DataMember( IsRequired = false )]
		public string HookName { get; set; }

		/// <summary>
		/// 通知タイプ
		/// </summary>
		[DataMember( IsRequired = false )]
		public NotificationTypeCode? NotificationType { get; set; }

		/// <summary>
		/// CloudWatchアラーム名で判定
		/// </summary>
		[DataMember( IsRequired = false )]
		public bool? UseAnalyze_CloudWatchAlarmName { get; set; }

		/// <summary>
		/// CloudWatch状態変化で判定
		/// </summary>
		[DataMember( IsRequired = false )]
		public bool? UseAnalyze_CloudWatchStateChange { get; set; }

		/// <summary>
		/// メール件名で判定
		/// </summary>
		[DataMember( IsRequired = false )]
		public bool? UseAnalyze_MailSubject { get; set; }

		/// <summary>
		/// メール本文で判定
		/// </summary>
		[DataMember( IsRequired = false )]
		public bool? UseAnalyze_MailBody { get; set; }
	}

	/// <summary>
	/// Hook Insert Result JSON object class.
	/// </summary>
	[DataContract]
	public class JsonWebHook_Insert_Result : lorrevia.com.Bridge.Json.JsonBase
	{
		/// <summary>
		/// JSON文字列をJsonWebHook_Insert_Resultオブジェクトに変換します
		/// </summary>
		/// <param name="inJsonString"></param>
		/// <returns></returns>
		public static JsonWebHook_Insert_Result GetObject( string inJsonString )
		{
			return Deserialize<JsonWebHook_Insert_Result>( inJsonString );
		}

		/// <summary>
		/// Hook登録用JsonWebHook_Insert_Resultオブジェクトを、JSON文字列に変換します
		/// </summary>
		/// <param name="inJsonWebHook_Insert_Result"></param>
		/// <returns></returns>
		public static string GetJsonString( JsonWebHook_Insert_Result inJsonWebHook_Insert_Result )
		{
			return Serialize<JsonWebHook_Insert_Result>( inJsonWebHook_Insert_Result );
		}

		/// <summary>
		/// オブジェクトの生成を行います
		/// </summary>
		public JsonWebHook_Insert_Result() {}

		/// <summary>
		/// JSON文字列を返します
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		/// <summary>
		/// WebHookID
		/// </summary>
		[DataMember]
		public string Token { get; set; }
	}
}
