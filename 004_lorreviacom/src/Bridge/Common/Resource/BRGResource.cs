/*
 * Gives typed access through InstallRun1 to named strings in this assembly's resource set
 * lorrevia.com.Bridge.Common.Resource.InstallRun1. It also declares BRGResource, whose three
 * constructors pass an assembly, a resource name or a calling object to ResourceBase. InstallRun1
 * creates one ResourceManager on first use and sends every msg property through it with the
 * optional Culture override. Each read is therefore a new lookup, not a stored string.
 */
using System.Reflection;

namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    /// <remarks>
    ///   このクラスは StronglyTypedResourceBuilder クラスが ResGen
    ///   または Visual Studio のようなツールを使用して自動生成されました。
    ///   メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    ///   ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    /// </remarks>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class InstallRun1 {
        
        /// <summary>
        /// This stays null until ResourceManager is first read. The check and the assignment are
        /// not synchronized, so reads that arrive together may each create an instance, and the
        /// field keeps the one written last.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, in which case GetString uses the current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Suppresses the code-analysis rule for uncalled private code on this constructor, since
        /// every other member of the class is static.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal InstallRun1() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the full name of the embedded resource, and the
                    // lookup searches the assembly that contains InstallRun1.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.InstallRun1", typeof(InstallRun1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // The field is static, so a value set here applies to every later msg lookup on
                // all threads.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each msg property returns null when its name has no entry for the culture or its
        /// fallbacks. A missing resource set throws MissingManifestResourceException instead.
        /// </summary>
        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }
        
        internal static string msg4000 {
            get {
                return ResourceManager.GetString("msg4000", resourceCulture);
            }
        }
        
        internal static string msg4100 {
            get {
                return ResourceManager.GetString("msg4100", resourceCulture);
            }
        }
        
        internal static string msg5000 {
            get {
                return ResourceManager.GetString("msg5000", resourceCulture);
            }
        }
        
        internal static string msg5100 {
            get {
                return ResourceManager.GetString("msg5100", resourceCulture);
            }
        }
        
        internal static string msg6000 {
            get {
                return ResourceManager.GetString("msg6000", resourceCulture);
            }
        }
        
        internal static string msg6100 {
            get {
                return ResourceManager.GetString("msg6100", resourceCulture);
            }
        }
        
        internal static string msg6200 {
            get {
                return ResourceManager.GetString("msg6200", resourceCulture);
            }
        }
        
        internal static string msg6300 {
            get {
                return ResourceManager.GetString("msg6300", resourceCulture);
            }
        }
        
        internal static string msg6900 {
            get {
                return ResourceManager.GetString("msg6900", resourceCulture);
            }
        }
        
        internal static string msg9000 {
            get {
                return ResourceManager.GetString("msg9000", resourceCulture);
            }
        }
        
        internal static string msg9800 {
            get {
                return ResourceManager.GetString("msg9800", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is a string literal, so renaming a property does not change the resource entry
        /// it reads.
        /// </summary>
        internal static string msg9900 {
            get {
                return ResourceManager.GetString("msg9900", resourceCulture);
            }
        }
    }
}
namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    /// 文字列リソースにアクセスする機能を提供します。
    /// </summary>
    public class BRGResource : ResourceBase {
        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        /// <param name="inCallingAssembly">リソースファイルを持つアセンブリ</param>
        public BRGResource(Assembly inCallingAssembly) : base(inCallingAssembly) {
        }
        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        /// <param name="inResourceName">リソース名</param>
        public BRGResource(string inResourceName) : base(inResourceName) {
        }
        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        /// <param name="inCallingObject">呼出し元のオブジェクト。</param>
        public BRGResource(object inCallingObject) : base(inCallingObject) {
        }
    }
}
