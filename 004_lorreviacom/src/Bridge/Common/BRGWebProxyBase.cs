namespace lorrevia.com.Bridge.Common {
	using System.Web;
	
	/// <summary>
	/// プロキシ情報クラスです。<br/>
	/// </summary>
	public abstract class BRGWebProxyBase : DisposeBase {
		#region static メソッド
		/// <summary>
		/// URL 文字列を取得します。
		/// </summary>
		/// <param name="inFQDN">完全修飾ドメイン名</param>
		/// <param name="inPort">ポート番号</param>
		/// <param name="inSiteName">サイト名</param>
		/// <param name="inFileName">ファイル名</param>
		/// <returns>ポータルサイトの URL</returns>
		public static string GetURL(string inFQDN, int inPort, string inSiteName, string inFileName) {
			// Delegates to ConvertMethod.GetURL, so proxy classes and other callers build URLs
			// from FQDN, port, site and file name in one way.
			return ConvertMethod.GetURL(inFQDN, inPort, inSiteName, inFileName);
		}
		#endregion
	} // class BRGWebProxyBase
} // namespace lorrevia.com.Bridge.Common
