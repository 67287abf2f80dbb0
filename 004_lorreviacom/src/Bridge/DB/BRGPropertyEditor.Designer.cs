namespace lorrevia.com.Bridge.DB {
    using System;
    
    
    /// <summary>
    ///   キー値に対してローカライズされた文字列などを検索する、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BRGPropertyEditor {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGPropertyEditor() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.DB.BRGPropertyEditor", typeof(BRGPropertyEditor).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   '[key]' の型の属性が見つかりません。
        /// </summary>
        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [From] の型は [To] に変換できません。
        /// </summary>
        internal static string msg1003 {
            get {
                return ResourceManager.GetString("msg1003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス資源(Mutex)エラー
        /// </summary>
        internal static string msg1006 {
            get {
                return ResourceManager.GetString("msg1006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロセス資源(Semaphore)エラー
        /// </summary>
        internal static string msg1007 {
            get {
                return ResourceManager.GetString("msg1007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [kind]ファイル
        /// </summary>
        internal static string msg1008 {
            get {
                return ResourceManager.GetString("msg1008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [filename]ファイルを読み込めません
        /// </summary>
        internal static string msg1009 {
            get {
                return ResourceManager.GetString("msg1009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   下記のファイルを読み込めません
        ///                                    [filename]
        /// </summary>
        internal static string msg1010 {
            get {
                return ResourceManager.GetString("msg1010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   下記のファイルへ出力できません
        ///                                    [filename]
        /// </summary>
        internal static string msg1011 {
            get {
                return ResourceManager.GetString("msg1011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル読込エラー
        /// </summary>
        internal static string msg1012 {
            get {
                return ResourceManager.GetString("msg1012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル出力エラー
        /// </summary>
        internal static string msg1013 {
            get {
                return ResourceManager.GetString("msg1013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル読込
        /// </summary>
        internal static string msg1014 {
            get {
                return ResourceManager.GetString("msg1014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   3 バイト以上の文字はシステム上取り扱うことができません。
        ///                                    下記の文字を削除して下さい
        ///                                    [data]
        /// </summary>
        internal static string msg1015 {
            get {
                return ResourceManager.GetString("msg1015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   3 バイト以上の文字はシステム上取り扱うことができません。
        ///                                    下記の文字を削除して下さい
        ///                                    [data]
        ///
        ///                                    保存ファイル名：[filename]
        /// </summary>
        internal static string msg1016 {
            get {
                return ResourceManager.GetString("msg1016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   3 バイト以上の文字はシステム上取り扱うことができません。
        ///                                    読込ファイル名：[filename]
        /// </summary>
        internal static string msg1017 {
            get {
                return ResourceManager.GetString("msg1017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [mutex] プロセス資源の獲得ができませんでした。
        /// </summary>
        internal static string msg1018 {
            get {
                return ResourceManager.GetString("msg1018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   可変長パケットの長さが最大値を超えています。
        ///                                   [current] / [max]
        /// </summary>
        internal static string msg1019 {
            get {
                return ResourceManager.GetString("msg1019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   文字列長さに値が不適切です。
        ///                                    [value] / [max]
        /// </summary>
        internal static string msg1020 {
            get {
                return ResourceManager.GetString("msg1020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   文字列長さが0になっています。
        ///                                    [value] / [max]
        /// </summary>
        internal static string msg1021 {
            get {
                return ResourceManager.GetString("msg1021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   型：[type] の値([value])がオーバーフローしています。
        /// </summary>
        internal static string msg1022 {
            get {
                return ResourceManager.GetString("msg1022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   初期化中
        ///                                * 接続状態 : 初期化中
        /// </summary>
        internal static string msg1023 {
            get {
                return ResourceManager.GetString("msg1023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続中
        ///                                * 接続状態 : 接続中
        ///                                * 接続先 : [host]
        /// </summary>
        internal static string msg1024 {
            get {
                return ResourceManager.GetString("msg1024", resourceCulture);
            }
        }
        
        /// <summary>
        ///   切断中
        ///                                * 接続状態 : 切断中
        ///                                * 接続先 : [host]
        /// </summary>
        internal static string msg1025 {
            get {
                return ResourceManager.GetString("msg1025", resourceCulture);
            }
        }
        
        /// <summary>
        ///   切断済み
        ///                                * 接続状態 : 切断済み
        /// </summary>
        internal static string msg1026 {
            get {
                return ResourceManager.GetString("msg1026", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムエラー(無視可能)
        /// </summary>
        internal static string msg1027 {
            get {
                return ResourceManager.GetString("msg1027", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル不可
        /// </summary>
        internal static string msg2000 {
            get {
                return ResourceManager.GetString("msg2000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル中
        /// </summary>
        internal static string msg2001 {
            get {
                return ResourceManager.GetString("msg2001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データベース切断[host]
        /// </summary>
        internal static string msg2002 {
            get {
                return ResourceManager.GetString("msg2002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データベース接続待ち [wait] 秒
        /// </summary>
        internal static string msg2003 {
            get {
                return ResourceManager.GetString("msg2003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データベース接続[host]
        /// </summary>
        internal static string msg2004 {
            get {
                return ResourceManager.GetString("msg2004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データベースアクセス
        /// </summary>
        internal static string msg2005 {
            get {
                return ResourceManager.GetString("msg2005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   切断できません。
        /// </summary>
        internal static string msg2006 {
            get {
                return ResourceManager.GetString("msg2006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了できません。
        /// </summary>
        internal static string msg2007 {
            get {
                return ResourceManager.GetString("msg2007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データベース切断完了[host]
        /// </summary>
        internal static string msg2008 {
            get {
                return ResourceManager.GetString("msg2008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル(タイムアウト)
        /// </summary>
        internal static string msg2009 {
            get {
                return ResourceManager.GetString("msg2009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   固有通信情報：APIを通しての接続・切断操作
        /// </summary>
        internal static string msg3000 {
            get {
                return ResourceManager.GetString("msg3000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通信情報：通信ソケットあり接続
        /// </summary>
        internal static string msg3001 {
            get {
                return ResourceManager.GetString("msg3001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   切断情報：LW+操作による切断
        /// </summary>
        internal static string msg3002 {
            get {
                return ResourceManager.GetString("msg3002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   切断情報：LW+(Heart Beat)操作による切断情報
        /// </summary>
        internal static string msg3003 {
            get {
                return ResourceManager.GetString("msg3003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   切断情報：ユーザー操作(WindowsのXクローズ等)による切断を検知
        /// </summary>
        internal static string msg3004 {
            get {
                return ResourceManager.GetString("msg3004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///処理情報：LW+レスポンス App Assignment属性あり Http AppID = [appidhttp] Http Version = [versionhttp](0:IGNORE,10:HTTP/1.0,11:HTTP/1.1) Close = [closehttp](True:close)
        ///
        /// </summary>
        internal static string msg3005 {
            get {
                return ResourceManager.GetString("msg3005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Asynchronus処理のため、結果不明
        /// </summary>
        internal static string msg9001 {
            get {
                return ResourceManager.GetString("msg9001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定なし
        /// </summary>
        internal static string msg9002 {
            get {
                return ResourceManager.GetString("msg9002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コミットしました。
        /// </summary>
        internal static string msg9003 {
            get {
                return ResourceManager.GetString("msg9003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コミットしませんでした。
        /// </summary>
        internal static string msg9004 {
            get {
                return ResourceManager.GetString("msg9004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   統計不能
        /// </summary>
        internal static string msg9005 {
            get {
                return ResourceManager.GetString("msg9005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   新規ファイル
        /// </summary>
        internal static string msg9008 {
            get {
                return ResourceManager.GetString("msg9008", resourceCulture);
            }
        }
        
        internal static string msg9009 {
            get {
                return ResourceManager.GetString("msg9009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキストファイル,成形テキスト,xmlファイル|*.txt;*.cs;*.c;*.cpp;*.h;*.asmx;*.asp;*.aspx;*.js;*.ts;*.java;*.log;*.htm;*.html;*.ps1;*.bat;*.vb;*.sql;*.jsp;*.wsdl;*.xml;*.cshtml;*.aspx;*.cs;*.css;*.vbs;*.wsf|Excelファイル|*.xls*|unknown|*.*
        /// </summary>
        internal static string newFile {
            get {
                return ResourceManager.GetString("newFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキストファイル|*.txt|unknown|*.*
        /// </summary>
        internal static string openFilter {
            get {
                return ResourceManager.GetString("openFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開く
        /// </summary>
        internal static string openTitle {
            get {
                return ResourceManager.GetString("openTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CSV ファイル|*.csv|テキストファイル|*.txt|unknown|*.*
        /// </summary>
        internal static string saveFileter {
            get {
                return ResourceManager.GetString("saveFileter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前を付けて保存
        /// </summary>
        internal static string saveTitle {
            get {
                return ResourceManager.GetString("saveTitle", resourceCulture);
            }
        }
    }
}
