/*
 * Fills the base proxy settings from BRGWebProxy.ini through INIWebProxy and writes them back the
 * same way. Every load, refresh, save and existence check builds a new INIWebProxy, which reads
 * the file when it is constructed, so each call sees the file as it is at that moment. Because
 * HttpCheck calls Refresh before each request, the server-level file is re-read once per check.
 */
namespace lorrevia.com.Bridge.Common {
	using System.Web;
	
	/// <summary>
	/// サーバのプロキシ情報クラスです。<br/>
	/// </summary>
	public class WebProxyInfoLevelServer : WebProxyInfoBase {
		/// <summary>
		/// INI ファイルが存在するかを取得します。
		/// </summary>
		public bool ExitsINIFile {
			get {
				// A fresh reader is built on each call, so the answer reflects the file at that
				// moment.
				INIWebProxy inFile = new INIWebProxy();
				return inFile.ExitsINIFile;
			}
		}

		#region コンストラクタ
		/// <summary>
		/// 内部で使用するコンストラクタです。
		/// </summary>
		public WebProxyInfoLevelServer() {
			doLoad();
			return;
		}
		#endregion /* コンストラクタ */

		#region 内部メソッド
		/// <summary>
		/// INI から読み込みます。
		/// </summary>
		private void doLoad() {
			INIWebProxy inFile = new INIWebProxy();
			UseProxyServer = inFile.UseProxyServer;
			UseProxyServerSettings = inFile.UseProxyServerSettings;
			ProxyServerFQDN = inFile.ProxyServerFQDN;
			ProxyServerPort = inFile.ProxyServerPort;
			UseProxyDefaultCredential = inFile.UseProxyDefaultCredential;
			UseProxyClearTextCredential = inFile.UseProxyClearTextCredential;
			ProxyServerUserCD = inFile.ProxyServerUserCD;
			ProxyServerUserPassword = inFile.ProxyServerUserPassword;
			ProxyServerUserDomain = inFile.ProxyServerUserDomain;
			return;
		}
		#endregion /* 内部メソッド */

		#region 内部メソッド
		/// <summary>
		/// WebProxyInfoBase.Refresh をオーバーライドしたメソッドです。<br/>
		/// INI からの再読み込みを行います。
		/// </summary>
		public override void Refresh() {
			// Reloads unconditionally, unlike INIWebProxyBase.Refresh, which reloads only after a
			// change. In-memory edits that have not been saved are lost.
			doLoad();
			return;
		}

		/// <summary>
		/// WebProxyInfoBase.Save メソッドをオーバーライドしたメソッド。<br/>
		/// INI へ上書き保存を行います。
		/// </summary>
		public override void Save() {
			// The new reader loads the current file first, but all nine values are overwritten
			// below, so the file ends up matching this object. INIWebProxy.Save also clears the
			// SOAP client cache.
			INIWebProxy inFile = new INIWebProxy();
			inFile.UseProxyServer = UseProxyServer;
			inFile.UseProxyServerSettings = UseProxyServerSettings;
			inFile.ProxyServerFQDN = ProxyServerFQDN;
			inFile.ProxyServerPort = ProxyServerPort;
			inFile.UseProxyDefaultCredential = UseProxyDefaultCredential;
			inFile.UseProxyClearTextCredential = UseProxyClearTextCredential;
			inFile.ProxyServerUserCD = ProxyServerUserCD;
			inFile.ProxyServerUserPassword = ProxyServerUserPassword;
			inFile.ProxyServerUserDomain = ProxyServerUserDomain;
			inFile.Save();
			return;
		}
		#endregion /* 内部メソッド */
	} // class WebProxyInfoLevelServer
} // namespace lorrevia.com.Bridge.Common
