using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 起動待ち時間（分）の規約情報クラス
	/// </summary>
	public class Code_LB4StartPendingTimeMinutes {
	
		// --- 起動待ち時間（分）の規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			InvalidValue = 200,		// 無効な値
			FormatError = 300,	// 入力値が正しくない
		}

		/// <summary>
		/// 起動待ち時間（分）のチェックを行います
		/// </summary>
		/// <param name="inStartPendingTimeMinutesString">	起動待ち時間（分）（入力値）</param>
		/// <param name="outStartPendingTimeMinutes">		起動待ち時間（分）（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inStartPendingTimeMinutesString, out int outStartPendingTimeMinutes) {

			// An unset value is valid and means 0 minutes.
			if ( string.IsNullOrEmpty(inStartPendingTimeMinutesString) ) {
				outStartPendingTimeMinutes = 0;
				return CheckResultCode.OK;
			}

			// 0～1440の整数
			if ( !int.TryParse(inStartPendingTimeMinutesString.Trim(), out outStartPendingTimeMinutes) ) {
				return CheckResultCode.FormatError;
			}
			// The parsed value then goes through the same range check as an int input.
			return Check(outStartPendingTimeMinutes, out outStartPendingTimeMinutes);

		}

		/// <summary>
		/// 起動待ち時間（分）のチェックを行います
		/// </summary>
		/// <param name="inStartPendingTimeMinutes">	起動待ち時間（分）（入力値）</param>
		/// <param name="outStartPendingTimeMinutes">		起動待ち時間（分）（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(int inStartPendingTimeMinutes, out int outStartPendingTimeMinutes) {

			outStartPendingTimeMinutes = inStartPendingTimeMinutes;

			// 値の範囲確認
			if ( inStartPendingTimeMinutes < 0 ) {
				return CheckResultCode.InvalidValue;
			}

			// 値の最大値
			if ( inStartPendingTimeMinutes > 1440 ) {
				return CheckResultCode.InvalidValue;
			}

			return CheckResultCode.OK;
		}
		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4StartPendingTimeMinutes");
			}
		}
	}
}
