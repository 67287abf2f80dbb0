/*
 * Checks whether an HTTP URL can be reached by sending one request and reading the response
 * status. Every constructor passes its arguments on to the six-argument one, which parses the URL
 * once and stores the proxy source. Check then refreshes that proxy source, builds a new
 * HttpWebRequest, applies the Host header, the user agent and the redirect settings from
 * INIHTTPCheck, and records a result message and a round-trip time. Only a 200 reply counts as
 * success. Every other outcome leaves RoundTripTime at -1, returns false, and, apart from an empty
 * URL, explains the failure in ResultMessage.
 */
namespace lorrevia.com.Bridge.Common {
	using System;
	using System.Net;
	
	/// <summary>
	/// HTTP 要求送信クラスです。
	/// </summary>
	public class HttpCheck {
		#region プロパティ
		/// <summary>
		/// URL を取得します。
		/// </summary>
		public string URL {
			get {
				return m_URL;
			}
		}
		/// <summary>
		/// Proxy source used by Check. It is refreshed at the start of every Check, so changes to
		/// its backing store are picked up between calls.
		/// </summary>
		private WebProxyInfoBase m_WebProxyInfoBase;

		private Uri m_Uri;
		private string m_URL;
		private string m_HostName;
		/// <summary>
		/// ホストヘッダに設定するホスト名称を取得します。null の場合は、ホストヘッダを設定しません。
		/// </summary>
		public string HostName {
			get {
				return m_HostName;
			}
		}

		/// <summary>
		/// ユーザーエージェント情報を取得します。
		/// </summary>
		public string UserAgent {
			get; private set;
		}

		private string m_URL4Display;
		/// <summary>
		/// ホストヘッダに設定する URL 情報を取得します。
		/// </summary>
		public string URL4Display {
			get {
				return m_URL4Display;
			}
		}

		/// <summary>
		/// Passed unchanged to HttpWebRequest.Timeout; the shorter constructors pass 60000, which
		/// is 60 seconds.
		/// </summary>
		private int m_TimeoutMilliseconds;
		/// <summary>
		/// タイムアウト時間をミリ秒単位で取得または設定します。
		/// </summary>
		public int TimeoutMilliseconds {
			get {
				return m_TimeoutMilliseconds;
			}
			set {
				m_TimeoutMilliseconds = value;
			}
		}

		private string m_ResultMessage = string.Empty;
		/// <summary>
		/// 結果メッセージを取得します。
		/// </summary>
		public string ResultMessage {
			get {
				return m_ResultMessage;
			}
		}

		/// <summary>
		/// Holds -1 after any failed Check and the elapsed milliseconds after a successful one.
		/// </summary>
		private double m_RoundTripTime;
		/// <summary>
		/// ミリ秒単位のラウンドトリップ時間を取得します。
		/// </summary>
		public double RoundTripTime {
			get {
				return m_RoundTripTime;
			}
		}
		#endregion
	
		#region コンストラクタ
		/// <summary>
		/// 既定のタイムアウト時間でインスタンスを初期化します。
		/// </summary>
		/// <param name="inURL">接続可能かを調査する URL 情報</param>
		public HttpCheck(string inURL) : this(inURL, 60000, new WebProxyInfoLevelServer()) {
			// Uses a 60000 ms timeout and proxy settings read from the server-level INI file.
			return;
		}

		/// <summary>
		/// タイムアウト時間を指定しインスタンスを初期化します。
		/// </summary>
		/// <param name="inURL">接続可能かを調査する URL 情報</param>
		/// <param name="inTimeoutMilliseconds">タイムアウトをミリ秒単位で指定</param>
		public HttpCheck(string inURL, int inTimeoutMilliseconds) : this(inURL, inTimeoutMilliseconds, new WebProxyInfoLevelServer()) {
			return;
		}

		/// <summary>
		/// タイムアウト時間を指定しインスタンスを初期化します。
		/// </summary>
		/// <param name="inURL">接続可能かを調査する URL 情報</param>
		/// <param name="inTimeoutMilliseconds">タイムアウトをミリ秒単位で指定</param>
		/// <param name="inWebProxyInfoBase">プロキシ情報</param>
		public HttpCheck(string inURL, int inTimeoutMilliseconds, WebProxyInfoBase inWebProxyInfoBase) : this(inURL,  null, inURL, inTimeoutMilliseconds, inWebProxyInfoBase) {
			// The URL itself is also used as the display URL, and no Host header is set.
			return;
		}
		
		/// <summary>
		/// パラメータを指定しインスタンスを初期化します。
		/// </summary>
		/// <param name="inURL">接続可能かを調査する URL 情報</param>
		/// <param name="inHostName">ホストヘッダに設定するホスト名称 (null の場合は、ホストヘッダを設定しません)</param>
		/// <param name="inURL4Display">ホストヘッダに設定する URL 情報</param>
		/// <param name="inTimeoutMilliseconds">タイムアウトをミリ秒単位で指定</param>
		/// <param name="inWebProxyInfoBase">プロキシ情報</param>
		public HttpCheck(string inURL, string inHostName, string inURL4Display, int inTimeoutMilliseconds, WebProxyInfoBase inWebProxyInfoBase) : this(inURL,  inHostName, null, inURL4Display, inTimeoutMilliseconds, inWebProxyInfoBase) {
			return;
		}

		/// <summary>
		/// パラメータを指定しインスタンスを初期化します。
		/// </summary>
		/// <param name="inURL">接続可能かを調査する URL 情報</param>
		/// <param name="inHostName">ホストヘッダに設定するホスト名称 (null の場合は、ホストヘッダを設定しません)</param>
		/// <param name="inUserAgent">ユーザーエージェント情報 (null の場合は、情報を設定しません)</param>
		/// <param name="inURL4Display">ホストヘッダに設定する URL 情報</param>
		/// <param name="inTimeoutMilliseconds">タイムアウトをミリ秒単位で指定</param>
		/// <param name="inWebProxyInfoBase">プロキシ情報</param>
		public HttpCheck(string inURL, string inHostName, string inUserAgent, string inURL4Display, int inTimeoutMilliseconds, WebProxyInfoBase inWebProxyInfoBase) {
			m_URL = inURL;
			m_HostName = inHostName;
			UserAgent = inUserAgent;
			m_URL4Display = inURL4Display;
			// A malformed URL throws UriFormatException here, at construction, rather than in
			// Check.
			m_Uri = new Uri(m_URL);
			m_TimeoutMilliseconds = inTimeoutMilliseconds;
			m_WebProxyInfoBase = inWebProxyInfoBase;
			return;
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 接続を調査します。
		/// </summary>
		/// <returns>接続成功であれば true を返します。</returns>
		public bool Check() {
			// Reset first so that a failed check never reports the time of an earlier success.
			m_RoundTripTime = -1;

			// An empty URL returns false without touching ResultMessage, so that message still
			// holds whatever an earlier call wrote.
			if (m_URL.Length == 0) return false;

			HttpWebRequest httpWebRequest = (HttpWebRequest)System.Net.WebRequest.Create(m_Uri);
			// Refresh must run before GetWebProxy so the proxy reflects the current settings. For
			// WebProxyInfoLevelServer it re-reads the INI file; the base class does nothing. A
			// null proxy from GetWebProxy means the request is sent without a proxy.
			m_WebProxyInfoBase.Refresh();
			httpWebRequest.Proxy = m_WebProxyInfoBase.GetWebProxy();
			httpWebRequest.Timeout = m_TimeoutMilliseconds;

			if (m_HostName != null) {
				httpWebRequest.Host = m_HostName;
			}
			if (UserAgent != null) {
				httpWebRequest.UserAgent = UserAgent;
			}

			// The shared instance is loaded only once per process, so edits to its INI file after
			// the first Check are not seen.
			INIHTTPCheck iniFile = INIHTTPCheck.GetInstance();
			{
				httpWebRequest.AllowAutoRedirect = iniFile.WebRequestAutoRedirect;
				httpWebRequest.MaximumAutomaticRedirections = iniFile.WebRequestMaximumRedirectCount;
			}

			UTCDateTime inStartUTCDateTime;

			try {
				// Timing starts before GetResponse, so RoundTripTime includes connection setup,
				// any redirects and the wait for headers, but not reading the body.
				inStartUTCDateTime = UTCDateTime.NowDateTime;
				using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse()) {
					// HttpWebRequest throws for 4xx and 5xx replies, so this branch sees other
					// non-200 codes, for example 204, or a 302 when auto redirect is off. All of
					// these count as failure.
					if (httpWebResponse.StatusCode != HttpStatusCode.OK) {
						m_ResultMessage = string.Format("Http Protocol Error{0}URL:{1}{0}Status={2}({3}){0}{4}", Environment.NewLine, m_URL4Display, httpWebResponse.StatusCode.ToString(), ((int)(httpWebResponse.StatusCode)).ToString(), httpWebResponse.StatusDescription);
						return false;
					}
					else {
						TimeSpan betweenTime = UTCDateTime.NowDateTime.DateTime - inStartUTCDateTime.DateTime;
						m_RoundTripTime = betweenTime.TotalMilliseconds;
						m_ResultMessage = string.Format("Http Reply from {0}: Status={1}({2})", m_URL4Display, httpWebResponse.StatusCode.ToString(), ((int)(httpWebResponse.StatusCode)).ToString());
						return true;
					}
				} // using
			}
			catch (WebException w) {
				// ProtocolError means the server answered with an error status, and w.Response
				// carries that reply; a 404, for example, gives "Status=NotFound(404)". Timeouts,
				// name resolution failures and refused connections take the else branch and report
				// only the exception message.
				if (w.Status == WebExceptionStatus.ProtocolError) {
					using (HttpWebResponse httpWebResponse = (HttpWebResponse)w.Response) {
						m_ResultMessage = string.Format("Http Protocol Error{0}URL:{1}{0}Status={2}({3}){0}{4}", Environment.NewLine, m_URL4Display, httpWebResponse.StatusCode.ToString(), ((int)(httpWebResponse.StatusCode)).ToString(), httpWebResponse.StatusDescription);
					} // using
				}
				else {
					m_ResultMessage = string.Format("Http Error{0}URL:{1}{0}{2}", Environment.NewLine, m_URL4Display, w.Message);
				}
			}
			catch (Exception e) {
				// Catches every other exception, so Check reports failure through ResultMessage
				// instead of throwing.
				m_ResultMessage = string.Format("Exception occurred{0}URL:{1}{0}{2}", Environment.NewLine, m_URL4Display, e.Message);
			}

			return false;
		}
		#endregion
	} // class HttpCheck

} // namespace lorrevia.com.Bridge.Common
