
/*
 * Holds the web front end's settings for the DIRWebForm application. The settings are read from
 * the WEBENVIRONMENTS store through INIStore and exposed as read-only properties in groups: login,
 * menu captions, title images, feature switches, authorisation levels, URLs, API endpoints, single
 * sign-on paths, common web values, modal message styling and security. GetInstance builds one
 * shared instance under a named mutex and calls doLoad, which runs each group's loader in turn;
 * every read passes a keyword constant together with a default value or constant. Refresh reloads
 * only when the existing store reports a change, while Reload always reopens the store before
 * loading. The validated owner lists and the port checkers are built lazily on first read, and the
 * loaders clear them so they follow the latest load. GetINIStrings and SaveINIStrings each work on
 * their own short-lived instance to return or replace the raw record strings, and never touch the
 * shared instance.
 */
namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Directory WebForm用INIファイルデータ
	/// </summary>
	public class INIWebEnvironments
	{
		/// <summary>
		/// 自クラスのインスタンス
		/// </summary>
		private static INIWebEnvironments s_INIWebEnvironments;

		// アプリケーション名
		private const string c_AppName = "DIRWebForm";

		// ストア名
		private const string c_StoreName = "WEBENVIRONMENTS";

		/// <summary>
		/// ストアマネージャー
		/// </summary>
		private INIStore m_INIStore;


		#region ログイン

		// キーワード：ログイン有効時間の最大(数値：単位：分。：デフォルト0＝判定しない)
		private const string c_LoginExpireMinutes = "LoginExpireMinutes";

		// キーワード：ログイン(API)有効時間の最大(数値：単位：分。)
		private const string c_LoginExpireMinutes_API = "LoginExpireMinutes_API";

		// キーワード：無操作画面遷移エラーとする時間(数値：単位：分。)
		private const string c_NoOperationTimeoutMinutes = "NoOperationTimeoutMinutes";

		// キーワード：信頼できるブラウザの信頼期間(数値：単位：分。)
		private const string c_NoOperationTimeoutMinutes_TFA = "NoOperationTimeoutMinutes_TFA";

		// キーワード：無操作画面遷移エラーとする時間(数値：単位：分。)
		private const string c_NoOperationTimeoutMinutes_DIRMemoStore = "NoOperationTimeoutMinutes_DIRMemoStore";

		// キーワード：ログインエラーをロックする回数(数値：規定回数以上連続してログイン失敗した時。)
		private const string c_LoginErrorBorderCount = "LoginErrorBorderCount";

		// キーワード：ログインエラー回数がクリアされる時間(数値：単位：分。)
		private const string c_LoginErrorClearIntervalMinutes = "LoginErrorClearIntervalMinutes";

		// キーワード：ログイン無効のオーナCD一覧(CSV文字列配列形式)
		private const string c_LoginDisableOwnerCDs = "LoginDisableOwnerCDs";

		// ログイン無効のオーナCD一覧(ソート前)
		private string[] m_LoginDisableOwnerCDs_BeforeSort;

		// ログイン無効のオーナCD一覧
		private string[] m_LoginDisableOwnerCDs;

		// ログイン無効のオーナID一覧
		private string[] m_LoginDisableOwnerIDs;

		// キーワード：二要素認証 認証発行コード間隔 最大値(数値：単位：秒。)
		private const string c_Login_TFA_RangeHigh_Seconds = "Login_TFA_RangeHigh_Seconds";

		// キーワード：二要素認証 認証発行コード間隔 最小値(数値：単位：秒。)
		private const string c_Login_TFA_RangeLow_Seconds = "Login_TFA_RangeLow_Seconds";

		// キーワード：二要素認証 有効となる認証コードの時間 最大値(数値：単位：秒。)
		private const string c_Enter_TFA_RangeHigh_Seconds = "Enter_TFA_RangeHigh_Seconds";

		// キーワード：二要素認証 有効となる認証コードの時間 最小値(数値：単位：秒。)
		private const string c_Enter_TFA_RangeLow_Seconds = "Enter_TFA_RangeLow_Seconds";

		// キーワード：二要素認証 対象アプリ名(文字列。)
		private const string c_Enter_TFA_Issuer = "Enter_TFA_Issuer";

		// キーワード：二要素認証 ラベル名(文字列。)
		private const string c_Enter_TFA_Label = "Enter_TFA_Label";

		#endregion

		#region メニュー名

		// アプリ名：App Bridge サポートサイト(デフォルト値)
		private const string c_Default_Menu_AppBridgeSupportSite = "App Bridge サポートサイト";

		// アプリ名：App Bridge Monitor(デフォルト値)
		private const string c_Default_Menu_MonitorTitle = "App Bridge Monitor";

		// アプリ名：監視照会(デフォルト値)
		private const string c_Default_Menu_UCSWebPublish = "監視照会";

		// アプリ名：監視設定(デフォルト値)
		private const string c_Default_Menu_UCSOperationWeb = "監視設定";

		// アプリ名：通知メッセージのカスタマイズ(デフォルト値)
		private const string c_Default_Menu_MessageCustomize = "通知メッセージのカスタマイズ";

		// アプリ名：WebHook Token(デフォルト値)
		private const string c_Default_Menu_WebHookToken = "WebHook Token";

		// アプリ名：認証情報管理(デフォルト値)
		private const string c_Default_Menu_CertificationTitle = "Credentials";

		// アプリ名：AWS 認証情報管理(デフォルト値)
		private const string c_Default_Menu_AWSWebApplication = "AWS 認証情報管理";

		// アプリ名：Windows Azure 認証情報管理(デフォルト値)
		private const string c_Default_Menu_AzureWebApplication = "Microsoft Azure 認証情報管理";

		// アプリ名：ノード管理(デフォルト値)
		private const string c_Default_Menu_UCSSalesUserWeb = "ノード管理";

		// アプリ名：Data Transporter(デフォルト値)
		private const string c_Default_Menu_DTSOperationWebTitle = "App Bridge Transporter";

		// アプリ名：Data転送設定(デフォルト値)
		private const string c_Default_Menu_DTSOperationWeb = "ファイル転送設定";

		// アプリ名：Notification(デフォルト値)
		private const string c_Default_Menu_NotificationTitle = "App Bridge Notification";

		// アプリ名：基本設定(デフォルト値)
		private const string c_Default_Menu_NotificationOwnerSettingTitle = "基本設定";

		// アプリ名：通知設定(デフォルト値)
		private const string c_Default_Menu_NotificationSettingTitle = "通知設定";

		// アプリ名：利用状況照会(デフォルト値)
		private const string c_Default_Menu_NotificationUCSBillingManagement = "利用状況照会";

		// アプリ名：通知メッセージ(デフォルト値)
		private const string c_Default_Menu_NotificationMeaageList = "通知メッセージ一覧";

		// アプリ名：電話発信状況一覧(デフォルト値)
		private const string c_Default_Menu_NotificationPhoneIncidentList = "電話発信状況一覧";

		// アプリ名：Calendar(デフォルト値)
		private const string c_Default_Menu_CalendarTitle = "Calendar";

		// アプリ名：カレンダ管理(デフォルト値)
		private const string c_Default_Menu_BCDWebApplication = "カレンダ管理";

		// アプリ名：App Bridge Kicker(デフォルト値)
		private const string c_Default_Menu_KickerTitle = "App Bridge Kicker";

		// アプリ名：タスク定義(デフォルト値)
		private const string c_Default_Menu_LB4TaskDefineWeb = "タスク定義";

		// アプリ名：タスクインスタンス照会(デフォルト値)
		private const string c_Default_Menu_LB4TaskInstanceWeb = "タスクインスタンス照会";

		// アプリ名：モジュール定義(デフォルト値)
		private const string c_Default_Menu_LB4ModuleDefineWeb = "モジュール定義";

		// アプリ名：利用状況照会(デフォルト値)
		private const string c_Default_Menu_LB4DailyPerformance = "利用状況照会";


		// アプリ名：Administration(デフォルト値)
		private const string c_Default_Menu_ManagementTitle = "Administration";

		// アプリ名：課金オーナ管理(デフォルト値)
		private const string c_Default_Menu_BCLOwnerManagement = "課金オーナ管理";

		// アプリ名：アプリケーションオーナ管理(デフォルト値)
		private const string c_Default_Menu_BCLAppOwnerManagement = "アプリケーションオーナ管理";

		// アプリ名：ユーザ管理(デフォルト値)
		private const string c_Default_Menu_BCLUserManagement = "ユーザ管理";

		// アプリ名：センタユーザ管理(デフォルト値)
		private const string c_Default_Menu_BCLCenterUserManagement = "センタユーザ管理";

		// アプリ名：部門管理(デフォルト値)
		private const string c_Default_Menu_BCLDepartmentManagement = "部門管理";

		// アプリ名：請求管理(デフォルト値)
		private const string c_Default_Menu_BCLBillingManagement = "請求管理";

		// アプリ名：オーナ管理(デフォルト値)
		private const string c_Default_Menu_OwnerManagement = "オーナ管理";

		// アプリ名：利用状況照会(デフォルト値)
		private const string c_Default_Menu_UCSBillingManagement = "利用状況照会";

		// アプリ名：INIStore(デフォルト値)
		private const string c_Default_Menu_BRGStoreWeb = "INIStore";

		// アプリ名：ログインユーザ情報変更(デフォルト値)
		private const string c_Default_Menu_LoginUserChange = "ログインユーザ情報変更";

		// アプリ名：ログアウト(デフォルト値)
		private const string c_Default_Menu_Logout = "ログアウト";

		// アプリ名：二要素認証(デフォルト値)
		private const string c_Default_Menu_EnterTFA = "二要素認証";

		// アプリ名：アップロードチケット(デフォルト値)
		private const string c_Default_Menu_BRGSupportWeb = "アップロードチケット";


		// アプリ名：App Bridge サポートサイト
		private const string c_Menu_AppBridgeSupportSite = "Menu_AppBridgeSupportSite";

		// アプリ名：App Bridge Monitor
		private const string c_Menu_MonitorTitle = "Menu_MonitorTitle";

		// アプリ名：監視照会
		private const string c_Menu_UCSWebPublish = "Menu_UCSWebPublish";

		// アプリ名：監視設定
		private const string c_Menu_UCSOperationWeb = "Menu_UCSOperationWeb";

		// アプリ名：通知メッセージのカスタマイズ
		private const string c_Menu_MessageCustomize = "Menu_MessageCustomize";

		// アプリ名：WebHook Token
		private const string c_Menu_WebHookToken = "Menu_WebHookToken";

		// アプリ名：認証情報管理
		private const string c_Menu_CertificationTitle = "Menu_CertificationTitle";

		// アプリ名：AWS 認証情報管理
		private const string c_Menu_AWSWebApplication = "Menu_AWSWebApplication";

		// アプリ名：Microsoft Azure 認証情報管理
		private const string c_Menu_AzureWebApplication = "Menu_AzureWebApplication";

		// アプリ名：ノード管理
		private const string c_Menu_UCSSalesUserWeb = "Menu_UCSSalesUserWeb";

		// アプリ名：Data Transporter
		private const string c_Menu_DTSOperationWebTitle = "Menu_DTSOperationWebTitle";

		// アプリ名：Data転送設定
		private const string c_Menu_DTSOperationWeb = "Menu_DTSOperationWeb";

		// アプリ名：Notification
		private const string c_Menu_NotificationTitle = "Menu_NotificationTitle";

		// アプリ名：利用状況照会
		private const string c_Menu_NotificationUCSBillingManagement = "Menu_NotificationUCSBillingManagement";

		// アプリ名：基本設定
		private const string c_Menu_NotificationOwnerSettingTitle = "Menu_NotificationOwnerSettingTitle";

		// アプリ名：通知設定
		private const string c_Menu_NotificationSettingTitle = "Menu_NotificationSettingTitle";

		// アプリ名：通知メッセージ
		private const string c_Menu_NotificationMeaageList = "Menu_NotificationMeaageList";

		// アプリ名：電話発信状況一覧
		private const string c_Menu_NotificationPhoneIncidentList = "Menu_NotificationPhoneIncidentList ";

		// アプリ名：Calendar
		private const string c_Menu_CalendarTitle = "Menu_CalendarTitle";

		// アプリ名：カレンダ管理
		private const string c_Menu_BCDWebApplication = "Menu_BCDWebApplication";

		// アプリ名：App Bridge Kicker
		private const string c_Menu_KickerTitle = "Menu_KickerTitle";

		// アプリ名：タスク定義
		private const string c_Menu_LB4TaskDefineWeb = "Menu_LB4TaskDefineWeb";

		// アプリ名：タスクインスタンス照会
		private const string c_Menu_LB4TaskInstanceWeb = "Menu_LB4TaskInstanceWeb";

		// アプリ名：モジュール定義
		private const string c_Menu_LB4ModuleDefineWeb = "Menu_LB4ModuleDefineWeb";

		// アプリ名：利用状況照会
		private const string c_Menu_LB4DailyPerformance = "Menu_LB4DailyPerformance";


		// アプリ名：Administration
		private const string c_Menu_ManagementTitle = "Menu_ManagementTitle";

		// アプリ名：課金オーナ管理
		private const string c_Menu_BCLOwnerManagement = "Menu_BCLOwnerManagement";

		// アプリ名：アプリケーションオーナ管理
		private const string c_Menu_BCLAppOwnerManagement = "Menu_BCLAppOwnerManagement";

		// アプリ名：ユーザ管理
		private const string c_Menu_BCLUserManagement = "Menu_BCLUserManagement";

		// アプリ名：センタユーザ管理
		private const string c_Menu_BCLCenterUserManagement = "Menu_BCLCenterUserManagement";

		// アプリ名：部門管理
		private const string c_Menu_BCLDepartmentManagement = "Menu_BCLDepartmentManagement";

		// アプリ名：請求管理
		private const string c_Menu_BCLBillingManagement = "Menu_BCLBillingManagement";

		// アプリ名：オーナ管理
		private const string c_Menu_OwnerManagement = "Menu_OwnerManagement";

		// アプリ名：利用状況照会
		private const string c_Menu_UCSBillingManagement = "Menu_UCSBillingManagement";

		// アプリ名：INIStore
		private const string c_Menu_BRGStoreWeb = "Menu_BRGStoreWeb";

		// アプリ名：ログインユーザ情報変更
		private const string c_Menu_LoginUserChange = "Menu_LoginUserChange";

		// アプリ名：ログアウト
		private const string c_Menu_Logout = "Menu_Logout";

		// アプリ名：二要素認証
		private const string c_Menu_EnterTFA = "Menu_EnterTFA";

		// アプリ名：アップロードチケット
		private const string c_Menu_BRGSupportWeb = "Menu_BRGSupportWeb";

		#endregion

		#region 画像名

		// トップ画像ファイル名(デフォルト値)
		private const string c_Default_IMG_Title_BCLTop = "/BCLTop/image/Title_BCLTop.jpg";

		// 監視_監視表示画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_UCSWebPublish = "/UCSWebPublish/image/Title_Monitor011900.jpg";

		// 監視_通知表示画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_UCSWebPublish_Notification = "/UCSWebPublish/image/Title_Notification_M_011900.png";

		// 監視_監視設定画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_UCSOperationWeb = "/UCSOperationWeb/image/Title_Monitor011900.jpg";

		// 監視_通知設定画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_UCSOperationWeb_Notification = "/UCSOperationWeb/image/Title_Notification011900.png";

		// AWS認証情報管理画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_AWSWebApplication = "/AWSManagementWeb/image/Title_AWSWebApplication_v011300.jpg";

		// 管理_ノード管理画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_UCSSalesUserWeb = "/UCSSalesUserWeb/image/Title_Administration011900.jpg";

		// Data Transporter_画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_DTSOperationWeb = "/DTSOperationWeb/image/Title_DTSOperationWeb.png";

		// 管理_オーナ管理画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_BCLOwnerManagement = "/BCLOwnerManagement/image/Title_Administration011900.jpg";

		// 管理_アプリケーションオーナ管理画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_BCLAppOwnerManagement = "/BCLAppOwnerManagement/image/Title_Administration011900.jpg";

		// 管理_ユーザ管理画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_BCLUserManagement = "/BCLUserManagement/image/Title_Administration011900.jpg";

		// 管理_センタユーザ管理画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_BCLCenterUserManagement = "/BCLCenterUserManagement/image/Title_Administration011900.jpg";

		// 管理_部門管理画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_BCLDepartmentManagement = "/BCLDepartmentManagement/image/Title_Administration011900.jpg";

		// 管理_請求管理画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_BCLBillingManagement = "/BCLBillingManagement/image/Title_Administration011900.jpg";

		// 管理_利用状況照会（monitor）画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_UCSBillingManagement = "/UCSBillingManagement/image/Title_Monitor011900.jpg";

		// 管理_利用状況照会（notification）画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_UCSBillingManagement_Notification = "/UCSBillingManagement/image/Title_Notification011900.png";

		// 管理_ログインユーザ情報変更（運用ユーザ）画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_LoginUserChange = "/BCLUserManagement/image/Title_Administration011900.jpg";

		// 管理_ログインユーザ情報変更（センタユーザ）画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_LoginUserChange2 = "/BCLCenterUserManagement/image/Title_Administration011900.jpg";

		// タスク定義_画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_LB4TaskDefineWeb = "/LB4TaskDefineWeb/image/LB4Kicker.png";

		// タスクインスタンス照会_画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_LB4TaskInstanceWeb = "/LB4TaskInstanceWeb/image/LB4Kicker.png";

		// モジュール定義_画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_LB4ModuleDefineWeb = "/LB4ModuleDefineWeb/image/LB4Kicker.png";

		// 管理_アップロードチケット（運用ユーザ）画像のファイル名(デフォルト値)
		private const string c_Default_IMG_Title_BRGSupportWeb = "/BRGSupportWeb/image/Title_Administration011900.jpg";


		// トップ画像ファイル名
		private const string c_IMG_Title_BCLTop = "IMG_Title_BCLTop";

		// 監視_監視表示画像のファイル名
		private const string c_IMG_Title_UCSWebPublish = "IMG_Title_UCSWebPublish";

		// 監視_通知表示画像のファイル名
		private const string c_IMG_Title_UCSWebPublish_Notification = "IMG_Title_UCSWebPublish_Notification";

		// 監視_監視設定画像のファイル名
		private const string c_IMG_Title_UCSOperationWeb = "IMG_Title_UCSOperationWeb";

		// 監視_通知設定画像のファイル名
		private const string c_IMG_Title_UCSOperationWeb_Notification = "IMG_Title_UCSOperationWeb_Notification";

		// AWS認証情報管理画像のファイル名
		private const string c_IMG_Title_AWSWebApplication = "IMG_Title_AWSWebApplication";

		// 管理_ノード管理画像のファイル名
		private const string c_IMG_Title_UCSSalesUserWeb = "IMG_Title_UCSSalesUserWeb";

		// Data Transporter_画像のファイル名
		private const string c_IMG_Title_DTSOperationWeb = "IMG_Title_DTSOperationWeb";

		// 管理_オーナ管理画像のファイル名
		private const string c_IMG_Title_BCLOwnerManagement = "IMG_Title_BCLOwnerManagement";

		// 管理_アプリオーナ管理画像のファイル名
		private const string c_IMG_Title_BCLAppOwnerManagement = "IMG_Title_BCLAppOwnerManagement";

		// 管理_ユーザ管理画像のファイル名
		private const string c_IMG_Title_BCLUserManagement = "IMG_Title_BCLUserManagement";

		// 管理_センタユーザ管理画像のファイル名
		private const string c_IMG_Title_BCLCenterUserManagement = "IMG_Title_BCLCenterUserManagement";

		// 管理_部門管理画像のファイル名
		private const string c_IMG_Title_BCLDepartmentManagement = "IMG_Title_BCLDepartmentManagement";

		// 管理_請求管理画像のファイル名
		private const string c_IMG_Title_BCLBillingManagement = "IMG_Title_BCLBillingManagement";

		// 管理_利用状況照会（monitor）画像のファイル名
		private const string c_IMG_Title_UCSBillingManagement = "IMG_Title_UCSBillingManagement";

		// 管理_利用状況照会（notification）画像のファイル名
		private const string c_IMG_Title_UCSBillingManagement_Notification = "IMG_Title_UCSBillingManagement_Notification";

		// 管理_ログインユーザ情報変更（運用ユーザ）画像のファイル名
		private const string c_IMG_Title_LoginUserChange = "IMG_Title_LoginUserChange";

		// 管理_ログインユーザ情報変更（センタユーザ）画像のファイル名
		private const string c_IMG_Title_LoginUserChange2 = "IMG_Title_LoginUserChange2";

		// タスク定義_画像のファイル名
		private const string c_IMG_Title_LB4TaskDefineWeb = "IMG_Title_LB4TaskDefineWeb";

		// タスクインスタンス照会_画像のファイル名
		private const string c_IMG_Title_LB4TaskInstanceWeb = "IMG_Title_LB4TaskInstanceWeb";

		// モジュール定義_画像のファイル名
		private const string c_IMG_Title_LB4ModuleDefineWeb = "IMG_Title_LB4ModuleDefineWeb";

		// 管理_アップロードチケット（運用ユーザ）画像のファイル名
		private const string c_IMG_Title_BRGSupportWeb = "IMG_Title_BRGSupportWeb";

		#endregion

		#region 機能スイッチ

		// BridgeMonitorサポートサイト(デフォルト値)
		private const bool c_Default_Use_AppBridgeSupportSite = true;

		// 監視照会(デフォルト値)
		private const bool c_Default_Use_UCSWebPublish = true;

		// 監視設定(デフォルト値)
		private const bool c_Default_Use_UCSOperationWeb = true;

		// 通知メッセージのカスタマイズ(デフォルト値)
		private const bool c_Default_Use_MessageCustomize = true;

		// WebHook Token(デフォルト値)
		private const bool c_Default_Use_WebHookToken = true;

		// AWS認証情報管理(デフォルト値)
		private const bool c_Default_Use_AWSWebApplication = true;

		// Windows Azure認証情報管理(デフォルト値)
		private const bool c_Default_Use_AzureWebApplication = true;

		// ノード管理(デフォルト値)
		private const bool c_Default_Use_UCSSalesUserWeb = true;

		// Data-Transporter(デフォルト値)
		private const bool c_Default_Use_DTSOperationWeb = false;

		// 通知_基本設定(デフォルト値)
		private const bool c_Default_Use_NotificationOwnerSetting = true;

		// 通知_通知設定(デフォルト値)
		private const bool c_Default_Use_NotificationSetting = true;

		// 通知_利用状況一覧(デフォルト値)
		private const bool c_Default_Use_NotificationUCSBillingManagement = true;

		// 通知_通知メッセージ一覧(デフォルト値)
		private const bool c_Default_Use_NotificationMessageList = true;

		// 通知_電話発信状況一覧(デフォルト値)
		private const bool c_Default_Use_NotificationPhoneIncidentList = true;

		// カレンダ管理(デフォルト値)
		private const bool c_Default_Use_BCDWebApplication = true;


		// [LB4]タスク定義(デフォルト値)
		private const bool c_Default_Use_LB4TaskDefineWeb = true;

		// [LB4]タスクインスタンス照会(デフォルト値)
		private const bool c_Default_Use_LB4TaskInstanceWeb = true;

		// [LB4]モジュール定義(デフォルト値)
		private const bool c_Default_Use_LB4ModuleDefineWeb = true;

		// [LB4]利用状況照会(デフォルト値)
		private const bool c_Default_Use_LB4DailyPerformance = true;


		// オーナ管理(デフォルト値)
		private const bool c_Default_Use_BCLOwnerManagement = true;

		// アプリケーションオーナ管理(デフォルト値)
		private const bool c_Default_Use_BCLAppOwnerManagement = true;

		// ユーザ管理(デフォルト値)
		private const bool c_Default_Use_BCLUserManagement = true;

		// ユーザ管理_APIログイン(デフォルト値)
		private const bool c_Default_Use_BCLUserManagement_APILogin = false;

		// センタユーザ管理(デフォルト値)
		private const bool c_Default_Use_BCLCenterUserManagement = true;

		// 部門管理(デフォルト値)
		private const bool c_Default_Use_BCLDepartmentManagement = true;

		// 請求管理(デフォルト値)
		private const bool c_Default_Use_BCLBillingManagement = true;

		// オーナ管理(デフォルト値)
		private const bool c_Default_Use_OwnerManagement = true;

		// 利用状況照会(monitor)(デフォルト値)
		private const bool c_Default_Use_UCSBillingManagement = true;

		// INIStore(デフォルト値)
		private const bool c_Default_Use_BRGStoreWeb = true;

		// ログインユーザ情報変更(デフォルト値)
		private const bool c_Default_Use_LoginUserChange = true;

		// ログインユーザ情報変更_APIログイン(デフォルト値)
		private const bool c_Default_Use_LoginUserChange_APILogin = false;

		// 二要素認証(デフォルト値)
		private const bool c_Default_Use_EnterTFA = true;

		// 二要素認証_APIログイン(デフォルト値)
		private const bool c_Default_Use_EnterTFA_APILogin = false;

		// アップロードチケット(デフォルト値)
		private const bool c_Default_Use_BRGSupportWeb = true;

		// BridgeMonitorサポートサイト
		private const string c_Use_AppBridgeSupportSite = "Use_AppBridgeSupportSite";

		// 監視照会
		private const string c_Use_UCSWebPublish = "Use_UCSWebPublish";

		// 監視設定
		private const string c_Use_UCSOperationWeb = "Use_UCSOperationWeb";

		// 通知メッセージのカスタマイズ
		private const string c_Use_MessageCustomize = "Use_MessageCustomize";

		// WebHook Token
		private const string c_Use_WebHookToken = "Use_WebHookToken";

		// AWS認証情報管理
		private const string c_Use_AWSWebApplication = "Use_AWSWebApplication";

		// Windows Azure認証情報管理
		private const string c_Use_AzureWebApplication = "Use_AzureWebApplication";

		// ノード管理
		private const string c_Use_UCSSalesUserWeb = "Use_UCSSalesUserWeb";

		// Data-Transporter
		private const string c_Use_DTSOperationWeb = "Use_DTSOperationWeb";

		// 通知_基本設定
		private const string c_Use_NotificationOwnerSetting = "Use_NotificationOwnerSetting";

		// 通知_通知設定
		private const string c_Use_NotificationSetting = "Use_NotificationSetting";

		// 通知_利用状況一覧
		private const string c_Use_NotificationUCSBillingManagement = "Use_NotificationUCSBillingManagement";

		// 通知_通知メッセージ一覧
		private const string c_Use_NotificationMessageList = "Use_NotificationMessageList";

		// 通知_電話発信状況一覧
		private const string c_Use_NotificationPhoneIncidentList = "Use_NotificationPhoneIncidentList";

		// BCD
		private const string c_Use_BCDWebApplication = "Use_BCDWebApplication";


		// [LB4]タスク定義
		private const string c_Use_LB4TaskDefineWeb = "Use_LB4TaskDefineWeb";

		// [LB4]タスクインスタンス照会
		private const string c_Use_LB4TaskInstanceWeb = "Use_LB4TaskInstanceWeb";

		// [LB4]モジュール定義
		private const string c_Use_LB4ModuleDefineWeb = "Use_LB4ModuleDefineWeb";

		// [LB4]利用状況照会
		private const string c_Use_LB4DailyPerformance = "Use_LB4DailyPerformance";


		// オーナ管理
		private const string c_Use_BCLOwnerManagement = "Use_BCLOwnerManagement";

		// アプリケーションオーナ管理
		private const string c_Use_BCLAppOwnerManagement = "Use_BCLAppOwnerManagement";

		// ユーザ管理
		private const string c_Use_BCLUserManagement = "Use_BCLUserManagement";

		// ユーザ管理_APIログイン
		private const string c_Use_BCLUserManagement_APILogin = "Use_BCLUserManagement_APILogin";

		// センタユーザ管理
		private const string c_Use_BCLCenterUserManagement = "Use_BCLCenterUserManagement";

		// 部門管理
		private const string c_Use_BCLDepartmentManagement = "Use_BCLDepartmentManagement";

		// 請求管理
		private const string c_Use_BCLBillingManagement = "Use_BCLBillingManagement";

		// オーナ管理
		private const string c_Use_OwnerManagement = "Use_OwnerManagement";

		// 利用状況照会(monitor)
		private const string c_Use_UCSBillingManagement = "Use_UCSBillingManagement";

		// INIStore
		private const string c_Use_BRGStoreWeb = "Use_BRGStoreWeb";

		// ログインユーザ情報変更
		private const string c_Use_LoginUserChange = "Use_LoginUserChange";

		// ログインユーザ情報変更_APIログイン
		private const string c_Use_LoginUserChange_APILogin = "Use_LoginUserChange_APILogin";

		// 二要素認証
		private const string c_Use_EnterTFA = "Use_EnterTFA";

		// 二要素認証_APIログイン
		private const string c_Use_EnterTFA_APILogin = "Use_EnterTFA_APILogin";

		// アップロードチケット
		private const string c_Use_BRGSupportWeb = "Use_BRGSupportWeb";

		#endregion

		#region 認証レベル

		// 監視照会(デフォルト値:User)
		private const AuthTypeCode c_Default_AuthType_UCSWebPublish = AuthTypeCode.User;

		// 監視設定(デフォルト値:ServiceAdmin)
		private const AuthTypeCode c_Default_AuthType_UCSOperationWeb = AuthTypeCode.ServiceAdmin;

		// 監視設定[メッセージパブリッシャ権限] (デフォルト値: NodeAdmin)
		private const AuthTypeCode c_Default_AuthType_UCSOperationWebMessagePublisher = AuthTypeCode.NodeAdmin;

		// AWS認証情報管理(デフォルト値:ServiceAdmin)
		private const AuthTypeCode c_Default_AuthType_AWSWebApplication = AuthTypeCode.ServiceAdmin;


		// ノード管理(デフォルト値:ServiceAdmin)
		private const AuthTypeCode c_Default_AuthType_UCSSalesUserWeb = AuthTypeCode.ServiceAdmin;

		// ノード管理:課金情報更新権限(デフォルト値:NodeAdmin)
		private const AuthTypeCode c_Default_AuthType_UCSSalesUserWeb_CostUpdate = AuthTypeCode.NodeAdmin;


		// Data-Transporter(デフォルト値:User)
		private const AuthTypeCode c_Default_AuthType_DTSOperationWeb = AuthTypeCode.User;


		// カレンダ管理(デフォルト値:ServiceAdmin)
		private const AuthTypeCode c_Default_AuthType_BCDWebApplication = AuthTypeCode.ServiceAdmin;


		// [LB4]タスク定義(デフォルト値:User)
		private const AuthTypeCode c_Default_AuthType_LB4TaskDefineWeb = AuthTypeCode.User;

		// [LB4]タスクインスタンス照会(デフォルト値:User)
		private const AuthTypeCode c_Default_AuthType_LB4TaskInstanceWeb = AuthTypeCode.User;

		// [LB4]モジュール定義(デフォルト値:ServiceAdmin)
		private const AuthTypeCode c_Default_AuthType_LB4ModuleDefineWeb = AuthTypeCode.ServiceAdmin;


		// オーナ管理(デフォルト値:FullController)
		private const AuthTypeCode c_Default_AuthType_BCLOwnerManagement = AuthTypeCode.FullController;

		// アプリケーションオーナ管理(デフォルト値:FullController)
		private const AuthTypeCode c_Default_AuthType_BCLAppOwnerManagement = AuthTypeCode.FullController;

		// ユーザ管理(オーナ管理者：デフォルト値:EnterpriseAdmin)
		private const AuthTypeCode c_Default_AuthType_BCLUserManagement = AuthTypeCode.EnterpriseAdmin;

		// センタユーザ管理(デフォルト値:FullController)
		private const AuthTypeCode c_Default_AuthType_BCLCenterUserManagement = AuthTypeCode.FullController;

		// 部門管理(デフォルト値:FullController)
		private const AuthTypeCode c_Default_AuthType_BCLDepartmentManagement = AuthTypeCode.FullController;

		// 請求管理(デフォルト値:Sales)
		private const AuthTypeCode c_Default_AuthType_BCLBillingManagement = AuthTypeCode.Sales;

		// オーナ管理(オーナ管理者：デフォルト値:EnterpriseAdmin)
		private const AuthTypeCode c_Default_AuthType_OwnerManagement = AuthTypeCode.EnterpriseAdmin;


		// 利用状況照会(デフォルト値:User)
		private const AuthTypeCode c_Default_AuthType_UCSBillingManagement = AuthTypeCode.User;

		// INIStore
		private const AuthTypeCode c_Default_AuthType_BRGStoreWeb = AuthTypeCode.FullController;

		// ログインユーザ情報変更
		private const AuthTypeCode c_Default_AuthType_LoginUserChange = AuthTypeCode.All;

		// アップロードチケット(デフォルト値:All)
		private const AuthTypeCode c_Default_AuthType_BRGSupportWeb = AuthTypeCode.All;


		// 監視照会
		private const string c_AuthType_UCSWebPublish = "AuthType_UCSWebPublish";

		// 監視設定
		private const string c_AuthType_UCSOperationWeb = "AuthType_UCSOperationWeb";

		// 監視設定［メッセージパブリッシャー］
		private const string c_AuthType_UCSOperationWebMessagePublisher = "AuthType_UCSOperationWebMessagePublisher";

		// AWS認証情報管理
		private const string c_AuthType_AWSWebApplication = "AuthType_AWSWebApplication";

		// ノード管理
		private const string c_AuthType_UCSSalesUserWeb = "AuthType_UCSSalesUserWeb";

		// ノード管理:課金情報更新
		private const string c_AuthType_UCSSalesUserWeb_CostUpdate = "AuthType_UCSSalesUserWeb_CostUpdate";

		// Data-Transporter
		private const string c_AuthType_DTSOperationWeb = "AuthType_DTSOperationWeb";

		// カレンダ管理
		private const string c_AuthType_BCDWebApplication = "AuthType_BCDWebApplication";

		// [LB4]タスク定義
		private const string c_AuthType_LB4TaskDefineWeb = "AuthType_LB4TaskDefineWeb";

		// [LB4]タスクインスタンス照会
		private const string c_AuthType_LB4TaskInstanceWeb = "AuthType_LB4TaskInstanceWeb";

		// [LB4]モジュール定義
		private const string c_AuthType_LB4ModuleDefineWeb = "AuthType_LB4ModuleDefineWeb";

		// オーナ管理
		private const string c_AuthType_BCLOwnerManagement = "AuthType_BCLOwnerManagement";

		// アプリケーションオーナ管理
		private const string c_AuthType_BCLAppOwnerManagement = "AuthType_BCLAppOwnerManagement";

		// ユーザ管理
		private const string c_AuthType_BCLUserManagement = "AuthType_BCLUserManagement";

		// センタユーザ管理
		private const string c_AuthType_BCLCenterUserManagement = "AuthType_BCLCenterUserManagement";

		// 部門管理
		private const string c_AuthType_BCLDepartmentManagement = "AuthType_BCLDepartmentManagement";

		// 請求管理
		private const string c_AuthType_BCLBillingManagement = "AuthType_BCLBillingManagement";

		// オーナ管理(オーナマスタ管理者)
		private const string c_AuthType_OwnerManagement = "AuthType_OwnerManagement";

		// 利用状況照会（monitor）
		private const string c_AuthType_UCSBillingManagement = "AuthType_UCSBillingManagement";

		// INIStore
		private const string c_AuthType_BRGStoreWeb = "AuthType_BRGStoreWeb";

		// ログインユーザ情報変更
		private const string c_AuthType_LoginUserChange = "AuthType_LoginUserChange";

		// アップロードチケット
		private const string c_AuthType_BRGSupportWeb = "AuthType_BRGSupportWeb";

		#endregion

		#region URL

		// ログイン検証(デフォルト値)
		private const string c_Default_URL_Login = "/DIRWebApplication/DIRLogin.aspx";

		// ログイン検証に遷移するURL
		private const string c_Default_URL_LoginRedirect = "/DIRWebApplication/DIRLoginRedirect.aspx";

		// 不正アクセスエラー
		private const string c_Default_URL_BadRequest = "/CError/400Error.html";

		// 認可不許可(HTTPエラー403)
		private const string c_Default_URL_AccessError = "/CError/403Error.html";

		// メンテナンス中のエラー
		private const string c_Default_URL_Maintenance = "/CError/maintenance.html";

		// 存在しないファイル(HTTPエラー404)
		private const string c_Default_URL_NotFound = "/CError/404Error.html";

		// 画面タイムアウトなどでアプリケーションエラー(HTTPエラー500)
		private const string c_Default_URL_ApplicationError = "/CError/500Error.html";


		// トップ(デフォルト値)
		private const string c_Default_URL_BCLTop = "/BCLTop/Default.aspx";

		// 二要素認証(デフォルト値)
		private const string c_Default_URL_EnterTFA = "/BCLTop/EnterTFA.aspx";

		// 二要素認証（トラステッド解除）(デフォルト値)
		private const string c_Default_URL_RemoveTFA = "/BCLTop/RemoveTFA.aspx";

		// Bridge Monitorサポートサイト(デフォルト値)
		private const string c_Default_URL_AppBridgeSupportSite = "http://www.support-site.example/index.html";


		// 監視照会(デフォルト値)
		private const string c_Default_URL_UCSWebPublish = "/UCSWebPublish/Default.aspx";

		// 監視照会のノード詳細(Popup)(デフォルト値)
		private const string c_Default_URL_UCSWebPublishNode = "/UCSWebPublish/NodeMonitor.aspx";

		// 監視照会の発信状況詳細(デフォルト値)
		private const string c_Default_URL_UCSWebPublishPhoneIncident = "/UCSWebPublish/PhoneIncident.aspx?piid=%PhoneIncidentID%";


		// 監視設定(デフォルト値)
		private const string c_Default_URL_UCSOperationWeb = "/UCSOperationWeb/Default.aspx";

		// 監視設定のノード詳細(Popup)(デフォルト値)
		private const string c_Default_URL_UCSOperationWebNode = "/UCSOperationWeb/NodeDetail.aspx";

		// 監視設定から対象をWindows Azureリソースに限定して移動(デフォルト値)
		private const string c_Default_URL_UCSOperationWebAzure = "/UCSOperationWeb/AzureDetail.aspx";

		// 監視設定から対象をWindows Azureリソースに限定して移動(デフォルト値)
		private const string c_Default_URL_UCSOperationWebSelectCertificate = "/UCSOperationWeb/AzureSelectCertificate.aspx";

		// 監視設定から対象をWindows Azureリソースに限定して移動(デフォルト値)
		private const string c_Default_URL_UCSOperationWebSelectSubscription = "/UCSOperationWeb/AzureSelectSubscription.aspx";

		// 監視設定からWindows Azureリソースを対象として移動(デフォルト値)
		private const string c_Default_URL_UCSOperationWebAzureVM = "/UCSOperationWeb/AzureVMDetail.aspx";

		// 監視設定からWindows Azureリソースを対象として移動(デフォルト値)
		private const string c_Default_URL_UCSOperationWebAzureVMSelectCertificate = "/UCSOperationWeb/AzureVMSelectCertificate.aspx";

		// 監視設定からWindows Azureリソースを対象として移動(デフォルト値)
		private const string c_Default_URL_UCSOperationWebAzureVMSelectSubscription = "/UCSOperationWeb/AzureVMSelectSubscription.aspx";


		// 監視設定から対象をAmazonのリソースに限定して移動(デフォルト値)
		private const string c_Default_URL_UCSOperationWebAmazon = "/UCSOperationWeb/AmazonDetail.aspx";

		// 監視設定から対象をAmazonのリソースに限定して移動(デフォルト値)
		private const string c_Default_URL_UCSOperationWebAmazonSelectCertificate = "/UCSOperationWeb/AmazonSelectCertificate.aspx";

		// 監視設定から対象をAmazonのリソースに限定して移動(デフォルト値)
		private const string c_Default_URL_UCSOperationWebAmazonSelectRegionName = "/UCSOperationWeb/AmazonSelectRegionName.aspx";


		// 通知メッセージのカスタマイズ(デフォルト値)
		private const string c_Default_URL_MessageCustomize = "/UCSOperationWeb/MessageCustomizeList.aspx";

		// 監視設定からメッセージパブリッシャーの管理権限者として移動(デフォルト値)
		private const string c_Default_URL_UCSOperationWebMessagePublisher = "/UCSOperationWeb/MessagePublisher.aspx";


		// WebHookToken(デフォルト値)
		private const string c_Default_URL_WebHookToken = "/UCSOperationWeb/HookTokenList.aspx";


		// AWS認証情報管理(デフォルト値)
		private const string c_Default_URL_AWSWebApplication = "/AWSManagementWeb/Default.aspx";

		// Windows Azure認証情報管理(デフォルト値)
		private const string c_Default_URL_AzureWebApplication = "/AWSManagementWeb/AzureCertificateList.aspx";


		// ノード管理(デフォルト値)
		private const string c_Default_URL_UCSSalesUserWeb = "/UCSSalesUserWeb/Default.aspx";

		// ノード管理のノード詳細(Popup)(デフォルト値)
		private const string c_Default_URL_UCSSalesUserWebNodeDetail = "/UCSSalesUserWeb/NodeDetail.aspx";

		// ノード管理の利用状況詳細(デフォルト値)
		private const string c_Default_URL_UCSSalesBillingDetail = "/UCSSalesUserWeb/UsageDetail.aspx";


		// Data-Transporter(デフォルト値)
		private const string c_Default_URL_DTSOperationWeb = "/DTSOperationWeb/Default.aspx";

		// Data-Transporter：ファイル転送(デフォルト値)
		private const string c_Default_URL_DTSStandardDownload = "/DTSBDownload/StandardDownload.aspx";

		// Data-Transporter：設定一覧(デフォルト値)
		private const string c_Default_URL_DTSDatasetList = "/DTSOperationWeb/Default.aspx";

		// Data-Transporter：アップロード一覧(デフォルト値)
		private const string c_Default_URL_DTSUploadList = "/DTSOperationWeb/DTSUploadList.aspx";

		// Data-Transporter：ダウンロード一覧(デフォルト値)
		private const string c_Default_URL_DTSDownloadList = "/DTSOperationWeb/DTSDownloadList.aspx";

		// Data-Transporter：管理(デフォルト値)
		private const string c_Default_URL_DTSAdministration = "/DTSOperationWeb/DTSAdministration.aspx";

		// Data-Transporter：ファイルアップロード(デフォルト値)
		private const string c_Default_URL_DTSUpload = "/DTSOperationWeb/DTSUpload.aspx";


		// 通知：基本設定(デフォルト値)
		private const string c_Default_URL_NotificationOwnerSetting = "/UCSOperationWeb/OwnerNotificationSetting.aspx";

		// 通知：通知設定(デフォルト値)
		private const string c_Default_URL_NotificationSetting = "/UCSOperationWeb/NotificationRouteList.aspx";

		// 通知：利用状況一覧(デフォルト値)
		private const string c_Default_URL_NotificationUCSBillingManagement = "/UCSBillingManagement/CounterDetailNotification.aspx";

		// 通知：通知メッセージ一覧(デフォルト値)
		private const string c_Default_URL_NotificationMessageList = "/UCSWebPublish/ErrorMessageListOwner.aspx";

		// 通知：電話発信状況一覧(デフォルト値)
		private const string c_Default_URL_NotificationPhoneIncidentList = "/UCSWebPublish/PhoneIncidentList.aspx";


		// カレンダ管理(デフォルト値)
		private const string c_Default_URL_BCDWebApplication = "/BCDWebApplication/Default.aspx";


		// [LB4]タスク定義(デフォルト値)
		private const string c_Default_URL_LB4TaskDefineWeb = "/LB4TaskDefineWeb/Default.aspx";

		// [LB4]タスクインスタンス照会(デフォルト値)
		private const string c_Default_URL_LB4TaskInstanceWeb = "/LB4TaskInstanceWeb/Default.aspx";

		// [LB4]モジュール定義(デフォルト値)
		private const string c_Default_URL_LB4ModuleDefineWeb = "/LB4ModuleDefineWeb/Default.aspx";

		// [LB4]利用状況照会(デフォルト値)
		private const string c_Default_URL_LB4DailyPerformance = "/LB4TaskInstanceWeb/DailyPerformance.aspx";


		// オーナ管理(デフォルト値)
		private const string c_Default_URL_BCLOwnerManagement = "/BCLOwnerManagement/OwnerList.aspx";

		// アプリケーションオーナ管理(デフォルト値)
		private const string c_Default_URL_BCLAppOwnerManagement = "/BCLAppOwnerManagement/Default.aspx";

		// ユーザ管理(デフォルト値)
		private const string c_Default_URL_BCLUserManagement = "/BCLUserManagement/Default.aspx";

		// センタユーザ管理(デフォルト値)
		private const string c_Default_URL_BCLCenterUserManagement = "/BCLCenterUserManagement/Default.aspx";

		// 部門管理(デフォルト値)
		private const string c_Default_URL_BCLDepartmentManagement = "/BCLDepartmentManagement/Default.aspx";

		// 請求管理(デフォルト値)
		private const string c_Default_URL_BCLBillingManagement = "/BCLBillingManagement/OwnerList.aspx";

		// オーナ管理(デフォルト値)
		private const string c_Default_URL_OwnerManagement = "/BCLOwnerManagement/OwnerManagement.aspx";

		// 利用状況照会(デフォルト値)
		private const string c_Default_URL_UCSBillingManagement = "/UCSBillingManagement/CounterDetail.aspx";

		// INIStore(デフォルト値)
		private const string c_Default_URL_BRGStoreWeb = "/BRGStoreWeb/Default.aspx";

		// ログイン情報変更(運用ユーザ)(デフォルト値)
		private const string c_Default_URL_LoginUserChange = "/BCLUserManagement/UserDetail.aspx";

		// ログイン情報変更(センタユーザ)(デフォルト値)
		private const string c_Default_URL_LoginUserChange2 = "/BCLCenterUserManagement/UserDetail.aspx";

		// アップロードチケット(デフォルト値)
		private const string c_Default_URL_BRGSupportWeb = "/BRGSupportWeb/Default.aspx";


		// ログイン検証
		private const string c_URL_Login = "URL_Login";

		// 二要素認証
		private const string c_URL_EnterTFA = "URL_EnterTFA";

		// 信頼できるブラウザの設定解除
		private const string c_URL_RemoveTFA = "URL_RemoveTFA";

		// ログイン検証に遷移するURL
		private const string c_URL_LoginRedirect = "URL_LoginRedirect";

		// 不正アクセスエラー
		private const string c_URL_BadRequest = "URL_BadRequest";

		// 認可不許可
		private const string c_URL_AccessError = "URL_AccessError";

		// メンテナンス中のエラー
		private const string c_URL_Maintenance = "URL_Maintenance";

		// 存在しないファイル
		private const string c_URL_NotFound = "URL_NotFound";

		// 画面タイムアウトなどでアプリケーションエラー
		private const string c_URL_ApplicationError = "URL_ApplicationError";


		// トップ
		private const string c_URL_BCLTop = "URL_BCLTop";

		// BridgeMonitorサポートサイト
		private const string c_URL_AppBridgeSupportSite = "URL_AppBridgeSupportSite";

		// 監視照会
		private const string c_URL_UCSWebPublish = "URL_UCSWebPublish";

		// 監視照会のノード詳細(Popup)
		private const string c_URL_UCSWebPublishNode = "URL_UCSWebPublishNode";

		// 監視照会の発信状況詳細
		private const string c_URL_UCSWebPublishPhoneIncident = "URL_UCSWebPublishPhoneIncident";


		// 監視設定
		private const string c_URL_UCSOperationWeb = "URL_UCSOperationWeb";

		// 監視設定のノード詳細(Popup)
		private const string c_URL_UCSOperationWebNode = "URL_UCSOperationWebNode";

		// 監視設定から対象をWindows Azureリソースに限定して移動
		private const string c_URL_UCSOperationWebAzure = "URL_UCSOperationWebAzure";

		// 監視設定から対象をWindows Azureリソースに限定して移動
		private const string c_URL_UCSOperationWebSelectCertificate = "URL_UCSOperationWebSelectCertificate";

		// 監視設定から対象をWindows Azureリソースに限定して移動
		private const string c_URL_UCSOperationWebSelectSubscription = "URL_UCSOperationWebSelectSubscription";

		// 監視設定からWindows Azureリソースを対象として移動
		private const string c_URL_UCSOperationWebAzureVM = "URL_UCSOperationWebAzureVM";

		// 監視設定からWindows Azureリソースを対象として移動
		private const string c_URL_UCSOperationWebAzureVMSelectCertificate = "URL_UCSOperationWebAzureVMSelectCertificate";

		// 監視設定からWindows Azureリソースを対象として移動
		private const string c_URL_UCSOperationWebAzureVMSelectSubscription = "URL_UCSOperationWebAzureVMSelectSubscription";


		// 監視設定から対象をAmazonのリソースに限定して移動
		private const string c_URL_UCSOperationWebAmazon = "URL_UCSOperationWebAmazon";

		// 監視設定から対象をAmazonのリソースに限定して移動
		private const string c_URL_UCSOperationWebAmazonSelectCertificate = "URL_UCSOperationWebAmazonSelectCertificate";

		// 監視設定から対象をAmazonのリソースに限定して移動
		private const string c_URL_UCSOperationWebAmazonSelectRegionName = "URL_UCSOperationWebAmazonSelectRegionName";


		// 通知メッセージのカスタマイズ
		private const string c_URL_MessageCustomize = "URL_MessageCustomize";

		// 監視設定からメッセージパブリッシャーの管理権限者として移動
		private const string c_URL_UCSOperationWebMessagePublisher = "URL_UCSOperationWebMessagePublisher";

		// WebHookToken
		private const string c_URL_WebHookToken = "URL_WebHookToken";


		// AWS認証情報管理
		private const string c_URL_AWSWebApplication = "URL_AWSWebApplication";

		// Windows Azure認証情報管理
		private const string c_URL_AzureWebApplication = "URL_AzureWebApplication";


		// ノード管理
		private const string c_URL_UCSSalesUserWeb = "URL_UCSSalesUserWeb";

		// ノード管理のノード詳細(Popup)
		private const string c_URL_UCSSalesUserWebNodeDetail = "URL_UCSSalesUserWebNodeDetail";

		// ノード管理の利用状況詳細
		private const string c_URL_UCSSalesBillingDetail = "URL_UCSSalesBillingDetail";


		// Data-Transporter
		private const string c_URL_DTSOperationWeb = "URL_DTSOperationWeb";

		// Data-Transporter：ファイル転送
		private const string c_URL_DTSStandardDownload = "URL_DTSStandardDownload";

		// Data-Transporter：設定一覧
		private const string c_URL_DTSDatasetList = "URL_DTSDatasetList";

		// Data-Transporter：アップロード一覧
		private const string c_URL_DTSUploadList = "URL_DTSUploadList";

		// Data-Transporter：ダウンロード一覧
		private const string c_URL_DTSDownloadList = "URL_DTSDownloadList";

		// Data-Transporter：管理
		private const string c_URL_DTSAdministration = "URL_DTSAdministration";

		// Data-Transporter：ファイルアップロード
		private const string c_URL_DTSUpload = "URL_DTSUpload";


		// 通知：基本設定
		private const string c_URL_NotificationOwnerSetting = "URL_NotificationOwnerSetting";

		// 通知：通知設定
		private const string c_URL_NotificationSetting = "URL_NotificationSetting";

		// 通知：利用状況一覧
		private const string c_URL_NotificationUCSBillingManagement = "URL_NotificationUCSBillingManagement";

		// 通知：通知メッセージ一覧
		private const string c_URL_NotificationMessageList = "URL_NotificationMessageList";

		// 通知：電話発信状況一覧
		private const string c_URL_NotificationPhoneIncidentList = "URL_NotificationPhoneIncidentList";

		// BCD
		private const string c_URL_BCDWebApplication = "URL_BCDWebApplication";


		// [LB4]タスク定義
		private const string c_URL_LB4TaskDefineWeb = "URL_LB4TaskDefineWeb";

		// [LB4]タスクインスタンス照会
		private const string c_URL_LB4TaskInstanceWeb = "URL_LB4TaskInstanceWeb";

		// [LB4]モジュール定義
		private const string c_URL_LB4ModuleDefineWeb = "URL_LB4ModuleDefineWeb";

		// [LB4]利用状況照会
		private const string c_URL_LB4DailyPerformance = "URL_LB4DailyPerformance";


		// オーナ管理
		private const string c_URL_BCLOwnerManagement = "URL_BCLOwnerManagement";

		// アプリケーションオーナ管理
		private const string c_URL_BCLAppOwnerManagement = "URL_BCLAppOwnerManagement";

		// ユーザ管理
		private const string c_URL_BCLUserManagement = "URL_BCLUserManagement";

		// センタユーザ管理
		private const string c_URL_BCLCenterUserManagement = "URL_BCLCenterUserManagement";

		// 部門管理
		private const string c_URL_BCLDepartmentManagement = "URL_BCLDepartmentManagement";

		// 請求管理
		private const string c_URL_BCLBillingManagement = "URL_BCLBillingManagement";

		// オーナ管理
		private const string c_URL_OwnerManagement = "URL_OwnerManagement";

		// 利用状況照会(monitor)
		private const string c_URL_UCSBillingManagement = "URL_UCSBillingManagement";

		// INIStore
		private const string c_URL_BRGStoreWeb = "URL_BRGStoreWeb";

		// ログイン情報変更(運用ユーザ)
		private const string c_URL_LoginUserChange = "URL_LoginUserChange";

		// ログイン情報変更(センタユーザ)
		private const string c_URL_LoginUserChange2 = "URL_LoginUserChange2";

		// アップロードチケット
		private const string c_URL_BRGSupportWeb = "URL_BRGSupportWeb";

		#endregion

		#region ＡＰＩ

		// ＡＰＩ呼び出し時の認証子
		private const string c_CallAPI_APICredential = "CallAPI_APICredential";

		// ＡＰＩをUDPで呼び出すときのFQDN
		private const string c_CallAPI_API_FQDN = "CallAPI_API_FQDN";

		// ＡＰＩをUDPで呼び出すときのポート番号
		private const string c_CallAPI_API_Port = "CallAPI_API_Port";

		// ＲＡＤＩＵＳを介してＡＰＩを呼び出すときのFQDN
		private const string c_CallAPI_RegAPI_FQDN = "CallAPI_RegAPI_FQDN";

		// ＲＡＤＩＵＳを介してＡＰＩを呼び出すときのポート番号
		private const string c_CallAPI_RegAPI_Port = "CallAPI_RegAPI_Port";

		#endregion

		#region シングルサインオン

		// _A001_O(デフォルト値)
		private const string c_Default_SingleLogin_A001_O = "/UCSWebPublish/Default.aspx";

		// _B001_I_S(デフォルト値)
		private const string c_Default_SingleLogin_B001_I_S = "/UCSWebPublish/NodeMonitor.aspx?Key1=%NodeID%";

		// _B001_I_M(デフォルト値)
		private const string c_Default_SingleLogin_B001_I_M = "/UCSWebPublish/NodeMonitor.aspx?Key1=%NodeID%&Key6=%InstanceID%";

		// _B002_N(デフォルト値)
		private const string c_Default_SingleLogin_B002_N = "/UCSWebPublish/InstanceSelect.aspx?Key1=%NodeID%";

		// _C001_O(デフォルト値)
		private const string c_Default_SingleLogin_C001_O = "/UCSWebPublish/ErrorMessageListOwner.aspx";

		// _C001_I_S(デフォルト値)
		private const string c_Default_SingleLogin_C001_I_S = "/UCSWebPublish/ErrorMessageList.aspx?Key1=%NodeID%&Multi=False";

		// _C001_I_M(デフォルト値)
		private const string c_Default_SingleLogin_C001_I_M = "/UCSWebPublish/ErrorMessageList.aspx?Key1=%NodeID%&Multi=True&Key6=%InstanceID%";

		// _C002_O(デフォルト値)
		private const string c_Default_SingleLogin_C002_O = "/UCSWebPublish/ErrorMessage.aspx?Key2=%ConsoleID%";

		// _C002_I_S(デフォルト値)
		private const string c_Default_SingleLogin_C002_I_S = "/UCSWebPublish/ErrorMessage.aspx?Key1=%NodeID%&Multi=False&Key2=%ConsoleID%";

		// _C002_I_M(デフォルト値)
		private const string c_Default_SingleLogin_C002_I_M = "/UCSWebPublish/ErrorMessage.aspx?Key1=%NodeID%&Multi=True&Key6=%InstanceID%&Key2=%ConsoleID%";


		// シングルサインオン トークンの有効時間
		private const string c_SingleLogin_ExpireSeconds = "SingleLogin_ExpireSeconds";

		// _A001_O
		private const string c_SingleLogin_A001_O = "SingleLogin_A001_O";

		// _B001_I_S
		private const string c_SingleLogin_B001_I_S = "SingleLogin_B001_I_S";

		// _B001_I_M
		private const string c_SingleLogin_B001_I_M = "SingleLogin_B001_I_M";

		// _B002_N
		private const string c_SingleLogin_B002_N = "SingleLogin_B002_N";

		// _C001_O
		private const string c_SingleLogin_C001_O = "SingleLogin_C001_O";

		// _C001_I_S
		private const string c_SingleLogin_C001_I_S = "SingleLogin_C001_I_S";

		// _C001_I_M
		private const string c_SingleLogin_C001_I_M = "SingleLogin_C001_I_M";

		// _C002_O
		private const string c_SingleLogin_C002_O = "SingleLogin_C002_O";

		// _C002_I_S
		private const string c_SingleLogin_C002_I_S = "SingleLogin_C002_I_S";

		// _C002_I_M
		private const string c_SingleLogin_C002_I_M = "SingleLogin_C002_I_M";

		#endregion

		#region Webコモン

		// キーワード：クエリー文字列の不正な文字(文字列)
		private const string c_WebCommon_QueryString_ErrorChars = "WebCommon_QueryString_ErrorChars";

		// キーワード：クエリー文字列の空を不正とするフラグ(真偽値)
		private const string c_WebCommon_QueryString_SpaceError = "WebCommon_QueryString_SpaceError";

		#endregion

		#region アプリケーション全体

		// キーワード：Azureのデプロイメントに対する正規表現
		private const string c_AzureDeploymentIDRegularExpression = "AzureDeploymentIDRegularExpression";

		// キーワード：Azureのサブスクリプションに対する正規表現
		private const string c_AzureSubscriptionIDRegularExpression = "AzureSubscriptionIDRegularExpression";

		// キーワード：CPU指定の正規表現
		private const string c_CPUNameRegularExpression = "CPUNameRegularExpression";

		// キーワード：ping監視のレスポンスタイム最小値（ミリ秒）
		private const string c_MinimumPingResponseMilliSeconds = "MinimumPingResponseMilliSeconds";

		// キーワード：ping監視のレスポンスタイム最大値（ミリ秒）
		private const string c_MaximumPingResponseMilliSeconds = "MaximumPingResponseMilliSeconds";

		// キーワード：HTTP監視のレスポンスタイム最小値（ミリ秒）
		private const string c_MinimumHttpResponseMilliSeconds = "MinimumHttpResponseMilliSeconds";

		// キーワード：HTTP監視のレスポンスタイム最大値（ミリ秒）
		private const string c_MaximumHttpResponseMilliSeconds = "MaximumHttpResponseMilliSeconds";

		// キーワード：TCPポート監視のレスポンスタイム最小値（ミリ秒）
		private const string c_MinimumTCPPortResponseMilliSeconds = "MinimumTCPPortResponseMilliSeconds";

		// キーワード：TCPポート監視のレスポンスタイム最大値（ミリ秒）
		private const string c_MaximumTCPPortResponseMilliSeconds = "MaximumTCPPortResponseMilliSeconds";

		// キーワード：独自監視の条件の数の上限
		private const string c_LimitCustomConditionMember = "LimitCustomConditionMember";

		// キーワード：オンデマンド・メール通知のメールアドレス数の上限
		private const string c_MailOnDemand_Notification_Maximumum = "MailOnDemand_Notification_Maximumum";


		// キーワード：監視結果の表示(true=デフォルト：変更があったときだけ表示する, false=常に表示する)
		private const string c_Use_UCSWebPublish_Statistics = "Use_UCSWebPublish_Statistics";

		// キーワード：実行サーバからアクセスできるのがインターネット。宛先チェックをするデフォルトポート
		private const string c_EndpointAllowPorts_Http_Internet_AllowLocal = "EndpointAllowPorts_Http_Internet_AllowLocal";

		// 実行サーバからアクセスできるのがインターネット。宛先チェックをするデフォルトポート
		private string[] m_EndpointAllowPorts_Http_Internet_AllowLocal_Strings;

		// 実行サーバからアクセスできるのがインターネット。宛先チェックをするデフォルトポート
		private CheckServerPort m_EndpointAllowPorts_Http_Internet_AllowLocal;

		// キーワード：実行サーバがインターネット。宛先チェックをするデフォルトポート(HTTP)
		private const string c_EndpointAllowPorts_Http_Internet_NotAllowLocal = "EndpointAllowPorts_Http_Internet_NotAllowLocal";

		// 実行サーバがインターネット。宛先チェックをするデフォルトポート(HTTP)
		private string[] m_EndpointAllowPorts_Http_Internet_NotAllowLocal_Strings;

		// 実行サーバがインターネット。宛先チェックをするデフォルトポート(HTTP)
		private CheckServerPort m_EndpointAllowPorts_Http_Internet_NotAllowLocal;

		// キーワード：実行サーバがイントラ。宛先チェックをするデフォルトポート(HTTP)
		private const string c_EndpointAllowPorts_Http_Intranet = "EndpointAllowPorts_Http_Intranet";

		// 実行サーバがイントラ。宛先チェックをするデフォルトポート(HTTP)
		private string[] m_EndpointAllowPorts_Http_Intranet_Strings;

		// 実行サーバがイントラ。宛先チェックをするデフォルトポート(HTTP)
		private CheckServerPort m_EndpointAllowPorts_Http_Intranet;


		// キーワード：実行サーバからアクセスできるのがインターネット。宛先チェックをするデフォルトポート
		private const string c_EndpointAllowPorts_Tcp_Internet_AllowLocal = "EndpointAllowPorts_Tcp_Internet_AllowLocal";

		// 実行サーバからアクセスできるのがインターネット。宛先チェックをするデフォルトポート
		private string[] m_EndpointAllowPorts_Tcp_Internet_AllowLocal_Strings;

		// 実行サーバからアクセスできるのがインターネット。宛先チェックをするデフォルトポート
		private CheckServerPort m_EndpointAllowPorts_Tcp_Internet_AllowLocal;

		// キーワード：実行サーバがインターネット。宛先チェックをするデフォルトポート
		private const string c_EndpointAllowPorts_Tcp_Internet_NotAllowLocal = "EndpointAllowPorts_Tcp_Internet_NotAllowLocal";

		// 実行サーバがインターネット。宛先チェックをするデフォルトポート
		private string[] m_EndpointAllowPorts_Tcp_Internet_NotAllowLocal_Strings;

		// 実行サーバがインターネット。宛先チェックをするデフォルトポート
		private CheckServerPort m_EndpointAllowPorts_Tcp_Internet_NotAllowLocal;

		// キーワード：実行サーバがイントラ。宛先チェックをするデフォルトポート
		private const string c_EndpointAllowPorts_Tcp_Intranet = "EndpointAllowPorts_Tcp_Intranet";

		// 実行サーバがイントラ。宛先チェックをするデフォルトポート
		private string[] m_EndpointAllowPorts_Tcp_Intranet_Strings;

		// 実行サーバがイントラ。宛先チェックをするデフォルトポート
		private CheckServerPort m_EndpointAllowPorts_Tcp_Intranet;

		// キーワード：正規表現のタイムアウト(ミリ秒)
		private const string c_RegularExpressionCheckTimeoutMilliSeconds = "RegularExpressionCheckTimeoutMilliSeconds";

		// キーワード：課金情報表示 - UCS利用状況照会画面画面の初期表示月数
		private const string c_Billing_ViewMonthCount_UCS = "Billing_ViewMonthCount_UCS";

		// キーワード：課金情報表示 - 運用系システムの利用状況照会画面の初期表示月数
		private const string c_Billing_ViewMonthCount_BCL = "Billing_ViewMonthCount_BCL";


		// キーワード：CounterType監視
		private const string c_Billing_Allows_CounterType_Monitor = "Billing_Allows_CounterType_Monitor";

		// キーワード：CounterType通知
		private const string c_Billing_Allows_CounterType_Notification = "Billing_Allows_CounterType_Notification";

		// キーワード：監視監視 - リソースデータカウント
		private const string c_Billing_Display_Resource = "Billing_Display_Resource";

		// キーワード：監視監視 - プロセス・サービス監視データカウント
		private const string c_Billing_Display_Process_Service = "Billing_Display_Process_Service";

		// キーワード：監視監視 - ログ監視データカウント
		private const string c_Billing_Display_Log = "Billing_Display_Log";

		// キーワード：監視監視 - 独自監視（統計対象外）データカウント
		private const string c_Billing_Display_Custom0 = "Billing_Display_Custom0";

		// キーワード：監視監視 - 独自監視データカウント
		private const string c_Billing_Display_Custom1 = "Billing_Display_Custom1";

		// キーワード：監視監視 - 応答監視データカウント
		private const string c_Billing_Display_EndpointWatch = "Billing_Display_EndpointWatch";

		// キーワード：監視監視 - API監視データカウント
		private const string c_Billing_Display_APIWatch = "Billing_Display_APIWatch";

		// キーワード：監視監視 - コマンド送信データカウント
		private const string c_Billing_Display_SendCommand = "Billing_Display_SendCommand";

		// キーワード：通知 - 通知データカウント
		private const string c_Billing_Display_Notification = "Billing_Display_Notification";

		// キーワード：通知 - メール送信数
		private const string c_Billing_Display_SendMail = "Billing_Display_SendMail";

		// キーワード：通知 - 自動発信場所1
		private const string c_Billing_Display_CallPhone_Japan = "Billing_Display_CallPhone_Japan";

		// キーワード：通知 - 自動発信場所2
		private const string c_Billing_Display_CallPhone_Other = "Billing_Display_CallPhone_Other";

		// キーワード：通知 - 番号チェック要求
		private const string c_Billing_Display_CallPhone_Request_NumberCheck = "Billing_Display_CallPhone_Request_NumberCheck";

		// キーワード：通知 - 自動要求
		private const string c_Billing_Display_CallPhone_Request_Automatic = "Billing_Display_CallPhone_Request_Automatic";

		// キーワード：通知 - 手動要求
		private const string c_Billing_Display_CallPhone_Request_Manual = "Billing_Display_CallPhone_Request_Manual";

		// キーワード：通知 - WebHook発行数
		private const string c_Billing_Display_WebHook = "Billing_Display_WebHook";

		// キーワード：通知 - API発行数
		private const string c_Billing_Display_AccessAPI = "Billing_Display_AccessAPI";



		// キーワード：通知メッセージの状態を更新する上限件数
		private const string c_MessageList_UpdateConfirmCountLimit = "MessageList_UpdateConfirmCountLimit";

		// キーワード：通知メッセージ画面の一覧表示件数上限
		private const string c_MessageList_PageLimit = "MessageList_PageLimit";

		// キーワード：通知メッセージにて旧バージョンと切り分ける処理
		private const string c_UseSystemMessageVersion = "UseSystemMessageVersion";

		// キーワード：ユーザの権限 - ノード管理（運用ユーザのみ）
		private const string c_User_Allowes_Role = "User_Allowes_Role";

		// キーワード：Amazon S3の表現
		private const string c_DTS_StorageType_AmazonS3 = "DTS_StorageType_AmazonS3";

		// キーワード：拡張タイプ-NONE の表現
		private const string c_DTS_ExtensionType_None = "DTS_ExtensionType_None";

		// キーワード：拡張タイプ-最小限 の表現
		private const string c_DTS_ExtensionType_Minimum = "DTS_ExtensionType_Minimum";

		// キーワード：拡張タイプ-小規模 の表現
		private const string c_DTS_ExtensionType_Small = "DTS_ExtensionType_Small";

		// キーワード：拡張タイプ-中規模 の表現
		private const string c_DTS_ExtensionType_Medium = "DTS_ExtensionType_Medium";

		// キーワード：拡張タイプ-大規模 の表現
		private const string c_DTS_ExtensionType_Large = "DTS_ExtensionType_Large";

		// キーワード：拡張タイプ-カスタム の表現
		private const string c_DTS_ExtensionType_Custom = "DTS_ExtensionType_Custom";

		// キーワード：メッセージ画面にメッセージ生成日時を表示する
		private const string c_Use_ErrorMessage_MessageCreateTime = "Use_ErrorMessage_MessageCreateTime";


		// キーワード：Data-Transporter アプリ連携 - データセット設定の初期値
		private const string c_DTSDatasetSetting_Defalut_Values = "DTSDatasetSetting_Defalut_Values";

		// キーワード：Data-Transporter アプリ連携 - リンク利用者の情報の初期値
		private const string c_DTSLinkUser_Defalut_Values = "DTSLinkUser_Defalut_Values";

		// キーワード：通知-制御系システムの設定のデフォルト値
		private const string c_UCSPhoneNotificationSetting_Default_Values = "UCSPhoneNotificationSetting_Default_Values";

		// キーワード：通知-制御系システムの設定のデフォルト値
		private const string c_UCSMessageCustomizeSetting_Default_Values = "UCSMessageCustomizeSetting_Default_Values";

		// キーワード：通知-制御系システムの設定のデフォルト値
		private const string c_UCSHookTokenSetting_Default_Values = "UCSHookTokenSetting_Default_Values";

		// メッセージバージョンの表示「最新バージョン」
		private const string c_SystemMessageVersion_Display_v011200 = "SystemMessageVersion_Display_v011200";

		// メッセージバージョンの表示「下位互換（Ver.1.11互換）」
		private const string c_SystemMessageVersion_Display_v011200_Less = "SystemMessageVersion_Display_v011200_Less";

		#endregion

		#region 通知メッセージ設定

		// WebFormにてモーダルメッセージに「旧デザイン」にする切り換えフラグ
		private const string c_Modal_LegacyMessage = "Modal_LegacyMessage";

		// モーダルメッセージに「デフォルトCSS」
		private const string c_Modal_Default_CSS = "Modal_Default_CSS";

		// モーダルメッセージに「センターCSS」
		private const string c_Modal_Center_CSS = "Modal_Center_CSS";

		#endregion

		#region セキュリティ設定

		// HSTSのResponseヘッダ
		private const string c_Security_HSTS = "Security_HSTS";

		// CookieにSecureオプションを付与する
		private const string c_Security_Cookie = "Security_Cookie";

		#endregion

		/// <summary>
		/// INI文字列を取得します。
		/// </summary>
		public static string[] GetINIStrings()
		{
			// Uses a new private instance rather than the shared one from GetInstance, so reading
			// the raw strings never changes the cached property values that other callers see. The
			// constructor only opens the store, so no property of this instance holds a configured
			// value yet.
			INIWebEnvironments wINIWebEnvironments = new INIWebEnvironments();

			// StoreCDNotFound is read right after the store is opened. When it is true, the branch
			// runs a full load and a save before any strings are returned, so the caller never
			// receives the record list of the object that reported the store as missing.
			if (wINIWebEnvironments.m_INIStore.StoreCDNotFound)
			{
				// Runs the same full pass that GetInstance performs, reading every keyword of
				// every group through the store indexer with its default. It is placed before Save
				// so that the save comes after this pass. The properties it fills are discarded
				// two steps later when the instance is replaced.
				wINIWebEnvironments.doLoad();

				// The code passed here and the ID used when opening the store both come from
				// BRGEnvironments.BridgeSystemCD. Save receives the code itself, while
				// doINIStoreCreate converts it with Code_OwnerCD.GetID first.
				wINIWebEnvironments.m_INIStore.Save(BRGEnvironments.BridgeSystemCD);

				// Replaces the instance with a freshly constructed one so the returned strings
				// come from a store opened after the save. The new instance is not loaded, and its
				// StoreCDNotFound flag is not checked again, so this branch runs at most once per
				// call.
				wINIWebEnvironments = new INIWebEnvironments();
			}

			// Returns INIRecordStrings from whichever store object is current: the first one when
			// the store was found, or the reopened one after the save. No property of this
			// instance is ever read on this path.
			return wINIWebEnvironments.m_INIStore.INIRecordStrings;
		}

		/// <summary>
		/// INI文字列を保存します。
		/// </summary>
		public static void SaveINIStrings(string[] inINIStrings)
		{
			// A separate instance again, so the write goes to the store without passing through
			// the shared instance. The object returned by GetInstance keeps its cached values
			// after this call until Refresh or Reload runs on it.
			INIWebEnvironments wINIWebEnvironments = new INIWebEnvironments();

			// Hands the caller's array to the store unchanged. Nothing here checks the entries
			// against this class's keyword constants, and no property is reloaded, so a value
			// written here reaches the properties only through a later load.
			wINIWebEnvironments.m_INIStore.Save_INIStrings(inINIStrings);
		}

		/// <summary>
		/// DIRWebFormのINIを返します。
		/// </summary>
		public static INIWebEnvironments GetInstance()
		{
			// Fast path: once the shared instance exists, callers get it without taking the mutex.
			// The static field is assigned only after the full doLoad further down has finished.
			if (s_INIWebEnvironments == null)
			{
				// Serialises first-time creation through a WaitMutex named for this method with
				// the Process range. The using block disposes it when the block exits, including
				// when a loader throws.
				using (new WaitMutex("lorrevia.com.Directory.INIWebEnvironments.GetInstance", WaitMutex.MutexRangeCode.Process))
				{
					// Checked again inside the mutex because another caller may have finished
					// creating the instance while this one waited. Without this second check, two
					// instances would be built and loaded, and the later assignment would replace
					// the earlier one.
					if (s_INIWebEnvironments == null)
					{
						// Builds into a local variable rather than the static field, so the field
						// never refers to an instance whose properties still hold their C#
						// defaults.
						INIWebEnvironments wINIWebEnvironments = new INIWebEnvironments();

						// If any loader throws, the exception leaves the using block before the
						// assignment, the field stays null, and the next GetInstance call attempts
						// the whole creation again.
						wINIWebEnvironments.doLoad();

						// This is the only assignment to the static field. Reload and Refresh
						// therefore change this same object in place rather than swapping it, and
						// callers that kept a reference see the new values.
						s_INIWebEnvironments = wINIWebEnvironments;
					}
				}
			}

			// Every caller gets the same object for as long as the static field holds it.
			return s_INIWebEnvironments;
		}

		/// <summary>
		/// ＤＩＲのINIを返します。
		/// </summary>
		public static INIWebEnvironments INIInstance
		{
			get
			{
				// Property form of GetInstance with identical behaviour, including creating and
				// loading the instance on the first call.
				return GetInstance();
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private INIWebEnvironments()
		{
			// Only opens the store. Every property keeps its C# default (0, false or null) until
			// doLoad runs, which is why GetInstance calls doLoad before publishing the instance.
			m_INIStore = doINIStoreCreate();
		}

		/// <summary>
		/// INIストアマネージャーを生成する処理
		/// </summary>
		private INIStore doINIStoreCreate()
		{
			// Opens the WEBENVIRONMENTS store of the DIRWebForm application for the ID that
			// Code_OwnerCD.GetID derives from BRGEnvironments.BridgeSystemCD. The constructor and
			// Reload both go through here, so a change to these arguments affects both paths.
			return new INIStore(c_AppName, Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD), c_StoreName, false, false);
		}

		/// <summary>
		/// INI ファイルを再度取得します。
		/// </summary>
		public void Reload()
		{
			// Discards the old store object and opens a new one. Refresh differs: it keeps the
			// existing store and asks it whether its data changed.
			m_INIStore = doINIStoreCreate();

			// Full load on the new store. The loaders clear the lazily built owner lists and port
			// checkers, so those are rebuilt from the reloaded values on their next read.
			doLoad();
		}

		/// <summary>
		/// INI ファイルの情報が更新されている場合に再度取得します。
		/// </summary>
		public void Refresh()
		{
			// Asks the existing store object whether its data changed. A false result leaves every
			// property exactly as it was, including the lazily built lists and checkers.
			if (!m_INIStore.Refresh())
			{
				return;
			}

			// doLoad reassigns the plain properties and clears the lazily built arrays and port
			// checkers, so they are rebuilt from the new values on next access.
			doLoad();
		}

		#region Login

		/// <summary>
		/// INIファイル読込
		/// </summary>
		private void doLoad()
		{
			// ログイン
			doLoadLogin();

			// メニュー名
			doLoadMenu();

			// 画像名
			doLoadImage();

			// 機能スイッチ
			doLoadUse();

			// 認可レベル
			doLoadAuthType();

			// URL
			doLoadURL();

			// ＡＰＩ
			doLoadCallAPI();

			// シングルサインオン
			doLoadSingleLogin();

			// Webコモン
			doLoadWebApplication();

			// 通知メッセージ設定
			doLoadModalMessage();

			// セキュリティ設定
			doLoadSecurity();
		}

		/// <value>ログイン有効時間の最大(規定値0。単位：分。0を指定すると、システム日付が変わるまで有効。ログイン後の経過時間がこの値を超えている場合には、再ログインが必要となる。)</value>
		public int LoginExpireMinutes
		{
			get;
			// Like every auto-property in this class, the setter is private and is called only
			// from the doLoad group loaders. Values therefore change only when a load runs: on
			// GetInstance's first call, on Reload, on a Refresh that finds a change, and on the
			// private instance inside GetINIStrings.
			private set;
		}

		/// <value>ログイン(API)有効時間の最大(規定値30。単位：分。ログイン後の経過時間がこの値を超えている場合には、再ログインが必要となる。)</value>
		public int LoginExpireMinutes_API
		{
			get;
			private set;
		}

		/// <value>無操作画面遷移エラーとする時間(規定値15。単位：分。ログインしていない場合に画面遷移を行った際、この時間以内に操作の無かったユーザは、本当にアクセスしてきたユーザか分からないため、画面遷移失敗とする。)</value>
		public int NoOperationTimeoutMinutes
		{
			get;
			private set;
		}

		/// <value>信頼できるブラウザの信頼期間(規定値120。単位：分。)</value>
		public int NoOperationTimeoutMinutes_TFA
		{
			get;
			private set;
		}

		/// <value>無操作画面遷移エラーとする時間(規定値150。単位：分。ログインしていない場合に画面遷移を行った際、この時間以内に操作の無かったユーザは、本当にアクセスしてきたユーザか分からないため、画面遷移失敗とする。)</value>
		public int NoOperationTimeoutMinutes_DIRMemoStore
		{
			get;
			private set;
		}

		/// <value>規定回数以上連続してログイン失敗した時にログインするのを無効とする回数(規定値3)</value>
		public int LoginErrorBorderCount
		{
			get;
			private set;
		}

		/// <value>規定回数以上連続してログイン失敗した時にログインするのを無効とする時の分数(規定値30)</value>
		public int LoginErrorClearIntervalMinutes
		{
			get;
			private set;
		}

		/// <value>ログインが無効とするオーナCD一覧</value>
		public string[] LoginDisableOwnerCDs
		{
			// Returns the owner codes from the LoginDisableOwnerCDs setting after validation and
			// sorting. Entries that fail the check are dropped without error, so the result can be
			// shorter than the configured list and can be empty.
			get
			{
				// The sorted list is built on first access after each load, from the raw values that
				// doLoadLogin stored. It must not be read before doLoad has run, or the raw array
				// is null and reading its Length throws.
				if (m_LoginDisableOwnerCDs == null)
				{
					// Locks on the instance itself. LoginDisableOwnerIDs takes the same lock and
					// reads this property while holding it; this works because a .NET monitor can
					// be re-entered by the thread that already holds it.
					lock (this)
					{
						// Second check inside the lock, so a caller that waited while another
						// thread built the list returns that list instead of building it again.
						if (m_LoginDisableOwnerCDs == null)
						{
							// Built in a local list and stored in the field only when complete, so
							// a reader that passes the outer check without the lock never sees a
							// half-filled array.
							System.Collections.Generic.List<string> wLoginDisableOwnerCDs = new System.Collections.Generic.List<string>();
							// Walks the raw values in the order the store returned them; the sort
							// below sets the final order.
							for (int wi = 0; wi < m_LoginDisableOwnerCDs_BeforeSort.Length; wi++)
							{
								string wTemp;
								// Code_OwnerCD.Check_All decides validity, and only a result of OK
								// keeps the entry. What is kept is the checked output in wTemp,
								// not the raw configured string, so later matching compares
								// against that returned form.
								if (Code_OwnerCD.Check_All(m_LoginDisableOwnerCDs_BeforeSort[wi], out wTemp) == Code_OwnerCD.CheckResultCode.OK)
								{
									wLoginDisableOwnerCDs.Add(wTemp);
								}
							}
							// Sorted with string.Compare because MatchLoginDisableOwnerCD searches
							// this array with a binary search, which needs sorted input. Example:
							// raw values C, A, B that all pass the check end up as A, B, C.
							// Duplicates are not removed, so a code listed twice appears twice.
							wLoginDisableOwnerCDs.Sort(string.Compare);

							// Stored only after the sort, so a non-null field always holds the
							// finished, sorted array.
							m_LoginDisableOwnerCDs = wLoginDisableOwnerCDs.ToArray();
						}
					}
				}

				// After the first build this returns the cached field itself, so every caller
				// receives the same array object until the next load clears it.
				return m_LoginDisableOwnerCDs;
			}
		}

		/// <summary>
		/// 引数で渡したオーナCDがログインが無効のオーナCD一覧に含まれるかどうか
		/// </summary>
		public bool MatchLoginDisableOwnerCD(string inOwnerCD)
		{
			// Searches the validated, sorted code list, building it on first use. The argument is
			// compared as given and is not passed through Code_OwnerCD.Check_All first, unlike the
			// stored entries.
			return SearchMethod.BinarySearch_String(LoginDisableOwnerCDs, inOwnerCD);
		}

		/// <value>ログインが無効とするオーナID一覧</value>
		public string[] LoginDisableOwnerIDs
		{
			get
			{
				// Derived from LoginDisableOwnerCDs, never from the raw setting, so only codes
				// that passed the check produce an ID.
				if (m_LoginDisableOwnerIDs == null)
				{
					// Same lock object as the code list. Building the IDs inside it can also
					// trigger the code list build, which re-enters this lock on the same thread.
					lock (this)
					{
						if (m_LoginDisableOwnerIDs == null)
						{
							System.Collections.Generic.List<string> wLoginDisableOwnerIDs = new System.Collections.Generic.List<string>();
							// Reading the property here builds the validated, sorted code list
							// first if that has not happened since the last load.
							foreach (string wOwnerCD in LoginDisableOwnerCDs)
							{
								// Each code is converted with Code_OwnerCD.GetID, the same
								// conversion doINIStoreCreate applies to the system code.
								wLoginDisableOwnerIDs.Add(Code_OwnerCD.GetID(wOwnerCD));
							}
							// Sorted again because the IDs need not keep the order of the codes
							// they come from. MatchLoginDisableOwnerID relies on this order for
							// its binary search.
							wLoginDisableOwnerIDs.Sort(string.Compare);

							// As with the code list, the field is assigned only once the sorted
							// array is complete.
							m_LoginDisableOwnerIDs = wLoginDisableOwnerIDs.ToArray();
						}
					}
				}

				return m_LoginDisableOwnerIDs;
			}
		}

		/// <summary>
		/// 引数で渡したオーナIDがログインが無効のオーナID一覧に含まれるかどうか
		/// </summary>
		public bool MatchLoginDisableOwnerID(string inOwnerID)
		{
			// Binary search over the sorted ID list. The first call after a load may build both
			// the code list and the ID list, and later calls reuse both.
			return SearchMethod.BinarySearch_String(LoginDisableOwnerIDs, inOwnerID);
		}

		/// <value>二要素認証 認証発行コード間隔 最大値(規定値90)</value>
		public int Login_TFA_RangeHigh_Seconds
		{
			get;
			private set;
		}

		/// <value>二要素認証 認証発行コード間隔 最小値(規定値120)</value>
		public int Login_TFA_RangeLow_Seconds
		{
			get;
			private set;
		}
		/// <value>二要素認証 有効となる認証コードの時間 最大値(規定値60)</value>
		public int Enter_TFA_RangeHigh_Seconds
		{
			get;
			private set;
		}

		/// <value>二要素認証 有効となる認証コードの時間 最小値(規定値90)</value>
		public int Enter_TFA_RangeLow_Seconds
		{
			get;
			private set;
		}

		/// <value>二要素認証 対象アプリ名(規定値%ServiceGroupName%。文字列。)</value>
		public string Enter_TFA_Issuer
		{
			get;
			private set;
		}

		/// <value>二要素認証 ラベル名(規定値%LoginOwnerCD%\%LoginUserCD%。文字列。)</value>
		public string Enter_TFA_Label
		{
			get;
			private set;
		}

		/// <summary>
		/// ログインのINIファイル読込
		/// </summary>
		private void doLoadLogin()
		{
			// Each login value is read with its own default through GetIntSingleValue or
			// GetStringSingleValue and stored without any sign or range check. Units differ
			// between keywords: the expiry and timeout values are in minutes, the two TFA pairs
			// are in seconds, and LoginErrorBorderCount is a count.
			LoginExpireMinutes = m_INIStore[c_LoginExpireMinutes].GetIntSingleValue(0);

			// The API login expiry has its own keyword and defaults to 30 minutes, separate from
			// the browser login's default of 0, so the two can be set independently.
			LoginExpireMinutes_API = m_INIStore[c_LoginExpireMinutes_API].GetIntSingleValue(30);

			// Defaults to 15 minutes, one tenth of the 150-minute default of the DIRMemoStore
			// variant read two lines below; the three timeout keywords are independent.
			NoOperationTimeoutMinutes = m_INIStore[c_NoOperationTimeoutMinutes].GetIntSingleValue(15);

			// The TFA trusted-browser period defaults to 120 minutes, that is two hours.
			NoOperationTimeoutMinutes_TFA = m_INIStore[c_NoOperationTimeoutMinutes_TFA].GetIntSingleValue(120);

			// Defaults to 150 minutes, that is two and a half hours.
			NoOperationTimeoutMinutes_DIRMemoStore = m_INIStore[c_NoOperationTimeoutMinutes_DIRMemoStore].GetIntSingleValue(150);

			// With the defaults, the lock threshold is 3 consecutive failures and the clearing
			// interval read next is 30 minutes; the two keywords are separate, so changing one
			// leaves the other as configured.
			LoginErrorBorderCount = m_INIStore[c_LoginErrorBorderCount].GetIntSingleValue(3);

			LoginErrorClearIntervalMinutes = m_INIStore[c_LoginErrorClearIntervalMinutes].GetIntSingleValue(30);

			// Keeps the raw Params array of this keyword without checking it. The validated,
			// sorted form is produced later by the LoginDisableOwnerCDs getter.
			m_LoginDisableOwnerCDs_BeforeSort = m_INIStore[c_LoginDisableOwnerCDs].Params;
			// Both caches are cleared after the raw array is replaced, so the next read of either
			// list rebuilds from the new values instead of returning lists from an earlier load.
			// The ID list must be cleared too, because it is derived from the code list.
			m_LoginDisableOwnerCDs = null;
			m_LoginDisableOwnerIDs = null;

			// The TFA issue-interval bounds are read independently in seconds, with defaults of 90
			// for the high value and 120 for the low value; no relation between the two is checked
			// here.
			Login_TFA_RangeHigh_Seconds = m_INIStore[c_Login_TFA_RangeHigh_Seconds].GetIntSingleValue(90);

			Login_TFA_RangeLow_Seconds = m_INIStore[c_Login_TFA_RangeLow_Seconds].GetIntSingleValue(120);

			// The entry bounds default to 60 seconds for the high value and 90 for the low value,
			// and are also stored independently.
			Enter_TFA_RangeHigh_Seconds = m_INIStore[c_Enter_TFA_RangeHigh_Seconds].GetIntSingleValue(60);

			Enter_TFA_RangeLow_Seconds = m_INIStore[c_Enter_TFA_RangeLow_Seconds].GetIntSingleValue(90);

			// The default issuer is the literal text %ServiceGroupName%. No replacement of
			// percent-delimited tokens happens in this class; the string is stored as read.
			Enter_TFA_Issuer = m_INIStore[c_Enter_TFA_Issuer].GetStringSingleValue("%ServiceGroupName%");

			// The C# literal with a doubled backslash produces one backslash, so the default label
			// is %LoginOwnerCD%\%LoginUserCD%: two tokens joined by a single backslash, also
			// stored unreplaced.
			Enter_TFA_Label = m_INIStore[c_Enter_TFA_Label].GetStringSingleValue("%LoginOwnerCD%\\%LoginUserCD%");
		}

		#endregion

		#region メニュー名

		/// <value>アプリ名：App Bridge サポートサイト(デフォルト値)</value>
		public string Menu_AppBridgeSupportSite
		{
			get;
			private set;
		}

		/// <value>アプリ名：Bridge Monitor(デフォルト値)</value>
		public string Menu_MonitorTitle
		{
			get;
			private set;
		}

		/// <value>アプリ名：監視照会(デフォルト値)</value>
		public string Menu_UCSWebPublish
		{
			get;
			private set;
		}

		/// <value>アプリ名：監視設定(デフォルト値)</value>
		public string Menu_UCSOperationWeb
		{
			get;
			private set;
		}

		/// <value>アプリ名：通知メッセージのカスタマイズ(デフォルト値)</value>
		public string Menu_MessageCustomize
		{
			get;
			private set;
		}

		/// <value>アプリ名：WebHook Token(デフォルト値)</value>
		public string Menu_WebHookToken
		{
			get;
			private set;
		}

		/// <value>アプリ名：認証情報管理(デフォルト値)</value>
		public string Menu_CertificationTitle
		{
			get;
			private set;
		}

		/// <value>アプリ名：AWS 認証情報管理(デフォルト値)</value>
		public string Menu_AWSWebApplication
		{
			get;
			private set;
		}

		/// <value>アプリ名：Microsoft Azure 認証情報管理(デフォルト値)</value>
		public string Menu_AzureWebApplication
		{
			get;
			private set;
		}

		/// <value>アプリ名：ノード管理(デフォルト値)</value>
		public string Menu_UCSSalesUserWeb
		{
			get;
			private set;
		}

		/// <value>アプリ名：Data Transporter(デフォルト値)</value>
		public string Menu_DTSOperationWebTitle
		{
			get;
			private set;
		}

		/// <value>アプリ名：Data転送設定(デフォルト値)</value>
		public string Menu_DTSOperationWeb
		{
			get;
			private set;
		}

		/// <value>アプリ名：Notification(デフォルト値)</value>
		public string Menu_NotificationTitle
		{
			get;
			private set;
		}

		/// <value>アプリ名：基本設定(デフォルト値)</value>
		public string Menu_NotificationOwnerSettingTitle
		{
			get;
			private set;
		}

		/// <value>アプリ名：通知設定(デフォルト値)</value>
		public string Menu_NotificationSettingTitle
		{
			get;
			private set;
		}

		/// <value>アプリ名：利用状況照会(デフォルト値)</value>
		public string Menu_NotificationUCSBillingManagement
		{
			get;
			private set;
		}

		/// <value>アプリ名：通知メッセージ(デフォルト値)</value>
		public string Menu_NotificationMeaageList
		{
			get;
			private set;
		}

		/// <value>アプリ名：電話発信状況一覧(デフォルト値)</value>
		public string Menu_NotificationPhoneIncidentList
		{
			get;
			private set;
		}

		/// <value>アプリ名：Calendar(デフォルト値)</value>
		public string Menu_CalendarTitle
		{
			get;
			private set;
		}

		/// <value>アプリ名：カレンダ管理(デフォルト値)</value>
		public string Menu_BCDWebApplication
		{
			get;
			private set;
		}

		/// <value>アプリ名：Kicker(デフォルト値)</value>
		public string Menu_KickerTitle
		{
			get;
			private set;
		}

		/// <value>アプリ名：タスク定義(デフォルト値)</value>
		public string Menu_LB4TaskDefineWeb
		{
			get;
			private set;
		}

		/// <value>アプリ名：タスクインスタンス照会(デフォルト値)</value>
		public string Menu_LB4TaskInstanceWeb
		{
			get;
			private set;
		}

		/// <value>アプリ名：モジュール定義(デフォルト値)</value>
		public string Menu_LB4ModuleDefineWeb
		{
			get;
			private set;
		}

		/// <value>アプリ名：利用状況照会(デフォルト値)</value>
		public string Menu_LB4DailyPerformance
		{
			get;
			private set;
		}

		/// <value>アプリ名：Administration(デフォルト値)</value>
		public string Menu_ManagementTitle
		{
			get;
			private set;
		}
		/// <value>アプリ名：オーナ管理(デフォルト値)</value>
		public string Menu_BCLOwnerManagement
		{
			get;
			private set;
		}

		/// <value>アプリ名：アプリケーションオーナ管理(デフォルト値)</value>
		public string Menu_BCLAppOwnerManagement
		{
			get;
			private set;
		}

		/// <value>アプリ名：ユーザ管理(デフォルト値)</value>
		public string Menu_BCLUserManagement
		{
			get;
			private set;
		}

		/// <value>アプリ名：センタユーザ管理(デフォルト値)</value>
		public string Menu_BCLCenterUserManagement
		{
			get;
			private set;
		}

		/// <value>アプリ名：部門管理(デフォルト値)</value>
		public string Menu_BCLDepartmentManagement
		{
			get;
			private set;
		}

		/// <value>アプリ名：請求管理(デフォルト値)</value>
		public string Menu_BCLBillingManagement
		{
			get;
			private set;
		}

		/// <value>アプリ名：オーナ管理(デフォルト値)</value>
		public string Menu_OwnerManagement
		{
			get;
			private set;
		}

		/// <value>アプリ名：利用状況照会(デフォルト値)</value>
		public string Menu_UCSBillingManagement
		{
			get;
			private set;
		}

		/// <value>アプリ名：INIStore(デフォルト値)</value>
		public string Menu_BRGStoreWeb
		{
			get;
			private set;
		}

		/// <value>アプリ名：ログインユーザ情報変更(デフォルト値)</value>
		public string Menu_LoginUserChange
		{
			get;
			private set;
		}

		/// <value>アプリ名：ログアウト(デフォルト値)</value>
		public string Menu_Logout
		{
			get;
			private set;
		}

		/// <value>アプリ名：二要素認証(デフォルト値)</value>
		public string Menu_EnterTFA
		{
			get;
			private set;
		}

		/// <value>アプリ名：アップロードチケット(デフォルト値)</value>
		public string Menu_BRGSupportWeb
		{
			get;
			private set;
		}

		/// <summary>
		/// メニュー名のINIファイル読込
		/// </summary>
		private void doLoadMenu()
		{
			// Each caption comes from its Menu_ keyword, with the matching c_Default_Menu_
			// constant passed as the default. Most captions are stored as read; only
			// Menu_OwnerManagement and Menu_UCSBillingManagement further down also pass through
			// INIResource.ReplaceResourceString.
			Menu_AppBridgeSupportSite = m_INIStore[c_Menu_AppBridgeSupportSite].GetStringSingleValue(c_Default_Menu_AppBridgeSupportSite);

			Menu_MonitorTitle = m_INIStore[c_Menu_MonitorTitle].GetStringSingleValue(c_Default_Menu_MonitorTitle);

			Menu_UCSWebPublish = m_INIStore[c_Menu_UCSWebPublish].GetStringSingleValue(c_Default_Menu_UCSWebPublish);

			Menu_UCSOperationWeb = m_INIStore[c_Menu_UCSOperationWeb].GetStringSingleValue(c_Default_Menu_UCSOperationWeb);

			Menu_MessageCustomize = m_INIStore[c_Menu_MessageCustomize].GetStringSingleValue(c_Default_Menu_MessageCustomize);
			Menu_WebHookToken = m_INIStore[c_Menu_WebHookToken].GetStringSingleValue(c_Default_Menu_WebHookToken);

			// The credentials title default is the English word Credentials while most
			// neighbouring defaults are Japanese; the language of each caption comes only from its
			// own constant or setting.
			Menu_CertificationTitle = m_INIStore[c_Menu_CertificationTitle].GetStringSingleValue(c_Default_Menu_CertificationTitle);

			Menu_AWSWebApplication = m_INIStore[c_Menu_AWSWebApplication].GetStringSingleValue(c_Default_Menu_AWSWebApplication);

			Menu_AzureWebApplication = m_INIStore[c_Menu_AzureWebApplication].GetStringSingleValue(c_Default_Menu_AzureWebApplication);

			Menu_UCSSalesUserWeb = m_INIStore[c_Menu_UCSSalesUserWeb].GetStringSingleValue(c_Default_Menu_UCSSalesUserWeb);

			Menu_DTSOperationWebTitle = m_INIStore[c_Menu_DTSOperationWebTitle].GetStringSingleValue(c_Default_Menu_DTSOperationWebTitle);

			Menu_DTSOperationWeb = m_INIStore[c_Menu_DTSOperationWeb].GetStringSingleValue(c_Default_Menu_DTSOperationWeb);

			Menu_NotificationTitle = m_INIStore[c_Menu_NotificationTitle].GetStringSingleValue(c_Default_Menu_NotificationTitle);

			Menu_NotificationOwnerSettingTitle = m_INIStore[c_Menu_NotificationOwnerSettingTitle].GetStringSingleValue(c_Default_Menu_NotificationOwnerSettingTitle);

			Menu_NotificationSettingTitle = m_INIStore[c_Menu_NotificationSettingTitle].GetStringSingleValue(c_Default_Menu_NotificationSettingTitle);

			// Menu_NotificationUCSBillingManagement, Menu_LB4DailyPerformance and
			// Menu_UCSBillingManagement share the same default text, so with default settings
			// three menu entries show the same caption. They remain separate keywords so each can
			// be renamed on its own.
			Menu_NotificationUCSBillingManagement = m_INIStore[c_Menu_NotificationUCSBillingManagement].GetStringSingleValue(c_Default_Menu_NotificationUCSBillingManagement);

			Menu_NotificationMeaageList = m_INIStore[c_Menu_NotificationMeaageList].GetStringSingleValue(c_Default_Menu_NotificationMeaageList);

			Menu_NotificationPhoneIncidentList = m_INIStore[c_Menu_NotificationPhoneIncidentList].GetStringSingleValue(c_Default_Menu_NotificationPhoneIncidentList);

			Menu_CalendarTitle = m_INIStore[c_Menu_CalendarTitle].GetStringSingleValue(c_Default_Menu_CalendarTitle);

			Menu_BCDWebApplication = m_INIStore[c_Menu_BCDWebApplication].GetStringSingleValue(c_Default_Menu_BCDWebApplication);

			Menu_KickerTitle = m_INIStore[c_Menu_KickerTitle].GetStringSingleValue(c_Default_Menu_KickerTitle);

			Menu_LB4TaskDefineWeb = m_INIStore[c_Menu_LB4TaskDefineWeb].GetStringSingleValue(c_Default_Menu_LB4TaskDefineWeb);

			Menu_LB4TaskInstanceWeb = m_INIStore[c_Menu_LB4TaskInstanceWeb].GetStringSingleValue(c_Default_Menu_LB4TaskInstanceWeb);

			Menu_LB4ModuleDefineWeb = m_INIStore[c_Menu_LB4ModuleDefineWeb].GetStringSingleValue(c_Default_Menu_LB4ModuleDefineWeb);

			Menu_LB4DailyPerformance = m_INIStore[c_Menu_LB4DailyPerformance].GetStringSingleValue(c_Default_Menu_LB4DailyPerformance);

			Menu_ManagementTitle = m_INIStore[c_Menu_ManagementTitle].GetStringSingleValue(c_Default_Menu_ManagementTitle);

			Menu_BCLOwnerManagement = m_INIStore[c_Menu_BCLOwnerManagement].GetStringSingleValue(c_Default_Menu_BCLOwnerManagement);

			Menu_BCLAppOwnerManagement = m_INIStore[c_Menu_BCLAppOwnerManagement].GetStringSingleValue(c_Default_Menu_BCLAppOwnerManagement);

			Menu_BCLUserManagement = m_INIStore[c_Menu_BCLUserManagement].GetStringSingleValue(c_Default_Menu_BCLUserManagement);

			Menu_BCLCenterUserManagement = m_INIStore[c_Menu_BCLCenterUserManagement].GetStringSingleValue(c_Default_Menu_BCLCenterUserManagement);

			Menu_BCLDepartmentManagement = m_INIStore[c_Menu_BCLDepartmentManagement].GetStringSingleValue(c_Default_Menu_BCLDepartmentManagement);

			Menu_BCLBillingManagement = m_INIStore[c_Menu_BCLBillingManagement].GetStringSingleValue(c_Default_Menu_BCLBillingManagement);

			// One of only two captions run through INIResource.ReplaceResourceString after
			// reading. The property holds the text returned by that call, not the raw stored
			// value, and the same applies when the default constant is used.
			Menu_OwnerManagement = INIResource.ReplaceResourceString(m_INIStore[c_Menu_OwnerManagement].GetStringSingleValue(c_Default_Menu_OwnerManagement));

			// Same extra step as Menu_OwnerManagement. Menu_NotificationUCSBillingManagement and
			// Menu_LB4DailyPerformance share its default text but skip this step, so their stored
			// text is used directly.
			Menu_UCSBillingManagement = INIResource.ReplaceResourceString(m_INIStore[c_Menu_UCSBillingManagement].GetStringSingleValue(c_Default_Menu_UCSBillingManagement));

			Menu_BRGStoreWeb = m_INIStore[c_Menu_BRGStoreWeb].GetStringSingleValue(c_Default_Menu_BRGStoreWeb);

			Menu_LoginUserChange = m_INIStore[c_Menu_LoginUserChange].GetStringSingleValue(c_Default_Menu_LoginUserChange);

			Menu_Logout = m_INIStore[c_Menu_Logout].GetStringSingleValue(c_Default_Menu_Logout);

			Menu_EnterTFA = m_INIStore[c_Menu_EnterTFA].GetStringSingleValue(c_Default_Menu_EnterTFA);

			// Last caption. The reads in this method do not depend on one another, so a new
			// caption can be added anywhere in it along with its keyword and default constants.
			Menu_BRGSupportWeb = m_INIStore[c_Menu_BRGSupportWeb].GetStringSingleValue(c_Default_Menu_BRGSupportWeb);
		}

		#endregion

		#region 画像名

		/// <value>トップ画像のファイル名(デフォルト値)</value>
		public string IMG_Title_BCLTop
		{
			get;
			private set;
		}

		/// <value>監視_監視表示画像のファイル名(デフォルト値)</value>
		public string IMG_Title_UCSWebPublish
		{
			get;
			private set;
		}

		/// <value>監視_通知表示画像のファイル名(デフォルト値)</value>
		public string IMG_Title_UCSWebPublish_Notification
		{
			get;
			private set;
		}

		/// <value>監視_監視設定画像のファイル名(デフォルト値)</value>
		public string IMG_Title_UCSOperationWeb
		{
			get;
			private set;
		}

		/// <value>監視_通知設定画像のファイル名(デフォルト値)</value>
		public string IMG_Title_UCSOperationWeb_Notification
		{
			get;
			private set;
		}

		/// <value>AWS認証情報管理画像のファイル名(デフォルト値)</value>
		public string IMG_Title_AWSWebApplication
		{
			get;
			private set;
		}

		/// <value>管理_ノード管理画像のファイル名(デフォルト値)</value>
		public string IMG_Title_UCSSalesUserWeb
		{
			get;
			private set;
		}

		/// <value>Data Transporter画像のファイル名(デフォルト値)</value>
		public string IMG_Title_DTSOperationWeb
		{
			get;
			private set;
		}

		/// <value>管理_オーナ管理画像のファイル名(デフォルト値)</value>
		public string IMG_Title_BCLOwnerManagement
		{
			get;
			private set;
		}

		/// <value>管理_アプリケーションオーナ管理画像のファイル名(デフォルト値)</value>
		public string IMG_Title_BCLAppOwnerManagement
		{
			get;
			private set;
		}

		/// <value>管理_ユーザ管理画像のファイル名(デフォルト値)</value>
		public string IMG_Title_BCLUserManagement
		{
			get;
			private set;
		}

		/// <value>管理_センタユーザ管理画像のファイル名(デフォルト値)</value>
		public string IMG_Title_BCLCenterUserManagement
		{
			get;
			private set;
		}

		/// <value>管理_部門管理画像のファイル名(デフォルト値)</value>
		public string IMG_Title_BCLDepartmentManagement
		{
			get;
			private set;
		}

		/// <value>管理_請求管理画像のファイル名(デフォルト値)</value>
		public string IMG_Title_BCLBillingManagement
		{
			get;
			private set;
		}

		/// <value>管理_利用状況照会（monitor）画像のファイル名(デフォルト値)</value>
		public string IMG_Title_UCSBillingManagement
		{
			get;
			private set;
		}

		/// <value>管理_利用状況照会（notification）画像のファイル名(デフォルト値)</value>
		public string IMG_Title_UCSBillingManagement_Notification
		{
			get;
			private set;
		}

		/// <value>管理_ログインユーザ情報変更（運用ユーザ）画像のファイル名(デフォルト値)</value>
		public string IMG_Title_LoginUserChange
		{
			get;
			private set;
		}

		/// <value>管理_ログインユーザ情報変更（センタユーザ）画像のファイル名(デフォルト値)</value>
		public string IMG_Title_LoginUserChange2
		{
			get;
			private set;
		}

		/// <value>タスク定義画像のファイル名(デフォルト値)</value>
		public string IMG_Title_LB4TaskDefineWeb
		{
			get;
			private set;
		}

		/// <value>タスクインスタンス照会画像のファイル名(デフォルト値)</value>
		public string IMG_Title_LB4TaskInstanceWeb
		{
			get;
			private set;
		}

		/// <value>モジュール定義画像のファイル名(デフォルト値)</value>
		public string IMG_Title_LB4ModuleDefineWeb
		{
			get;
			private set;
		}

		/// <value>管理_アップロードチケット（運用ユーザ）画像のファイル名(デフォルト値)</value>
		public string IMG_Title_BRGSupportWeb
		{
			get;
			private set;
		}


		/// <summary>
		/// 画像名のINIファイル読込
		/// </summary>
		private void doLoadImage()
		{
			// Each title image path is read from its IMG_Title_ keyword with the matching default
			// path. IMG_Title_LoginUserChange has exactly the same default as
			// IMG_Title_BCLUserManagement, and IMG_Title_LoginUserChange2 the same as
			// IMG_Title_BCLCenterUserManagement, so with defaults each pair shows the same image.
			IMG_Title_BCLTop = m_INIStore[c_IMG_Title_BCLTop].GetStringSingleValue(c_Default_IMG_Title_BCLTop);

			IMG_Title_UCSWebPublish = m_INIStore[c_IMG_Title_UCSWebPublish].GetStringSingleValue(c_Default_IMG_Title_UCSWebPublish);

			IMG_Title_UCSWebPublish_Notification = m_INIStore[c_IMG_Title_UCSWebPublish_Notification].GetStringSingleValue(c_Default_IMG_Title_UCSWebPublish_Notification);

			IMG_Title_UCSOperationWeb = m_INIStore[c_IMG_Title_UCSOperationWeb].GetStringSingleValue(c_Default_IMG_Title_UCSOperationWeb);

			IMG_Title_UCSOperationWeb_Notification = m_INIStore[c_IMG_Title_UCSOperationWeb_Notification].GetStringSingleValue(c_Default_IMG_Title_UCSOperationWeb_Notification);

			IMG_Title_AWSWebApplication = m_INIStore[c_IMG_Title_AWSWebApplication].GetStringSingleValue(c_Default_IMG_Title_AWSWebApplication);

			// Several administration screens default to the same file name, each under its own
			// application folder, so a changed file in one folder does not affect the others.
			IMG_Title_UCSSalesUserWeb = m_INIStore[c_IMG_Title_UCSSalesUserWeb].GetStringSingleValue(c_Default_IMG_Title_UCSSalesUserWeb);

			IMG_Title_DTSOperationWeb = m_INIStore[c_IMG_Title_DTSOperationWeb].GetStringSingleValue(c_Default_IMG_Title_DTSOperationWeb);

			IMG_Title_BCLOwnerManagement = m_INIStore[c_IMG_Title_BCLOwnerManagement].GetStringSingleValue(c_Default_IMG_Title_BCLOwnerManagement);

			IMG_Title_BCLAppOwnerManagement = m_INIStore[c_IMG_Title_BCLAppOwnerManagement].GetStringSingleValue(c_Default_IMG_Title_BCLAppOwnerManagement);

			IMG_Title_BCLUserManagement = m_INIStore[c_IMG_Title_BCLUserManagement].GetStringSingleValue(c_Default_IMG_Title_BCLUserManagement);

			IMG_Title_BCLCenterUserManagement = m_INIStore[c_IMG_Title_BCLCenterUserManagement].GetStringSingleValue(c_Default_IMG_Title_BCLCenterUserManagement);

			IMG_Title_BCLDepartmentManagement = m_INIStore[c_IMG_Title_BCLDepartmentManagement].GetStringSingleValue(c_Default_IMG_Title_BCLDepartmentManagement);

			IMG_Title_BCLBillingManagement = m_INIStore[c_IMG_Title_BCLBillingManagement].GetStringSingleValue(c_Default_IMG_Title_BCLBillingManagement);

			IMG_Title_UCSBillingManagement = m_INIStore[c_IMG_Title_UCSBillingManagement].GetStringSingleValue(c_Default_IMG_Title_UCSBillingManagement);

			IMG_Title_UCSBillingManagement_Notification = m_INIStore[c_IMG_Title_UCSBillingManagement_Notification].GetStringSingleValue(c_Default_IMG_Title_UCSBillingManagement_Notification);

			IMG_Title_LoginUserChange = m_INIStore[c_IMG_Title_LoginUserChange].GetStringSingleValue(c_Default_IMG_Title_LoginUserChange);

			IMG_Title_LoginUserChange2 = m_INIStore[c_IMG_Title_LoginUserChange2].GetStringSingleValue(c_Default_IMG_Title_LoginUserChange2);

			// The three LB4 defaults name the same file, LB4Kicker.png, each under its own
			// application folder.
			IMG_Title_LB4TaskDefineWeb = m_INIStore[c_IMG_Title_LB4TaskDefineWeb].GetStringSingleValue(c_Default_IMG_Title_LB4TaskDefineWeb);

			IMG_Title_LB4TaskInstanceWeb = m_INIStore[c_IMG_Title_LB4TaskInstanceWeb].GetStringSingleValue(c_Default_IMG_Title_LB4TaskInstanceWeb);

			IMG_Title_LB4ModuleDefineWeb = m_INIStore[c_IMG_Title_LB4ModuleDefineWeb].GetStringSingleValue(c_Default_IMG_Title_LB4ModuleDefineWeb);

			IMG_Title_BRGSupportWeb = m_INIStore[c_IMG_Title_BRGSupportWeb].GetStringSingleValue(c_Default_IMG_Title_BRGSupportWeb);
		}

		#endregion 

		#region 機能スイッチ

		/// <value>BridgeMonitorサポートサイト(デフォルト値)</value>
		public bool Use_AppBridgeSupportSite
		{
			get;
			private set;
		}

		/// <value>監視照会(デフォルト値)</value>
		public bool Use_UCSWebPublish
		{
			get;
			private set;
		}

		/// <value>監視設定(デフォルト値)</value>
		public bool Use_UCSOperationWeb
		{
			get;
			private set;
		}

		/// <value>通知メッセージのカスタマイズ(デフォルト値)</value>
		public bool Use_MessageCustomize
		{
			get;
			private set;
		}

		/// <value>WebHook Token(デフォルト値)</value>
		public bool Use_WebHookToken
		{
			get;
			private set;
		}

		/// <value>AWS認証情報管理(デフォルト値)</value>
		public bool Use_AWSWebApplication
		{
			get;
			private set;
		}

		/// <value>Windows Azure認証情報管理(デフォルト値)</value>
		public bool Use_AzureWebApplication
		{
			get;
			private set;
		}

		/// <value>ノード管理(デフォルト値)</value>
		public bool Use_UCSSalesUserWeb
		{
			get;
			private set;
		}

		/// <value>Data Transporter(デフォルト値)</value>
		public bool Use_DTSOperationWeb
		{
			get;
			private set;
		}

		/// <value>通知・基本設定(デフォルト値)</value>
		public bool Use_NotificationOwnerSetting
		{
			get;
			private set;
		}

		/// <value>通知・通知設定(デフォルト値)</value>
		public bool Use_NotificationSetting
		{
			get;
			private set;
		}

		/// <value>通知・利用状況一覧(デフォルト値)</value>
		public bool Use_NotificationUCSBillingManagement
		{
			get;
			private set;
		}

		/// <value>通知・通知メッセージ一覧(デフォルト値)</value>
		public bool Use_NotificationMessageList
		{
			get;
			private set;
		}

		/// <value>通知・電話発信状況一覧(デフォルト値)</value>
		public bool Use_NotificationPhoneIncidentList
		{
			get;
			private set;
		}

		/// <value>カレンダ管理(デフォルト値)</value>
		public bool Use_BCDWebApplication
		{
			get;
			private set;
		}



		/// <value>[LB4]タスク定義(デフォルト値)</value>
		public bool Use_LB4TaskDefineWeb
		{
			get;
			private set;
		}

		/// <value>[LB4]タスクインスタンス照会(デフォルト値)</value>
		public bool Use_LB4TaskInstanceWeb
		{
			get;
			private set;
		}

		/// <value>[LB4]モジュール定義(デフォルト値)</value>
		public bool Use_LB4ModuleDefineWeb
		{
			get;
			private set;
		}

		/// <value>[LB4]利用状況照会(デフォルト値)</value>
		public bool Use_LB4DailyPerformance
		{
			get;
			private set;
		}

		/// <value>オーナ管理(デフォルト値)</value>
		public bool Use_BCLOwnerManagement
		{
			get;
			private set;
		}

		/// <value>アプリケーションオーナ管理(デフォルト値)</value>
		public bool Use_BCLAppOwnerManagement
		{
			get;
			private set;
		}

		/// <value>ユーザ管理(デフォルト値)</value>
		public bool Use_BCLUserManagement
		{
			get;
			private set;
		}
		/// <value>ユーザ管理_API経由ログイン(デフォルト値)</value>
		public bool Use_BCLUserManagement_APILogin
		{
			get;
			private set;
		}

		/// <value>センタユーザ管理(デフォルト値)</value>
		public bool Use_BCLCenterUserManagement
		{
			get;
			private set;
		}

		/// <value>部門管理(デフォルト値)</value>
		public bool Use_BCLDepartmentManagement
		{
			get;
			private set;
		}

		/// <value>請求管理(デフォルト値)</value>
		public bool Use_BCLBillingManagement
		{
			get;
			private set;
		}

		/// <value>オーナ管理(デフォルト値)</value>
		public bool Use_OwnerManagement
		{
			get;
			private set;
		}

		/// <value>利用状況照会(monitor)(デフォルト値)</value>
		public bool Use_UCSBillingManagement
		{
			get;
			private set;
		}

		/// <value>INIStore(デフォルト値)</value>
		public bool Use_BRGStoreWeb
		{
			get;
			private set;
		}

		/// <value>ログインユーザ情報変更(デフォルト値)</value>
		public bool Use_LoginUserChange
		{
			get;
			private set;
		}

		/// <value>ログインユーザ情報変更_API経由ログイン(デフォルト値)</value>
		public bool Use_LoginUserChange_APILogin
		{
			get;
			private set;
		}

		/// <value>二要素認証(デフォルト値)</value>
		public bool Use_EnterTFA
		{
			get;
			private set;
		}

		/// <value>二要素認証API経由ログイン(デフォルト値)</value>
		public bool Use_EnterTFA_APILogin
		{
			get;
			private set;
		}

		/// <value>アップロードチケット(デフォルト値)</value>
		public bool Use_BRGSupportWeb
		{
			get;
			private set;
		}

		/// <summary>
		/// 機能スイッチのINIファイル読込
		/// </summary>
		private void doLoadUse()
		{
			// Feature switches are read through GetBoolSingleValue with defaults from the
			// c_Default_Use_ constants. All defaults are true except Use_DTSOperationWeb and the
			// three _APILogin switches, which default to false.
			Use_AppBridgeSupportSite = m_INIStore[c_Use_AppBridgeSupportSite].GetBoolSingleValue(c_Default_Use_AppBridgeSupportSite);

			Use_UCSWebPublish = m_INIStore[c_Use_UCSWebPublish].GetBoolSingleValue(c_Default_Use_UCSWebPublish);

			Use_UCSOperationWeb = m_INIStore[c_Use_UCSOperationWeb].GetBoolSingleValue(c_Default_Use_UCSOperationWeb);
			Use_MessageCustomize = m_INIStore[c_Use_MessageCustomize].GetBoolSingleValue(c_Default_Use_MessageCustomize);
			Use_WebHookToken = m_INIStore[c_Use_WebHookToken].GetBoolSingleValue(c_Default_Use_WebHookToken);

			Use_AWSWebApplication = m_INIStore[c_Use_AWSWebApplication].GetBoolSingleValue(c_Default_Use_AWSWebApplication);

			Use_AzureWebApplication = m_INIStore[c_Use_AzureWebApplication].GetBoolSingleValue(c_Default_Use_AzureWebApplication);

			Use_UCSSalesUserWeb = m_INIStore[c_Use_UCSSalesUserWeb].GetBoolSingleValue(c_Default_Use_UCSSalesUserWeb);

			// Defaults to false, so Data Transporter stays off unless the store turns it on,
			// unlike every other screen switch without an _APILogin suffix in this method.
			Use_DTSOperationWeb = m_INIStore[c_Use_DTSOperationWeb].GetBoolSingleValue(c_Default_Use_DTSOperationWeb);

			Use_NotificationOwnerSetting = m_INIStore[c_Use_NotificationOwnerSetting].GetBoolSingleValue(c_Default_Use_NotificationOwnerSetting);

			Use_NotificationSetting = m_INIStore[c_Use_NotificationSetting].GetBoolSingleValue(c_Default_Use_NotificationSetting);

			Use_NotificationUCSBillingManagement = m_INIStore[c_Use_NotificationUCSBillingManagement].GetBoolSingleValue(c_Default_Use_NotificationUCSBillingManagement);

			Use_NotificationMessageList = m_INIStore[c_Use_NotificationMessageList].GetBoolSingleValue(c_Default_Use_NotificationMessageList);

			Use_NotificationPhoneIncidentList = m_INIStore[c_Use_NotificationPhoneIncidentList].GetBoolSingleValue(c_Default_Use_NotificationPhoneIncidentList);

			Use_BCDWebApplication = m_INIStore[c_Use_BCDWebApplication].GetBoolSingleValue(c_Default_Use_BCDWebApplication);

			Use_LB4TaskDefineWeb = m_INIStore[c_Use_LB4TaskDefineWeb].GetBoolSingleValue(c_Default_Use_LB4TaskDefineWeb);

			Use_LB4TaskInstanceWeb = m_INIStore[c_Use_LB4TaskInstanceWeb].GetBoolSingleValue(c_Default_Use_LB4TaskInstanceWeb);

			Use_LB4ModuleDefineWeb = m_INIStore[c_Use_LB4ModuleDefineWeb].GetBoolSingleValue(c_Default_Use_LB4ModuleDefineWeb);

			Use_LB4DailyPerformance = m_INIStore[c_Use_LB4DailyPerformance].GetBoolSingleValue(c_Default_Use_LB4DailyPerformance);

			Use_BCLOwnerManagement = m_INIStore[c_Use_BCLOwnerManagement].GetBoolSingleValue(c_Default_Use_BCLOwnerManagement);

			Use_BCLAppOwnerManagement = m_INIStore[c_Use_BCLAppOwnerManagement].GetBoolSingleValue(c_Default_Use_BCLAppOwnerManagement);

			Use_BCLUserManagement = m_INIStore[c_Use_BCLUserManagement].GetBoolSingleValue(c_Default_Use_BCLUserManagement);

			// The _APILogin switches are separate booleans from the matching screen switch, so a
			// screen can be on for browser logins while its API-login variant stays at its default
			// of false.
			Use_BCLUserManagement_APILogin = m_INIStore[c_Use_BCLUserManagement_APILogin].GetBoolSingleValue(c_Default_Use_BCLUserManagement_APILogin);

			Use_BCLCenterUserManagement = m_INIStore[c_Use_BCLCenterUserManagement].GetBoolSingleValue(c_Default_Use_BCLCenterUserManagement);

			Use_BCLDepartmentManagement = m_INIStore[c_Use_BCLDepartmentManagement].GetBoolSingleValue(c_Default_Use_BCLDepartmentManagement);

			Use_BCLBillingManagement = m_INIStore[c_Use_BCLBillingManagement].GetBoolSingleValue(c_Default_Use_BCLBillingManagement);

			Use_OwnerManagement = m_INIStore[c_Use_OwnerManagement].GetBoolSingleValue(c_Default_Use_OwnerManagement);

			Use_UCSBillingManagement = m_INIStore[c_Use_UCSBillingManagement].GetBoolSingleValue(c_Default_Use_UCSBillingManagement);

			Use_BRGStoreWeb = m_INIStore[c_Use_BRGStoreWeb].GetBoolSingleValue(c_Default_Use_BRGStoreWeb);

			Use_LoginUserChange = m_INIStore[c_Use_LoginUserChange].GetBoolSingleValue(c_Default_Use_LoginUserChange);
			Use_LoginUserChange_APILogin = m_INIStore[c_Use_LoginUserChange_APILogin].GetBoolSingleValue(c_Default_Use_LoginUserChange_APILogin);

			Use_EnterTFA = m_INIStore[c_Use_EnterTFA].GetBoolSingleValue(c_Default_Use_EnterTFA);
			// Same pairing for two-factor authentication: Use_EnterTFA defaults to true and its
			// API-login variant to false.
			Use_EnterTFA_APILogin = m_INIStore[c_Use_EnterTFA_APILogin].GetBoolSingleValue(c_Default_Use_EnterTFA_APILogin);

			Use_BRGSupportWeb = m_INIStore[c_Use_BRGSupportWeb].GetBoolSingleValue(c_Default_Use_BRGSupportWeb);
		}

		#endregion

		#region 認証レベル

		/// <value>監視照会の認証レベル</value>
		public AuthTypeCode AuthType_UCSWebPublish
		{
			get;
			private set;
		}

		/// <value>監視設定の認証レベル</value>
		public AuthTypeCode AuthType_UCSOperationWeb
		{
			get;
			private set;
		}

		/// <value>監視設定［メッセージパブリッシャー］の認証レベル</value>
		public AuthTypeCode AuthType_UCSOperationWebMessagePublisher
		{
			get;
			private set;
		}

		/// <value>AWS認証情報管理の認証レベル</value>
		public AuthTypeCode AuthType_AWSWebApplication
		{
			get;
			private set;
		}

		/// <value>ノード管理の認証レベル</value>
		public AuthTypeCode AuthType_UCSSalesUserWeb
		{
			get;
			private set;
		}

		/// <value>ノード管理の認証レベル(課金情報更新)</value>
		public AuthTypeCode AuthType_UCSSalesUserWeb_CostUpdate
		{
			get;
			private set;
		}

		/// <value>Data Transporterの認証レベル</value>
		public AuthTypeCode AuthType_DTSOperationWeb
		{
			get;
			private set;
		}

		/// <value>カレンダ管理の認証レベル</value>
		public AuthTypeCode AuthType_BCDWebApplication
		{
			get;
			private set;
		}

		/// <value>[LB4]タスク定義の認証レベル</value>
		public AuthTypeCode AuthType_LB4TaskDefineWeb
		{
			get;
			private set;
		}

		/// <value>[LB4]タスクインスタンス照会の認証レベル</value>
		public AuthTypeCode AuthType_LB4TaskInstanceWeb
		{
			get;
			private set;
		}

		/// <value>[LB4]モジュール定義の認証レベル</value>
		public AuthTypeCode AuthType_LB4ModuleDefineWeb
		{
			get;
			private set;
		}

		/// <value>オーナ管理の認証レベル</value>
		public AuthTypeCode AuthType_BCLOwnerManagement
		{
			get;
			private set;
		}

		/// <value>アプリケーションオーナ管理の認証レベル</value>
		public AuthTypeCode AuthType_BCLAppOwnerManagement
		{
			get;
			private set;
		}

		/// <value>ユーザ管理の認証レベル(インフラ管理者)</value>
		public AuthTypeCode AuthType_BCLUserManagement
		{
			get;
			private set;
		}

		/// <value>センタユーザ管理の認証レベル</value>
		public AuthTypeCode AuthType_BCLCenterUserManagement
		{
			get;
			private set;
		}

		/// <value>部門管理の認証レベル</value>
		public AuthTypeCode AuthType_BCLDepartmentManagement
		{
			get;
			private set;
		}

		/// <value>請求管理の認証レベル</value>
		public AuthTypeCode AuthType_BCLBillingManagement
		{
			get;
			private set;
		}

		/// <value>オーナ管理の認証レベル(オーナマスタ管理者)</value>
		public AuthTypeCode AuthType_OwnerManagement
		{
			get;
			private set;
		}

		/// <value>利用状況照会（monitor）の認証レベル</value>
		public AuthTypeCode AuthType_UCSBillingManagement
		{
			get;
			private set;
		}

		/// <value>INIStoreの認証レベル</value>
		public AuthTypeCode AuthType_BRGStoreWeb
		{
			get;
			private set;
		}

		/// <value>ログインユーザ情報変更の認証レベル</value>
		public AuthTypeCode AuthType_LoginUserChange
		{
			get;
			private set;
		}

		/// <value>アップロードチケット（運用ユーザ）の認証レベル</value>
		public AuthTypeCode AuthType_BRGSupportWeb
		{
			get;
			private set;
		}


		/// <summary>
		/// 認証レベルのINIファイル読込
		/// </summary>
		private void doLoadAuthType()
		{
			// Each level is stored as an integer and cast to AuthTypeCode, and the default is the
			// enum constant cast to int, so both directions use the same numbering. A C# enum cast
			// accepts any integer, so a stored number that matches no AuthTypeCode member still
			// loads without error and is kept as that raw value.
			AuthType_UCSWebPublish = (AuthTypeCode)m_INIStore[c_AuthType_UCSWebPublish].GetIntSingleValue((int)c_Default_AuthType_UCSWebPublish);

			AuthType_UCSOperationWeb = (AuthTypeCode)m_INIStore[c_AuthType_UCSOperationWeb].GetIntSingleValue((int)c_Default_AuthType_UCSOperationWeb);

			// The message publisher level is separate from the monitor settings screen level: the
			// screen defaults to ServiceAdmin and the publisher part to NodeAdmin.
			AuthType_UCSOperationWebMessagePublisher = (AuthTypeCode)m_INIStore[c_AuthType_UCSOperationWebMessagePublisher].GetIntSingleValue((int)c_Default_AuthType_UCSOperationWebMessagePublisher);

			AuthType_AWSWebApplication = (AuthTypeCode)m_INIStore[c_AuthType_AWSWebApplication].GetIntSingleValue((int)c_Default_AuthType_AWSWebApplication);

			AuthType_UCSSalesUserWeb = (AuthTypeCode)m_INIStore[c_AuthType_UCSSalesUserWeb].GetIntSingleValue((int)c_Default_AuthType_UCSSalesUserWeb);

			// Cost update within node management has its own level, defaulting to NodeAdmin, while
			// the node management screen defaults to ServiceAdmin.
			AuthType_UCSSalesUserWeb_CostUpdate = (AuthTypeCode)m_INIStore[c_AuthType_UCSSalesUserWeb_CostUpdate].GetIntSingleValue((int)c_Default_AuthType_UCSSalesUserWeb_CostUpdate);

			AuthType_DTSOperationWeb = (AuthTypeCode)m_INIStore[c_AuthType_DTSOperationWeb].GetIntSingleValue((int)c_Default_AuthType_DTSOperationWeb);

			AuthType_BCDWebApplication = (AuthTypeCode)m_INIStore[c_AuthType_BCDWebApplication].GetIntSingleValue((int)c_Default_AuthType_BCDWebApplication);

			AuthType_LB4TaskDefineWeb = (AuthTypeCode)m_INIStore[c_AuthType_LB4TaskDefineWeb].GetIntSingleValue((int)c_Default_AuthType_LB4TaskDefineWeb);

			AuthType_LB4TaskInstanceWeb = (AuthTypeCode)m_INIStore[c_AuthType_LB4TaskInstanceWeb].GetIntSingleValue((int)c_Default_AuthType_LB4TaskInstanceWeb);

			AuthType_LB4ModuleDefineWeb = (AuthTypeCode)m_INIStore[c_AuthType_LB4ModuleDefineWeb].GetIntSingleValue((int)c_Default_AuthType_LB4ModuleDefineWeb);

			// The administration screens default to FullController, except user management and
			// owner management, which default to EnterpriseAdmin, and billing management, which
			// defaults to Sales.
			AuthType_BCLOwnerManagement = (AuthTypeCode)m_INIStore[c_AuthType_BCLOwnerManagement].GetIntSingleValue((int)c_Default_AuthType_BCLOwnerManagement);

			AuthType_BCLAppOwnerManagement = (AuthTypeCode)m_INIStore[c_AuthType_BCLAppOwnerManagement].GetIntSingleValue((int)c_Default_AuthType_BCLAppOwnerManagement);

			AuthType_BCLUserManagement = (AuthTypeCode)m_INIStore[c_AuthType_BCLUserManagement].GetIntSingleValue((int)c_Default_AuthType_BCLUserManagement);

			AuthType_BCLCenterUserManagement = (AuthTypeCode)m_INIStore[c_AuthType_BCLCenterUserManagement].GetIntSingleValue((int)c_Default_AuthType_BCLCenterUserManagement);

			AuthType_BCLDepartmentManagement = (AuthTypeCode)m_INIStore[c_AuthType_BCLDepartmentManagement].GetIntSingleValue((int)c_Default_AuthType_BCLDepartmentManagement);

			AuthType_BCLBillingManagement = (AuthTypeCode)m_INIStore[c_AuthType_BCLBillingManagement].GetIntSingleValue((int)c_Default_AuthType_BCLBillingManagement);

			AuthType_OwnerManagement = (AuthTypeCode)m_INIStore[c_AuthType_OwnerManagement].GetIntSingleValue((int)c_Default_AuthType_OwnerManagement);

			AuthType_UCSBillingManagement = (AuthTypeCode)m_INIStore[c_AuthType_UCSBillingManagement].GetIntSingleValue((int)c_Default_AuthType_UCSBillingManagement);

			AuthType_BRGStoreWeb = (AuthTypeCode)m_INIStore[c_AuthType_BRGStoreWeb].GetIntSingleValue((int)c_Default_AuthType_BRGStoreWeb);

			// LoginUserChange and BRGSupportWeb default to AuthTypeCode.All. Several switched
			// screens, such as the notification pages, message customisation and WebHook tokens,
			// have no AuthType keyword and so get no level from this loader.
			AuthType_LoginUserChange = (AuthTypeCode)m_INIStore[c_AuthType_LoginUserChange].GetIntSingleValue((int)c_Default_AuthType_LoginUserChange);

			AuthType_BRGSupportWeb = (AuthTypeCode)m_INIStore[c_AuthType_BRGSupportWeb].GetIntSingleValue((int)c_Default_AuthType_BRGSupportWeb);
		}

		#endregion

		#region URL

		/// <value>ログイン検証のURL</value>
		public string URL_Login { get; private set; }

		/// <value>利用者の二要素認証を行うWEBアプリケーションのURL文字列</value>
		public string URL_EnterTFA { get; private set; }

		/// <value>利用者の信頼するブラウザを解除するWEBアプリケーションのURL文字列</value>
		public string URL_RemoveTFA { get; private set; }

		/// <value>ログイン検証に遷移するURL</value>
		public string URL_LoginRedirect { get; private set; }

		/// <value>不正アクセスエラーのURL</value>
		public string URL_BadRequest { get; private set; }

		/// <value>認可不許可のエラーのURL</value>
		public string URL_AccessError { get; private set; }

		/// <value>メンテナンス中のエラーのURL</value>
		public string URL_Maintenance { get; private set; }

		/// <value>存在しないファイル(HTTPエラー404)のURL</value>
		public string URL_NotFound { get; private set; }

		/// <value>アプリケーションエラーのURL</value>
		public string URL_ApplicationError { get; private set; }

		/// <value>トップのURL</value>
		public string URL_BCLTop { get; private set; }

		/// <value>BridgeMonitorサポートサイトのURL</value>
		public string URL_AppBridgeSupportSite { get; private set; }

		/// <value>監視照会のURL(デフォルト値)</value>
		public string URL_UCSWebPublish { get; private set; }

		/// <value>監視照会のノード詳細(Popup)のURL</value>
		public string URL_UCSWebPublishNode { get; private set; }

		/// <value>監視照会の発信状況詳細のURL</value>
		public string URL_UCSWebPublishPhoneIncident { get; private set; }


		/// <value>監視設定のURL(デフォルト値)</value>
		public string URL_UCSOperationWeb { get; private set; }

		/// <value>監視設定のノード詳細(Popup)のURL</value>
		public string URL_UCSOperationWebNode { get; private set; }

		/// <value>監視設定から対象をWindows Azureリソースに限定して移動</value>
		public string URL_UCSOperationWebAzure { get; private set; }

		/// <value>監視設定から対象をWindows Azureリソースに限定して移動</value>
		public string URL_UCSOperationWebSelectCertificate { get; private set; }

		/// <value>監視設定から対象をWindows Azureリソースに限定して移動</value>
		public string URL_UCSOperationWebSelectSubscription { get; private set; }

		/// <value>監視設定からWindows Azureリソースを対象として移動</value>
		public string URL_UCSOperationWebAzureVM { get; private set; }

		/// <value>監視設定からWindows Azureリソースを対象として移動</value>
		public string URL_UCSOperationWebAzureVMSelectCertificate { get; private set; }

		/// <value>監視設定からWindows Azureリソースを対象として移動</value>
		public string URL_UCSOperationWebAzureVMSelectSubscription { get; private set; }

		/// <value>監視設定から対象をAmazon のリソースに限定して移動 のURL</value>
		public string URL_UCSOperationWebAmazon { get; private set; }

		/// <value>監視設定から対象をAmazon のリソースに限定して移動 のURL</value>
		public string URL_UCSOperationWebAmazonSelectCertificate { get; private set; }

		/// <value>監視設定から対象をAmazon のリソースに限定して移動 のURL</value>
		public string URL_UCSOperationWebAmazonSelectRegionName { get; private set; }


		/// <value>通知メッセージのカスタマイズURL</value>
		public string URL_MessageCustomize { get; private set; }

		/// <value>監視設定から対象をMessagePublisherに変更するURL</value>
		public string URL_UCSOperationWebMessagePublisher { get; private set; }

		/// <value>WebHookToken設定URL</value>
		public string URL_WebHookToken { get; private set; }

		/// <value>AWS認証情報管理のURL</value>
		public string URL_AWSWebApplication { get; private set; }

		/// <value>Windows Azure認証情報管理のURL</value>
		public string URL_AzureWebApplication { get; private set; }


		/// <value>ノード管理のURL(デフォルト値)</value>
		public string URL_UCSSalesUserWeb { get; private set; }

		/// <value>ノード管理のノード詳細(Popup)のURL</value>
		public string URL_UCSSalesUserWebNodeDetail { get; private set; }

		/// <value>ノード管理の利用状況詳細のURL</value>
		public string URL_UCSSalesBillingDetail { get; private set; }


		/// <value>Data TransporterのURL</value>
		public string URL_DTSOperationWeb { get; private set; }

		/// <value>Data Transporter：ファイル転送のURL</value>
		public string URL_DTSStandardDownload { get; private set; }

		/// <value>Data Transporter：設定一覧のURL</value>
		public string URL_DTSDatasetList { get; private set; }

		/// <value>Data Transporter：アップロード一覧のURL</value>
		public string URL_DTSUploadList { get; private set; }

		/// <value>Data Transporter：ダウンロード一覧のURL</value>
		public string URL_DTSDownloadList { get; private set; }

		/// <value>Data Transporter：管理のURL</value>
		public string URL_DTSAdministration { get; private set; }

		/// <value>Data Transporter：ファイルアップロードのURL</value>
		public string URL_DTSUpload { get; private set; }


		/// <value>通知：基本設定のURL</value>
		public string URL_NotificationOwnerSetting { get; private set; }

		/// <value>通知：通知設定のURL</value>
		public string URL_NotificationSetting { get; private set; }

		/// <value>通知：利用状況一覧のURL</value>
		public string URL_NotificationUCSBillingManagement { get; private set; }

		/// <value>通知：通知メッセージ一覧のURL</value>
		public string URL_NotificationMessageList { get; private set; }

		/// <value>通知：電話発信状況一覧のURL</value>
		public string URL_NotificationPhoneIncidentList { get; private set; }

		/// <value>カレンダ管理(デフォルト値)のURL</value>
		public string URL_BCDWebApplication { get; private set; }



		/// <value>タスク定義のURL(デフォルト値)</value>
		public string URL_LB4TaskDefineWeb { get; private set; }

		/// <value>タスクインスタンス照会のURL(デフォルト値)</value>
		public string URL_LB4TaskInstanceWeb { get; private set; }

		/// <value>モジュール定義のURL(デフォルト値)</value>
		public string URL_LB4ModuleDefineWeb { get; private set; }

		/// <value>利用状況照会のURL(デフォルト値)</value>
		public string URL_LB4DailyPerformance { get; private set; }

		/// <value>オーナ管理URL</value>
		public string URL_BCLOwnerManagement { get; private set; }

		/// <value>アプリケーションオーナ管理のURL</value>
		public string URL_BCLAppOwnerManagement { get; private set; }

		/// <value>ユーザ管理のURL</value>
		public string URL_BCLUserManagement { get; private set; }

		/// <value>センタユーザ管理のURL</value>
		public string URL_BCLCenterUserManagement { get; private set; }

		/// <value>部門管理のURL</value>
		public string URL_BCLDepartmentManagement { get; private set; }

		/// <value>請求管理のURL</value>
		public string URL_BCLBillingManagement { get; private set; }

		/// <value>オーナ管理のURL</value>
		public string URL_OwnerManagement { get; private set; }

		/// <value>利用状況照会URL</value>
		public string URL_UCSBillingManagement { get; private set; }

		/// <value>INIStoreのURL</value>
		public string URL_BRGStoreWeb { get; private set; }

		/// <value>ログインユーザ情報変更（運用ユーザ）のURL</value>
		public string URL_LoginUserChange { get; private set; }

		/// <value>ログインユーザ情報変更(センタユーザ)のURL</value>
		public string URL_LoginUserChange2 { get; private set; }

		/// <value>アップロードチケット（運用ユーザ）のURL</value>
		public string URL_BRGSupportWeb { get; private set; }

		/// <summary>
		/// URLのINIファイル読込
		/// </summary>
		private void doLoadURL()
		{
			// Each URL is read from its URL_ keyword with the matching default. The defaults are
			// site-relative paths except for the support site, whose default is absolute; the
			// loader stores either form unchanged.
			URL_Login = m_INIStore[c_URL_Login].GetStringSingleValue(c_Default_URL_Login);

			URL_EnterTFA = m_INIStore[c_URL_EnterTFA].GetStringSingleValue(c_Default_URL_EnterTFA);

			URL_RemoveTFA = m_INIStore[c_URL_RemoveTFA].GetStringSingleValue(c_Default_URL_RemoveTFA);

			URL_LoginRedirect = m_INIStore[c_URL_LoginRedirect].GetStringSingleValue(c_Default_URL_LoginRedirect);
			// The error page defaults are static files under /CError: one each for HTTP status
			// 400, 403, 404 and 500, plus a maintenance page.
			URL_BadRequest = m_INIStore[c_URL_BadRequest].GetStringSingleValue(c_Default_URL_BadRequest);
			URL_AccessError = m_INIStore[c_URL_AccessError].GetStringSingleValue(c_Default_URL_AccessError);
			URL_Maintenance = m_INIStore[c_URL_Maintenance].GetStringSingleValue(c_Default_URL_Maintenance);
			URL_NotFound = m_INIStore[c_URL_NotFound].GetStringSingleValue(c_Default_URL_NotFound);
			URL_ApplicationError = m_INIStore[c_URL_ApplicationError].GetStringSingleValue(c_Default_URL_ApplicationError);

			// The top page default lives in the BCLTop folder, next to the EnterTFA and RemoveTFA
			// defaults read above.
			URL_BCLTop = m_INIStore[c_URL_BCLTop].GetStringSingleValue(c_Default_URL_BCLTop);
			URL_AppBridgeSupportSite = m_INIStore[c_URL_AppBridgeSupportSite].GetStringSingleValue(c_Default_URL_AppBridgeSupportSite);

			URL_UCSWebPublish = m_INIStore[c_URL_UCSWebPublish].GetStringSingleValue(c_Default_URL_UCSWebPublish);
			URL_UCSWebPublishNode = m_INIStore[c_URL_UCSWebPublishNode].GetStringSingleValue(c_Default_URL_UCSWebPublishNode);
			// The default phone incident URL ends in a query carrying the %PhoneIncidentID% token,
			// which stays in the stored string as literal text.
			URL_UCSWebPublishPhoneIncident = m_INIStore[c_URL_UCSWebPublishPhoneIncident].GetStringSingleValue(c_Default_URL_UCSWebPublishPhoneIncident);

			URL_UCSOperationWeb = m_INIStore[c_URL_UCSOperationWeb].GetStringSingleValue(c_Default_URL_UCSOperationWeb);
			URL_UCSOperationWebNode = m_INIStore[c_URL_UCSOperationWebNode].GetStringSingleValue(c_Default_URL_UCSOperationWebNode);
			// The Azure and Amazon detail and selection pages all default to the UCSOperationWeb
			// folder, but each has its own keyword, so any one page can be moved independently.
			URL_UCSOperationWebAzure = m_INIStore[c_URL_UCSOperationWebAzure].GetStringSingleValue(c_Default_URL_UCSOperationWebAzure);
			URL_UCSOperationWebSelectCertificate = m_INIStore[c_URL_UCSOperationWebSelectCertificate].GetStringSingleValue(c_Default_URL_UCSOperationWebSelectCertificate);
			URL_UCSOperationWebSelectSubscription = m_INIStore[c_URL_UCSOperationWebSelectSubscription].GetStringSingleValue(c_Default_URL_UCSOperationWebSelectSubscription);
			URL_UCSOperationWebAzureVM = m_INIStore[c_URL_UCSOperationWebAzureVM].GetStringSingleValue(c_Default_URL_UCSOperationWebAzureVM);
			URL_UCSOperationWebAzureVMSelectCertificate = m_INIStore[c_URL_UCSOperationWebAzureVMSelectCertificate].GetStringSingleValue(c_Default_URL_UCSOperationWebAzureVMSelectCertificate);
			URL_UCSOperationWebAzureVMSelectSubscription = m_INIStore[c_URL_UCSOperationWebAzureVMSelectSubscription].GetStringSingleValue(c_Default_URL_UCSOperationWebAzureVMSelectSubscription);

			URL_UCSOperationWebAmazon = m_INIStore[c_URL_UCSOperationWebAmazon].GetStringSingleValue(c_Default_URL_UCSOperationWebAmazon);
			URL_UCSOperationWebAmazonSelectCertificate = m_INIStore[c_URL_UCSOperationWebAmazonSelectCertificate].GetStringSingleValue(c_Default_URL_UCSOperationWebAmazonSelectCertificate);
			URL_UCSOperationWebAmazonSelectRegionName = m_INIStore[c_URL_UCSOperationWebAmazonSelectRegionName].GetStringSingleValue(c_Default_URL_UCSOperationWebAmazonSelectRegionName);

			URL_MessageCustomize = m_INIStore[c_URL_MessageCustomize].GetStringSingleValue(c_Default_URL_MessageCustomize);

			URL_UCSOperationWebMessagePublisher = m_INIStore[c_URL_UCSOperationWebMessagePublisher].GetStringSingleValue(c_Default_URL_UCSOperationWebMessagePublisher);

			URL_WebHookToken = m_INIStore[c_URL_WebHookToken].GetStringSingleValue(c_Default_URL_WebHookToken);

			URL_AWSWebApplication = m_INIStore[c_URL_AWSWebApplication].GetStringSingleValue(c_Default_URL_AWSWebApplication);

			URL_AzureWebApplication = m_INIStore[c_URL_AzureWebApplication].GetStringSingleValue(c_Default_URL_AzureWebApplication);

			URL_UCSSalesUserWeb = m_INIStore[c_URL_UCSSalesUserWeb].GetStringSingleValue(c_Default_URL_UCSSalesUserWeb);
			URL_UCSSalesUserWebNodeDetail = m_INIStore[c_URL_UCSSalesUserWebNodeDetail].GetStringSingleValue(c_Default_URL_UCSSalesUserWebNodeDetail);
			URL_UCSSalesBillingDetail = m_INIStore[c_URL_UCSSalesBillingDetail].GetStringSingleValue(c_Default_URL_UCSSalesBillingDetail);

			URL_DTSOperationWeb = m_INIStore[c_URL_DTSOperationWeb].GetStringSingleValue(c_Default_URL_DTSOperationWeb);
			// Standard download defaults to the /DTSBDownload folder, unlike the other Data
			// Transporter pages, which default to /DTSOperationWeb.
			URL_DTSStandardDownload = m_INIStore[c_URL_DTSStandardDownload].GetStringSingleValue(c_Default_URL_DTSStandardDownload);
			// URL_DTSDatasetList has the same default path as URL_DTSOperationWeb, so with
			// defaults both lead to the same page. They remain separate keywords.
			URL_DTSDatasetList = m_INIStore[c_URL_DTSDatasetList].GetStringSingleValue(c_Default_URL_DTSDatasetList);
			URL_DTSUploadList = m_INIStore[c_URL_DTSUploadList].GetStringSingleValue(c_Default_URL_DTSUploadList);
			URL_DTSDownloadList = m_INIStore[c_URL_DTSDownloadList].GetStringSingleValue(c_Default_URL_DTSDownloadList);
			URL_DTSAdministration = m_INIStore[c_URL_DTSAdministration].GetStringSingleValue(c_Default_URL_DTSAdministration);
			URL_DTSUpload = m_INIStore[c_URL_DTSUpload].GetStringSingleValue(c_Default_URL_DTSUpload);

			URL_NotificationOwnerSetting = m_INIStore[c_URL_NotificationOwnerSetting].GetStringSingleValue(c_Default_URL_NotificationOwnerSetting);

			URL_NotificationSetting = m_INIStore[c_URL_NotificationSetting].GetStringSingleValue(c_Default_URL_NotificationSetting);

			URL_NotificationUCSBillingManagement = m_INIStore[c_URL_NotificationUCSBillingManagement].GetStringSingleValue(c_Default_URL_NotificationUCSBillingManagement);

			URL_NotificationMessageList = m_INIStore[c_URL_NotificationMessageList].GetStringSingleValue(c_Default_URL_NotificationMessageList);

			URL_NotificationPhoneIncidentList = m_INIStore[c_URL_NotificationPhoneIncidentList].GetStringSingleValue(c_Default_URL_NotificationPhoneIncidentList);

			URL_BCDWebApplication = m_INIStore[c_URL_BCDWebApplication].GetStringSingleValue(c_Default_URL_BCDWebApplication);

			URL_LB4TaskDefineWeb = m_INIStore[c_URL_LB4TaskDefineWeb].GetStringSingleValue(c_Default_URL_LB4TaskDefineWeb);

			URL_LB4TaskInstanceWeb = m_INIStore[c_URL_LB4TaskInstanceWeb].GetStringSingleValue(c_Default_URL_LB4TaskInstanceWeb);

			URL_LB4ModuleDefineWeb = m_INIStore[c_URL_LB4ModuleDefineWeb].GetStringSingleValue(c_Default_URL_LB4ModuleDefineWeb);

			URL_LB4DailyPerformance = m_INIStore[c_URL_LB4DailyPerformance].GetStringSingleValue(c_Default_URL_LB4DailyPerformance);

			URL_BCLOwnerManagement = m_INIStore[c_URL_BCLOwnerManagement].GetStringSingleValue(c_Default_URL_BCLOwnerManagement);

			URL_BCLAppOwnerManagement = m_INIStore[c_URL_BCLAppOwnerManagement].GetStringSingleValue(c_Default_URL_BCLAppOwnerManagement);

			URL_BCLUserManagement = m_INIStore[c_URL_BCLUserManagement].GetStringSingleValue(c_Default_URL_BCLUserManagement);

			URL_BCLCenterUserManagement = m_INIStore[c_URL_BCLCenterUserManagement].GetStringSingleValue(c_Default_URL_BCLCenterUserManagement);

			URL_BCLDepartmentManagement = m_INIStore[c_URL_BCLDepartmentManagement].GetStringSingleValue(c_Default_URL_BCLDepartmentManagement);

			URL_BCLBillingManagement = m_INIStore[c_URL_BCLBillingManagement].GetStringSingleValue(c_Default_URL_BCLBillingManagement);

			URL_OwnerManagement = m_INIStore[c_URL_OwnerManagement].GetStringSingleValue(c_Default_URL_OwnerManagement);

			URL_UCSBillingManagement = m_INIStore[c_URL_UCSBillingManagement].GetStringSingleValue(c_Default_URL_UCSBillingManagement);

			URL_BRGStoreWeb = m_INIStore[c_URL_BRGStoreWeb].GetStringSingleValue(c_Default_URL_BRGStoreWeb);

			// Two user-detail URLs are kept, one per user management folder. LoginUserChange2
			// defaults to the center-user folder and this one to the operational user folder.
			URL_LoginUserChange = m_INIStore[c_URL_LoginUserChange].GetStringSingleValue(c_Default_URL_LoginUserChange);

			URL_LoginUserChange2 = m_INIStore[c_URL_LoginUserChange2].GetStringSingleValue(c_Default_URL_LoginUserChange2);

			URL_BRGSupportWeb = m_INIStore[c_URL_BRGSupportWeb].GetStringSingleValue(c_Default_URL_BRGSupportWeb);
		}

		#endregion

		#region ＡＰＩ

		/// <value>ＡＰＩ呼び出しの時の認証子－アカウントID(規定値)</value>
		public string CallAPI_AccessID { get; private set; }

		/// <value>ＡＰＩ呼び出しの時の認証子－パスワード(規定値)</value>
		public string CallAPI_Password { get; private set; }

		/// <value>ＡＰＩをUDPで呼び出すときのFQDN(規定値)</value>
		public string CallAPI_API_FQDN { get; private set; }

		/// <value>ＡＰＩをUDPで呼び出すときのポート番号(規定値)</value>
		public int CallAPI_API_Port { get; private set; }

		/// <value>ＲＡＤＩＵＳを介してＡＰＩを呼び出すときのFQDN(規定値)</value>
		public string CallAPI_RegAPI_FQDN { get; private set; }

		/// <value>ＲＡＤＩＵＳを介してＡＰＩを呼び出すときのポート番号(規定値)</value>
		public int CallAPI_RegAPI_Port { get; private set; }

		/// <summary>
		/// ＡＰＩのINIファイル読込
		/// </summary>
		private void doLoadCallAPI()
		{
			// ＡＰＩ呼び出しの時の認証子

			APICredential wCredential = new APICredential(m_INIStore[c_CallAPI_APICredential].GetStringSingleValue(string.Empty));

			// AccountID and AuthToken are taken from the APICredential object built from the
			// CallAPI_APICredential setting just above, and they change only on the next load.
			CallAPI_AccessID = wCredential.AccountID;

			CallAPI_Password = wCredential.AuthToken;


			CallAPI_API_FQDN = m_INIStore[c_CallAPI_API_FQDN].GetStringSingleValue("127.0.0.1");

			CallAPI_API_Port = m_INIStore[c_CallAPI_API_Port].GetIntSingleValue(80);


			// The RADIUS-path endpoint has its own host and port keywords, independent of the UDP
			// endpoint above, although their defaults are identical.
			CallAPI_RegAPI_FQDN = m_INIStore[c_CallAPI_RegAPI_FQDN].GetStringSingleValue("127.0.0.1");

			CallAPI_RegAPI_Port = m_INIStore[c_CallAPI_RegAPI_Port].GetIntSingleValue(80);
		}

		#endregion

		#region シングルサインオン

		/// <value>シングルサインオン トークンの有効時間(規定値120)</value>
		public int SingleLogin_ExpireSeconds { get; private set; }

		/// <value>_A001_Oのデフォルト：Webアプリケーション画面のURL(文字列)</value>
		public string SingleLogin_A001_O { get; private set; }

		/// <value>_B001_I_Sのデフォルト：エラーメッセージから最初のWebアプリケーションをフロントで起動したときの状態</value>
		public string SingleLogin_B001_I_S { get; private set; }

		/// <value>_B001_I_Mのデフォルト：エラーメッセージから最初のWebアプリケーションをフロントで起動したときの状態(バックアップサーバがある場合にWebアプリケーションは稼働系のサーバに対してアクセスしなければならないシステムのときはKey6にInstanceIDが設定されている)</value>
		public string SingleLogin_B001_I_M { get; private set; }

		/// <value>_B002_Nのデフォルト：エラーメッセージから最初のWebアプリケーションをフロントで起動したときの状態</value>
		public string SingleLogin_B002_N { get; private set; }

		/// <value>_C001_Oのデフォルト：エラーメッセージから2番目以降のWebアプリケーションをbackgroundで起動したときの状態</value>
		public string SingleLogin_C001_O { get; private set; }

		/// <value>_C001_I_Sのデフォルト：エラーメッセージから最初のWebアプリケーションをフロントで起動したときの状態</value>
		public string SingleLogin_C001_I_S { get; private set; }

		/// <value>_C001_I_Mのデフォルト：エラーメッセージから最初のWebアプリケーションをフロントで起動したときの状態</value>
		public string SingleLogin_C001_I_M { get; private set; }

		/// <value>_C002_Oのデフォルト：介入主体ごとのメッセージ詳細をbackgroundで起動したときの状態</value>
		public string SingleLogin_C002_O { get; private set; }

		/// <value>_C002_I_Sのデフォルト：介入主体ごとのメッセージ詳細をフロントで起動したときの状態(Multi=False)</value>
		public string SingleLogin_C002_I_S { get; private set; }

		/// <value>_C002_I_Mのデフォルト：介入主体ごとのメッセージ詳細をフロントで起動したときの状態(Multi=True)(バックアップサーバがある場合にWebアプリケーションは稼働系のサーバに対してアクセスしなければならないシステムのときはKey6にInstanceIDが設定されている)</value>
		public string SingleLogin_C002_I_M { get; private set; }

		/// <summary>
		/// シングルサインオンのINIファイル読込
		/// </summary>
		private void doLoadSingleLogin()
		{
			// Token lifetime is in seconds; the default of 120 is two minutes.
			SingleLogin_ExpireSeconds = m_INIStore[c_SingleLogin_ExpireSeconds].GetIntSingleValue(120);

			// A001_O defaults to the monitor top page with no query, the same path as
			// c_Default_URL_UCSWebPublish.
			SingleLogin_A001_O = m_INIStore[c_SingleLogin_A001_O].GetStringSingleValue(c_Default_SingleLogin_A001_O);

			SingleLogin_B001_I_S = m_INIStore[c_SingleLogin_B001_I_S].GetStringSingleValue(c_Default_SingleLogin_B001_I_S);

			// The I_M defaults differ from their I_S partners by adding Key6=%InstanceID%. For the
			// C001 and C002 forms they also switch Multi=False to Multi=True.
			SingleLogin_B001_I_M = m_INIStore[c_SingleLogin_B001_I_M].GetStringSingleValue(c_Default_SingleLogin_B001_I_M);

			// B002_N defaults to InstanceSelect.aspx with only the Key1 node token.
			SingleLogin_B002_N = m_INIStore[c_SingleLogin_B002_N].GetStringSingleValue(c_Default_SingleLogin_B002_N);

			// C001_O defaults to ErrorMessageListOwner.aspx, the same page as
			// c_Default_URL_NotificationMessageList.
			SingleLogin_C001_O = m_INIStore[c_SingleLogin_C001_O].GetStringSingleValue(c_Default_SingleLogin_C001_O);

			SingleLogin_C001_I_S = m_INIStore[c_SingleLogin_C001_I_S].GetStringSingleValue(c_Default_SingleLogin_C001_I_S);

			SingleLogin_C001_I_M = m_INIStore[c_SingleLogin_C001_I_M].GetStringSingleValue(c_Default_SingleLogin_C001_I_M);

			// The C002 defaults add Key2=%ConsoleID%. The O form carries only that key, without
			// Key1. All tokens remain literal text in the stored strings.
			SingleLogin_C002_O = m_INIStore[c_SingleLogin_C002_O].GetStringSingleValue(c_Default_SingleLogin_C002_O);

			SingleLogin_C002_I_S = m_INIStore[c_SingleLogin_C002_I_S].GetStringSingleValue(c_Default_SingleLogin_C002_I_S);

			SingleLogin_C002_I_M = m_INIStore[c_SingleLogin_C002_I_M].GetStringSingleValue(c_Default_SingleLogin_C002_I_M);
		}

		#endregion

		#region Webコモン

		/// <value>クエリー文字列の不正な文字(規定値&lt;&gt;&amp;'&quot;;。文字列。)</value>
		public string WebCommon_QueryString_ErrorChars
			{ get; private set; }

		/// <value>クエリー文字列の空を不正とするフラグ(規定値True。真偽値(文字列で入力))</value>
		public bool WebCommon_QueryString_SpaceError
			{ get; private set; }

		#endregion

		#region アプリケーション全体

		/// <value>Azureのデプロイメントに対する正規表現</value>
		public string AzureDeploymentIDRegularExpression
		{
			get;
			private set;
		}

		/// <value>Azureのサブスクリプションに対する正規表現</value>
		public string AzureSubscriptionIDRegularExpression
		{
			get;
			private set;
		}

		/// <value>CPU指定に対する正規表現</value>
		public string CPUNameRegularExpression
		{
			get;
			private set;
		}

		/// <value>Ping監視のレスポンス時間の最小値(ミリ秒)</value>
		public int MinimumPingResponseMilliSeconds
		{
			get;
			private set;
		}

		/// <value>Ping監視のレスポンス時間の最大値(ミリ秒)</value>
		public int MaximumPingResponseMilliSeconds
		{
			get;
			private set;
		}

		/// <value>HTTP監視のレスポンス時間の最小値(ミリ秒)</value>
		public int MinimumHttpResponseMilliSeconds
		{
			get;
			private set;
		}

		/// <value>HTTP監視のレスポンス時間の最大値(ミリ秒)</value>
		public int MaximumHttpResponseMilliSeconds
		{
			get;
			private set;
		}

		/// <value>TCPポート監視のレスポンス時間の最小値(ミリ秒)</value>
		public int MinimumTCPPortResponseMilliSeconds
		{
			get;
			private set;
		}

		/// <value>TCPポート監視のレスポンス時間の最大値(ミリ秒)</value>
		public int MaximumTCPPortResponseMilliSeconds
		{
			get;
			private set;
		}

		/// <value>独自監視の条件単位(および連動)のメンバーの上限値</value>
		public int LimitCustomConditionMember
		{
			get;
			private set;
		}

		/// <value>オンデマンド・メール通知のメールアドレス数の上限</value>
		public int MailOnDemand_Notification_Maximumum
		{
			get;
			private set;
		}

		/// <value>監視結果の表示(true=デフォルト：変更があったときだけ表示する, false=常に表示する)</value>
		public bool Use_UCSWebPublish_Statistics
		{
			get;
			private set;
		}

		/// <value>実行サーバからアクセスできるのがインターネット。宛先チェックをするデフォルトポート</value>
		public CheckServerPort EndpointAllowPorts_Http_Internet_AllowLocal
		{
			// Builds a CheckServerPort from the strings stored by doLoadWebApplication on first
			// read and caches it. The loader clears the cache, so a later load takes effect on the
			// next read.
			get
			{
				if (m_EndpointAllowPorts_Http_Internet_AllowLocal == null)
				{
					m_EndpointAllowPorts_Http_Internet_AllowLocal = new CheckServerPort(m_EndpointAllowPorts_Http_Internet_AllowLocal_Strings);
				}

				return m_EndpointAllowPorts_Http_Internet_AllowLocal;
			}
		}

		/// <value>実行サーバからアクセスできるのがインターネット。宛先チェックをするデフォルトポート(HTTP)</value>
		public CheckServerPort EndpointAllowPorts_Http_Internet_NotAllowLocal
		{
			// Built the same way. Its default strings are 80 and 443, one fewer entry than the
			// AllowLocal HTTP list, which also has the entry 1024,49151.
			get
			{
				if (m_EndpointAllowPorts_Http_Internet_NotAllowLocal == null)
				{
					m_EndpointAllowPorts_Http_Internet_NotAllowLocal = new CheckServerPort(m_EndpointAllowPorts_Http_Internet_NotAllowLocal_Strings);
				}

				return m_EndpointAllowPorts_Http_Internet_NotAllowLocal;
			}
		}

		/// <value>実行サーバからアクセスできるのがイントラ。宛先チェックをするデフォルトポート(HTTP)</value>
		public CheckServerPort EndpointAllowPorts_Http_Intranet
		{
			// Built the same way, from strings whose default matches the AllowLocal HTTP list: 80,
			// 443 and 1024,49151.
			get
			{
				if (m_EndpointAllowPorts_Http_Intranet == null)
				{
					m_EndpointAllowPorts_Http_Intranet = new CheckServerPort(m_EndpointAllowPorts_Http_Intranet_Strings);
				}

				return m_EndpointAllowPorts_Http_Intranet;
			}
		}


		/// <value>実行サーバからアクセスできるのがインターネット。宛先チェックをするデフォルトポート</value>
		public CheckServerPort EndpointAllowPorts_Tcp_Internet_AllowLocal
		{
			// TCP checker built the same way. Its default is the single entry 1,49151.
			get
			{
				if (m_EndpointAllowPorts_Tcp_Internet_AllowLocal == null)
				{
					m_EndpointAllowPorts_Tcp_Internet_AllowLocal = new CheckServerPort(m_EndpointAllowPorts_Tcp_Internet_AllowLocal_Strings);
				}

				return m_EndpointAllowPorts_Tcp_Internet_AllowLocal;
			}
		}

		/// <value>実行サーバからアクセスできるのがインターネット。宛先チェックをするデフォルトポート</value>
		public CheckServerPort EndpointAllowPorts_Tcp_Internet_NotAllowLocal
		{
			// Built the same way. Its default is the single entry 1,1023.
			get
			{
				if (m_EndpointAllowPorts_Tcp_Internet_NotAllowLocal == null)
				{
					m_EndpointAllowPorts_Tcp_Internet_NotAllowLocal = new CheckServerPort(m_EndpointAllowPorts_Tcp_Internet_NotAllowLocal_Strings);
				}

				return m_EndpointAllowPorts_Tcp_Internet_NotAllowLocal;
			}
		}

		/// <value>実行サーバからアクセスできるのがイントラ。宛先チェックをするデフォルトポート</value>
		public CheckServerPort EndpointAllowPorts_Tcp_Intranet
		{
			// Built the same way, with the same default as the AllowLocal TCP list: 1,49151.
			get
			{
				if (m_EndpointAllowPorts_Tcp_Intranet == null)
				{
					m_EndpointAllowPorts_Tcp_Intranet = new CheckServerPort(m_EndpointAllowPorts_Tcp_Intranet_Strings);
				}

				return m_EndpointAllowPorts_Tcp_Intranet;
			}
		}

		/// <value>正規表現のタイムアウト(ミリ秒)</value>
		public int RegularExpressionCheckTimeoutMilliSeconds
			{ get; private set; }


		/// <value>課金情報表示 - UCS利用状況照会画面画面の初期表示月数</value>
		public int Billing_ViewMonthCount_UCS
		{
			get;
			private set;
		}

		/// <value>課金情報表示 - 運用系システムの利用状況照会画面の初期表示月数</value>
		public int Billing_ViewMonthCount_BCL
		{
			get;
			private set;
		}


		/// <value>CounterType監視</value>
		public int[] Billing_Allows_CounterType_Monitor { get; private set; }

		/// <value>CounterType通知</value>
		public int[] Billing_Allows_CounterType_Notification { get; private set; }

		/// <value>監視監視 - リソースデータカウント</value>
		public string Billing_Display_Resource { get; private set; }

		/// <value>監視監視 - プロセス・サービス監視データカウント</value>
		public string Billing_Display_Process_Service { get; private set; }

		/// <value>監視監視 - ログ監視データカウント</value>
		public string Billing_Display_Log { get; private set; }

		/// <value>監視監視 - 独自監視（統計対象外）データカウント</value>
		public string Billing_Display_Custom0 { get; private set; }

		/// <value>監視監視 - 独自監視データカウント</value>
		public string Billing_Display_Custom1 { get; private set; }

		/// <value>監視監視 - 応答監視データカウント</value>
		public string Billing_Display_EndpointWatch { get; private set; }

		/// <value>監視監視 - API監視データカウント</value>
		public string Billing_Display_APIWatch { get; private set; }

		/// <value>監視監視 - コマンド送信データカウント</value>
		public string Billing_Display_SendCommand { get; private set; }

		/// <value>通知 - 通知データカウント</value>
		public string Billing_Display_Notification { get; private set; }

		/// <value>通知 - メール送信数</value>
		public string Billing_Display_SendMail { get; private set; }

		/// <value>通知 - 自動発信場所1</value>
		public string Billing_Display_CallPhone_Japan { get; private set; }

		/// <value>通知 - 自動発信場所2</value>
		public string Billing_Display_CallPhone_Other { get; private set; }

		/// <value>通知 - 番号チェック要求</value>
		public string Billing_Display_CallPhone_Request_NumberCheck { get; private set; }

		/// <value>通知 - 自動要求</value>
		public string Billing_Display_CallPhone_Request_Automatic { get; private set; }

		/// <value>通知 - 手動要求</value>
		public string Billing_Display_CallPhone_Request_Manual { get; private set; }

		/// <value>通知 - WebHook発行数</value>
		public string Billing_Display_WebHook { get; private set; }

		/// <value>通知 - API発行数</value>
		public string Billing_Display_AccessAPI { get; private set; }

		/// <value>キーワード：通知メッセージの状態を更新する上限件数(規定値10000。数値。)</value>
		public int MessageList_UpdateConfirmCountLimit { get; private set; }

		/// <value>キーワード：通知メッセージ画面の一覧表示件数上限(規定値20。数値。)</value>
		public int MessageList_PageLimit { get; private set; }

		/// <value>キーワード：通知メッセージにて旧バージョンと切り分ける処理(規定値true。真偽値。)</value>
		public bool UseSystemMessageVersion { get; private set; }

		/// <value>権限 - ノード管理（運用ユーザのみ）</value>
		public int[] User_Allowes_Role { get; private set; }

		/// <value>キーワード：Amazon S3の表現(規定値"Amazon S3"。文字列。)</value>
		public string DTS_StorageType_AmazonS3 { get; private set; }

		/// <value>キーワード：拡張タイプ - None(規定値"None")</value>
		public string DTS_ExtensionType_None { get; private set; }

		/// <value>キーワード：拡張タイプ - Minimum(規定値"Minimum")</value>
		public string DTS_ExtensionType_Minimum { get; private set; }

		/// <value>キーワード：拡張タイプ - Small(規定値"Small")</value>
		public string DTS_ExtensionType_Small { get; private set; }

		/// <value>キーワード：拡張タイプ - Medium(規定値"Medium")</value>
		public string DTS_ExtensionType_Medium { get; private set; }

		/// <value>キーワード：拡張タイプ - Large(規定値"Large")</value>
		public string DTS_ExtensionType_Large { get; private set; }

		/// <value>キーワード：拡張タイプ - Custom(規定値"Custom")</value>
		public string DTS_ExtensionType_Custom { get; private set; }

		/// <value>キーワード：メッセージ画面にメッセージ生成日時を表示する(規定値False。)</value>
		public bool Use_ErrorMessage_MessageCreateTime { get; private set; }


		/// <value>Data-Transporter アプリ連携 - データセット設定の初期値の文字列</value>
		public string DTSDatasetSetting_Defalut_Values { get; private set; }

		/// <value>Data-Transporter アプリ連携 - リンク利用者の情報の初期値の文字列</value>
		public string DTSLinkUser_Defalut_Values { get; private set; }


		/// <value>通知-制御系システムの設定のデフォルト値の文字列</value>
		public string UCSPhoneNotificationSetting_Default_Values { get; private set; }


		/// <value>通知-制御系システムの設定のデフォルト値の文字列</value>
		public string UCSMessageCustomizeSetting_Default_Values { get; private set; }


		/// <value>通知-制御系システムの設定のデフォルト値の文字列</value>
		public string UCSHookTokenSetting_Default_Values { get; private set; }


		/// <value>メッセージバージョンの表示「最新バージョン」</value>
		public string SystemMessageVersion_Display_v011200 { get; private set; }

		/// <value>メッセージバージョンの表示「下位互換（Ver.1.11互換）」</value>
		public string SystemMessageVersion_Display_v011200_Less { get; private set; }

		/// <summary>
		/// Webコモンのマスターファイルの読込
		/// </summary>
		private void doLoadWebApplication()
		{
			// The default set of forbidden characters has six characters: less-than, greater-than,
			// ampersand, single quote, double quote and semicolon. The double quote is escaped
			// inside the C# literal.
			WebCommon_QueryString_ErrorChars = m_INIStore[c_WebCommon_QueryString_ErrorChars].GetStringSingleValue("<>&'\";");

			// Defaults to true, so an empty query string value is treated as invalid unless the
			// store says otherwise.
			WebCommon_QueryString_SpaceError = m_INIStore[c_WebCommon_QueryString_SpaceError].GetBoolSingleValue(true);

			// The default pattern accepts exactly 32 hexadecimal digits of either case. Because of
			// the ^ and $ anchors, 31 or 33 digits, or any surrounding text, fail to match.
			AzureDeploymentIDRegularExpression = m_INIStore[c_AzureDeploymentIDRegularExpression].GetStringSingleValue("^[A-Fa-f0-9]{32}$");

			// The default pattern is the 8-4-4-4-12 hexadecimal grouping joined by hyphens, the
			// usual GUID text form. Braces or missing hyphens do not match.
			AzureSubscriptionIDRegularExpression = m_INIStore[c_AzureSubscriptionIDRegularExpression].GetStringSingleValue("^[A-Fa-f0-9]{8}-[A-Fa-f0-9]{4}-[A-Fa-f0-9]{4}-[A-Fa-f0-9]{4}-[A-Fa-f0-9]{12}$");

			// The default pattern accepts a non-negative integer without leading zeros, or the
			// word Average: 0, 7, 12 and Average match, while 07 does not, because a number with
			// more than one digit must start with 1 to 9.
			CPUNameRegularExpression = m_INIStore[c_CPUNameRegularExpression].GetStringSingleValue("^([0-9]|[1-9][0-9]+|Average)$");

			// Response-time bounds are in milliseconds. The defaults are 1 to 999 for ping and 1
			// to 29999 for HTTP and TCP port checks. Each bound is a separate keyword, and nothing
			// here checks that the minimum stays below the maximum.
			MinimumPingResponseMilliSeconds = m_INIStore[c_MinimumPingResponseMilliSeconds].GetIntSingleValue(1);

			MaximumPingResponseMilliSeconds = m_INIStore[c_MaximumPingResponseMilliSeconds].GetIntSingleValue(999);

			MinimumHttpResponseMilliSeconds = m_INIStore[c_MinimumHttpResponseMilliSeconds].GetIntSingleValue(1);

			MaximumHttpResponseMilliSeconds = m_INIStore[c_MaximumHttpResponseMilliSeconds].GetIntSingleValue(29999);

			MinimumTCPPortResponseMilliSeconds = m_INIStore[c_MinimumTCPPortResponseMilliSeconds].GetIntSingleValue(1);

			MaximumTCPPortResponseMilliSeconds = m_INIStore[c_MaximumTCPPortResponseMilliSeconds].GetIntSingleValue(29999);

			// The custom condition member limit and the on-demand mail address limit both default
			// to 30 and are independent keywords.
			LimitCustomConditionMember = m_INIStore[c_LimitCustomConditionMember].GetIntSingleValue(30);

			MailOnDemand_Notification_Maximumum = m_INIStore[c_MailOnDemand_Notification_Maximumum].GetIntSingleValue(30);

			// Defaults to true; the property description gives true as showing results only when
			// they change.
			Use_UCSWebPublish_Statistics = m_INIStore[c_Use_UCSWebPublish_Statistics].GetBoolSingleValue(true);


			// Port lists are kept as string arrays; GetStrings takes a whole array as its default.
			// The default for the HTTP internet-with-local list has three entries: 80, 443 and the
			// single string 1024,49151.
			m_EndpointAllowPorts_Http_Internet_AllowLocal_Strings = m_INIStore[c_EndpointAllowPorts_Http_Internet_AllowLocal].GetStrings(new string[] { "80", "443", "1024,49151" });

			m_EndpointAllowPorts_Http_Internet_NotAllowLocal_Strings = m_INIStore[c_EndpointAllowPorts_Http_Internet_NotAllowLocal].GetStrings(new string[] { "80", "443" });

			m_EndpointAllowPorts_Http_Intranet_Strings = m_INIStore[c_EndpointAllowPorts_Http_Intranet].GetStrings(new string[] { "80", "443", "1024,49151" });


			// The TCP defaults are single-entry arrays: 1,49151 for the AllowLocal and intranet
			// lists and 1,1023 for the NotAllowLocal list.
			m_EndpointAllowPorts_Tcp_Internet_AllowLocal_Strings = m_INIStore[c_EndpointAllowPorts_Tcp_Internet_AllowLocal].GetStrings(new string[] { "1,49151" });

			m_EndpointAllowPorts_Tcp_Internet_NotAllowLocal_Strings = m_INIStore[c_EndpointAllowPorts_Tcp_Internet_NotAllowLocal].GetStrings(new string[] { "1,1023" });

			m_EndpointAllowPorts_Tcp_Intranet_Strings = m_INIStore[c_EndpointAllowPorts_Tcp_Intranet].GetStrings(new string[] { "1,49151" });

			// Clears all six cached checkers after the new strings are in place, so each getter
			// rebuilds from this load's strings on its next read. Without this, a Refresh or
			// Reload would keep serving checkers built from the old settings.
			m_EndpointAllowPorts_Http_Internet_AllowLocal = null;
			m_EndpointAllowPorts_Http_Internet_NotAllowLocal = null;
			m_EndpointAllowPorts_Http_Intranet = null;
			m_EndpointAllowPorts_Tcp_Internet_AllowLocal = null;
			m_EndpointAllowPorts_Tcp_Internet_NotAllowLocal = null;
			m_EndpointAllowPorts_Tcp_Intranet = null;


			// Default of 5000 milliseconds, that is five seconds.
			RegularExpressionCheckTimeoutMilliSeconds = m_INIStore[c_RegularExpressionCheckTimeoutMilliSeconds].GetIntSingleValue(5000);


			// Both billing view month counts default to 12 and are read independently.
			Billing_ViewMonthCount_UCS = m_INIStore[c_Billing_ViewMonthCount_UCS].GetIntSingleValue(12);

			Billing_ViewMonthCount_BCL = m_INIStore[c_Billing_ViewMonthCount_BCL].GetIntSingleValue(12);


			// doGetInts splits one comma-separated string into an int array in the written order.
			// The default gives nine numbers, from 100 to 3000, and they are not sorted.
			Billing_Allows_CounterType_Monitor = doGetInts(c_Billing_Allows_CounterType_Monitor, "100,200,300,600,610,400,500,510,3000");

			// The notification default gives eight numbers in the order written. A non-numeric
			// item in the stored value makes int.Parse throw, which ends doLoad at this point, so
			// the loaders after it do not run.
			Billing_Allows_CounterType_Notification = doGetInts(c_Billing_Allows_CounterType_Notification, "1000,2000,2140,2120,2130,2100,2110,2010");

			// The billing captions default to English text while most menu defaults are Japanese;
			// each caption is an independent string keyword.
			Billing_Display_Resource = m_INIStore[c_Billing_Display_Resource].GetStringSingleValue("Resource Watch Data Count");

			Billing_Display_Process_Service = m_INIStore[c_Billing_Display_Process_Service].GetStringSingleValue("Process Service Watch Data Count");

			Billing_Display_Log = m_INIStore[c_Billing_Display_Log].GetStringSingleValue("Log Watch Data Count");

			Billing_Display_Custom0 = m_INIStore[c_Billing_Display_Custom0].GetStringSingleValue("Custom Watch(No Stats) Data Count");

			Billing_Display_Custom1 = m_INIStore[c_Billing_Display_Custom1].GetStringSingleValue("Custom Watch Data Count");

			Billing_Display_EndpointWatch = m_INIStore[c_Billing_Display_EndpointWatch].GetStringSingleValue("Response Watch Data Count");

			Billing_Display_APIWatch = m_INIStore[c_Billing_Display_APIWatch].GetStringSingleValue("API Watch Data Count");

			Billing_Display_SendCommand = m_INIStore[c_Billing_Display_SendCommand].GetStringSingleValue("Send Command Data Count");

			Billing_Display_Notification = m_INIStore[c_Billing_Display_Notification].GetStringSingleValue("Create Message Count");

			Billing_Display_SendMail = m_INIStore[c_Billing_Display_SendMail].GetStringSingleValue("Send Mail Count");

			Billing_Display_CallPhone_Japan = m_INIStore[c_Billing_Display_CallPhone_Japan].GetStringSingleValue("Phone Connection (Automatic Location 1)");

			Billing_Display_CallPhone_Other = m_INIStore[c_Billing_Display_CallPhone_Other].GetStringSingleValue("Phone Connection (Automatic Location 2)");

			Billing_Display_CallPhone_Request_NumberCheck = m_INIStore[c_Billing_Display_CallPhone_Request_NumberCheck].GetStringSingleValue("Phone Request（Check Number Automatic)");

			Billing_Display_CallPhone_Request_Automatic = m_INIStore[c_Billing_Display_CallPhone_Request_Automatic].GetStringSingleValue("Phone Request (Notification Automatic)");

			Billing_Display_CallPhone_Request_Manual = m_INIStore[c_Billing_Display_CallPhone_Request_Manual].GetStringSingleValue("Phone Request (Notification Manual)");

			Billing_Display_WebHook = m_INIStore[c_Billing_Display_WebHook].GetStringSingleValue("Web Hook Count");

			Billing_Display_AccessAPI = m_INIStore[c_Billing_Display_AccessAPI].GetStringSingleValue("API Access Count");

			// The update limit defaults to 10000 messages and the page size to 20 rows.
			MessageList_UpdateConfirmCountLimit = m_INIStore[c_MessageList_UpdateConfirmCountLimit].GetIntSingleValue(10000);

			MessageList_PageLimit = m_INIStore[c_MessageList_PageLimit].GetIntSingleValue(20);

			// Defaults to true, so the version-splitting behaviour stays on unless the store turns
			// it off.
			UseSystemMessageVersion = m_INIStore[c_UseSystemMessageVersion].GetBoolSingleValue(true);

			// A two-element default, 1100 and 1200, parsed the same way as the counter-type lists.
			User_Allowes_Role = doGetInts(c_User_Allowes_Role, "1100,1200");

			// The storage type and extension type texts default to plain English words and are
			// stored as read.
			DTS_StorageType_AmazonS3 = m_INIStore[c_DTS_StorageType_AmazonS3].GetStringSingleValue("Amazon S3");

			DTS_ExtensionType_None = m_INIStore[c_DTS_ExtensionType_None].GetStringSingleValue("None");

			DTS_ExtensionType_Minimum = m_INIStore[c_DTS_ExtensionType_Minimum].GetStringSingleValue("Minimum");

			DTS_ExtensionType_Small = m_INIStore[c_DTS_ExtensionType_Small].GetStringSingleValue("Small");

			DTS_ExtensionType_Medium = m_INIStore[c_DTS_ExtensionType_Medium].GetStringSingleValue("Medium");

			DTS_ExtensionType_Large = m_INIStore[c_DTS_ExtensionType_Large].GetStringSingleValue("Large");

			DTS_ExtensionType_Custom = m_INIStore[c_DTS_ExtensionType_Custom].GetStringSingleValue("Custom");

			// Defaults to false, so message creation times stay hidden unless the store turns them
			// on.
			Use_ErrorMessage_MessageCreateTime = m_INIStore[c_Use_ErrorMessage_MessageCreateTime].GetBoolSingleValue(false);


			// These default-value strings are kept whole; this class never splits them. The
			// DTSDatasetSetting default has 15 comma-separated fields, several of them empty.
			DTSDatasetSetting_Defalut_Values = m_INIStore[c_DTSDatasetSetting_Defalut_Values].GetStringSingleValue(",,true,,,true,15,30,15,30,true,true,,,false");

			// The default has three fields, the first empty.
			DTSLinkUser_Defalut_Values = m_INIStore[c_DTSLinkUser_Defalut_Values].GetStringSingleValue(",true,true");


			// The default has eight comma-separated fields, the first two empty.
			UCSPhoneNotificationSetting_Default_Values = m_INIStore[c_UCSPhoneNotificationSetting_Default_Values].GetStringSingleValue(",,true,Automatic,30,SameID,5,3");


			// The default has four fields, with only the second filled.
			UCSMessageCustomizeSetting_Default_Values = m_INIStore[c_UCSMessageCustomizeSetting_Default_Values].GetStringSingleValue(",true,,");


			// The default has ten fields: the fourth is 300 and the last four are false.
			UCSHookTokenSetting_Default_Values = m_INIStore[c_UCSHookTokenSetting_Default_Values].GetStringSingleValue(",,,300,,,false,false,false,false");

			// Both version labels default to Japanese text and are read independently.
			SystemMessageVersion_Display_v011200 = m_INIStore[c_SystemMessageVersion_Display_v011200].GetStringSingleValue("最新バージョン");

			SystemMessageVersion_Display_v011200_Less = m_INIStore[c_SystemMessageVersion_Display_v011200_Less].GetStringSingleValue("下位互換（Ver.1.11互換）");
		}

		#endregion

		#region 通知メッセージ設定

		/// <value>キーワード：WebFormにてモーダルメッセージに「旧デザイン」にする切り換えフラグ(規定値False。真偽値。)</value>
		public bool Modal_LegacyMessage { get; private set; }

		/// <value>キーワード：モーダルメッセージに「デフォルトCSS」</value>
		public string Modal_Default_CSS { get; private set; }

		/// <value>キーワード：モーダルメッセージに「センタCSS」</value>
		public string Modal_Center_CSS { get; private set; }

		/// <summary>
		/// 通知メッセージ設定のマスターファイルの読込
		/// </summary>
		private void doLoadModalMessage()
		{
			// Defaults to false, so the legacy modal design stays off unless the store enables it.
			Modal_LegacyMessage = m_INIStore[c_Modal_LegacyMessage].GetBoolSingleValue(false);

			// Both modal stylesheet defaults are site-relative paths under /DIRWebApplication.
			Modal_Default_CSS = m_INIStore[c_Modal_Default_CSS].GetStringSingleValue("/DIRWebApplication/abm_modal_default.css");

			Modal_Center_CSS = m_INIStore[c_Modal_Center_CSS].GetStringSingleValue("/DIRWebApplication/abm_modal_center.css");
		}

		#endregion

		#region セキュリティ設定

		/// <value>ＨＳＴＳのResponseヘッダの送信</value>
		public string Security_HSTS
		{
			get;
			private set;
		}

		/// <value>CookieにSecureオプションを付与する</value>
		public bool Security_Cookie
		{
			get;
			private set;
		}

		/// <summary>
		/// セキュリティ設定のマスターファイルの読込
		/// </summary>
		private void doLoadSecurity()
		{
			// Stored as one whole header value string with no syntax check. In the default,
			// max-age is counted in seconds under HSTS, and 31536000 seconds is 365 days.
			Security_HSTS = m_INIStore[c_Security_HSTS].GetStringSingleValue("max-age=31536000; includeSubDomains");

			// Defaults to true, so the Secure cookie option stays on unless the store turns it
			// off.
			Security_Cookie = m_INIStore[c_Security_Cookie].GetBoolSingleValue(true);
		}

		#endregion


		/// <summary>
		/// 文字列配列形式で取得する
		/// </summary>
		private string[] doGetStrings(string inKeyword, string inDefault)
		{
			// Reads the keyword as one string and splits it with the CSV class in Plain style;
			// each item is then trimmed.
			CSV wStrs = new CSV(m_INIStore[inKeyword].GetStringSingleValue(inDefault), CSV.StringStyle.Plain);

			// The result array has one slot per CSV item, so its length always equals the item
			// count.
			string[] wValues = new string[wStrs.Items.Length];
			for (int wi = 0; wi < wStrs.Items.Length; wi++)
			{
				// Trimming removes spaces around each item, so a stored value of a , b gives the
				// two strings a and b.
				wValues[wi] = wStrs[wi].Trim();
			}

			return wValues;
		}

		/// <summary>
		/// bool配列形式で取得する
		/// </summary>
		private bool[] doGetBools(string inKeyword, string inDefault)
		{
			// Same splitting as doGetStrings, followed by a boolean parse of each item.
			CSV wStrs = new CSV(m_INIStore[inKeyword].GetStringSingleValue(inDefault), CSV.StringStyle.Plain);

			bool[] wValues = new bool[wStrs.Items.Length];
			for (int wi = 0; wi < wStrs.Items.Length; wi++)
			{
				// bool.Parse accepts True or False in any letter case. Any other item throws
				// FormatException and stops the caller's load.
				wValues[wi] = bool.Parse(wStrs[wi].Trim());
			}

			return wValues;
		}

		/// <summary>
		/// int配列形式で取得する
		/// </summary>
		private int[] doGetInts(string inKeyword, string inDefault)
		{
			// Same splitting as doGetStrings, followed by an integer parse of each item.
			CSV wStrs = new CSV(m_INIStore[inKeyword].GetStringSingleValue(inDefault), CSV.StringStyle.Plain);

			int[] wValues = new int[wStrs.Items.Length];
			for (int wi = 0; wi < wStrs.Items.Length; wi++)
			{
				// int.Parse throws FormatException for an item that is not a number and
				// OverflowException for one outside the Int32 range. Example: the string 1100,
				// 1200 gives the array 1100, 1200.
				wValues[wi] = int.Parse(wStrs[wi].Trim());
			}

			// The returned array keeps the item order of the stored string, with no sorting or
			// removal of duplicates.
			return wValues;
		}
	}
}
