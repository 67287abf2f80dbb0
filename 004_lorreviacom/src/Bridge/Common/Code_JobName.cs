using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// ジョブ名文字の規約情報クラス
	/// </summary>
	public class Code_JobName {

		// --- ジョブ名文字の規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			Empty = 100,			// 0 文字、空白欄
			Overflow = 200,		// 最大文字数( 40 バイト)の超過
			FormatError = 300,	// 入力値が正しくない
		}

		/// <summary>
		/// ジョブ名文字のチェックを行います
		/// </summary>
		/// <param name="inJobName">	ジョブ名文字（入力値）</param>
		/// <param name="outJobName">		ジョブ名文字（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inJobName, out string outJobName) {

			// A null name is reported as Empty, and the out value is set to an empty string so
			// callers never receive null.
			if( inJobName == null ) {
				outJobName = string.Empty;
				return CheckResultCode.Empty;
			}

			// Every later check runs on the trimmed value, so leading or trailing blanks never
			// count toward the limit.
			outJobName = inJobName.Trim();

			// 必須チェック
			if( outJobName.Length == 0 ) {
				return CheckResultCode.Empty;
			}

			// バイト数のチェック
			if( CheckMethod.AllowedStringLength(outJobName) > 40 ) {
				// The limit is 40 as measured by CheckMethod.AllowedStringLength, not by the
				// character count.
				return CheckResultCode.Overflow;
			}

			// 使用可能文字チェック
			if ( !CheckMethod.IsAllowedString(outJobName) ) {
				// Overflow is tested before the character checks, so an overlong name with bad
				// characters reports Overflow.
				return CheckResultCode.FormatError;
			}

			// 制御文字のチェック
			if( CheckMethod.Include_ControlChar(outJobName) ) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_JobName");
			}
		}

	}
}
