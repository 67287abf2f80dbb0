/*
 * Reads the redirect settings for HTTP checks from BRGHTTPCheck.ini in the INI folder of the
 * Bridge system and shares them through a lazily created instance. The values are read only when
 * an instance is constructed, and GetInstance keeps returning the first instance it built for the
 * rest of the process.
 */
namespace lorrevia.com.Bridge.Common {
	using lorrevia.com.Bridge.Common.Resource;

	/// <summary>
	/// HTTP 接続確認の設定を格納した INI ファイルです。<br/>
	/// </summary>
	public class INIHTTPCheck {
		#region 定数
		// inifile name
		private const string c_FileName = "BRGHTTPCheck.ini";

		// section.key -> ini file
		private const string c_WebRequestAutoRedirect = "WebRequestAutoRedirect";
		private const string c_WebRequestMaximumRedirectCount = "WebRequestMaximumRedirectCount";
		#endregion /* 定数 */

		#region static 変数
		private static INIHTTPCheck s_INIHTTPCheck;
		#endregion /* static 変数 */

		#region 内部プロパティ
		/// <summary>
		/// インスタンスを取得します。
		/// </summary>
		/// <returns>INI File インスタンス</returns>
		public static INIHTTPCheck GetInstance() {
			// Created on the first call and reused afterwards; nothing in this class reloads it.
			if (s_INIHTTPCheck == null) {
				s_INIHTTPCheck = new INIHTTPCheck();
			}
			
			return s_INIHTTPCheck;
		}

		/// <summary>
		/// WebRequest クラスの AllowAutoRedirect プロパティを取得します。
		/// </summary>
		public bool WebRequestAutoRedirect {
			get; private set;
		}
		public int WebRequestMaximumRedirectCount {
			get; private set;
		}
	#endregion /* 内部プロパティ */

		#region コンストラクタ
		/// <summary>
		/// 内部で使用するコンストラクタです。
		/// </summary>
		public INIHTTPCheck() {
			doLoad();
			return;
		}
		#endregion /* コンストラクタ */

		#region プライベートメソッド
		private void doLoad() {
			INIFile f = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, INIHTTPCheck.c_FileName, false, false);
			{
				// true and 50 are the defaults handed to the INI reader for the redirect switch
				// and the redirect limit.
				WebRequestAutoRedirect = f[c_WebRequestAutoRedirect].GetBoolSingleValue(true);
			}
			{
				WebRequestMaximumRedirectCount = f[c_WebRequestMaximumRedirectCount].GetIntSingleValue(50);
			}
			return;
		}
		#endregion /* プライベートメソッド */
	} // class INIHTTPCheck
} // namespace lorrevia.com.Bridge.Common
