/*
 * Maps proxy settings between an INI file and properties, storing the user name, password and
 * domain encrypted through CryptoP2. The constructor loads the file immediately. Refresh reloads
 * only when the INI reader reports a change, while Reload always reloads. Save writes every
 * property back, encrypting the three credential fields, and then clears the shared SOAP client
 * cache. Subclasses supply the system code and file name, which decide where the file is looked
 * up.
 */
namespace lorrevia.com.Bridge.Common {
	using System.Web;
	
	using lorrevia.com.Bridge.Common.Resource;
	
	/// <summary>
	/// プロキシ情報を格納した INI ファイルをプログラムから制御するためのプロパティを提供します。<br/>
	/// </summary>
	public abstract class INIWebProxyBase {
		#region 定数
		private const string c_CryptoKey1 = "CRYPTO_KEY_PLACEHOLDER";
		private const string c_CryptoKey2 = "010000";

		// section.key -> ini file
		private const string c_UseProxyServer = "UseProxyServer";
		private const string c_UseProxyServerSettings = "UseProxyServerSettings";
		private const string c_ProxyServerFQDN = "ProxyServerFQDN";
		private const string c_ProxyServerPort = "ProxyServerPort";
		private const string c_UseProxyDefaultCredential = "UseProxyDefaultCredential";
		private const string c_UseProxyClearTextCredential = "UseProxyClearTextCredential";
		private const string c_ProxyServerUserCD = "ProxyServerUserCD";
		private const string c_ProxyServerUserPassword = "ProxyServerUserPassword";
		private const string c_ProxyServerUserDomain = "ProxyServerUserDomain";
		#endregion 定数/変数

		#region 内部変数
		/// <summary>
		/// Passed to BRGEnvironments to locate the INI folder, and to INIFile.Save when writing.
		/// </summary>
		private string m_SystemCD;
		private string m_FileName;
		/// <summary>
		/// Replaced by a new INIFile on every doLoad. Because the constructor always loads, the
		/// members that read this field find it set after construction.
		/// </summary>
		private INIFile m_INIFile = null;
		private CryptoP2 m_Crypto = null;
		#endregion /* 内部変数 */

		#region プロパティ
		/// <summary>
		/// 暗号化/復号化オブジェクトへの参照を取得します。
		/// </summary>
		private CryptoP2 Crypto {
			get {
				// Created on first use with a key built from the two constants joined together,
				// then reused for every encode and decode.
				if (m_Crypto == null) m_Crypto = new CryptoP2(c_CryptoKey1 + c_CryptoKey2);
				return m_Crypto;
			}
		}

		/// <summary>
		/// プロキシサーバを使用を取得または設定します。
		/// </summary>
		public bool UseProxyServer {
			get; set;
		}

		/// <summary>
		/// プロキシサーバの使用のユーザー設定を取得または設定します。
		/// </summary>
		public bool UseProxyServerSettings {
			get; set;
		}

		/// <summary>
		/// プロキシサーバの完全修飾ドメイン名を取得または設定します。
		/// </summary>
		public string ProxyServerFQDN {
			get; set;
		}

		/// <summary>
		/// プロキシサーバの使用ポートを取得します。または設定します。
		/// </summary>
		public int ProxyServerPort {
			get; set;
		}

		/// <summary>
		/// プロキシサーバの認証に Web クライアントの資格情報を取得または設定します。
		/// </summary>
		public bool UseProxyDefaultCredential {
			get; set;
		}
		
		/// <summary>
		/// プロキシサーバの認証にユーザー名/パスワード/ドメインによる平文（暗号化や難読化を行わない）資格情報を使用を取得または設定します。
		/// </summary>
		public bool UseProxyClearTextCredential {
			get; set;
		}

		/// <summary>
		/// プロキシサーバの認証にユーザー名/パスワード/ドメインによる平文（暗号化や難読化を行わない）資格情報を使用にプロキシサーバのユーザー名を取得または設定します。
		/// </summary>
		public string ProxyServerUserCD {
			get; set;
		}

		/// <summary>
		/// プロキシサーバの認証にユーザー名/パスワード/ドメインによる平文（暗号化や難読化を行わない）資格情報を使用にプロキシサーバのユーザーのパスワードを取得または設定します。
		/// </summary>
		public string ProxyServerUserPassword {
			get; set;
		}

		/// <summary>
		/// プロキシサーバの認証にユーザー名/パスワード/ドメインによる平文（暗号化や難読化を行わない）資格情報を使用にプロキシサーバのユーザーのドメインを取得または設定します。
		/// </summary>
		public string ProxyServerUserDomain {
			get; set;
		}
		#endregion /* プロパティ */

		#region コンストラクタ
		/// <summary>
		/// 内部で使用するコンストラクタです。
		/// </summary>
		/// <param name="inSystemCD">対象システムコード</param>
		/// <param name="inFileName">ファイル名</param>
		public INIWebProxyBase(string inSystemCD, string inFileName) {
			m_SystemCD = inSystemCD;
			m_FileName = inFileName;
			// Loading here means every property already holds the file's values, or the reader's
			// defaults, when construction returns.
			Reload();
			return;
		}
		#endregion /* コンストラクタ */

		#region メソッド
		/// <summary>
		/// INI File を読み直す処理を行います。
		/// </summary>
		public void Reload() {
			doLoad();
			return;
		}

		/// <summary>
		/// INI File が存在するか判定します。
		/// </summary>
		public bool ExitsINIFile {
			get {
				return m_INIFile.INIAttribute.Exists;
			}
		}

		/// <summary>
		/// INI File のパスを取得します。
		/// </summary>
		public string INIFilePath {
			get {
				return m_INIFile.INIFilePath;
			}
		}
		#endregion /* メソッド */

		#region プライベートメソッド
		/// <summary>
		/// ファイルの内容をロードします。
		/// </summary>
		private void doLoad() {
			{
				BRGEnvironments environment = new BRGEnvironments(m_SystemCD);
				// A new INIFile is created on each load, so the folder path is resolved again
				// every time.
				m_INIFile = new INIFile(environment.INIFileFolderPath, m_FileName, false, false);
			}

			{
				// Proxy use and explicit settings default to off, and the port defaults to 80.
				// ProxyServerFQDN has no default and takes SingleValue as it is.
				UseProxyServer = m_INIFile[c_UseProxyServer].GetBoolSingleValue(false);
				UseProxyServerSettings = m_INIFile[c_UseProxyServerSettings].GetBoolSingleValue(false);
				ProxyServerFQDN = m_INIFile[c_ProxyServerFQDN].SingleValue;
				ProxyServerPort = m_INIFile[c_ProxyServerPort].GetIntSingleValue(80);
				UseProxyDefaultCredential = m_INIFile[c_UseProxyDefaultCredential].GetBoolSingleValue(false);
				UseProxyClearTextCredential = m_INIFile[c_UseProxyClearTextCredential].GetBoolSingleValue(false);

				// An empty stored value stays empty instead of being decoded. Save does the same
				// in reverse, so empty credentials round-trip as empty strings and non-empty ones
				// are stored encrypted.
				if (m_INIFile[c_ProxyServerUserCD].SingleValue.Length == 0)
					ProxyServerUserCD = string.Empty;
				else
					ProxyServerUserCD = Crypto.Decode(m_INIFile[c_ProxyServerUserCD].SingleValue);
				if (m_INIFile[c_ProxyServerUserPassword].SingleValue.Length == 0)
					ProxyServerUserPassword = string.Empty;
				else
					ProxyServerUserPassword = Crypto.Decode(m_INIFile[c_ProxyServerUserPassword].SingleValue);
				if (m_INIFile[c_ProxyServerUserDomain].SingleValue.Length == 0)
					ProxyServerUserDomain = string.Empty;
				else
					ProxyServerUserDomain = Crypto.Decode(m_INIFile[c_ProxyServerUserDomain].SingleValue);
			}
			return;
		}
		#endregion /* プライベートメソッド */

		#region 公開メソッド
		/// <summary>
		/// ファイルの変更がないか(最終更新日時チェック)するメソッドです。<br/>
		/// ファイルの変更に伴い情報がロードされます。<br/>
		/// </summary>
		/// <returns>変更があったら true を返します。</returns>
		public bool Refresh() {
			// 変更がない場合は、このメソッド（処理）を抜けます。
			if (!m_INIFile.Refresh())
				return false;

			// ファイルをリロードする。
			doLoad();
			// Reached only when the INI reader reported a change. The properties have just been
			// re-read, so any unsaved edits are discarded.
			return true;
		}

		/// <summary>
		/// プロパティの内容を接続設定ファイルに保存します。(上書きなので取扱注意です。)
		/// </summary>
		public void Save() {
			// Save overwrites every key from the current properties. Call Reload or Refresh first
			// if the file may have changed since it was loaded.
			m_INIFile[c_UseProxyServer].SetBoolSingleValue(UseProxyServer);
			m_INIFile[c_UseProxyServerSettings].SetBoolSingleValue(UseProxyServerSettings);
			m_INIFile[c_ProxyServerFQDN].SetStringSingleValue(ProxyServerFQDN);
			m_INIFile[c_ProxyServerPort].SetIntSingleValue(ProxyServerPort);
			m_INIFile[c_UseProxyDefaultCredential].SetBoolSingleValue(UseProxyDefaultCredential);
			m_INIFile[c_UseProxyClearTextCredential].SetBoolSingleValue(UseProxyClearTextCredential);
			// Length is read on each credential property, so a null value in any of the three
			// throws here.
			if (ProxyServerUserCD.Length == 0)
				m_INIFile[c_ProxyServerUserCD].SetStringSingleValue(string.Empty);
			else
				m_INIFile[c_ProxyServerUserCD].SetStringSingleValue(Crypto.Encode(ProxyServerUserCD));
			if (ProxyServerUserPassword.Length == 0)
				m_INIFile[c_ProxyServerUserPassword].SetStringSingleValue(string.Empty);
			else
				m_INIFile[c_ProxyServerUserPassword].SetStringSingleValue(Crypto.Encode(ProxyServerUserPassword));
			if (ProxyServerUserDomain.Length == 0)
				m_INIFile[c_ProxyServerUserDomain].SetStringSingleValue(string.Empty);
			else
				m_INIFile[c_ProxyServerUserDomain].SetStringSingleValue(Crypto.Encode(ProxyServerUserDomain));
			
			// INIFile.Save receives the system code.
			m_INIFile.Save(m_SystemCD);
			// Runs after the file is written. From then on GetSOAPClient builds new stacks and new
			// clients instead of handing out pooled ones.
			SOAPClientStack.ClearSOAPClient();
			return;
		}
		#endregion /* 公開メソッド */
	} // class INIWebProxyBase
} // namespace lorrevia.com.Bridge.Common
