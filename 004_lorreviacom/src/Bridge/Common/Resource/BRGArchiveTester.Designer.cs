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
    internal class BRGArchiveTester {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGArchiveTester() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGArchiveTester", typeof(BRGArchiveTester).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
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
        ///   &lt;DataSourceFile&gt;ノードの属性値が無いために、ファイルを作成できませんでした。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定されたファイル名のファイルは既に存在しています。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1010 {
            get {
                return ResourceManager.GetString("msg1010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   XMLファイルが存在しないため、エラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1020 {
            get {
                return ResourceManager.GetString("msg1020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   一時バッファサイズが上限を超えています に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1030 {
            get {
                return ResourceManager.GetString("msg1030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   2&apos;ou 3 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2000 {
            get {
                return ResourceManager.GetString("msg2000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   その属性は定義されていません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3000 {
            get {
                return ResourceManager.GetString("msg3000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Moduleでそのタグはありえません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3010 {
            get {
                return ResourceManager.GetString("msg3010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Argumentでそのタグはありえません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3020 {
            get {
                return ResourceManager.GetString("msg3020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LAC4　IBでそのタグはありえません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3030 {
            get {
                return ResourceManager.GetString("msg3030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不正な区切り文字です。XMLファイルをチェック下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4000 {
            get {
                return ResourceManager.GetString("msg4000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   XMLファイルがおかしくて、リストニングするまで、実行できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5000 {
            get {
                return ResourceManager.GetString("msg5000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルがないので、エラーが発生しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5010 {
            get {
                return ResourceManager.GetString("msg5010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CAB圧縮に失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5020 {
            get {
                return ResourceManager.GetString("msg5020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CAB解凍に失敗しました。ファイル名が得られません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5030 {
            get {
                return ResourceManager.GetString("msg5030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CAB解凍に失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5040 {
            get {
                return ResourceManager.GetString("msg5040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LABエラーが発生しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg6000 {
            get {
                return ResourceManager.GetString("msg6000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   XMLタグの個数が正しくありません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg8000 {
            get {
                return ResourceManager.GetString("msg8000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ArgumentのXMLタグの個数が、 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg8010 {
            get {
                return ResourceManager.GetString("msg8010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内部処理のエラーが発生しました。システム管理者に連絡下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg9000 {
            get {
                return ResourceManager.GetString("msg9000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了します に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg9010 {
            get {
                return ResourceManager.GetString("msg9010", resourceCulture);
            }
        }
    }
}
