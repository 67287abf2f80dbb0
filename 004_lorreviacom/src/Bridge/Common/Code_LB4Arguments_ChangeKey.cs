/*
 * Validates a replacement key: null or empty returns Empty with an empty output. Otherwise the
 * value is kept untrimmed and must not exceed 128 by CheckMethod.AllowedStringLength (Overflow),
 * must pass IsAllowedString, and must contain no control characters (both FormatError). The first
 * failing check decides the code.
 */
namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 差し替えキーの規約情報クラス
	/// </summary>
	public class Code_LB4Arguments_ChangeKey {

		// --- 差し替えキーの規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,
			
			Empty = 100,		// 必須入力チェック
			Overflow = 200,		// 最大文字数( 128 バイト)の超過
			FormatError = 300,	// 入力値が正しくない
		}
		
		/// <summary>
		/// 差し替えキーのチェックを行います
		/// </summary>
		/// <param name="inLB4Arguments_ChangeKey">	差し替えキー（入力値）</param>
		/// <param name="outLB4Arguments_ChangeKey">		差し替えキー（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inLB4Arguments_ChangeKey, out string outLB4Arguments_ChangeKey) {
			
			if ( string.IsNullOrEmpty(inLB4Arguments_ChangeKey) ) {
				outLB4Arguments_ChangeKey = string.Empty;
				return CheckResultCode.Empty;
			}
			
			// There is no Trim here, so leading and trailing spaces stay part of the key and count
			// toward the 128 limit; a key of only spaces is not Empty and goes on to the later
			// checks.
			outLB4Arguments_ChangeKey = inLB4Arguments_ChangeKey;
			
			// データ長のチェック
			if( CheckMethod.AllowedStringLength(outLB4Arguments_ChangeKey) > 128 ){
				return CheckResultCode.Overflow;
			}
			
			// 使用可能文字チェック
			if ( !CheckMethod.IsAllowedString(outLB4Arguments_ChangeKey) ) {
				return CheckResultCode.FormatError;
			}
			
			// 制御文字のチェック
			if ( CheckMethod.Include_ControlChar(outLB4Arguments_ChangeKey) ) {
				return CheckResultCode.FormatError;
			}
			
			return CheckResultCode.OK;
		}
		
		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4Arguments_ChangeKey");
			}
		}
	}
}
