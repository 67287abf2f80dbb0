namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// プロキシ情報を格納した INI ファイルをプログラムから制御するためのプロパティを提供します。<br/>
	/// </summary>
	public class INIWebProxy : INIWebProxyBase {
		#region 定数
		// inifile
		private const string c_FileName = "BRGWebProxy.ini";
		#endregion /* 定数 */

		#region コンストラクタ
		/// <summary>
		/// 内部で使用するコンストラクタです。
		/// </summary>
		public INIWebProxy() : base(BRGEnvironments.BridgeSystemCD, c_FileName) {
			// Every instance reads BRGWebProxy.ini from the Bridge system's INI folder, so all
			// callers share one proxy file.
			return;
		}
		#endregion /* コンストラクタ */
	} // class INIWebProxy
} // namespace lorrevia.com.Bridge.Common
