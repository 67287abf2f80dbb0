/*
 * Keeps proxy settings per user in the registry value WebProxyInfo for the Bridge system, storing
 * the base EncodeString encrypted with CryptoP1. The constructor reads that value and decodes it
 * into the base properties. Save encrypts the current properties and writes them back.
 */
namespace lorrevia.com.Bridge.Common {
	using System.Web;
	
	/// <summary>
	/// ユーザーのプロキシ情報クラスです。<br/>
	/// </summary>
	public class WebProxyInfoLevelUser : WebProxyInfoBase {
		#region 定数
		private const string c_CryptoKey = "CRYPTO_KEY_PLACEHOLDER";
		#endregion /* 定数 */

		#region プロパティ
		private string c_RegKey = "WebProxyInfo";
		
		/// <summary>
		/// WebProxyInfoBase.EncodeString のオーバーライドプロパティ
		/// </summary>
		public override string EncodeString {
			get {
				// Encrypting on get and decrypting on set wraps the base format, so the registry
				// never holds the plain BSTRX text.
				return new CryptoP1(c_CryptoKey).Encode(base.EncodeString);
			}
			set {
				base.EncodeString = new CryptoP1(c_CryptoKey).Decode(value);
			}
		}
		#endregion /* プロパティ */
		
		#region コンストラクタ
		/// <summary>
		/// 内部で使用するコンストラクタです。
		/// </summary>
		public WebProxyInfoLevelUser() {
			using (RegReader regReader = new RegReader(RegBase.RegTypeCode.User, BRGEnvironments.BridgeSystemCD)) {
				// string.Empty is the default passed when the registry value is absent; it is
				// decrypted before the base setter sees it.
				EncodeString = regReader.GetString(c_RegKey, string.Empty);
			}
			return;
		}
		#endregion /* コンストラクタ */

		#region メソッド
		/// <summary>
		/// WebProxyInfoBase.Save のオーバーライドメソッド
		/// </summary>
		public override void Save() {
			using(RegWriter regWriter = new RegWriter(RegBase.RegTypeCode.User, BRGEnvironments.BridgeSystemCD)) {
				regWriter.SaveString(c_RegKey, EncodeString);
			}
			return;
		}
		#endregion
	} // class WebProxyInfoLevelUser
} // namespace lorrevia.com.Bridge.Common
