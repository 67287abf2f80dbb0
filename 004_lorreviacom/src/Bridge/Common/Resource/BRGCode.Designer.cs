namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder というクラスを ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して ResGen を
    // 実行し直すか、または VS プロジェクトをビルドし直してください。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BRGCode {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGCode() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGCode", typeof(BRGCode).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型付けされたこのリソース クラスを使用して、すべての属性名に対する現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   ルックアップ英語属性用アノニマスダウンロード専用パスワードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AnonymosDownloadPassword {
            get {
                return ResourceManager.GetString("Description_AnonymosDownloadPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ルックアップ英語属性用アプリケーションコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ApplicationCD {
            get {
                return ResourceManager.GetString("Description_ApplicationCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビジネスアプリケーションクエリ用アプリケーションコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ApplicationCD4Query {
            get {
                return ResourceManager.GetString("Description_ApplicationCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビジネスアプリケーション属性用アプリケーション名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ApplicationName {
            get {
                return ResourceManager.GetString("Description_ApplicationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4AWS属性用Amazon Web ServicesAccessKey(IDロール識別子)に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSAccessKey {
            get {
                return ResourceManager.GetString("Description_AWSAccessKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Cloud属性用AWS向け証明書名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSCertificateName {
            get {
                return ResourceManager.GetString("Description_AWSCertificateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Cloud属性用Amazon Web Servicesクレデンシャル自動生成パスワードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSCredentialPassword {
            get {
                return ResourceManager.GetString("Description_AWSCredentialPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4EC2属性用Amazon Elastic Compute CloudインスタンスID に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSEC2InstanceID {
            get {
                return ResourceManager.GetString("Description_AWSEC2InstanceID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4AWS属性用Amazon Web Services　サーバー　リージョン(システム名)に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSRegionSystemName {
            get {
                return ResourceManager.GetString("Description_AWSRegionSystemName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4AWS属性用Amazon Web Services S3バケット名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSS3BucketName {
            get {
                return ResourceManager.GetString("Description_AWSS3BucketName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4AWS属性用Amazon Web ServicesSecretAccessKey(パスワードロール識別子)に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSSecretAccessKey {
            get {
                return ResourceManager.GetString("Description_AWSSecretAccessKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ルックアップ英語属性用請求コードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_BillingCD {
            get {
                return ResourceManager.GetString("Description_BillingCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AccnetビジネスカレンダーＣＤ属性用カレンダーコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CalendarCD {
            get {
                return ResourceManager.GetString("Description_CalendarCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Task属性用カレンダーコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CalendarCD4Query {
            get {
                return ResourceManager.GetString("Description_CalendarCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Accnetビジネスカレンダー名属性用カレンダー名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CalendarName {
            get {
                return ResourceManager.GetString("Description_CalendarName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Cloud属性用証明書名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CertificateName {
            get {
                return ResourceManager.GetString("Description_CertificateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Accnetビジネスクラス属性用クラスに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ClassCD {
            get {
                return ResourceManager.GetString("Description_ClassCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ジョブクエリ用ビジネスクラスコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ClassCD4Query {
            get {
                return ResourceManager.GetString("Description_ClassCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Accnetビジネスクラス名属性用クラス名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ClassName {
            get {
                return ResourceManager.GetString("Description_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4クラウド属性用クラウドコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CloudCD {
            get {
                return ResourceManager.GetString("Description_CloudCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Jobカウンター属性用カウンターコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CounterCD {
            get {
                return ResourceManager.GetString("Description_CounterCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Jobカウンター属性用カウンター名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CounterName {
            get {
                return ResourceManager.GetString("Description_CounterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4開発者定義Key属性用Key 項目　コード に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CustomKey {
            get {
                return ResourceManager.GetString("Description_CustomKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開発者定義キー自由テキスト属性用開発者定義項目キー(Key)に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CustomKeyString {
            get {
                return ResourceManager.GetString("Description_CustomKeyString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LBSystem.Job属性用定義項目キーの名称に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CustomOrderName {
            get {
                return ResourceManager.GetString("Description_CustomOrderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開発者定義価値(Value)自由テキスト属性用開発者定義項目キー(Value)に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CustomValueString {
            get {
                return ResourceManager.GetString("Description_CustomValueString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カスタムキー監視CD属性用監視項目コードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CustomWatchCD {
            get {
                return ResourceManager.GetString("Description_CustomWatchCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4for SAP Arguments属性用SAPデータセットCDに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DatasetCD {
            get {
                return ResourceManager.GetString("Description_DatasetCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4for SAP Arguments属性用データセット名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DatasetName {
            get {
                return ResourceManager.GetString("Description_DatasetName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   組織定義英語属性用組織定義Ｃコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DepartmentCD {
            get {
                return ResourceManager.GetString("Description_DepartmentCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OrDefMonitoringマスター用組織定義コードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DepartmentCD4Query {
            get {
                return ResourceManager.GetString("Description_DepartmentCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   組織定義英語属性用組織定義Ｃ名称に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DepartmentName {
            get {
                return ResourceManager.GetString("Description_DepartmentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ルックアップ英語属性用自エリアに表示するプロセス名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DisplayProcessName {
            get {
                return ResourceManager.GetString("Description_DisplayProcessName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DTS属性用DTSコメントに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DTSComments {
            get {
                return ResourceManager.GetString("Description_DTSComments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   クライアントサーバー用フック名Ｄの名称に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_HookName {
            get {
                return ResourceManager.GetString("Description_HookName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Init属性用Initストアコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_INIStoreCD {
            get {
                return ResourceManager.GetString("Description_INIStoreCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Var用LB4Initストアコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_INIStoreCD4Query {
            get {
                return ResourceManager.GetString("Description_INIStoreCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Init属性用Init変数ストアデータに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_INIStoreData {
            get {
                return ResourceManager.GetString("Description_INIStoreData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Var属性用LB4Initキーに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_INIStoreKey {
            get {
                return ResourceManager.GetString("Description_INIStoreKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Initストア名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_INIStoreName {
            get {
                return ResourceManager.GetString("Description_INIStoreName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Job属性用ジョブ引数Jに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobArguments {
            get {
                return ResourceManager.GetString("Description_JobArguments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Job属性用ジョブ引数個数Jに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobArgumentsNumber {
            get {
                return ResourceManager.GetString("Description_JobArgumentsNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Job属性用ジョブコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobCD {
            get {
                return ResourceManager.GetString("Description_JobCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Log用ジョブコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobCD4Query {
            get {
                return ResourceManager.GetString("Description_JobCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ジョブ(JOB)の名称に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobName {
            get {
                return ResourceManager.GetString("Description_JobName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Define属性用ジョブストア変数ストアデータに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobStoreData {
            get {
                return ResourceManager.GetString("Description_JobStoreData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Define属性用ジョブストアキーに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobStoreKey {
            get {
                return ResourceManager.GetString("Description_JobStoreKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Module属性用モジュールコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4ModuleCD {
            get {
                return ResourceManager.GetString("Description_LB4ModuleCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Module属性用モジュール説明に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4ModuleDescription {
            get {
                return ResourceManager.GetString("Description_LB4ModuleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Job属性用モジュール名称に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4ModuleName {
            get {
                return ResourceManager.GetString("Description_LB4ModuleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Module属性用ステップコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4StepCD {
            get {
                return ResourceManager.GetString("Description_LB4StepCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ステップ名称に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4StepName {
            get {
                return ResourceManager.GetString("Description_LB4StepName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Tag属性用文字列に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4Tag {
            get {
                return ResourceManager.GetString("Description_LB4Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Task属性用タスクコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4TaskCD {
            get {
                return ResourceManager.GetString("Description_LB4TaskCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Task属性用タスク説明に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4TaskDescription {
            get {
                return ResourceManager.GetString("Description_LB4TaskDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Task属性用タスク名称に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4TaskName {
            get {
                return ResourceManager.GetString("Description_LB4TaskName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Variable属性用各変数項目　Key に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4Variable_Key {
            get {
                return ResourceManager.GetString("Description_LB4Variable_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Variable属性用各変数項目　Value に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4Variable_Value {
            get {
                return ResourceManager.GetString("Description_LB4Variable_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LBシステムブラウザログメッセージに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LBBLogMessage {
            get {
                return ResourceManager.GetString("Description_LBBLogMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4for SAP Arguments属性用SAP論理ファイル名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LogicalFileName {
            get {
                return ResourceManager.GetString("Description_LogicalFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AccnetメールテンプレートＣＤ属性用メール通知コードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MailNotificationCD {
            get {
                return ResourceManager.GetString("Description_MailNotificationCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Accnetメールテンプレート名属性用メール通知テンプレート名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MailNotificationName {
            get {
                return ResourceManager.GetString("Description_MailNotificationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Message属性用メール本文に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_Message_Body {
            get {
                return ResourceManager.GetString("Description_Message_Body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Message属性用メール件名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_Message_Subject {
            get {
                return ResourceManager.GetString("Description_Message_Subject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Message属性用メッセージ名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MessageCD {
            get {
                return ResourceManager.GetString("Description_MessageCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Message属性用汎用メッセージ名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MessageCD_General {
            get {
                return ResourceManager.GetString("Description_MessageCD_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4extra属性用SendXXXExメールメッセージ名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MessageCD_SendXXXEx {
            get {
                return ResourceManager.GetString("Description_MessageCD_SendXXXEx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Queue 用属性メールキーワードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MOKeyword {
            get {
                return ResourceManager.GetString("Description_MOKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LBSystem.Agent属性用エージェントコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NodeCD {
            get {
                return ResourceManager.GetString("Description_NodeCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Job属性　用エージェントコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NodeCD4Query {
            get {
                return ResourceManager.GetString("Description_NodeCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムエージェント名属性用システムエージェントの名前に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NodeName {
            get {
                return ResourceManager.GetString("Description_NodeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4for SAP Arguments属性SAPＢｏｘ通知除外ルート用ＸページＣＤに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NotificationExceptCD {
            get {
                return ResourceManager.GetString("Description_NotificationExceptCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4for SAP Arguments属性SAPＢｏｘ通知除外用ＸページＣＤに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NotificationExceptName {
            get {
                return ResourceManager.GetString("Description_NotificationExceptName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レポート通知送信ルート属性用レポート通知ルートＣＤに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NotificationRouteCD {
            get {
                return ResourceManager.GetString("Description_NotificationRouteCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レポート通知送信ルート属性用レポート通知ルート名前に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NotificationRouteName {
            get {
                return ResourceManager.GetString("Description_NotificationRouteName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Task属性用運用者属性コードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerAttributeCD {
            get {
                return ResourceManager.GetString("Description_OwnerAttributeCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LBSystem.Owner属性用運用者コード/検索用　Allパターンに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerCD_AllPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD_AllPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LBSystem.Owner属性用運用者コード/検索用　Autoパターンに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerCD_AutoPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD_AutoPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LBSystem.Owner属性用運用者コード/検索用　Manualパターンに類似しているローカライズされた文字説を検索します。
        /// </summary>
        internal static string Description_OwnerCD_ManualPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD_ManualPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Job属性/検索用　 Allパターンに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerCD4Query_AllPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD4Query_AllPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Job属性/検索用　AutoパターンJに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerCD4Query_AutoPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD4Query_AutoPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Job属性/検索用　ManualパターンJに類似しているローカライズされた文字説を検索します。
        /// </summary>
        internal static string Description_OwnerCD4Query_ManualPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD4Query_ManualPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LBSystem.Ownerに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerName {
            get {
                return ResourceManager.GetString("Description_OwnerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AccnetオンコールＣＤ属性用オンコールコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_PhoneNotificationCD {
            get {
                return ResourceManager.GetString("Description_PhoneNotificationCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Accnetメールテンプレート名属性用オンコール名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_PhoneNotificationName {
            get {
                return ResourceManager.GetString("Description_PhoneNotificationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Message属性用フォーン番号に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_PhoneNumber {
            get {
                return ResourceManager.GetString("Description_PhoneNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Execute属性／プロセス名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ProcessName {
            get {
                return ResourceManager.GetString("Description_ProcessName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Queue属性用キューコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_QueueCD {
            get {
                return ResourceManager.GetString("Description_QueueCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LBSystem.NetSalesNodeType属性用SalesエージェントタイプグループCodeに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_SalesNodeTypeGroupCD {
            get {
                return ResourceManager.GetString("Description_SalesNodeTypeGroupCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   共有DB(LB4Shared)属性用共有DBコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_SharedDBCD {
            get {
                return ResourceManager.GetString("Description_SharedDBCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   共有DB(LB4Shared)属性用共有DBグループコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_SharedDBGroupCD {
            get {
                return ResourceManager.GetString("Description_SharedDBGroupCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LBSystem.Task属性用タスクコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_TaskCD {
            get {
                return ResourceManager.GetString("Description_TaskCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Job属性　用タスクコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_TaskCD4Query {
            get {
                return ResourceManager.GetString("Description_TaskCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LBSystem.Task属性用タスク名称に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_TaskName {
            get {
                return ResourceManager.GetString("Description_TaskName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   トークンに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_Token {
            get {
                return ResourceManager.GetString("Description_Token", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WebGateルートコード属性用WebGateルートコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_WebGateRouteCD {
            get {
                return ResourceManager.GetString("Description_WebGateRouteCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WEBの固定属性用Webユーザコードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_WebUserCD {
            get {
                return ResourceManager.GetString("Description_WebUserCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WEBの固定属性用Webユーザ名に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_WebUserName {
            get {
                return ResourceManager.GetString("Description_WebUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WEBの固定属性用Webユーザ登録パスワードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_WebUserPassword {
            get {
                return ResourceManager.GetString("Description_WebUserPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WEBの固定属性用Webユーザ備考に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_WebUserRemarks {
            get {
                return ResourceManager.GetString("Description_WebUserRemarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Job属性用ZIPパスワードに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ZIPPassword {
            get {
                return ResourceManager.GetString("Description_ZIPPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LB4Job属性用ジョブ引数Jに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4Arguments {
            get {
                return ResourceManager.GetString("Description_LB4Arguments", resourceCulture);
            }
        }
    }
}
