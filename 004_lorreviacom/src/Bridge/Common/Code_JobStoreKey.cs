/*
 * Validates a store key. Null, or blank after trimming, gives Empty, and a key longer than 64 by
 * CheckMethod.AllowedStringLength gives Overflow. The trimmed key must then match
 * c_Pattern_JobStoreKey through CheckMethod.RegularExpression, else FormatError. The output is the
 * trimmed key on every path except null.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// ストアキーの規約情報クラス
	/// </summary>
	public class Code_JobStoreKey {

		/// <summary>
		/// Allows one to 64 characters, each a digit, an uppercase letter, underscore, hyphen or
		/// colon; e.g. "JOB_01:A" fits, while "JOB 01" does not, since an inner space survives Trim
		/// and is outside the set.
		/// </summary>
		private const string c_Pattern_JobStoreKey = "^([0-9]|[A-Z]|_|-|:){1,64}$";

		// --- ジョブ引数の規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			Empty = 100,			// 0 文字、空白欄
			Overflow = 200,		// 最大文字数( 64 バイト)の超過
			FormatError = 300,	// 入力値が正しくない
		}

		/// <summary>
		/// ジョブ引数のチェックを行います
		/// </summary>
		/// <param name="inJobStoreKey">	ストアキー（入力値）</param>
		/// <param name="outJobStoreKey">		ストアキー（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inJobStoreKey, out string outJobStoreKey) {

			if( inJobStoreKey == null ) {
				outJobStoreKey = string.Empty;
				return CheckResultCode.Empty;
			}

			outJobStoreKey = inJobStoreKey.Trim();

			// 必須チェック
			if( outJobStoreKey.Length == 0 ) {
				return CheckResultCode.Empty;
			}

			// データ長のチェック
			if( CheckMethod.AllowedStringLength(outJobStoreKey) > 64 ) {
				return CheckResultCode.Overflow;
			}

			// 使用可能文字チェック
			if ( !CheckMethod.RegularExpression(outJobStoreKey, c_Pattern_JobStoreKey, true) ) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_JobStoreKey");
			}
		}

	}
}
