/*
 * Validates a schedule name. Null gives Empty with an empty output. Otherwise the trimmed name is
 * returned and checked in order for emptiness, a limit of 24 measured by
 * CheckMethod.AllowedStringLength, allowed characters and control characters, and the first
 * failure decides the code.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// スケジュール名の規約情報クラス
	/// </summary>
	public class Code_LB4ScheduleName {

		// --- スケジュール名の規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			Empty = 100,		// 必須入力チェック
			Overflow = 200,		// 最大文字数( 24 バイト)の超過
			FormatError = 300,	// 入力値が正しくない
		}

		/// <summary>
		/// スケジュール名のチェックを行います
		/// </summary>
		/// <param name="inLB4ScheduleName">	スケジュール名（入力値）</param>
		/// <param name="outLB4ScheduleName">		スケジュール名（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inLB4ScheduleName, out string outLB4ScheduleName) {

			if ( inLB4ScheduleName == null ) {
				outLB4ScheduleName = string.Empty;
				return CheckResultCode.Empty;
			}

			// Trimming comes before every check, so surrounding spaces neither count toward the 24
			// limit nor make a blank name non-empty; "  " becomes "" and gives Empty.
			outLB4ScheduleName = inLB4ScheduleName.Trim();

			// 必須チェック
			if( outLB4ScheduleName.Length == 0 ) {
				return CheckResultCode.Empty;
			}

			// バイト数のチェック
			if( CheckMethod.AllowedStringLength(outLB4ScheduleName) > 24 ) {
				// Overflow is tested before the character checks, so a long name that also holds a
				// control character yields Overflow, not FormatError.
				return CheckResultCode.Overflow;
			}

			// 使用可能文字チェック
			if( !CheckMethod.IsAllowedString(outLB4ScheduleName) ) {
				return CheckResultCode.FormatError;
			}

			// 制御文字のチェック
			if( CheckMethod.Include_ControlChar(outLB4ScheduleName) ) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4ScheduleName");
			}
		}
	}
}
