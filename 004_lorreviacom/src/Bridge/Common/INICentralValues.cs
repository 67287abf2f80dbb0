/*
 * Loads one process-wide set of configuration values from an INI store and exposes them as
 * read-only properties grouped by feature: application switches, owner billing, 403 handling, API
 * limits, DTS storage, calendar range, LB4 task processing, credential limits and support
 * requests. INIInstance builds the shared instance once under a process-wide mutex. Each load runs
 * the doLoad section methods in a fixed order, reading keys from m_INIStore with a default
 * argument and deriving byte sizes, endpoints and credential parts from them. Reload replaces the
 * store and reads everything again, while Refresh reads again only when the store's own Refresh
 * returns true. GetINIStrings and SaveINIStrings use a separate short-lived instance to read or
 * write the raw INI lines without touching the shared one.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;


using lorrevia.com.UCS.Common;
using Common = lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// システムで利用する中央値管理クラス
    /// </summary>
    public class INICentralValues
    {
        /// <summary>
        /// INICentralValuesクラスのインスタンス
        /// </summary>
        private static INICentralValues s_INICentralValues = null;

        /// <summary>
        /// アプリケーションを特定する名称。
        /// </summary>
        private const string c_AppName = "BRGStoreCom";
        /// <summary>
        /// ストアを特定する名称。
        /// </summary>
        private const string c_StoreName = "CENTRALVALUES";

        /// <summary>
        /// INIStoreプロパティを保持
        /// </summary>
        private INIStore m_INIStore;

        #region "項目名指定"
        // BRGStoreComアプリケーション
        // CENTRALVALUESストア

        // ***** 部門とビリング文書処理を利用する場合はTrueで指定 ******************** 
        private const string c_Use_App_DepartmentControl = "Use_App_DepartmentControl";
        /// <summary>
        /// The string value of each constant is the key looked up in m_INIStore; the identifier is
        /// only an alias. Renaming an identifier changes nothing at run time, but changing a string
        /// points the property at a different INI entry, and existing INI files would no longer
        /// match.
        /// </summary>
        private const string c_Use_App_BillingPreConfirmed = "Use_App_BillingPreConfirmed";
        private const string c_Use_App_BillingConfirmed = "Use_App_BillingConfirmed";
        // ***** オーナ ********************** 
        private const string c_Owner_AllowAutoCD = "Owner_AllowAutoCD";
        /// <summary>
        /// The trailing note ties this key to Owner_AllowAutoCD, but doLoadOwner reads it
        /// unconditionally, so Owner_AutoCDMinimumNumber is set (10000 by default argument) even
        /// when automatic codes are off.
        /// </summary>
        private const string c_Owner_AutoCDMinimumNumber = "Owner_AutoCDMinimumNumber";       // Owner_AllowAutoCDがTrueの場合に必要
        private const string c_Owner_AllowAppOwner = "Owner_AllowAppOwner";                 // portal(UCS)をオーナで利用可否
        private const string c_Owner_AllowBillingOnline = "Owner_AllowBillingOnline";
        private const string c_Owner_AllowBillingInternal = "Owner_AllowBillingInternal";
        private const string c_Owner_AllowCostPerson = "Owner_AllowCostPerson";
        /// <summary>
        /// Read in doLoadOwner regardless of Owner_AllowCostPerson, so the pattern property always
        /// holds either the configured text or the built-in default argument.
        /// </summary>
        private const string c_Owner_CostPerson_MailAddrPattern = "Owner_CostPerson_MailAddrPattern";   // Owner_AllowCostPersonがTrueの場合に必要
        private const string c_Owner_AllowCostMove = "Owner_AllowCostMove";
        /// <summary>
        /// The identifier has no underscore after Owner, but the key string is
        /// Owner_CostMove_LastMonthPoint; an INI entry must use the string form to be found.
        /// </summary>
        private const string c_OwnerCostMove_LastMonthPoint = "Owner_CostMove_LastMonthPoint";             // Owner_AllowCostMoveがTrueの場合に必要
        /// <summary>
        /// This key holds a list of parameters rather than one value; doLoadOwner walks its Params
        /// array and builds one INIBillingAttribute per entry, overriding the built-in attribute of
        /// the same type.
        /// </summary>
        private const string c_Owner_BillingAttributes = "Owner_BillingAttributes";                      // ビリング属性の定義。指定がない属性は既定値を利用する
        // ***** システム403エラー処理 ********************** 
        private const string c_Set403_FileName_Maintenance = "Set403_FileName_Maintenance";
        private const string c_Set403_FileName_403Error = "Set403_FileName_403Error";
        /// <summary>
        /// Allowed and denied IP keys are parameter lists; each entry becomes one
        /// INICentralValues_IIS_IPSecurity built from that entry's text.
        /// </summary>
        private const string c_Set403_Allowed_IPSecurities = "Set403_Allowed_IPSecurities";
        private const string c_Set403_Denied_IPSecurities = "Set403_Denied_IPSecurities";
        /// <summary>
        /// Lists application names that doCompareIISApplicationPath matches against the end of an
        /// IIS application path; an empty list makes doLoadSet403 substitute fourteen built-in
        /// names.
        /// </summary>
        private const string c_Set403_ExcludedApplications = "Set403_ExcludedApplications";
        // ***** API ********************** 
        private const string c_API_ContentMaximumMB = "API_ContentMaximumMB";
        /// <summary>
        /// Both limits are counts of seconds. The low limit's default argument is negative (-1800)
        /// and the high one positive (1800), so together they describe a window reaching 30 minutes
        /// on either side of the reference time.
        /// </summary>
        private const string c_API_Auth_LowLimit_Secounds = "API_Auth_LowLimit_Secounds";
        private const string c_API_Auth_HighLimit_Secounds = "API_Auth_HighLimit_Secounds";
        // ***** HookAPI ********************** 
        private const string c_HookAPI_ContentMaximumMB = "HookAPI_ContentMaximumMB";
        // ***** DTS ********************** 
        private const string c_DTS_Enable = "DTS_Enable";
        /// <summary>
        /// Keys marked as needed when DTS_Enable is true are not read at all when it is false,
        /// because doLoadDTS returns right after reading DTS_Enable.
        /// </summary>
        private const string c_DTS_MaximumBrowserDownloadSizeMB = "DTS_MaximumBrowserDownloadSizeMB"; // DTS_EnableがTrueの場合に必要
        private const string c_DTS_UploadError_PendingHours = "DTS_UploadError_PendingHours";        // DTS_EnableがTrueの場合に必要
        private const string c_DTS_UploadError_RestartLimitHours = "DTS_UploadError_RestartLimitHours"; // DTS_EnableがTrueの場合に必要
        private const string c_DTS_DownloadError_RestartLimitHours = "DTS_DownloadError_RestartLimitHours"; // DTS_EnableがTrueの場合に必要
        /// <summary>
        /// The stored number is cast to DTSStandardStorageTypeCode, whose only named member is
        /// AmazonS3 with the value 100.
        /// </summary>
        private const string c_DTS_Standard_StorageType = "DTS_Standard_StorageType";                // 100:AmazonS3
        private const string c_DTS_Standard_S3ServerSideEncoding = "DTS_Standard_S3ServerSideEncoding";           // サーバ側暗号化を利用する場合はTrue
        /// <summary>
        /// One credential string carries both parts; Common.APICredential turns it into AccountID
        /// and AuthToken, and the trailing note gives the expected colon-separated form.
        /// </summary>
        private const string c_DTS_Standard_S3APICredential = "DTS_Standard_S3APICredential";                 // [Access-IDまたはIAMユーザ名]:[Sig2(シグネチャあるいはSecretKey)あるいはIAM_Access-Key]
        private const string c_DTS_Standard_S3SystemName = "DTS_Standard_S3SystemName";                     // Tokyo または China_Beijing または US1_Ohio または EU1_Frankfurt または APNE1_Tokyo
        private const string c_DTS_Standard_S3BucketName = "DTS_Standard_S3BucketName";                     // データ格納バケット名
        // ***** DTS Backup ********************** 
        private const string c_DTS_Backup_S3APICredential = "DTS_Backup_S3APICredential";           // [Access-IDまたはIAMユーザ名]:[Sig2(シグネチャあるいはSecretKey)あるいはIAM_Acceess-Key]
        private const string c_DTS_Backup_S3SystemName = "DTS_Backup_S3SystemName";               // Tokyo または China_Beijing または US1_Ohio または EU1_Frankfurt または APNE1_Tokyo
        private const string c_DTS_Backup_S3BucketName = "DTS_Backup_S3BucketName";               // データ格納バケット名
        /// <summary>
        /// Read as an int with 5 as default argument; the trailing note marks 0 as meaning no
        /// retry.
        /// </summary>
        private const string c_DTS_Backup_S3RetryCount = "DTS_Backup_S3RetryCount";               // 0:リトライしない
        private const string c_DTS_Backup_S3RetryIntervalMilliseconds = "DTS_Backup_S3RetryIntervalMilliseconds";   // 0以上
        // ***** DTS その他 ********************** 
        private const string c_DTS_Upload_HoldingDays = "DTS_Upload_HoldingDays";                        // オーナごとに持つと管理が面倒なためここに記載。400以外で利用する場合は個別の設定ファイルを作るべき
        private const string c_DTS_TimeoutURL = "DTS_TimeoutURL";
        // ***** DTS 使用状況関連 ********************** 
        private const string c_DTS_Extension_Prices = "DTS_Extension_Prices";   // id,takeCount,storageUnitGB,extensionSizeMB,extensionCount,extensionUnitPrice,retryCount,retryUnitPrice : id必須。これは管理用
        // ***** カレンダ ********************** 
        private const string c_Calendar_YearRange_Low = "Calendar_YearRange_Low";
        private const string c_Calendar_YearRange_High = "Calendar_YearRange_High";
        // ***** LB4 ********************** 
        private const string c_LB4_Enable = "LB4_Enable";
        /// <summary>
        /// Every LB4 key, including ones without this note such as LB4_DefineURL or the remark
        /// texts, is skipped when LB4_Enable is false, because doLoadLB4 returns before reading any
        /// of them.
        /// </summary>
        private const string c_LB4_ContentMaximumMB = "LB4_ContentMaximumMB";             // LB4_Enableがenableの場合に必要
        private const string c_LB4_StepCountInTask = "LB4_StepCountInTask";              // LB4_Enableがenableの場合に必要
        private const string c_LB4_ScheduleCountInTask = "LB4_ScheduleCountInTask";          // LB4_Enableがenableの場合に必要
        private const string c_LB4_TaskInstanceKeepDays = "LB4_TaskInstanceKeepDays";        // LB4_Enableがenableの場合に必要
        private const string c_LB4_Message_DBMaximumLength = "LB4_Message_DBMaximumLength";     // LB4_Enableがenableの場合に必要
        private const string c_LB4_Message_PieceSizeKB = "LB4_Message_PieceSizeKB";           // LB4_Enableがenableの場合に必要
        private const string c_LB4_Module_S3APICredential = "LB4_Module_S3APICredential";       // LB4_Enableがenableの場合に必要。[Access-IDまたはIAMユーザ名]:[Sig2(シグネチャあるいはSecretKey)あるいはIAM_Access-Key]
        /// <summary>
        /// Each LB4 system name must be resolvable by AWSEndpoint.GetAWSEndpoint; if it is not,
        /// doLoadLB4 throws a UserException naming this key and the whole load stops there.
        /// </summary>
        private const string c_LB4_Module_S3SystemName = "LB4_Module_S3SystemName";           // LB4_Enableがenableの場合に必要。Tokyo または China_Beijing または US1_Ohio または EU1_Frankfurt または APNE1_Tokyo
        private const string c_LB4_Module_S3BucketName = "LB4_Module_S3BucketName";           // LB4_Enableがenableの場合に必要
        private const string c_LB4_Data_S3APICredential = "LB4_Data_S3APICredential";         // LB4_Enableがenableの場合に必要。[Access-IDまたはIAMユーザ名]:[Sig2(シグネチャあるいはSecretKey)あるいはIAM_Acceess-Key]
        private const string c_LB4_Data_S3SystemName = "LB4_Data_S3SystemName";             // LB4_Enableがenableの場合に必要。Tokyo または China_Beijing または US1_Ohio または EU1_Frankfurt または APNE1_Tokyo
        private const string c_LB4_Data_S3BucketName = "LB4_Data_S3BucketName";             // LB4_Enableがenableの場合に必要
        private const string c_LB4_Message_S3APICredential = "LB4_Message_S3APICredential";    // LB4_Enableがenableの場合に必要。[Access-IDまたはIAMユーザ名]:[Sig2(シグネチャあるいはSecretKey)あるいはIAM_Acceess-Key]
        private const string c_LB4_Message_S3SystemName = "LB4_Message_S3SystemName";        // LB4_Enableがenableの場合に必要。Tokyo または China_Beijing または US1_Ohio または EU1_Frankfurt または APNE1_Tokyo
        private const string c_LB4_Message_S3BucketName = "LB4_Message_S3BucketName";        // LB4_Enableがenableの場合に必要
        private const string c_LB4_CallAPI_APICredential = "LB4_CallAPI_APICredential";       // LB4_Enableがenableの場合に必要
        private const string c_LB4_CallAPI_FQDN = "LB4_CallAPI_FQDN";                 // LB4_Enableがenableの場合に必要
        private const string c_LB4_CallAPI_Port = "LB4_CallAPI_Port";                 // LB4_Enableがenableの場合に必要
        private const string c_LB4_BodySeparateLength = "LB4_BodySeparateLength";           // LB4_Enableがenableの場合に必要
        private const string c_LB4_DefineURL = "LB4_DefineURL";
        private const string c_LB4_InstanceURL = "LB4_InstanceURL";
        private const string c_LB4_SameTaskRetryIntervalSeconds = "LB4_SameTaskRetryIntervalSeconds";          // LB4_Enableがenableの場合に必要
        private const string c_LB4_Default_Task_PauseSettingTimeMinutes = "LB4_Default_Task_PauseSettingTimeMinutes";         // LB4_Enableがenableの場合に必要
        private const string c_LB4_Default_Step_StartPendingTimeMinutes = "LB4_Default_Step_StartPendingTimeMinutes";         // LB4_Enableがenableの場合に必要
        /// <summary>
        /// The identifier spells Minuts while the key string spells Minutes; lookups use the
        /// string, and the matching properties are spelled Minutes.
        /// </summary>
        private const string c_LB4_Default_Step_WaitingTimeoutMinuts_1st = "LB4_Default_Step_WaitingTimeoutMinutes_1st";    // LB4_Enableがenableの場合に必要
        private const string c_LB4_Default_Step_WaitingTimeoutMinuts_Repeat = "LB4_Default_Step_WaitingTimeoutMinutes_Repeat"; // LB4_Enableがenableの場合に必要
        private const string c_LB4_Default_Step_RunningTimeoutMinutes_1st = "LB4_Default_Step_RunningTimeoutMinutes_1st";  // LB4_Enableがenableの場合に必要
        private const string c_LB4_Default_Step_RunningTimeoutMinutes_Repeat = "LB4_Default_Step_RunningTimeoutMinutes_Repeat"; // LB4_Enableがenableの場合に必要
        private const string c_LB4_Schedule_Remarks = "LB4_Schedule_Remarks";
        private const string c_LB4_Linux_Support = "LB4_Linux_Support";                    // LB4_Enableがenableの場合に必要
        private const string c_LB4_Remove_NewS3ModuleVersion_Hours = "LB4_Remove_NewS3ModuleVersion_Hours";     // LB4_Enableがenableの場合に必要
        private const string c_LB4_Remove_S3ModuleVersion_Interval_Hours = "LB4_Remove_S3ModuleVersion_Interval_Hours"; // LB4_Enableがenableの場合に必要
        private const string c_LB4_Remove_Instance_Days = "LB4_Remove_Instance_Days";             // LB4_Enableがenableの場合に必要
        private const string c_LB4_Remove_TransportData_Days = "LB4_Remove_TransportData_Days";       // LB4_Enableがenableの場合に必要
        private const string c_LB4_Retry_Limit_Days = "LB4_Retry_Limit_Days";     // LB4_Enableがenableの場合に必要
        private const string c_LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB = "LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB"; // LB4_Enableがenableの場合に必要
        private const string c_LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB = "LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB"; // LB4_Enableがenableの場合に必要
        private const string c_LB4_CenterAgent_OwnerMaximumRunCount = "LB4_CenterAgent_OwnerMaximumRunCount";     // LB4_Enableがenableの場合に必要
        private const string c_LB4_TaskBilling_ChangePlan = "LB4_TaskBilling_ChangePlan";                    // LB4_Enableがenableの場合に必要
        private const string c_LB4_TaskBilling_Type2 = "LB4_TaskBilling_Type2";                        // LB4_Enableがenableの場合に必要                     
        private const string c_LB4_TaskSchedule_Daily_TaskCD = "LB4_TaskSchedule_Daily_TaskCD";            // LB4_Enableがenableの場合に必要
        private const string c_LB4_TaskSchedule_Daily_CheckIntervalMinutes = "LB4_TaskSchedule_Daily_CheckIntervalMinutes";    // LB4_Enableがenableの場合に必要
        private const string c_LB4_TaskSchedule_OnDemand_TaskCD = "LB4_TaskSchedule_OnDemand_TaskCD";         // LB4_Enableがenableの場合に必要
        /// <summary>
        /// The trailing note names the only placeholders meant for expansion; the default argument
        /// in doLoadLB4 uses all three of them, and nothing in this class replaces them.
        /// </summary>
        private const string c_LB4_TaskSchedule_OnDemand_Arguments = "LB4_TaskSchedule_OnDemand_Arguments";   // LB4_Enableがenableの場合に必要 %OwnerCD% %TaskCD% %TargetDate%のみ展開
        private const string c_LB4_TaskSchedule_Remarks1 = "LB4_TaskSchedule_Remarks1";
        private const string c_LB4_TaskSchedule_Remarks2 = "LB4_TaskSchedule_Remarks2";
        //  ***** LB4共通 ********************** 
        private const string c_LB4_C0T_FromMailAddr = "LB4_C0T_FromMailAddr";             // センターエージェントが送信するメールの送信元アドレス
        // ***** Credentialライブラリ ********************** 
        private const string c_Credential_AWS_MaxCount = "Credential_AWS_MaxCount";
        /// <summary>
        /// Upper bounds on registered credentials per cloud provider, both read in doLoadCredential
        /// with 128 as default argument.
        /// </summary>
        private const string c_Credential_Azure_MaxCount = "Credential_Azure_MaxCount";
        // ***** Support ********************** 
        private const string c_Support_MaximumUploadSizeMB = "Support_MaximumUploadSizeMB";     // 要求側が指定
        private const string c_Support_MaximumRequestCount = "Support_MaximumRequestCount";      // 要求側が指定
        private const string c_Support_MaximumTitleLength = "Support_MaximumTitleLength";       // 要求側が指定
        private const string c_Support_MaximumCommentLength = "Support_MaximumCommentLength";     // 要求側が指定
        private const string c_Support_Accept_Days = "Support_Accept_Days";                 // 要求側が指定
        private const string c_Support_Accept_HHMM = "Support_Accept_HHMM";                 // 要求側が指定
        /// <summary>
        /// Same colon-separated credential form as the DTS and LB4 keys, split by
        /// Common.APICredential into an access key and a secret.
        /// </summary>
        private const string c_Support_S3APICredential = "Support_S3APICredential";           // [Access-IDまたはIAMユーザ名]:[Sig2(シグネチャあるいはSecretKey)あるいはIAM_Acceess-Key]
        private const string c_Support_S3SystemName = "Support_S3SystemName";    // システム名
        private const string c_Support_S3BucketName_Control = "Support_S3BucketName_Control";       // 要求情報を格納するバケット名
        private const string c_Support_S3BucketName_Data = "Support_S3BucketName_Data";          // データを格納するバケット名
        /// <summary>
        /// Read as multi-line text; doLoadSupportData replaces %Version% in the result, whether it
        /// came from the INI or from the built-in default.
        /// </summary>
        private const string c_Support_Request_Init_Comment = "Support_Request_Init_Comment";          // 要求サービス初期値
        private const string c_Support_Request_Init_SelectTo = "Support_Request_Init_SelectTo";          // 要求サービス初期値
        private const string c_Support_Request_Init_AutoCCs = "Support_Request_Init_AutoCCs";          // 要求サービス初期値
        private const string c_Support_Request_Init_BCCs = "Support_Request_Init_BCCs";          // 要求サービス初期値
        private const string c_Support_Request_User_CenterNotification = "Support_Request_User_CenterNotification";  // 要求サービス初期値
        private const string c_Support_Request_User_WebLogin = "Support_Request_User_WebLogin";          // 要求サービス初期値
        private const string c_Support_Request_User_CheckEnter = "Support_Request_User_CheckEnter";          // 要求サービス初期値
        private const string c_Support_EMail_FromAddr = "Support_EMail_FromAddr";            // メール送信元
        private const string c_Support_EMail_AdminAddr = "Support_EMail_AdminAddr";           // 管理者宛メール
        private const string c_Support_EMail_Request_Subject = "Support_EMail_Request_Subject";
        private const string c_Support_EMail_Request_Body = "Support_EMail_Request_Body";
        private const string c_Support_EMail_Response_Subject = "Support_EMail_Response_Subject";
        private const string c_Support_EMail_Response_Body = "Support_EMail_Response_Body";
        /// <summary>
        /// Default argument is a base address; it is stored as text and not combined with anything
        /// in this class.
        /// </summary>
        private const string c_Support_RequestInfo_URL_Prefix = "Support_RequestInfo_URL_Prefix";

        #endregion

        /// <summary>
        /// iniファイルの文字列をそのまま文字列配列で受け取ります。
        /// </summary>
        /// <returns></returns>
        public static string[] GetINIStrings()
        {
            // A private instance is built just for this call, so the shared INIInstance is neither
            // created nor reloaded; the constructor only opens the store and does not run doLoad.
            INICentralValues temp_INICentralValues = new INICentralValues();

            // When the store reports no entry for its code, doLoad runs so every section getter is
            // called once, and the store is then saved under BRGEnvironments.BridgeSystemCD.
            if (temp_INICentralValues.m_INIStore.StoreCDNotFound)
            {
                temp_INICentralValues.doLoad();
                temp_INICentralValues.m_INIStore.Save(BRGEnvironments.BridgeSystemCD);
                
                // A fresh instance reopens the store after Save, so the returned lines come from
                // what was just written rather than from the earlier not-found state.
                temp_INICentralValues = new INICentralValues();
            }
            // Returns the store's raw record lines; when the code was found, no doLoad runs on
            // this path at all.
            return temp_INICentralValues.m_INIStore.INIRecordStrings;
        }

        /// <summary>
        /// iniファイルの文字列を文字列配列でそのまま保存します。
        /// </summary>
        /// <param name="inINIStrings"></param>
        public static void SaveINIStrings(string[] inINIStrings)
        {
            // Uses its own short-lived instance; the shared INIInstance keeps its loaded values
            // until Reload, or until Refresh sees m_INIStore.Refresh() return true.
            INICentralValues temp_INICentralValues = new INICentralValues();

            // The lines go to Save_INIStrings unchanged; they are only interpreted when some
            // instance next runs doLoad against the store.
            temp_INICentralValues.m_INIStore.Save_INIStrings(inINIStrings);
        }

        #region "プロパティ"
        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        public static INICentralValues INIInstance
        {
            get
            {
                // First null test lets every call after the first return at once without taking
                // the mutex.
                if (s_INICentralValues == null)
                {
                    // このメソッドには並行して通信した場合、同じプロセスで動作するチャンネルが短時間にいくつも実行される可能性がある
                    // そのためミューテックスで排他してインスタンスを生成する

                    using (var temp_WaitMutex = new WaitMutex("lorrevia.com.Bridge.Common.INICentralValues.GetInstance", WaitMutex.MutexRangeCode.Process))
                    {
                        // Second test inside the mutex: a caller that waited while another thread
                        // built the instance finds the field set and reuses it instead of loading
                        // a second time.
                        if (s_INICentralValues == null)
                        {
                            // The instance is fully loaded by doLoad before it is stored in
                            // s_INICentralValues, so other callers only receive a loaded object.
                            // If doLoad throws, for example on an invalid LB4 system name, the
                            // field stays null, the using block disposes the mutex, and the next
                            // access tries the whole load again.
                            var INICentralValues = new INICentralValues();

                            INICentralValues.doLoad();
                            s_INICentralValues = INICentralValues;
                        }
                    }
                }
                return s_INICentralValues;
            }
        }
        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        /// <returns></returns>
        public static INICentralValues GetInstance()
        {
            // Same shared instance as INIInstance, including its one-time creation and load on
            // first use.
            return INIInstance;
        }

        #endregion

        #region "コンストラクタ、デストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private INICentralValues()
        {
            // Only the store is opened here; every property keeps its type default (false, 0 or
            // null) until doLoad runs.
            m_INIStore = doINIStoreCreate();
        }
        #endregion

        /// <summary>
        /// リロード
        /// </summary>
        public void Reload()
        {
            // Unlike Refresh, this always replaces the store and then rereads every section into
            // this same object. Properties of a disabled DTS or LB4 section keep the values they
            // had, since those loaders return before assigning them.
            m_INIStore = doINIStoreCreate();
            doLoad();
        }

        /// <summary>
        /// INIStoreを再作成する 
        /// </summary>
        /// <returns></returns>
        private INIStore doINIStoreCreate()
        {
            // ここでコードを上書きするとBridge管理対象外のオーナのファイルを読み込むので上書きしない 
            return new INIStore(c_AppName, Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD), c_StoreName, false, false);
        }

        /// <summary>
        /// Refresh
        /// </summary>
        public void Refresh()
        {
            // m_INIStore.Refresh() decides whether anything is reread; on false the method returns
            // and every property keeps its current value.
            if (!m_INIStore.Refresh())
            {
                return;
            }

            // Rereads into the same store object, whereas Reload creates a new one first.
            doLoad();
        }

        /// <summary>
        /// 設定を行います。
        /// </summary>
        private void doLoad()
        {
            // Sections run in this fixed order. An exception in one, such as the UserException
            // from doLoadLB4, stops the rest, so doLoadPublicModule, doLoadCredential and
            // doLoadSupportData would not run after a failure there.
            doLoadUseApplication();
            doLoadOwner();
            doLoadSet403();
            doLoadAPI();
            doLoadDTS();
            doLoadCalendar();
            doLoadLB4();
            doLoadPublicModule();
            doLoadCredential();
            doLoadSupportData();
        }

        /// <summary>
        /// 部門が利用可能の場合はtrue値が設定されます。
        /// </summary>
        public bool Use_App_DepartmentControl { get; private set; }
        /// <summary>
        /// ビリングプレビューを利用する場合はtrue
        /// </summary>
        public bool Use_App_BillingPreConfirmed { get; private set; }
        /// <summary>
        /// ビリング正式発行を利用するばあいはtrue
        /// </summary>
        public bool Use_App_BillingConfirmed { get; private set; }

        /// <summary>
        /// 利用アプリケーション関連の設定を行います。
        /// </summary>
        private void doLoadUseApplication()
        {
            // All three switches use true as default argument. The Common.INICentralValues.c_ form
            // on the next lines names the same constants through the namespace alias.
            Use_App_DepartmentControl = this.m_INIStore[c_Use_App_DepartmentControl].GetBoolSingleValue(true);
            Use_App_BillingPreConfirmed = this.m_INIStore[Common.INICentralValues.c_Use_App_BillingPreConfirmed].GetBoolSingleValue(true);
            Use_App_BillingConfirmed = this.m_INIStore[Common.INICentralValues.c_Use_App_BillingConfirmed].GetBoolSingleValue(true);
        }

        /// <summary>
        /// オーナIDを自動作成する場合はtrue
        /// </summary>
        public bool Owner_AllowAutoCD { get; private set; }
        /// <summary>
        /// オーナ情報を自動作成する場合は10000など最低数を指定する
        /// </summary>
        public int Owner_AutoCDMinimumNumber { get; private set; }
        /// <summary>
        /// Bridgeオーナのログインで自身を操作できになる場合はtrue
        /// </summary>
        public bool Owner_AllowAppOwner { get; private set; }
        /// <summary>
        /// オーナでビリングを利用する場合はtrue(流通オンライン用)
        /// </summary>
        public bool Owner_AllowBillingOnline { get; private set; }
        /// <summary>
        /// オーナでビリングを利用する場合はtrue(社内支援用)
        /// </summary>
        public bool Owner_AllowBillingInternal { get; private set; }
        /// <summary>
        /// オーナで課金担当者を利用する場合はtrue
        /// </summary>
        public bool Owner_AllowCostPerson { get; private set; }
        /// <summary>
        /// 課金担当者を利用する場合に、メールアドレスのパターンを指定する事。
        /// </summary>
        public string Owner_CostPerson_MailAddrPattern { get; private set; }
        /// <summary>
        /// オーナで課金移動を利用する場合はtrue
        /// </summary>
        public bool Owner_AllowCostMove { get; private set; }
        /// <summary>
        /// 課金移動月の最小値。これより前月に課金移動はできない。この日付は含まない。
        /// </summary>
        public UTCDateTime Owner_CostMove_LastMonthPoint { get; private set; }
        /// <summary>
        /// ビリング属性のリスト
        /// </summary>
        public INIBillingAttribute[] Owner_BillingAttributes { get;  private set; }
        /// <summary>
        /// オンライン用ビリング属性を取得します
        /// </summary>
        public INIBillingAttribute Owner_BillingAttribute_Online { get; private set; }
        /// <summary>
        /// 売上用ビリング属性を取得します
        /// </summary>
        public INIBillingAttribute Owner_BillingAttribute_Sales { get; private set; }
        /// <summary>
        /// 社内支援用ビリング属性を取得します
        /// </summary>
        public INIBillingAttribute Owner_BillingAttribute_Internal { get; private set; }
        /// <summary>
        /// 管理外ビリング属性を取得します
        /// </summary>
        public INIBillingAttribute Owner_BillingAttribute_Admin { get; private set; }
        /// <summary>
        /// オーナ設定を行います。
        /// </summary>
        private void doLoadOwner()
        {
            // Default arguments here: automatic codes on with a minimum of 10000, app-owner use
            // off, online and internal billing on, cost person and cost move off.
            Owner_AllowAutoCD = m_INIStore[Common.INICentralValues.c_Owner_AllowAutoCD].GetBoolSingleValue(true);
            Owner_AutoCDMinimumNumber = m_INIStore[Common.INICentralValues.c_Owner_AutoCDMinimumNumber].GetIntSingleValue(10000);
            Owner_AllowAppOwner = m_INIStore[Common.INICentralValues.c_Owner_AllowAppOwner].GetBoolSingleValue(false);
            Owner_AllowBillingOnline = m_INIStore[Common.INICentralValues.c_Owner_AllowBillingOnline].GetBoolSingleValue(true);
            Owner_AllowBillingInternal = m_INIStore[Common.INICentralValues.c_Owner_AllowBillingInternal].GetBoolSingleValue(true);
            Owner_AllowCostPerson = m_INIStore[Common.INICentralValues.c_Owner_AllowCostPerson].GetBoolSingleValue(false);
            Owner_CostPerson_MailAddrPattern = m_INIStore[Common.INICentralValues.c_Owner_CostPerson_MailAddrPattern].GetStringSingleValue("@corp.example$");
            Owner_AllowCostMove = m_INIStore[Common.INICentralValues.c_Owner_AllowCostMove].GetBoolSingleValue(false);
            // The fallback UTCDateTime is built from a fixed date text; per the property summary,
            // cost moves are not allowed before this point and the point itself is excluded.
            Owner_CostMove_LastMonthPoint = m_INIStore[Common.INICentralValues.c_OwnerCostMove_LastMonthPoint].GetUTCDateTimeSingleValue(new UTCDateTime("20200508"));
            // All four attributes first get type-only defaults, so each slot is filled even when
            // the INI lists none or only some of them.
            Owner_BillingAttribute_Online = new INIBillingAttribute(BillingAttributeTypeCode.Online);
            Owner_BillingAttribute_Sales = new INIBillingAttribute(BillingAttributeTypeCode.Sales);
            Owner_BillingAttribute_Internal = new INIBillingAttribute(BillingAttributeTypeCode.Internal);
            Owner_BillingAttribute_Admin = new INIBillingAttribute(BillingAttributeTypeCode.Admin);
            // Every configured entry is parsed in turn and placed by its BillingAttributeType; a
            // later entry of the same type replaces an earlier one.
            var INIBillingAttributes = this.m_INIStore[Common.INICentralValues.c_Owner_BillingAttributes].Params;
            foreach (var INIBillingAttributeParam in INIBillingAttributes)
            {
                var INIBillingAttribute = new INIBillingAttribute(INIBillingAttributeParam);
                if (INIBillingAttribute.BillingAttributeType == BillingAttributeTypeCode.Online)
                {
                    Owner_BillingAttribute_Online = INIBillingAttribute;
                }
                else if (INIBillingAttribute.BillingAttributeType == BillingAttributeTypeCode.Sales)
                {
                    Owner_BillingAttribute_Sales = INIBillingAttribute;
                }
                else if (INIBillingAttribute.BillingAttributeType == BillingAttributeTypeCode.Internal)
                {
                    Owner_BillingAttribute_Internal = INIBillingAttribute;
                }
                else
                {
                    // Catch-all branch: it is reached for Admin and for every other type value, so
                    // any type other than Online, Sales or Internal replaces the Admin default.
                    Owner_BillingAttribute_Admin = INIBillingAttribute;
                }
            }
            // Built after the loop so it holds the final choices; it always has exactly four
            // entries, in the order Online, Sales, Internal, Admin.
            this.Owner_BillingAttributes = new Common.INIBillingAttribute[4];
            this.Owner_BillingAttributes[0] = Owner_BillingAttribute_Online;
            this.Owner_BillingAttributes[1] = Owner_BillingAttribute_Sales;
            this.Owner_BillingAttributes[2] = Owner_BillingAttribute_Internal;
            this.Owner_BillingAttributes[3] = Owner_BillingAttribute_Admin;
        }

        #region "403管理"
        /// <summary>
        /// 全ての正常なリクエストに対してレスポンストする静的なメンテナンスファイル名
        /// </summary>
        /// <remarks></remarks>
        public string Set403_FileName_Maintenance { get; private set; }
        /// <summary>
        /// IIS設定上のエラーを検出した場合
        /// </summary>
        /// <remarks></remarks>
        public string Set403_FileName_403Error { get; private set; }
        /// <summary>
        /// IIS403管理が利用する255.0.0.0 マスク込のアクセス許容IPアドレス
        /// </summary>
        /// <remarks></remarks>
        public INICentralValues_IIS_IPSecurity[] Set403_Allowed_IPSecurities { get; private set; }
        /// <summary>
        /// IIS403管理が利用する255.0.0.0 マスク込のアクセス禁止IPアドレス
        /// </summary>
        /// <remarks></remarks>
        public INICentralValues_IIS_IPSecurity[] Set403_Denied_IPSecurities { get; private set; }
        /// <summary>
        /// 403管理を除外するアプリケーション
        /// </summary>
        /// <remarks></remarks>
        public string[] Set403_ExcludedApplications { get; private set; }
        /// <summary>
        /// IIS403管理の除外するIISアプリケーションならばFalseを戻します
        /// </summary>
        /// <param name="inIISApplicationPath"></param>
        /// <returns></returns>
        public bool Set403_CheckTargetApplication(string inIISApplicationPath)
        {
            // Returns false for excluded applications and true for everything else; with the
            // built-in list, a path such as /Site/API is excluded while /Site/Portal stays a
            // target.
            if (CompareIISApplicationNames(Set403_ExcludedApplications, inIISApplicationPath))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 渡された名称配列がIISアプリケーションパスに含まれていましたらTrueを戻します。
        /// 渡された名称を"/名称"とし、アプリケーションパスが"/名称"で終わる場合に一致したとみなす
        /// 例えば、inApplicationsが{"api1.com","api"}、inIISApplicationPathが"/api1.com/api"の場合みつかるが、"/api2.com/api"場合見つからない。
        /// </summary>
        /// <param name="inApplicationNames"></param>
        /// <param name="inIISApplicationPath"></param>
        /// <returns></returns>
        public static bool CompareIISApplicationNames(string[] inApplicationNames, string inIISApplicationPath)
        {
            // Stops at the first match; an empty array yields false. foreach dereferences the
            // array, so a null array throws instead of returning false.
            foreach (var oneApplicationName in inApplicationNames)
            {
                if (doCompareIISApplicationPath(inIISApplicationPath, oneApplicationName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 大文字小文字を吸収してIISアプリケーションパスが条件に一致したらTrueを戻します
        /// </summary>
        /// <param name="inIISApplicationPath"></param>
        /// <param name="inCheckApplicationName"></param>
        /// <returns></returns>
        private static bool doCompareIISApplicationPath(string inIISApplicationPath, string inCheckApplicationName)
        {
            // Both sides are lowered with the current culture's ToLower, so API and api match. The
            // slash put before the name forces a match on a whole segment: /site/exapi ends with
            // xapi, not /api, so the name API does not match it, while /site/api does.
            var LowerIISApplicationPath = inIISApplicationPath.ToLower();
            var LowerCheckApplicationName = ("/" + inCheckApplicationName).ToLower();

            // Because only the end is compared, a name containing its own slash, such as
            // api1.com/api, matches across two segments, and an empty name becomes a lone slash
            // that matches any path ending in one.
            if (LowerIISApplicationPath.EndsWith(LowerCheckApplicationName)) // Application*がマッチしないように同じ並びであること。末尾にする必要性は現状はない。
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 設定を行います。
        /// </summary>
        private void doLoadSet403()
        {
            // File names default to a maintenance page and a 403 error page when the keys are
            // absent.
            Set403_FileName_Maintenance = m_INIStore[c_Set403_FileName_Maintenance].GetStringSingleValue("maintenance.html");
            Set403_FileName_403Error = m_INIStore[c_Set403_FileName_403Error].GetStringSingleValue("403Error.html");
            // With no allowed entries configured, two built-in entries with their masks are used
            // so the list is never empty; once any entry is configured, the built-ins are dropped
            // entirely rather than merged.
            var allowedParams = this.m_INIStore[c_Set403_Allowed_IPSecurities].Params;
            if (allowedParams.Length == 0)
            {
                Set403_Allowed_IPSecurities = new INICentralValues_IIS_IPSecurity[2];
                Set403_Allowed_IPSecurities[0] = new INICentralValues_IIS_IPSecurity("127.0.0.1", "255.255.255.255");
                Set403_Allowed_IPSecurities[1] = new INICentralValues_IIS_IPSecurity("192.168.0.0", "255.255.0.0");
            }
            else
            {
                Set403_Allowed_IPSecurities = new INICentralValues_IIS_IPSecurity[allowedParams.Length];
                for (int i = 0; i < allowedParams.Length; i++)
                {
                    // Each parameter string is parsed by the INICentralValues_IIS_IPSecurity
                    // constructor, one object per entry, keeping the INI order.
                    Set403_Allowed_IPSecurities[i] = new INICentralValues_IIS_IPSecurity(allowedParams[i]);
                }
            }
            // Denied entries have no built-in fallback; with none configured the array is empty
            // rather than null.
            var DeniedParams = this.m_INIStore[c_Set403_Denied_IPSecurities].Params;
            Set403_Denied_IPSecurities = new INICentralValues_IIS_IPSecurity[DeniedParams.Length];
            for (int i = 0; i < DeniedParams.Length; i++)
            {
                Set403_Denied_IPSecurities[i] = new INICentralValues_IIS_IPSecurity(DeniedParams[i]);
            }

            // The configured Params array is used as it is. Only when it is empty are the fourteen
            // built-in names substituted, so a configured list replaces them all and a name such
            // as API must be listed again to stay excluded.
            Set403_ExcludedApplications = this.m_INIStore[c_Set403_ExcludedApplications].Params;
            if (Set403_ExcludedApplications.Length == 0)
            {
                Set403_ExcludedApplications = new string[14];
                Set403_ExcludedApplications[0] = "UCSWebGate";
                Set403_ExcludedApplications[1] = "UCSWebGate2";
                Set403_ExcludedApplications[2] = "API";
                Set403_ExcludedApplications[3] = "ExAPI";
                Set403_ExcludedApplications[4] = "ExAPI2";
                Set403_ExcludedApplications[5] = "LBBCC";
                Set403_ExcludedApplications[6] = "S4WebService";
                Set403_ExcludedApplications[7] = "BRGStoreGate";
                Set403_ExcludedApplications[8] = "TAPI";
                Set403_ExcludedApplications[9] = "TCAPI";
                Set403_ExcludedApplications[10] = "DTSAPI";
                Set403_ExcludedApplications[11] = "LB4API";
                Set403_ExcludedApplications[12] = "HookAPI";
                Set403_ExcludedApplications[13] = "CError";
            }
        }

        #endregion

        #region "API情報"
        /// <summary>
        /// API POSTで送信可能な最大サイズ
        /// </summary>
        /// <returns></returns>
        public Int32 API_ContentMaximumMB { get; private set; }
        /// <summary>
        /// API POSTで送信可能な最大サイズ
        /// </summary>
        /// <returns></returns>
        public long API_ContentMaximumBytes { get; private set; }
        /// <summary>
        /// 認証トークンの時刻との差として許容する下限の秒数
        /// </summary>
        /// <returns></returns>
        public int API_Auth_LowLimit_Secounds { get; private set; }
        /// <summary>
        /// 認証トークンの時刻との差として許容する上限の秒数
        /// </summary>
        /// <returns></returns>
        public int API_Auth_HighLimit_Secounds { get; private set; }
        /// <summary>
        /// Hook POSTで送信可能な最大サイズ
        /// </summary>
        /// <returns></returns>
        public Int32 HookAPI_ContentMaximumMB { get; private set; }
        /// <summary>
        /// Hook POSTで送信可能な最大サイズ
        /// </summary>
        /// <returns></returns>
        public long HookAPI_ContentMaximumBytes { get; private set; }

        private void doLoadAPI()
        {
            // Default arguments: 5 MB for API posts and a window from -1800 to 1800 seconds, which
            // is 30 minutes either side of the token time.
            API_ContentMaximumMB = this.m_INIStore[c_API_ContentMaximumMB].GetIntSingleValue(5);
            // Each byte limit is derived right after its MB value by FileControl.GetFileSize, so
            // both properties describe the same limit and both are recomputed on every doLoad.
            API_ContentMaximumBytes = FileControl.GetFileSize(API_ContentMaximumMB, FileControl.SizeUnit.MB);
            API_Auth_LowLimit_Secounds = this.m_INIStore[c_API_Auth_LowLimit_Secounds].GetIntSingleValue(-1800);
            API_Auth_HighLimit_Secounds = this.m_INIStore[c_API_Auth_HighLimit_Secounds].GetIntSingleValue(1800);
            HookAPI_ContentMaximumMB = this.m_INIStore[c_HookAPI_ContentMaximumMB].GetIntSingleValue(20);
            HookAPI_ContentMaximumBytes = FileControl.GetFileSize(HookAPI_ContentMaximumMB, FileControl.SizeUnit.MB);
        }

        #endregion

        #region "DTS情報"
        /// <summary>
        /// On a new instance with DTS_Enable false, every DTS property below stays at its type
        /// default (false, 0 or null), because doLoadDTS returns before assigning them.
        /// </summary>
        public Boolean DTS_Enable { get; private set; }
        public Int32 DTS_MaximumBrowserDownloadSizeMB { get; private set; }
        /// <summary>
        /// Computed on each read rather than stored. The 1024L operands make the multiplication
        /// long, so 4096 MB gives 4,294,967,296 bytes instead of exceeding Int32; the default 500
        /// MB gives 524,288,000.
        /// </summary>
        public long DTS_MaximumBrowserDownloadSize { get { return DTS_MaximumBrowserDownloadSizeMB * 1024L * 1024L; } }
        public Int32 DTS_UploadError_PendingHours { get; private set; }
        public Int32 DTS_UploadError_RestartLimitHours { get; private set; }
        public Int32 DTS_DownloadError_RestartLimitHours { get; private set; }
        public DTSStandardStorageTypeCode DTS_Standard_StorageType { get; private set; }
        /// <summary>
        /// Numeric codes come straight from the INI as ints; AmazonS3 is 100, and that value is
        /// also the default argument in doLoadDTS.
        /// </summary>
        public enum DTSStandardStorageTypeCode
        {
            AmazonS3 = 100
        }
        public Boolean DTS_Standard_S3ServerSideEncoding { get; private set; }
        /// <summary>
        /// Access key and secret are the AccountID and AuthToken parts of one credential string,
        /// split when doLoadDTS runs.
        /// </summary>
        public String DTS_Standard_S3AccessKey { get; private set; }
        public String DTS_Standard_S3SecretAccessKey { get; private set; }
        public String DTS_Standard_S3SystemName { get; private set; }
        /// <summary>
        /// Resolved from DTS_Standard_S3SystemName by AWSEndpoint.GetAWSEndpoint; the name itself
        /// defaults to AWSEndpoint.SystemName_Tokyo.
        /// </summary>
        public lorrevia.com.AWS.Common.AWSEndpoint DTS_Standard_AWSEndpoint { get; private set; }
        public String DTS_Standard_S3BucketName { get; private set; }
        public String DTS_Backup_S3AccessKey { get; private set; }
        public String DTS_Backup_S3SecretAccessKey { get; private set; }
        public String DTS_Backup_S3SystemName { get; private set; }
        public lorrevia.com.AWS.Common.AWSEndpoint DTS_Backup_AWSEndpoint { get; private set; }
        public String DTS_Backup_S3BucketName { get; private set; }
        public Int32 DTS_Backup_S3RetryCount { get; private set; }
        public Int32 DTS_Backup_S3RetryIntervalMilliseconds { get; private set; }
        public Int32 DTS_Upload_HoldingDays { get; private set; }
        public String DTS_TimeoutURL { get; private set; }

        /// <summary>
        /// All parsed price rows in INI order; the four single-slot properties below point at rows
        /// from this array chosen by ExtensionType.
        /// </summary>
        public INICentralValues_DTS_Extention_Price[] DTS_Extension_Prices { get; private set; } // id,takeCount,storageUnitGB,extensionSizeMB,extensionCount,extensionUnitPrice,retryCount,retryUnitPrice
        public INICentralValues_DTS_Extention_Price DTS_Extension_Price_Minimum { get; private set; }
        public INICentralValues_DTS_Extention_Price DTS_Extension_Price_Small { get; private set; }
        public INICentralValues_DTS_Extention_Price DTS_Extension_Price_Medium { get; private set; }
        public INICentralValues_DTS_Extention_Price DTS_Extension_Price_Large { get; private set; }

        private void doLoadDTS()
        {
            this.DTS_Enable = this.m_INIStore[c_DTS_Enable].GetBoolSingleValue(false);
            if (!this.DTS_Enable)
            {
                return;
            }
            this.DTS_MaximumBrowserDownloadSizeMB = this.m_INIStore[c_DTS_MaximumBrowserDownloadSizeMB].GetIntSingleValue(500);
            this.DTS_UploadError_PendingHours = this.m_INIStore[c_DTS_UploadError_PendingHours].GetIntSingleValue(8);
            this.DTS_UploadError_RestartLimitHours = this.m_INIStore[c_DTS_UploadError_RestartLimitHours].GetIntSingleValue(8);
            this.DTS_DownloadError_RestartLimitHours = this.m_INIStore[c_DTS_DownloadError_RestartLimitHours].GetIntSingleValue(8);
            // Reads an int and casts it to the enum, with the int value of AmazonS3 (100) as
            // default argument. Any int casts without error, so an unknown number yields an
            // unnamed enum value rather than an exception.
            this.DTS_Standard_StorageType = (DTSStandardStorageTypeCode)this.m_INIStore[c_DTS_Standard_StorageType].GetIntSingleValue((int)DTSStandardStorageTypeCode.AmazonS3);
            this.DTS_Standard_S3ServerSideEncoding = this.m_INIStore[c_DTS_Standard_S3ServerSideEncoding].GetBoolSingleValue(true);
            // An empty string is the default argument, so with the key absent AccountID and
            // AuthToken are whatever APICredential makes of empty input.
            var aApiCredential = new Common.APICredential(this.m_INIStore[c_DTS_Standard_S3APICredential].GetStringSingleValue(""));
            this.DTS_Standard_S3AccessKey = aApiCredential.AccountID;
            this.DTS_Standard_S3SecretAccessKey = aApiCredential.AuthToken;
            this.DTS_Standard_S3SystemName = this.m_INIStore[c_DTS_Standard_S3SystemName].GetStringSingleValue(AWS.Common.AWSEndpoint.SystemName_Tokyo);
            // The system name is kept as text and also resolved to an endpoint object, so callers
            // can use either DTS_Standard_S3SystemName or DTS_Standard_AWSEndpoint.
            this.DTS_Standard_AWSEndpoint = AWS.Common.AWSEndpoint.GetAWSEndpoint(this.DTS_Standard_S3SystemName);
            this.DTS_Standard_S3BucketName = this.m_INIStore[c_DTS_Standard_S3BucketName].GetStringSingleValue("");
            // The backup location repeats the standard pattern with its own credential, system
            // name and bucket, plus a retry count of 5 and a 500 ms interval by default.
            var aApiCredential2 = new Common.APICredential(this.m_INIStore[c_DTS_Backup_S3APICredential].GetStringSingleValue(""));
            this.DTS_Backup_S3AccessKey = aApiCredential2.AccountID;
            this.DTS_Backup_S3SecretAccessKey = aApiCredential2.AuthToken;
            this.DTS_Backup_S3SystemName = this.m_INIStore[c_DTS_Backup_S3SystemName].GetStringSingleValue(AWS.Common.AWSEndpoint.SystemName_Tokyo);
            this.DTS_Backup_AWSEndpoint = AWS.Common.AWSEndpoint.GetAWSEndpoint(this.DTS_Backup_S3SystemName);
            this.DTS_Backup_S3BucketName = this.m_INIStore[c_DTS_Backup_S3BucketName].GetStringSingleValue("");
            this.DTS_Backup_S3RetryCount = this.m_INIStore[c_DTS_Backup_S3RetryCount].GetIntSingleValue(5);
            this.DTS_Backup_S3RetryIntervalMilliseconds = this.m_INIStore[c_DTS_Backup_S3RetryIntervalMilliseconds].GetIntSingleValue(500);
            this.DTS_Upload_HoldingDays = this.m_INIStore[c_DTS_Upload_HoldingDays].GetIntSingleValue(400);
            this.DTS_TimeoutURL = this.m_INIStore[c_DTS_TimeoutURL].GetStringSingleValue("https://portal.service.example/");
            string[] parms;
            // Built-in price rows are used only when the key has no parameters; otherwise the
            // configured rows replace all four rather than being merged with them.
            if (this.m_INIStore[c_DTS_Extension_Prices].Params.Length == 0)
            {
                parms = new string[4];
                // id,takeCount,storageUnitGB,extensionSizeMB,extensionCount,extensionUnitPrice,retryCount,retryUnitPrice
                parms[0] = "100,5000,1,50,10,1,200,40";                // どのパラメータもint型
                parms[1] = "200,10000,10,500,100,10,2000,400";
                parms[2] = "300,25000,50,2500,512,50,10000,2048";
                parms[3] = "400,50000,100,5000,1024,100,20000,4096";
            }
            else
            {
                parms = this.m_INIStore[c_DTS_Extension_Prices].Params;
            }
            this.DTS_Extension_Prices = new INICentralValues_DTS_Extention_Price[parms.Length];
            for (int i = 0; i < parms.Length; i++)
            {
                var aINICentralValues_DTS_Extention_Price = new INICentralValues_DTS_Extention_Price(parms[i]);
                this.DTS_Extension_Prices[i] = aINICentralValues_DTS_Extention_Price;
                // Each row is stored in the array and also placed in a slot by ExtensionType; a
                // later row of the same type replaces an earlier one, and a type other than
                // Minimum, Small or Medium fills the Large slot. On a new instance a slot with no
                // matching row stays null.
                if (aINICentralValues_DTS_Extention_Price.ExtensionType == INICentralValues_DTS_Extention_Price.ExtensionTypeCode.Minimum)
                {
                    this.DTS_Extension_Price_Minimum = aINICentralValues_DTS_Extention_Price;
                }
                else if (aINICentralValues_DTS_Extention_Price.ExtensionType == INICentralValues_DTS_Extention_Price.ExtensionTypeCode.Small)
                {
                    this.DTS_Extension_Price_Small = aINICentralValues_DTS_Extention_Price;
                }
                else if (aINICentralValues_DTS_Extention_Price.ExtensionType == INICentralValues_DTS_Extention_Price.ExtensionTypeCode.Medium)
                {
                    this.DTS_Extension_Price_Medium = aINICentralValues_DTS_Extention_Price;
                }
                else
                {
                    this.DTS_Extension_Price_Large = aINICentralValues_DTS_Extention_Price;
                }
            }
        }
        #endregion

        /// <summary>
        /// カレンダの年の範囲下限です。年数指定切り替え時で利用されます
        /// </summary>
        public Int32 Calendar_YearRange_Low { get; private set; }
        /// <summary>
        /// カレンダの年の範囲上限です。年数指定切り替え時で利用されます
        /// </summary>
        public Int32 Calendar_YearRange_High { get; private set; }

        private void doLoadCalendar()
        {
            // Default arguments give a range of 0 to 10; both values are stored as read.
            Calendar_YearRange_Low = this.m_INIStore[c_Calendar_YearRange_Low].GetIntSingleValue(0);
            Calendar_YearRange_High = this.m_INIStore[c_Calendar_YearRange_High].GetIntSingleValue(10);
        }

        #region "LB4情報"
        /// <summary>
        /// LB4が有効な場合はTrue
        /// </summary>
        public bool LB4_Enable { get; private set; }
        /// <summary>
        /// API POSTで送信可能な最大サイズ
        /// </summary>
        public Int32 LB4_ContentMaximumMB { get; private set; }
        /// <summary>
        /// API POSTで送信可能な最大サイズ
        /// </summary>
        public long LB4_ContentMaximumBytes { get; private set; }
        /// <summary>
        /// タスク定義に記載可能なステップの最大数。
        /// </summary>
        public Int32 LB4_StepCountInTask { get; private set; }
        /// <summary>
        /// スケジュール定義に記載可能なスケジュールの最大数
        /// </summary>
        public Int32 LB4_ScheduleCountInTask { get; private set; }
        /// <summary>
        /// 終了したタスクインスタンスを保存する日数。
        /// </summary>
        public Int32 LB4_TaskInstanceKeepDays { get; private set; }
        /// <summary>
        /// External Receiveのメッセージ中にデータベースに分離保存するサイズを文字数で指定
        /// </summary>
        public Int32 LB4_Message_DBMaximumLength { get; private set; }
        /// <summary>
        /// External Receiveのメッセージ中に分離保存するときのファイルの分割サイズを文字数でKBで指定
        /// </summary>
        public Int32 LB4_Message_PieceSizeKB { get; private set; }
        /// <summary>
        /// LB4_Message_PieceSizeKBのバイト換算値
        /// </summary>
        public Int32 LB4_Message_PieceSizeByte { get; private set; }
        /// <summary>
        /// モジュールゲートウェイへアクセスするキーを指定
        /// </summary>
        public string LB4_Module_S3AccessKey { get; private set; }
        /// <summary>
        /// モジュールゲートウェイへアクセスするキーを指定
        /// </summary>
        public string LB4_Module_S3SecretAccessKey { get; private set; }
        /// <summary>
        /// モジュールゲートウェイが存在するシステムを指定
        /// </summary>
        public lorrevia.com.AWS.Common.AWSEndpoint LB4_Module_AWSEndpoint { get; private set; }
        /// <summary>
        /// モジュールゲートウェイを実装する場合のバケットを指定
        /// </summary>
        public string LB4_Module_S3BucketName { get; private set; }
        /// <summary>
        /// データパスゲートウェイのキーを指定
        /// </summary>
        public string LB4_Data_S3AccessKey { get; private set; }
        /// <summary>
        /// データパスゲートウェイのキーを指定
        /// </summary>
        public string LB4_Data_S3SecretAccessKey { get; private set; }
        /// <summary>
        /// データパスゲートウェイが存在するシステムを指定
        /// </summary>
        public lorrevia.com.AWS.Common.AWSEndpoint LB4_Data_AWSEndpoint { get; private set; }
        /// <summary>
        /// データパスゲートウェイを実装する場合のバケットを指定
        /// </summary>
        public string LB4_Data_S3BucketName { get; private set; }
        /// <summary>
        /// メッセージゲートウェイアクセスするキーを指定
        /// </summary>
        public string LB4_Message_S3AccessKey { get; private set; }
        /// <summary>
        /// メッセージゲートウェイアクセスするキーを指定
        /// </summary>
        public string LB4_Message_S3SecretAccessKey { get; private set; }
        /// <summary>
        /// メッセージゲートウェイが存在するシステムを指定
        /// </summary>
        public lorrevia.com.AWS.Common.AWSEndpoint LB4_Message_AWSEndpoint { get; private set; }
        /// <summary>
        /// メッセージゲートウェイを実装する場合のバケットを指定
        /// </summary>
        public string LB4_Message_S3BucketName { get; private set; }
        /// <summary>
        /// API呼出のアカウントID
        /// </summary>
        public string LB4_CallAPI_AccessID { get; private set; }
        /// <summary>
        /// API呼出のパスワード
        /// </summary>
        public string LB4_CallAPI_Password { get; private set; }
        /// <summary>
        /// API呼出のFQDN
        /// </summary>
        public string LB4_CallAPI_FQDN { get; private set; }
        /// <summary>
        /// API呼出のポート番号
        /// </summary>
        public Int32 LB4_CallAPI_Port { get; private set; }
        /// <summary>
        /// File APIで転送する配列を分割する文字数を指定
        /// </summary>
        public Int32 LB4_BodySeparateLength { get; private set; }
        /// <summary>
        /// タスク定義のURL
        /// </summary>
        public string LB4_DefineURL { get; private set; }
        /// <summary>
        /// タスクインスタンス（結果照会）
        /// </summary>
        public string LB4_InstanceURL { get; private set; }
        /// <summary>
        /// デフォルトタスクを再実行する待ち時間を秒で指定
        /// </summary>
        public Int32 LB4_SameTaskRetryIntervalSeconds { get; private set; }
        /// <summary>
        /// デフォルトタスク（新規発行したタスクを一時停止した分数で指定）
        /// </summary>
        public Int32 LB4_Default_Task_PauseSettingTimeMinutes { get; private set; }
        /// <summary>
        /// デフォルトの実行開始までの猶予を分で指定
        /// </summary>
        public Int32 LB4_Default_Step_StartPendingTimeMinutes { get; private set; }
        /// <summary>
        /// デフォルトの1回目待機タイムアウト値
        /// </summary>
        public Int32 LB4_Default_Step_WaitingTimeoutMinutes_1st { get; private set; }
        /// <summary>
        /// デフォルトの2回目待機タイムアウト値
        /// </summary>
        public Int32 LB4_Default_Step_WaitingTimeoutMinutes_Repeat { get; private set; }
        /// <summary>
        /// デフォルトの1回目実行タイムアウト値
        /// </summary>
        public Int32 LB4_Default_Step_RunningTimeoutMinutes_1st { get; private set; }
        /// <summary>
        /// デフォルトの2回目以降の実行タイムアウト値
        /// </summary>
        public Int32 LB4_Default_Step_RunningTimeoutMinutes_Repeat { get; private set; }
        /// <summary>
        /// 定義画面のスケジュール情報操作エリアへ表示する文字列を指定
        /// </summary>
        public string LB4_Schedule_Remarks { get; private set; }
        /// <summary>
        /// Linux対応を有効にする場合はtrue
        /// </summary>
        public bool LB4_Linux_Support { get; private set; }
        /// <summary>
        /// S3ModuleVersionの指定サイズ（時間指定）以内のレコードの単一化をおこなわない。
        /// </summary>
        public Int32 LB4_Remove_NewS3ModuleVersion_Hours { get; private set; }
        /// <summary>
        /// S3ModuleVersionのタスク定義とステップ定義でまったく同じ内容の場合に時間指定以上に経過した場合に単一化を行う
        /// </summary>
        public Int32 LB4_Remove_S3ModuleVersion_Interval_Hours { get; private set; }
        /// <summary>
        /// タスクインスタンスに記載した時間がこの時間指定より前の場合はD/Bから削除を行い、内部タスクを再生成する。
        /// </summary>
        public Int32 LB4_Remove_Instance_Days { get; private set; }
        /// <summary>
        /// 処理要求メッセージを記載した時間がこの時間指定より前の場合はD/Bから削除を行い、内部タスクを再生成する。
        /// </summary>
        public Int32 LB4_Remove_TransportData_Days { get; private set; }
        /// <summary>
        /// 同一キーを指定してタスクをリトライする場合の有効期間。登録するアカウント自身のMotherIDにも利用
        /// </summary>
        public Int32 LB4_Retry_Limit_Days { get; private set; }
        /// <summary>
        /// センターエージェントの圧縮ファイルの最大サイズをMB単位で指定する
        /// </summary>
        public Int32 LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB { get; private set; }
        /// <summary>
        /// センターエージェントの圧縮ファイルの最大サイズ
        /// </summary>
        public long LB4_CenterAgent_DataDownloadMaximumZIPFileSize { get; private set; }
        /// <summary>
        /// センターエージェントの解凍ファイルの最大合計サイズをMB単位で指定する
        /// </summary>
        public Int32 LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB { get; private set; }
        /// <summary>
        /// センターエージェントの解凍ファイルの最大合計サイズ
        /// </summary>
        public long LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSize { get; private set; }
        /// <summary>
        /// オーナが一つのセンターエージェントを排他する最大の実行回数
        /// </summary>
        public Int32 LB4_CenterAgent_OwnerMaximumRunCount { get; private set; }
        /// <summary>
        /// 課金にプランを利用する場合はTrue。利用しない場合はFalseで旧処理が利用される。その場合は以下LB4_TaskBilling_Type2も処理には利用しない
        /// </summary>
        public bool LB4_TaskBilling_ChangePlan { get; private set; }
        /// <summary>
        /// TypeはRead用、Write用、Run用があり、この値がTrueの場合、Run用のビリングを行う。Falseの場合はDeliverに対して行う。
        /// </summary>
        public bool LB4_TaskBilling_Type2 { get; private set; }
        /// <summary>
        /// 定時スケジューラーのタスクコード
        /// </summary>
        public string LB4_TaskSchedule_Daily_TaskCD { get; private set; }
        /// <summary>
        /// 定時スケジューラーのスケジューラーは、何分に１回行うか
        /// </summary>
        public Int32 LB4_TaskSchedule_Daily_CheckIntervalMinutes { get; private set; }
        /// <summary>
        /// 随時スケジューラーのタスクコード
        /// </summary>
        public string LB4_TaskSchedule_OnDemand_TaskCD { get; private set; }
        /// <summary>
        /// 随時スケジューラーの起動パラメータ
        /// </summary>
        public string LB4_TaskSchedule_OnDemand_Arguments { get; private set; }
        /// <summary>
        /// スケジュールモード更新画面の「スケジューラの定時スケジュール」欄に記載
        /// </summary>
        public string LB4_TaskSchedule_Remarks1 { get; private set; }
        /// <summary>
        /// スケジュールモード更新画面の「スケジューラの定時スケジュール」欄に記載
        /// </summary>
        public string LB4_TaskSchedule_Remarks2 { get; private set; }

        private void doLoadLB4()
        {
            // Returns before any other LB4 key is read when disabled; on a new instance the LB4
            // properties then stay at false, 0 or null.
            this.LB4_Enable = this.m_INIStore[c_LB4_Enable].GetBoolSingleValue(false);
            if (!this.LB4_Enable)
            {
                return;
            }
            this.LB4_ContentMaximumMB = this.m_INIStore[c_LB4_ContentMaximumMB].GetIntSingleValue(20);
            // Byte limit derived from the MB value right after it is read; the default is 20 MB.
            this.LB4_ContentMaximumBytes = FileControl.GetFileSize(this.LB4_ContentMaximumMB, FileControl.SizeUnit.MB);
            this.LB4_StepCountInTask = this.m_INIStore[c_LB4_StepCountInTask].GetIntSingleValue(128);
            this.LB4_ScheduleCountInTask = this.m_INIStore[c_LB4_ScheduleCountInTask].GetIntSingleValue(15);
            this.LB4_TaskInstanceKeepDays = this.m_INIStore[c_LB4_TaskInstanceKeepDays].GetIntSingleValue(60);
            this.LB4_Message_DBMaximumLength = this.m_INIStore[c_LB4_Message_DBMaximumLength].GetIntSingleValue(2000);
            this.LB4_Message_PieceSizeKB = this.m_INIStore[c_LB4_Message_PieceSizeKB].GetIntSingleValue(1024);
            // Computed in Int32: the default 1024 KB gives 1,048,576 bytes, and only values up to
            // 2,097,151 KB produce a result that fits in Int32.
            this.LB4_Message_PieceSizeByte = this.LB4_Message_PieceSizeKB * 1024;
            // Module access key and secret come from one credential string, with an empty string
            // as default argument.
            var aApiCredential = new Common.APICredential(this.m_INIStore[c_LB4_Module_S3APICredential].GetStringSingleValue(""));
            this.LB4_Module_S3AccessKey = aApiCredential.AccountID;
            this.LB4_Module_S3SecretAccessKey = aApiCredential.AuthToken;
            // The system name is read and resolved in one step. A name GetAWSEndpoint cannot
            // resolve yields null, and the check below throws UserException, which aborts doLoad
            // and leaves the later sections unread; inside INIInstance the shared instance is then
            // not published.
            this.LB4_Module_AWSEndpoint = AWS.Common.AWSEndpoint.GetAWSEndpoint(this.m_INIStore[c_LB4_Module_S3SystemName].GetStringSingleValue(AWS.Common.AWSEndpoint.SystemName_Tokyo));
            if (this.LB4_Module_AWSEndpoint == null)
            {
                throw new UserException("Invalid LB4_Module_S3SystemName");
            }
            this.LB4_Module_S3BucketName = this.m_INIStore[c_LB4_Module_S3BucketName].GetStringSingleValue("");
            // Data gateway settings follow the module pattern: credential split, endpoint resolved
            // with the same null check and UserException, then the bucket name.
            var aApiCredential2 = new Common.APICredential(this.m_INIStore[c_LB4_Data_S3APICredential].GetStringSingleValue(""));
            this.LB4_Data_S3AccessKey = aApiCredential2.AccountID;
            this.LB4_Data_S3SecretAccessKey = aApiCredential2.AuthToken;
            this.LB4_Data_AWSEndpoint = AWS.Common.AWSEndpoint.GetAWSEndpoint(this.m_INIStore[c_LB4_Data_S3SystemName].GetStringSingleValue(AWS.Common.AWSEndpoint.SystemName_Tokyo));
            if (this.LB4_Data_AWSEndpoint == null)
            {
                throw new UserException("Invalid LB4_Data_S3SystemName");
            }
            this.LB4_Data_S3BucketName = this.m_INIStore[c_LB4_Data_S3BucketName].GetStringSingleValue("");
            // Message gateway settings follow the same pattern, with its own credential, endpoint
            // check and bucket.
            var aApiCredential3 = new Common.APICredential(this.m_INIStore[c_LB4_Message_S3APICredential].GetStringSingleValue(""));
            this.LB4_Message_S3AccessKey = aApiCredential3.AccountID;
            this.LB4_Message_S3SecretAccessKey = aApiCredential3.AuthToken;
            this.LB4_Message_AWSEndpoint = AWS.Common.AWSEndpoint.GetAWSEndpoint(this.m_INIStore[c_LB4_Message_S3SystemName].GetStringSingleValue(AWS.Common.AWSEndpoint.SystemName_Tokyo));
            if (this.LB4_Message_AWSEndpoint == null)
            {
                throw new UserException("Invalid LB4_Message_S3SystemName");
            }
            this.LB4_Message_S3BucketName = this.m_INIStore[c_LB4_Message_S3BucketName].GetStringSingleValue("");
            // The API credential string supplies the access ID and password the same way the S3
            // credentials supply their key pairs.
            var aApiCredential4 = new Common.APICredential(this.m_INIStore[c_LB4_CallAPI_APICredential].GetStringSingleValue(""));
            this.LB4_CallAPI_AccessID = aApiCredential4.AccountID;
            this.LB4_CallAPI_Password = aApiCredential4.AuthToken;
            // Default arguments point the API call at a loopback host on port 80.
            this.LB4_CallAPI_FQDN = this.m_INIStore[c_LB4_CallAPI_FQDN].GetStringSingleValue("127.0.0.1");
            this.LB4_CallAPI_Port = this.m_INIStore[c_LB4_CallAPI_Port].GetIntSingleValue(80);
            this.LB4_BodySeparateLength = this.m_INIStore[c_LB4_BodySeparateLength].GetIntSingleValue(500);
            LB4_DefineURL = this.m_INIStore[c_LB4_DefineURL].GetStringSingleValue("http://127.0.0.1/LB4TaskDefineWeb/");
            LB4_InstanceURL = this.m_INIStore[c_LB4_InstanceURL].GetStringSingleValue("http://127.0.0.1/LB4TaskInstanceWeb/");
            // Default retry interval is 300 seconds, which is 5 minutes; the default pause setting
            // time is 60 minutes.
            LB4_SameTaskRetryIntervalSeconds = this.m_INIStore[c_LB4_SameTaskRetryIntervalSeconds].GetIntSingleValue(300);
            LB4_Default_Task_PauseSettingTimeMinutes = this.m_INIStore[c_LB4_Default_Task_PauseSettingTimeMinutes].GetIntSingleValue(60);
            // Step defaults: no start pending time (0 minutes), 10 minutes for the first waiting
            // and running timeouts, and 30 minutes for each repeat.
            this.LB4_Default_Step_StartPendingTimeMinutes = this.m_INIStore[c_LB4_Default_Step_StartPendingTimeMinutes].GetIntSingleValue(0);
            this.LB4_Default_Step_WaitingTimeoutMinutes_1st = this.m_INIStore[c_LB4_Default_Step_WaitingTimeoutMinuts_1st].GetIntSingleValue(10);
            this.LB4_Default_Step_WaitingTimeoutMinutes_Repeat = this.m_INIStore[c_LB4_Default_Step_WaitingTimeoutMinuts_Repeat].GetIntSingleValue(30);
            this.LB4_Default_Step_RunningTimeoutMinutes_1st = this.m_INIStore[c_LB4_Default_Step_RunningTimeoutMinutes_1st].GetIntSingleValue(10);
            this.LB4_Default_Step_RunningTimeoutMinutes_Repeat = this.m_INIStore[c_LB4_Default_Step_RunningTimeoutMinutes_Repeat].GetIntSingleValue(30);
            this.LB4_Schedule_Remarks = this.m_INIStore[c_LB4_Schedule_Remarks].GetStringSingleValue("スケジューラは毎日15:00以降に起動実施され、翌日分をスケジュールします");
            this.LB4_Linux_Support = this.m_INIStore[c_LB4_Linux_Support].GetBoolSingleValue(false);
            // Cleanup defaults: 24 hours before new module versions are merged, a 24-hour merge
            // interval, 90 days for instances, 12 days for transport data and 10 days for the
            // retry limit.
            this.LB4_Remove_NewS3ModuleVersion_Hours = m_INIStore[c_LB4_Remove_NewS3ModuleVersion_Hours].GetIntSingleValue(24);
            this.LB4_Remove_S3ModuleVersion_Interval_Hours = m_INIStore[c_LB4_Remove_S3ModuleVersion_Interval_Hours].GetIntSingleValue(24);
            this.LB4_Remove_Instance_Days = m_INIStore[c_LB4_Remove_Instance_Days].GetIntSingleValue(90);
            this.LB4_Remove_TransportData_Days = m_INIStore[c_LB4_Remove_TransportData_Days].GetIntSingleValue(12);
            this.LB4_Retry_Limit_Days = m_INIStore[c_LB4_Retry_Limit_Days].GetIntSingleValue(10);
            this.LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB = m_INIStore[c_LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB].GetIntSingleValue(10);
            // Both center agent limits default to 10 MB and are converted to bytes right after
            // being read, so each MB and byte pair stays consistent.
            this.LB4_CenterAgent_DataDownloadMaximumZIPFileSize = FileControl.GetFileSize(this.LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB, FileControl.SizeUnit.MB);
            this.LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB = m_INIStore[c_LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB].GetIntSingleValue(10);
            this.LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSize = FileControl.GetFileSize(this.LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB, FileControl.SizeUnit.MB);
            this.LB4_CenterAgent_OwnerMaximumRunCount = m_INIStore[c_LB4_CenterAgent_OwnerMaximumRunCount].GetIntSingleValue(4);
            // Both billing flags default to true; per the property summaries,
            // LB4_TaskBilling_Type2 only matters when LB4_TaskBilling_ChangePlan is true.
            this.LB4_TaskBilling_ChangePlan = this.m_INIStore[c_LB4_TaskBilling_ChangePlan].GetBoolSingleValue(true);
            this.LB4_TaskBilling_Type2 = this.m_INIStore[c_LB4_TaskBilling_Type2].GetBoolSingleValue(true);
            this.LB4_TaskSchedule_Daily_TaskCD = this.m_INIStore[c_LB4_TaskSchedule_Daily_TaskCD].GetStringSingleValue("LB4_TASK_SCHEDULE");
            this.LB4_TaskSchedule_Daily_CheckIntervalMinutes = this.m_INIStore[c_LB4_TaskSchedule_Daily_CheckIntervalMinutes].GetIntSingleValue(30);
            this.LB4_TaskSchedule_OnDemand_TaskCD = this.m_INIStore[c_LB4_TaskSchedule_OnDemand_TaskCD].GetStringSingleValue("LB4_TASK_SCHEDULE_ONDEMAND");
            // The default argument keeps %OwnerCD%, %TaskCD% and %TargetDate% as literal text;
            // nothing in this class expands them.
            this.LB4_TaskSchedule_OnDemand_Arguments = this.m_INIStore[c_LB4_TaskSchedule_OnDemand_Arguments].GetStringSingleValue("#ALL:/os %OwnerCD% /ts %TaskCD% /sd %TargetDate% /remove true");
            this.LB4_TaskSchedule_Remarks1 = this.m_INIStore[c_LB4_TaskSchedule_Remarks1].GetStringSingleValue("随時スケジューラは、他のスケジューラが生成したタスクインスタンスを削除し、スケジューリングを実施します");
            this.LB4_TaskSchedule_Remarks2 = this.m_INIStore[c_LB4_TaskSchedule_Remarks2].GetStringSingleValue("定時スケジューラに先駆け、随時スケジューラを起動したとき、定時スケジューラはスケジューリングを実行しません。これにより、随時スケジューラのスケジューリング結果が有効となります");
        }

        #endregion

        #region "LB4情報"
        /// <summary>
        /// センターエージェントが送信するメール送信元を指定する
        /// </summary>
        public string LB4_C0T_FromMailAddr { get; private set; }
        /// <summary>
        /// パブリックモデルを設定します
        /// </summary>
        private void doLoadPublicModule()
        {
            // Read on every load whatever LB4_Enable is, even though its region label is LB4, so
            // it is set even when the LB4 section returned early.
            LB4_C0T_FromMailAddr = this.m_INIStore[c_LB4_C0T_FromMailAddr].GetStringSingleValue("noreply@service.example");
        }

        #endregion

        #region "Credential情報"
        /// <summary>
        /// CredentialのAWS登録最大数
        /// </summary>
        public int Credential_AWS_MaxCount { get; private set; }
        /// <summary>
        /// CredentialのAzure登録最大数
        /// </summary>
        public int Credential_Azure_MaxCount { get; private set; }

        private void doLoadCredential()
        {
            // Both provider limits default to 128 and are read unconditionally.
            Credential_AWS_MaxCount = this.m_INIStore[c_Credential_AWS_MaxCount].GetIntSingleValue(128);
            Credential_Azure_MaxCount = this.m_INIStore[c_Credential_Azure_MaxCount].GetIntSingleValue(128);
        }
        #endregion

        #region "Support情報"
        /// <summary>
        /// 要求時のアップロード最大サイズMB単位
        /// </summary>
        public int Support_MaximumUploadSizeMB { get; private set; }
        /// <summary>
        /// 要求時のアップロード最大サイズ
        /// </summary>
        public long Support_MaximumUploadSize { get { return Support_MaximumUploadSizeMB * 1024L * 1024L; } }
        /// <summary>
        /// 取得できるレコード数の最大値
        /// </summary>
        public int Support_MaximumRequestCount { get; private set; }
        /// <summary>
        /// タイトルに利用できる文字列数
        /// </summary>
        public int Support_MaximumTitleLength { get; private set; }
        /// <summary>
        /// コメント入力時に利用できる文字列数
        /// </summary>
        public int Support_MaximumCommentLength { get; private set; }
        /// <summary>
        /// IDおよび、要求に対する応答が利用可能な有効時刻
        /// </summary>
        public int Support_Accept_Days { get; private set; }
        /// <summary>
        /// IDおよび、要求に対する応答が利用可能な有効時刻
        /// </summary>
        public string Support_Accept_HHMM { get; private set; }
        /// <summary>
        /// S3アクセスキー
        /// </summary>
        public string Support_S3AccessKey { get; private set; }
        /// <summary>
        /// S3アクセスキー
        /// </summary>
        public string Support_S3SecretAccessKey { get; private set; }
        /// <summary>
        /// システム名
        /// </summary>
        public string Support_S3SystemName { get; private set; }
        /// <summary>
        /// システム定義
        /// </summary>
        public lorrevia.com.AWS.Common.AWSEndpoint Support_AWSEndpoint { get; private set; }
        /// <summary>
        /// 情報管理バケット
        /// </summary>
        public string Support_S3BucketName_Control { get; private set; }
        /// <summary>
        /// データ管理バケット
        /// </summary>
        public string Support_S3BucketName_Data { get; private set; }

        /// <summary>
        /// Built fresh on each read with Environment.NewLine, so line breaks follow the running
        /// platform; the %Version% placeholder inside it is replaced in doLoadSupportData.
        /// </summary>
        private string Default_Support_Request_Init_Comment
        {
            get
            {
                StringBuilder temp_Builder = new StringBuilder();

                temp_Builder.Append("対象サーバのログを収集し、アップロードして下さい。");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("アップロードのコメント欄には解凍パスワードの入力をお願いします。");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("ログの収集方法は、以下のURLをご参照下さい。");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("<<http://www.service.example/download/documents/%Version%_999_App_Bridge_Support.pdf>>");
                return temp_Builder.ToString();

            }
        }
        /// <summary>
        /// 初期情報
        /// </summary>
        public string Support_Request_Init_Comment { get; private set; }
        /// <summary>
        /// 初期情報
        /// </summary>
        public bool Support_Request_Init_SelectTo { get; private set; }
        /// <summary>
        /// 初期情報
        /// </summary>
        public bool Support_Request_Init_AutoCCs { get; private set; }
        /// <summary>
        /// 初期情報
        /// </summary>
        public string Support_Request_Init_BCCs { get; private set; }
        /// <summary>
        /// 初期情報
        /// </summary>
        public bool Support_Request_User_CenterNotification { get; private set; }
        /// <summary>
        /// 初期情報
        /// </summary>
        public bool Support_Request_User_WebLogin { get; private set; }
        /// <summary>
        /// 初期情報
        /// </summary>
        public bool Support_Request_User_CheckEnter { get; private set; }
        /// <summary>
        /// メール送信元
        /// </summary>
        public string Support_EMail_FromAddr { get; private set; }
        /// <summary>
        /// 管理者宛メールアドレス
        /// </summary>
        public string Support_EMail_AdminAddr { get; private set; }
        /// <summary>
        /// Default argument in doLoadSupportData contains %OwnerCD% and %Subject%, which are stored
        /// unreplaced.
        /// </summary>
        public string Support_EMail_Request_Subject { get; private set; }
        /// <summary>
        /// Request mail template with %OwnerCD%, %Subject%, %RequestInfo_URL% and %RequestComment%
        /// placeholders; this class only passes it as a default argument and replaces none of them.
        /// </summary>
        private string Default_Support_EMail_Request_Body
        {
            get
            {
                StringBuilder temp_Builder = new StringBuilder();

                temp_Builder.Append("アップロードチケットが発行されました。");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("対象オーナ：%OwnerCD%");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("件名：%Subject%");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("以下のリンクからデータをアップロードして下さい。");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("%RequestInfo_URL%");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("【サポートからのコメント】");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("%RequestComment%");
                return temp_Builder.ToString();
            }
        }

        public string Support_EMail_Request_Body { get; private set; }
        public string Support_EMail_Response_Subject { get; private set; }
        /// <summary>
        /// Response mail template built the same way, ending with %UploadComment% instead of
        /// %RequestComment%.
        /// </summary>
        private string Default_Support_EMail_Response_Body
        {
            get
            {
                StringBuilder temp_Builder = new StringBuilder();

                temp_Builder.Append("アップロードチケットにデータがアップロードされました。");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("対象オーナ：%OwnerCD%");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("件名：%Subject%");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("以下のリンクからデータをダウンロードして下さい。");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("%RequestInfo_URL%");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("【アップロードコメント】");
                temp_Builder.Append(Environment.NewLine);
                temp_Builder.Append("%UploadComment%");
                return temp_Builder.ToString();
            }
        }
        public string Support_EMail_Response_Body { get; private set; }
        public string Support_RequestInfo_URL_Prefix { get; private set; }

        private void doLoadSupportData()
        {
            // Default arguments: 25 MB uploads, 10 records, 128-character titles, 1024-character
            // comments and 10 days of acceptance.
            Support_MaximumUploadSizeMB = m_INIStore[Common.INICentralValues.c_Support_MaximumUploadSizeMB].GetIntSingleValue(25);
            Support_MaximumRequestCount = m_INIStore[Common.INICentralValues.c_Support_MaximumRequestCount].GetIntSingleValue(10);
            Support_MaximumTitleLength = m_INIStore[Common.INICentralValues.c_Support_MaximumTitleLength].GetIntSingleValue(128);
            Support_MaximumCommentLength = m_INIStore[Common.INICentralValues.c_Support_MaximumCommentLength].GetIntSingleValue(1024);
            Support_Accept_Days = m_INIStore[Common.INICentralValues.c_Support_Accept_Days].GetIntSingleValue(10);
            // Kept as text and only combined with a date in GetUploadLimitTime; the default
            // argument is 0900.
            Support_Accept_HHMM = m_INIStore[Common.INICentralValues.c_Support_Accept_HHMM].GetStringSingleValue("0900");
            // Support key pair comes from one credential string, split the same way as the DTS and
            // LB4 credentials.
            var aApiCredential = new Common.APICredential(this.m_INIStore[c_Support_S3APICredential].GetStringSingleValue(""));
            this.Support_S3AccessKey = aApiCredential.AccountID;
            this.Support_S3SecretAccessKey = aApiCredential.AuthToken;
            this.Support_S3SystemName = this.m_INIStore[c_Support_S3SystemName].GetStringSingleValue(AWS.Common.AWSEndpoint.SystemName_Tokyo);
            // The endpoint is resolved from the stored system name, which defaults to
            // AWSEndpoint.SystemName_Tokyo.
            this.Support_AWSEndpoint = AWS.Common.AWSEndpoint.GetAWSEndpoint(this.Support_S3SystemName);
            this.Support_S3BucketName_Control = this.m_INIStore[c_Support_S3BucketName_Control].GetStringSingleValue("");
            this.Support_S3BucketName_Data = this.m_INIStore[c_Support_S3BucketName_Data].GetStringSingleValue("");

            // 置換対象文言
            var aReplaceParams = new Dictionary<string, string> { };
            // Only %Version% is in this map. Replacement is applied to the result of
            // GetStringMultiLineValue, so it covers a configured comment as well as the built-in
            // default, while the mail templates below keep all their placeholders.
            aReplaceParams.Add("%Version%", lorrevia.com.UCS.Common.Version.VersionFixShortString);
            this.Support_Request_Init_Comment = ConvertMethod.StringReplaceEx(this.m_INIStore[c_Support_Request_Init_Comment].GetStringMultiLineValue(this.Default_Support_Request_Init_Comment), aReplaceParams, true);
            this.Support_Request_Init_SelectTo = this.m_INIStore[c_Support_Request_Init_SelectTo].GetBoolSingleValue(true);
            this.Support_Request_Init_AutoCCs = this.m_INIStore[c_Support_Request_Init_AutoCCs].GetBoolSingleValue(true);
            this.Support_Request_Init_BCCs = this.m_INIStore[c_Support_Request_Init_BCCs].GetStringSingleValue("info@service.example");
            this.Support_Request_User_CenterNotification = this.m_INIStore[c_Support_Request_User_CenterNotification].GetBoolSingleValue(true);
            this.Support_Request_User_WebLogin = this.m_INIStore[c_Support_Request_User_WebLogin].GetBoolSingleValue(true);
            this.Support_Request_User_CheckEnter = this.m_INIStore[c_Support_Request_User_CheckEnter].GetBoolSingleValue(true);
            this.Support_EMail_FromAddr = this.m_INIStore[c_Support_EMail_FromAddr].GetStringSingleValue("info@service.example");
            this.Support_EMail_AdminAddr = this.m_INIStore[c_Support_EMail_AdminAddr].GetStringSingleValue("info@service.example");
            this.Support_EMail_Request_Subject = this.m_INIStore[c_Support_EMail_Request_Subject].GetStringSingleValue("App Bridge Support - Upload Request [%OwnerCD%] %Subject%");
            // Mail bodies are read as multi-line text with the built-in templates as default
            // arguments and stored with their placeholders intact.
            this.Support_EMail_Request_Body = this.m_INIStore[c_Support_EMail_Request_Body].GetStringMultiLineValue(this.Default_Support_EMail_Request_Body);
            this.Support_EMail_Response_Subject = this.m_INIStore[c_Support_EMail_Response_Subject].GetStringSingleValue("App Bridge Support - Upload Complete [%OwnerCD%] %Subject%");
            this.Support_EMail_Response_Body = this.m_INIStore[c_Support_EMail_Response_Body].GetStringMultiLineValue(this.Default_Support_EMail_Response_Body);
            this.Support_RequestInfo_URL_Prefix = this.m_INIStore[c_Support_RequestInfo_URL_Prefix].GetStringSingleValue("https://portal.service.example");
        }

        /// <summary>
        /// 有効期限の算出を行います
        /// </summary>
        /// <param name="inRequestTime"></param>
        /// <returns></returns>
        public UTCDateTime GetUploadLimitTime(UTCDateTime inRequestTime)
        {
            // Adds Support_Accept_Days whole days to the request time; with the default 10, a
            // request on one day moves to the same clock time ten days later.
            var aUploadLimitTimeMian = new UTCDateTime(inRequestTime.DateTime.AddDays(Support_Accept_Days));
            // The clock time is then replaced: the date text from SaveLocalDate is joined with
            // Support_Accept_HHMM (0900 by default) and parsed into a new UTCDateTime, so the
            // limit falls at that clock time on the shifted date rather than at the original
            // request time.
            return new UTCDateTime(aUploadLimitTimeMian.SaveLocalDate + Support_Accept_HHMM, true);
        }
        #endregion
    }
}
