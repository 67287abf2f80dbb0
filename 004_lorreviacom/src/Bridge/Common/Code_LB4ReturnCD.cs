using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 終了コードの規約情報クラス
	/// </summary>
	public class Code_LB4ReturnCD {

		// --- 終了コードの規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			Empty = 100,		// 必須入力チェック
			FormatError = 200,	// 入力値が正しくない
			InvalidValue = 300	// 無効な値
		}

		/// <summary>
		/// 終了コードのチェックを行います
		/// </summary>
		/// <param name="inReturnCDString">	終了コード（入力値）</param>
		/// <param name="outReturnCD">		終了コード（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inReturnCDString, out int outReturnCD) {

			// A null input throws here. Blanks alone give Empty, with outReturnCD set to -1.
			string buf = inReturnCDString.Trim();
			if( string.IsNullOrEmpty(buf) ) {
				outReturnCD = -1;
				return CheckResultCode.Empty;
			}

			// 0以上の整数
			if ( !int.TryParse(buf, out outReturnCD) ) {
				// The out value is reset to -1 so that a failed parse does not leave a value of 0.
				outReturnCD = -1;
				return CheckResultCode.FormatError;
			}

			if ( outReturnCD < 0 ) {
				return CheckResultCode.InvalidValue;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4ReturnCD");
			}
		}
	}
}
