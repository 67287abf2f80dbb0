/*
 * Converts a hook update request between JSON and JsonWebHook_Update, where every member is
 * optional. GetObject deserializes the string and then checks and normalizes only the members that
 * are present. IDs are upper-cased and tested as GUID strings, while the password, hook name,
 * notification code and notification type go through the JsonCommon checks. Any failed check ends
 * in an exception. The four UseAnalyze flags are kept exactly as deserialized, and serialization
 * runs no checks.
 */
using System.Runtime.Serialization;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// Hook Update JSON object class
	/// </summary>
	[DataContract]
	public class JsonWebHook_Update : lorrevia.com.Bridge.Json.JsonBase
	{
		/// <summary>
		/// Hook更新のJSON文字列をオブジェクトに変換します
		/// </summary>
		/// <param name="inJsonString"></param>
		/// <returns></returns>
		public static JsonWebHook_Update GetObject( string inJsonString )
		{
			JsonWebHook_Update x = Deserialize<JsonWebHook_Update>( inJsonString );
			// Null and empty NodeID values are both left as they are, whereas the insert request
			// turns them into string.Empty.
			if ( !string.IsNullOrEmpty( x.NodeID ) ) {
				x.NodeID = x.NodeID.ToUpper();
				if ( !Bridge.Common.GUID.CheckGUIDString_UnFormat( x.NodeID ) ) {
					// NodeIDが正しくない
					throw new JsonCheckException( "Invalid NodeID:" + x.NodeID );
				}
			}
			if ( x.UserID != null ) {
				// Upper-casing before the GUID check means a lower-case ID is accepted and stored
				// upper-cased.
				x.UserID = x.UserID.ToUpper();
				if ( !Bridge.Common.GUID.CheckGUIDString_UnFormat( x.UserID ) ) {
					// UserIDが正しくない
					throw new JsonCheckException( "Invalid UserID:" + x.UserID );
				}
				// The password is checked only when a UserID is given; without one it stays
				// exactly as deserialized.
				x.UserPassword = JsonCommon.CheckUserPassword( x.UserPassword );
			}
			if ( x.HookName != null ) {
				x.HookName = JsonCommon.CheckHookName( x.HookName );
			}
			if ( x.NotificationCD != null ) {
				x.NotificationCD = JsonCommon.CheckNotificationCD_SendxxxEx( x.NotificationCD );
			}
			if ( x.NotificationType != null ) {
				// The cast unwraps the nullable value, which the null test above guarantees is
				// set.
				x.NotificationType = JsonCommon.CheckNotificationType( (NotificationTypeCode)x.NotificationType );
			}
			return x;
		}

		/// <summary>
		/// Hook更新用JsonWebHook_Updateオブジェクトを、JSON文字列に変換します
		/// </summary>
		/// <param name="inJsonWebHook_Update"></param>
		/// <returns></returns>
		public static string GetJsonString( JsonWebHook_Update inJsonWebHook_Update )
		{
			return Serialize<JsonWebHook_Update>( inJsonWebHook_Update );
		}

		/// <summary>
		/// オブジェクトの生成を行います
		/// </summary>
		public JsonWebHook_Update() {}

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
		[DataMember( IsRequired = false )]
		public string NodeID { get; set; }

		/// <summary>
		/// ユーザーID
		/// </summary>
		[DataMember( IsRequired = false )]
		public string UserID { get; set; }

		/// <summary>
		/// ユーザーパスワード
		/// </summary>
		[DataMember( IsRequired = false )]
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
}
