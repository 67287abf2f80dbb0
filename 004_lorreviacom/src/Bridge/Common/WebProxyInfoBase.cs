/*
 * Holds one set of proxy settings in memory and turns it into an IWebProxy for outgoing requests.
 * EncodeString packs the nine settings into one BSTRX string and parses them back in the same
 * index order. Clear sets the defaults, and the constructor calls it. Refresh and Save do nothing
 * here; subclasses override them to keep the settings in an INI file or in the registry.
 */
namespace lorrevia.com.Bridge.Common {
	using System.Net;
	using System.Web;
	
	/// <summary>
	/// プロキシ情報クラスです。<br/>
	/// </summary>
	public abstract class WebProxyInfoBase {
		#region プロパティ
		private bool m_UseProxyServer;
		/// <summary>
		/// プロキシサーバを使用を取得または設定します。
		/// </summary>
		public bool UseProxyServer {
			get { return m_UseProxyServer; }
			set { m_UseProxyServer = value; }
		}

		private bool m_UseProxyServerSettings;
		/// <summary>
		/// プロキシサーバの使用のユーザー設定を取得または設定します。
		/// </summary>
		public bool UseProxyServerSettings {
			get { return m_UseProxyServerSettings; }
			set { m_UseProxyServerSettings = value; }
		}

		private string m_ProxyServerFQDN;
		/// <summary>
		/// プロキシサーバの完全修飾ドメイン名を取得または設定します。
		/// </summary>
		public string ProxyServerFQDN {
			get { return m_ProxyServerFQDN; }
			set { m_ProxyServerFQDN = value; }
		}

		/// <summary>
		/// Used only when UseProxyServerSettings is true; Clear sets it to 80.
		/// </summary>
		private int m_ProxyServerPort;
		/// <summary>
		/// プロキシサーバの使用ポートを取得します。または設定します。
		/// </summary>
		public int ProxyServerPort {
			get { return m_ProxyServerPort; }
			set { m_ProxyServerPort = value; }
		}

		private bool m_UseProxyDefaultCredential;
		/// <summary>
		/// プロキシサーバの認証に Web クライアントの資格情報を取得または設定します。
		/// </summary>
		public bool UseProxyDefaultCredential {
			get { return m_UseProxyDefaultCredential; }
			set { m_UseProxyDefaultCredential = value; }
		}

		private bool m_UseProxyClearTextCredential;
		/// <summary>
		/// プロキシサーバの認証にユーザー名/パスワード/ドメインによる平文（暗号化や難読化を行わない）資格情報を使用を取得または設定します。
		/// </summary>
		public bool UseProxyClearTextCredential {
			get { return m_UseProxyClearTextCredential; }
			set { m_UseProxyClearTextCredential = value; }
		}

		private string m_ProxyServerUserCD;
		/// <summary>
		/// プロキシサーバの認証にユーザー名/パスワード/ドメインによる平文（暗号化や難読化を行わない）資格情報を使用にプロキシサーバのユーザー名を取得または設定します。
		/// </summary>
		public string ProxyServerUserCD {
			get { return m_ProxyServerUserCD; }
			set { m_ProxyServerUserCD = value; }
		}

		private string m_ProxyServerUserPassword;
		/// <summary>
		/// プロキシサーバの認証にユーザー名/パスワード/ドメインによる平文（暗号化や難読化を行わない）資格情報を使用にプロキシサーバのユーザーのパスワードを取得または設定します。
		/// </summary>
		public string ProxyServerUserPassword {
			get { return m_ProxyServerUserPassword; }
			set { m_ProxyServerUserPassword = value; }
		}

		private string m_ProxyServerUserDomain;
		/// <summary>
		/// プロキシサーバの認証にユーザー名/パスワード/ドメインによる平文（暗号化や難読化を行わない）資格情報を使用にプロキシサーバのユーザーのドメインを取得または設定します。
		/// </summary>
		public string ProxyServerUserDomain {
			get { return m_ProxyServerUserDomain; }
			set { m_ProxyServerUserDomain = value; }
		}
		
		/// <summary>
		/// プロキシ情報をコード化した文字列を取得または設定します。
		/// </summary>
		public virtual string EncodeString {
			get {
				// The index order is the stored format. Slots 0 to 7 follow the property order,
				// and UseProxyServer sits last in slot 8. Changing the order breaks strings that
				// are already stored.
				BSTRX str = new BSTRX(9);
				str[0] = UseProxyServerSettings.ToString();
				str[1] = ProxyServerFQDN;
				str[2] = ProxyServerPort.ToString();
				str[3] = UseProxyDefaultCredential.ToString();
				str[4] = UseProxyClearTextCredential.ToString();
				str[5] = ProxyServerUserCD;
				str[6] = ProxyServerUserPassword;
				str[7] = ProxyServerUserDomain;
				str[8] = UseProxyServer.ToString();
				return str.Plain;
			}
			set {
				// An empty string resets every field to the Clear defaults instead of being
				// parsed.
				if (value.Length == 0) {
					Clear();
				}
				else {
					BSTRX str = new BSTRX(value, BSTRX.StringStyle.Plain);
					// bool.Parse and int.Parse throw FormatException on bad text, and any slots
					// handled earlier stay assigned. A port of "abc", for example, fails after
					// ProxyServerFQDN has already been set.
					UseProxyServerSettings = bool.Parse(str[0]);
					ProxyServerFQDN = str[1];
					ProxyServerPort = int.Parse(str[2]);
					UseProxyDefaultCredential = bool.Parse(str[3]);
					UseProxyClearTextCredential = bool.Parse(str[4]);
					ProxyServerUserCD = str[5];
					ProxyServerUserPassword = str[6];
					ProxyServerUserDomain = str[7];
					UseProxyServer = bool.Parse(str[8]);
				}
				return;
			}
		}
		#endregion

		#region メソッド
		/// <summary>
		/// オブジェクトを初期化します。
		/// </summary>
		public void Clear() {
			m_UseProxyServer = false;
			m_UseProxyServerSettings = false;
			m_ProxyServerFQDN = string.Empty;
			// Port 80 is the default when no port is configured.
			m_ProxyServerPort = 80;
			m_UseProxyDefaultCredential = false;
			m_UseProxyClearTextCredential = false;
			m_ProxyServerUserCD = string.Empty;
			m_ProxyServerUserPassword = string.Empty;
			m_ProxyServerUserDomain = string.Empty;
			return;
		}

		/// <summary>
		/// プロキシ情報を再ロードします。
		/// </summary>
		public virtual void Refresh() {
			return;
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// 内部で使用するコンストラクタです。
		/// </summary>
		public WebProxyInfoBase() {
			// Subclass constructors run after this one, so their loading code starts from the
			// cleared defaults.
			Clear();
			return;
		}
		#endregion
		
		#region メソッド
		/// <summary>
		/// プロキシ情報を保存します。
		/// </summary>
		public virtual void Save() {
			return;
		}

		/// <summary>
		/// Web プロキシの情報を取得します。
		/// </summary>
		/// <returns>Web プロキシの情報クラス</returns>
		public IWebProxy GetWebProxy() {
			// プロキシを使用しない場合
			if (!m_UseProxyServer) {
				// When no proxy is wanted the result is null. HttpCheck assigns it to
				// HttpWebRequest.Proxy, so the request goes out without a proxy.
				return null;
			}

			IWebProxy result;

			// プロキシの情報を設定している場合
			if (m_UseProxyServerSettings) {
				// Builds a proxy from the configured host and port; a port of 8080, for example,
				// gives a proxy at port 8080 on ProxyServerFQDN.
				result = new WebProxy(m_ProxyServerFQDN, m_ProxyServerPort);
			}
			else {
				// Otherwise uses the proxy configured for the system, as reported by
				// WebRequest.GetSystemWebProxy.
				result = System.Net.WebRequest.GetSystemWebProxy();
			}

			// 既定では、プロキシ サーバーは WebRequest クラスが送信する要求を認証しない
			if (m_UseProxyDefaultCredential) {
				// Default credentials take precedence when both credential flags are true. When
				// neither flag is set, no credentials are attached.
				result.Credentials = CredentialCache.DefaultCredentials;
			}
			else if(m_UseProxyClearTextCredential) {
				// An empty domain selects the two-argument NetworkCredential, so the domain is
				// left unset.
				if (m_ProxyServerUserDomain.Length == 0) {
					result.Credentials = new NetworkCredential(m_ProxyServerUserCD, m_ProxyServerUserPassword);
				}
				else {
					result.Credentials = new NetworkCredential(m_ProxyServerUserCD, m_ProxyServerUserPassword, m_ProxyServerUserDomain);
				}
			}

			return result;
		}
		#endregion
	} // class WebProxyInfoBase
} // namespace lorrevia.com.Bridge.Common
