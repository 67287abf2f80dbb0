using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// Linuxのモジュールパスの規約情報クラス
	/// </summary>
	public class Code_LB4ModulePath_Linux {

		// --- モジュールパスの規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			Empty = 100,		// 必須入力チェック
			Overflow = 200,		// 最大文字数( 1023 バイト)の超過
			FormatError = 300,	// 入力値が正しくない
		}

		/// <summary>
		/// モジュールパスのチェックを行います
		/// </summary>
		/// <param name="inLB4ModulePath">	モジュールパス（入力値）</param>
		/// <param name="outLB4ModulePath">		モジュールパス（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inLB4ModulePath, out string outLB4ModulePath) {

			// The trimmed path is the one measured, but the empty and leading-slash checks use the
			// untrimmed input.
			outLB4ModulePath = (inLB4ModulePath == null) ? string.Empty : inLB4ModulePath.Trim();

			// 必須チェック
			if ( string.IsNullOrEmpty(inLB4ModulePath) ) {
				return CheckResultCode.Empty;
			}

			// UTF-8 のバイト数カウント
			if ( ConvertMethod.String2UTF8Byte(outLB4ModulePath).Length > 1023 ) {
				// The whole path must be at most 1023 UTF-8 bytes.
				return CheckResultCode.Overflow;
			}

			// 各階層が 255 バイト以内であることのチェック
			foreach( string s in outLB4ModulePath.Split('/') ) {
				if ( ConvertMethod.String2UTF8Byte(s).Length > 255) {
					return CheckResultCode.FormatError;
				}
			}

			// 階層は'/'で始まることのチェック
			if( !(inLB4ModulePath.StartsWith("/")) ) {
				// The path must be absolute, starting with a slash.
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4ModulePath_Linux");
			}
		}
	}
}
