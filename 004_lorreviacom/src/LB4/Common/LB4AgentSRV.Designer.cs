namespace lorrevia.com.LB4.Common {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラス。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を再実行するか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LB4AgentSRV {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LB4AgentSRV() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.LB4.Common.LB4AgentSRV", typeof(LB4AgentSRV).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース型を使用して、すべての厳密に型指定されたリソース検索に対する現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        ///   Web.configファイルが見つかりません。
        /// </summary>
        internal static string msg100 {
            get {
                return ResourceManager.GetString("msg100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データベース接続確認に失敗しました。
        /// </summary>
        internal static string msg110 {
            get {
                return ResourceManager.GetString("msg110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   暗号化キーの復元に失敗しました。
        /// </summary>
        internal static string msg200 {
            get {
                return ResourceManager.GetString("msg200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   lb4ServiceUrlの取得に失敗しました。
        /// </summary>
        internal static string msg210 {
            get {
                return ResourceManager.GetString("msg210", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不正なアクセスキーです。
        /// </summary>
        internal static string msg300 {
            get {
                return ResourceManager.GetString("msg300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   stepHistoryIDがリソースの履歴に存在しません。
        /// </summary>
        internal static string msg400 {
            get {
                return ResourceManager.GetString("msg400", resourceCulture);
            }
        }
        
        /// <summary>
        ///   の取得に失敗しました。
        /// </summary>
        internal static string msg490 {
            get {
                return ResourceManager.GetString("msg490", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リソース数が (& 件を超えています。
        /// </summary>
        internal static string msg499 {
            get {
                return ResourceManager.GetString("msg499", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コマンドが存在しません。
        /// </summary>
        internal static string msg500 {
            get {
                return ResourceManager.GetString("msg500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リソースコードに不正な文字が含まれています。
        /// </summary>
        internal static string msg590 {
            get {
                return ResourceManager.GetString("msg590", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コマンドの取得に失敗しました。
        /// </summary>
        internal static string msg599 {
            get {
                return ResourceManager.GetString("msg599", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コマンド実行中にエラー。
        /// </summary>
        internal static string msg600 {
            get {
                return ResourceManager.GetString("msg600", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コマンドパスに不正な文字列が含まれています。
        /// </summary>
        internal static string msg700 {
            get {
                return ResourceManager.GetString("msg700", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エージェント認証に失敗しました。
        /// </summary>
        internal static string msg790 {
            get {
                return ResourceManager.GetString("msg790", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コマンドファイルの取得に失敗しました。
        /// </summary>
        internal static string msg800 {
            get {
                return ResourceManager.GetString("msg800", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モジュールファイルのダウンロードに失敗しました。
        /// </summary>
        internal static string msg900 {
            get {
                return ResourceManager.GetString("msg900", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モジュール実行ファイルの解凍に失敗しました。
        /// </summary>
        internal static string msg910 {
            get {
                return ResourceManager.GetString("msg910", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理中にタイムアウトしました。
        /// </summary>
        internal static string msg991 {
            get {
                return ResourceManager.GetString("msg991", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リソースタイムアウト前に中断されました。
        /// </summary>
        internal static string msg997 {
            get {
                return ResourceManager.GetString("msg997", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コマンドタイムアウト前に中断されました。
        /// </summary>
        internal static string msg998 {
            get {
                return ResourceManager.GetString("msg998", resourceCulture);
            }
        }
        
        /// <summary>
        ///   制御処理中に処理を中断しました。
        /// </summary>
        internal static string msg999 {
            get {
                return ResourceManager.GetString("msg999", resourceCulture);
            }
        }
    }
}
