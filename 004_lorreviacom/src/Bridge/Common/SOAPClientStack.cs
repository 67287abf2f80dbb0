namespace lorrevia.com.Bridge.Common {
	using System;
	using System.Web;
	using System.Web.Services.Protocols;
	using System.Collections.Generic;
	
	using lorrevia.com.Bridge.Common.Resource;
	
	/// <summary>
	/// Web サービス通信クライアントのスタッククラス。<br/>
	/// SOAPHttpClientProtocol（WSDL.exe が作り出す継承クラス）の管理を行います。<br/>
	/// [集合キー]URL - [格納値]SOAPClientStack => [Web サービス通信クライアント]SOAPHttpClientProtocol<br/>
	/// 通信用クラスインスタンス集合を保持します。通信時に専用ロックを使いスレッドセーフを確保します。<br/>
	/// 理由として Web サービス通信クライアントのクラスインスタンス生成が重たいからです。<br/>
	/// Web サービス通信クライアントはインスタンス生成後はスレッドセーフと考えてください。<br/>
	/// Web 通信クライアントのクラスインスタンスを、SOAPClientStack オブジェクトに返却しないので<br/>
	/// 対象クライアントのスレッドが終わったらガベージコレクションの対象になります。<br/>
	/// 同時アクセスの数だけ、インスタンスが生成されることになります。
	/// </summary>
	/// <example><![CDATA[
	/// // クロージャを定義します。
	/// SOAPClientStack.CreateSOAPClientDelegate createSOAPClientDelegate = () => {
	///		WebServices.Dev test = new WebServices.Dev();
	///		return test;
	///	};
	/// // SOAPHttpClientProtocol のインスタンスを取得します。
	/// SoapHttpClientProtocol target = SOAPClientStack.GetSOAPClient(createSOAPClientDelegate, "http://192.168.0.200/BRG4_CTRL/WebService/Dev.asmx", new WebProxyInfoLevelServer());
	/// 
	/// // SOAPHttpClientProtocol オブジェクトを引数に SetSOAPClient メソッドを呼び出す
	/// SOAPClientStack.SetSOAPClient(target);
	/// ]]></example>
	public class SOAPClientStack {
		#region 定数
		/// <summary>
		/// Lock name for adding to or replacing the shared dictionary. Each per-URL stack locks
		/// under its own name.
		/// </summary>
		private const string c_MutexString = "lorrevia.com.Bridge.Common.SOAPClientStack";
		/// <summary>
		/// 共有の WebServicePoolDictionary オブジェクト。
		/// クリア処理が入るとオブジェクトが新しくなるので変数を参照する更新を忘れずに行ってください。
		/// </summary>
		private static Dictionary<string, SOAPClientStack> s_SOAPClientStackDictionary;
		#endregion /* 定数 static 変数 */

		#region 内部変数
		private string m_URL;
		private string m_MutexString;
		private WebProxyInfoBase m_WebProxyInfo;
		/// <summary>
		/// Web サービスクライアントのコレクション。
		/// </summary>
		private List<SoapHttpClientProtocol> m_SOAPClientList;
		#endregion /* 内部変数 */

		#region プロパティ
		/// <summary>
		/// URL への参照を取得します。
		/// </summary>
		public string URL {
			get {
				return m_URL;
			}
		}
		#endregion /* プロパティ */

		#region static メソッド
		/// <summary>
		/// 共有の WebServicePoolDictionary オブジェクトのクリア
		/// </summary>
		public static void ClearSOAPClient() {
			using (new WaitMutex(SOAPClientStack.c_MutexString)) {
				// The dictionary is replaced rather than emptied, so every stack and its cached
				// clients, along with the proxy they were created with, are dropped together.
				s_SOAPClientStackDictionary = new Dictionary<string, SOAPClientStack>();
			}

			return;
		}

		/// <summary>
		/// inURL をキーとし SOAPClientStack オブジェクトが存在するなら SOAP クライアントを返却する。<br/>
		/// 無い場合は引数の URL で SOAPClientStack オブジェクトを新規作成する。<br/>
		/// SOAPClientStack オブジェクトが保持する SOAP クライアントの数が 0 なら inURL で SOAP クライアントを新規作成する。<br/>
		/// 要素を持っているならそちらを返却する。
		/// </summary>
		/// <param name="inCreateSOAPClientDelegate">SoapHttpClientProtocol クラスを返却するクロージャ</param>
		/// <param name="inURL">Web サービス通信クライアントの URL</param>
		/// <param name="inWebProxyInfo">プロキシ情報</param>
		/// <returns>Web サービス通信クライアント</returns>
		public static SoapHttpClientProtocol GetSOAPClient(CreateSOAPClientDelegate inCreateSOAPClientDelegate, string inURL, WebProxyInfoBase inWebProxyInfo) {
			// Keys are lower-cased, so URLs that differ only in case share one stack. The stack
			// keeps the caller's casing for the client Url.
			string url = inURL.ToLower();

			// 共有 WebServicePoolDictionary オブジェクトのインスタンスが、URL をキーに管理していることを確認する
			SOAPClientStack stack;
			using (new WaitMutex(SOAPClientStack.c_MutexString)) {
				if (!s_SOAPClientStackDictionary.ContainsKey(url)) {
					// The first caller's proxy for a URL is used for every client later
					// created for that URL, until ClearSOAPClient runs.
					s_SOAPClientStackDictionary.Add(url, new SOAPClientStack(inURL, inWebProxyInfo));
				}
				stack = s_SOAPClientStackDictionary[url];
			}

			// 共有 WebServicePoolDictionary オブジェクトのインスタンスから、要素を取得し Web クライアントインスタンスの取得を行う
			return stack.GetSOAPClient_Instance(inCreateSOAPClientDelegate);
		}

		/// <summary>
		/// 明示的に Web サービス通信クライアントのインスタンスを集合に戻します。<br/>
		/// そうすることで、次回の GetSOAPClient メソッドを待たずにインスタンスを再利用出来ます。
		/// </summary>
		/// <param name="inSOAPClient">アンロックする SoapHttpClientProtocol クラスのオブジェクト</param>
		public static void SetSOAPClient(SoapHttpClientProtocol inSOAPClient) {
			// The client's Url is lower-cased to find its stack, so the client must come from
			// GetSOAPClient and its URL must still be in the dictionary.
			SOAPClientStack stack;
			using (new WaitMutex(SOAPClientStack.c_MutexString)) {
				stack = s_SOAPClientStackDictionary[inSOAPClient.Url.ToLower()];
			}
			stack.SetSOAPClient_Instance(inSOAPClient);

			return;
		}
		#endregion

		#region デリゲート宣言
		public delegate SoapHttpClientProtocol CreateSOAPClientDelegate();
		#endregion /* デリゲート宣言 */

		#region コンストラクタ
		/// <summary>
		/// static コンストラクタ。内部で管理している SOAPClientStack(共有インスタンス)の初期化を行います。
		/// </summary>
		static SOAPClientStack() {
			// Web サービスクライアントのインスタンス集合を初期化
			s_SOAPClientStackDictionary = new Dictionary<string, SOAPClientStack>();

			return;
		}

		/// <summary>
		/// Web クライアントのインスタンス集合を保持する内部コンストラクタ。<br/>
		/// public で公開したくないので internal となっている
		/// </summary>
		/// <param name="inURL">Web サービス通信クライアントの URL</param>
		/// <param name="inWebProxyInfo">プロキシ情報</param>
		internal SOAPClientStack(string inURL, WebProxyInfoBase inWebProxyInfo) {
			m_URL = inURL;

			m_WebProxyInfo = inWebProxyInfo;

			// A GUID in the lock name lets each stack lock independently, so stacks for different
			// URLs do not block each other.
			m_MutexString = typeof(SOAPClientStack).FullName + "." + GUID.GetGUID();

			// Web クライアントのインスタンス集合を初期化
			m_SOAPClientList = new List<SoapHttpClientProtocol>();

			return;
		}
		#endregion /* コンストラクタ */

		#region 内部メソッド
		/// <summary>
		/// Web サービス通信クライアントのインスタンスを返却します。<br/>
		/// ロックを掛けて、スレッドセーフな処理を行います。<br/>
		/// 集合が空の場合は、インスタンスを新規作成して返却します。<br/>
		/// </summary>
		/// <param name="inCreateSOAPClientDelegate">SoapHttpClientProtocol クラスを返却するクロージャ</param>
		/// <returns>Web サービス通信クライアントのインスタンス</returns>
		internal SoapHttpClientProtocol GetSOAPClient_Instance(CreateSOAPClientDelegate inCreateSOAPClientDelegate) {
			using (new WaitMutex(m_MutexString)) {
				if (m_SOAPClientList.Count == 0) {
					// Only newly created clients receive the user agent, URL and proxy. A reused
					// client keeps the settings it was given when it was created.
					SoapHttpClientProtocol result = inCreateSOAPClientDelegate();
					result.UserAgent = INIResource.HTTP_UserAgent;
					result.Url = m_URL;
					result.Proxy = m_WebProxyInfo.GetWebProxy();
					return result;
				}
				else {
					// The first pooled client is handed out and removed, so no two callers hold it
					// at the same time.
					SoapHttpClientProtocol item = m_SOAPClientList[0];
					m_SOAPClientList.Remove(item);
					return item;
				}
			}
		}

		/// <summary>
		/// Web サービス通信クライアントのインスタンスを集合に戻します。<br/>
		/// ロックを掛けて、スレッドセーフな処理を行います。<br/>
		/// </summary>
		/// <param name="inSOAPClient">SoapHttpClientProtocol クラスのオブジェクト</param>
		internal void SetSOAPClient_Instance(SoapHttpClientProtocol inSOAPClient) {
			using (new WaitMutex(m_MutexString)) {
				// Duplicates are not checked. A client returned twice sits in the list twice, so
				// each client must be returned once.
				m_SOAPClientList.Add(inSOAPClient);
			}
			return;
		}
		#endregion /* 内部メソッド */
	} // class SOAPClientStack
} // namespace lorrevia.com.Bridge.Common
