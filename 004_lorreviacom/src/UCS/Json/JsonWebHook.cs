using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// Outgoing view of a stored hook; built from a TBLHookUser row and never validated on the way
	/// out.
	/// </summary>
	[DataContract]
	public class JsonWebHook : lorrevia.com.Bridge.Json.JsonBase
	{
		/// <summary>
		/// JSON文字列をJsonWebHookオブジェクトに変換します
		/// </summary>
		/// <param name="inJsonString"></param>
		/// <returns></returns>
		public static JsonWebHook GetObject( string inJsonString ) {
			return Deserialize<JsonWebHook>( inJsonString );
		}

		/// <summary>
		/// JSON文字列を返します
		/// </summary>
		/// <param name="inJsonWebHook"></param>
		/// <returns></returns>
		public static string GetJsonString( JsonWebHook inJsonWebHook )
		{
			return Serialize<JsonWebHook>( inJsonWebHook );
		}

		/// <summary>
		/// オブジェクトの生成を行います
		/// </summary>
		public JsonWebHook() {}

		/// <summary>
		/// オブジェクトの生成を行います
		/// </summary>
		public JsonWebHook( lorrevia.com.BCL.DB.TBLHookUser inTBLHookUser )
		{
			// The hook ID is exposed as Token in lower case; any lookup that compares a received
			// Token against the stored HookID must ignore case.
			Token = inTBLHookUser.HookID.ToLower();
			NodeID = inTBLHookUser.NodeID;
			UserID = inTBLHookUser.UserID;
			NotificationCD = inTBLHookUser.NotificationCD;
			HookName = inTBLHookUser.HookName;
			// Only Error and Information map explicitly; every other stored type, including any
			// value added later to the table's enum, is reported as Warning.
			if ( inTBLHookUser.NotificationType == lorrevia.com.BCL.DB.TBLHookUser.NotificationTypeCode.Error ) {
				NotificationType = NotificationTypeCode.Error;
			}
			else if ( inTBLHookUser.NotificationType == lorrevia.com.BCL.DB.TBLHookUser.NotificationTypeCode.Information ) {
				NotificationType = NotificationTypeCode.Information;
			}
			else {
				NotificationType = NotificationTypeCode.Warning;
			}
			// The four analyze flags are copied as plain booleans, so the outgoing JSON always
			// carries all of them, unlike the nullable insert and update inputs.
			UseAnalyze_CloudWatchAlarmName = inTBLHookUser.UseAnalyze_CloudWatchAlarmName;
			UseAnalyze_CloudWatchStateChange = inTBLHookUser.UseAnalyze_CloudWatchStateChange;
			UseAnalyze_MailSubject = inTBLHookUser.UseAnalyze_MailSubject;
			UseAnalyze_MailBody = inTBLHookUser.UseAnalyze_MailBody;
		}
		/// <summary>
		/// JSON文字列を返します
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		/// <summary>
		/// Hook ID
		/// </summary>
		[DataMember]
		public string Token { get; set; }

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
		/// 通知CD
		/// </summary>
		[DataMember]
		public string NotificationCD { get; set; }

		/// <summary>
		/// フック名
		/// </summary>
		[DataMember]
		public string HookName { get; set; }

		/// <summary>
		/// 通知タイプ
		/// </summary>
		[DataMember]
		public NotificationTypeCode NotificationType { get; set; }

		/// <summary>
		/// CloudWatchアラーム名で判定
		/// </summary>
		[DataMember]
		public bool UseAnalyze_CloudWatchAlarmName { get; set; }

		/// <summary>
		/// CloudWatch状態変化で判定
		/// </summary>
		[DataMember]
		public bool UseAnalyze_CloudWatchStateChange { get; set; }

		/// <summary>
		/// メール件名で判定
		/// </summary>
		[DataMember]
		public bool UseAnalyze_MailSubject { get; set; }

		/// <summary>
		/// メール本文で判定
		/// </summary>
		[DataMember]
		public bool UseAnalyze_MailBody { get; set; }
	}

	/// <summary>
	/// Wrapper so a list of hooks serializes as one object with a WebHooks array; an empty or null
	/// array is passed through unchanged.
	/// </summary>
	[DataContract]
	public class JsonWebHooks : lorrevia.com.Bridge.Json.JsonBase
	{
		/// <summary>
		/// JSON文字列をJsonWebHooksオブジェクトに変換します
		/// </summary>
		/// <param name="inJsonString"></param>
		/// <returns></returns>
		public static JsonWebHooks GetObject( string inJsonString )
		{
			return Deserialize<JsonWebHooks>( inJsonString );
		}

		/// <summary>
		/// JsonWebHooksオブジェクトをJSON文字列に変換します
		/// </summary>
		/// <param name="inJsonWebHooks"></param>
		/// <returns></returns>
		public static string GetJsonString( JsonWebHooks inJsonWebHooks )
		{
			return Serialize<JsonWebHooks>( inJsonWebHooks );
		}

		/// <summary>
		/// オブジェクトの生成を行います
		/// </summary>
		public JsonWebHooks() {}

		/// <summary>
		/// JSON文字列を返します
		/// </summary>
		/// <returns></returns>
		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		/// <summary>
		/// Hookの配列
		/// </summary>
		[DataMember]
		public JsonWebHook[] WebHooks { get; set; }
	}
}
