namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 処理中止タイマ（分）の規約情報クラス
	/// </summary>
	public class Code_LB4PauseSettingTimeMinutes {

		// --- 処理中止タイマ（分）の規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			Empty = 100,		// 必須入力チェック
			InvalidValue = 200,		// 無効な値
			FormatError = 300,	// 入力値が正しくない
		}

		/// <summary>
		/// 処理中止タイマ（分）のチェックを行います
		/// </summary>
		/// <param name="inTimeoutMinutesString">	処理中止タイマ（分）（入力値）</param>
		/// <param name="outTimeMinutes">		処理中止タイマ（分）（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inTimeoutMinutesString, out int outTimeMinutes) {

			// 必須チェック
			if( string.IsNullOrEmpty(inTimeoutMinutesString) ) {
				// The timeout is required, unlike the start wait time.
				outTimeMinutes = 0;
				return CheckResultCode.Empty;
			}

			// 5～7200の整数
			if ( !int.TryParse(inTimeoutMinutesString, out outTimeMinutes) ) {
				return CheckResultCode.FormatError;
			}

			return Check(outTimeMinutes, out outTimeMinutes);
		}

		/// <summary>
		/// 処理中止タイマ（分）のチェックを行います
		/// </summary>
		/// <param name="inTimeoutMinutes">	処理中止タイマ（分）（入力値）</param>
		/// <param name="outTimeMinutes">		処理中止タイマ（分）（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(int inTimeoutMinutes, out int outTimeMinutes) {

			outTimeMinutes = inTimeoutMinutes;

			// 下限値
			if( inTimeoutMinutes < 5 ) {
				return CheckResultCode.InvalidValue;
			}

			// 5で割れること
			if ( (inTimeoutMinutes / 5)*5 != inTimeoutMinutes ) {
				return CheckResultCode.InvalidValue;
			}

			// 上限値
			if ( inTimeoutMinutes > 7200 ) {
				return CheckResultCode.InvalidValue;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4PauseSettingTimeMinutes");
			}
		}
	}
}
