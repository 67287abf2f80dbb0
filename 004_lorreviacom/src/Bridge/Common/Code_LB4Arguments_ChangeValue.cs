/*
 * Validates a replacement value with the same length, character and control-character checks as
 * the replacement key, except that a missing value is allowed. The output is the untrimmed input,
 * and checks run in order, so a value that is both too long and has bad characters reports
 * Overflow.
 */
namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 差し替え値の規約情報クラス
	/// </summary>
	public class Code_LB4Arguments_ChangeValue {
		
		// --- 差し替え値の規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,
			
			Overflow = 200,		// 最大文字数( 128 バイト)の超過
			FormatError = 300,	// 入力値が正しくない
		}
		
		/// <summary>
		/// 差し替え値のチェックを行います
		/// </summary>
		/// <param name="inLB4Arguments_ChangeValue">	設定値（入力値）</param>
		/// <param name="outLB4Arguments_ChangeValue">		設定値（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inLB4Arguments_ChangeValue, out string outLB4Arguments_ChangeValue) {
			
			// An absent value is valid: null and "" both return OK with an empty output, so
			// callers cannot tell them apart afterwards.
			if ( string.IsNullOrEmpty(inLB4Arguments_ChangeValue) ) {
				outLB4Arguments_ChangeValue = string.Empty;
				return CheckResultCode.OK;
			}
			
			// Not trimmed, so surrounding spaces count toward the 128 limit.
			outLB4Arguments_ChangeValue = inLB4Arguments_ChangeValue;
			
			// データ長のチェック
			if ( CheckMethod.AllowedStringLength(outLB4Arguments_ChangeValue) > 128 ) {
				return CheckResultCode.Overflow;
			}
			
			// 使用可能文字チェック
			if ( !CheckMethod.IsAllowedString(outLB4Arguments_ChangeValue) ) {
				return CheckResultCode.FormatError;
			}
			
			// 制御文字のチェック
			if ( CheckMethod.Include_ControlChar(outLB4Arguments_ChangeValue) ) {
				return CheckResultCode.FormatError;
			}
			
			return CheckResultCode.OK;
		}
		
		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4Arguments_ChangeValue");
			}
		}
	}
}
