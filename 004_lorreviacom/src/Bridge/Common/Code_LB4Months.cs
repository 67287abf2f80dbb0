namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 実行月の規約情報クラス
	/// </summary>
	public class Code_LB4Months : Code_LB4BaseInts {

		// --- 実行月の規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			FormatError = 200,	// 入力値が正しくない
			InvalidValue = 300, // 無効な値
			Duplicate = 400	// 重複する値
		}

		/// <summary>
		/// 実行月のチェックを行います
		/// </summary>
		/// <param name="inMonthsString">実行月（入力値）</param>
		/// <param name="outMonthsString">		実行月（チェック後）</param>
		/// <param name="outMonths">		実行月配列（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inMonthsString, out string outMonthsString, out int[] outMonths) {

			// Months are optional. An empty or separator-only string is OK, with an empty array.
			SplitResultCode scode = SplitCSVString(inMonthsString, out outMonths);
			if( scode == SplitResultCode.Empty ) {
				outMonthsString = string.Empty;
				return CheckResultCode.OK;			// 何もない可能性もある
			}
			else if( scode == SplitResultCode.FormatError ) {
				outMonthsString = string.Empty;
				return CheckResultCode.FormatError;
			}

			// The numbers are returned sorted and joined with commas, even when the result is
			// Duplicate.
			outMonthsString = MergeCSVString(outMonths);

			if( scode == SplitResultCode.Duplicate ) {
				return CheckResultCode.Duplicate;
			}
			// 月の値のチェック
			if( !doCheckValues(outMonths) ) {
				return CheckResultCode.InvalidValue;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 実行月のチェックを行います
		/// </summary>
		/// <param name="inMonths">実行月配列（入力値）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(int[] inMonths) {

			// 入力データ中の要素数チェック
			if (inMonths.Length == 0) {
				// An empty array is valid for months, unlike for days.
				return CheckResultCode.OK;			// 何もない可能性もある
			}

			// 入力データ配列の重複チェック
			if (!CheckDuplicate(inMonths)) {
				// CheckDuplicate sorts inMonths in place.
				return CheckResultCode.Duplicate;
			}

			// 月の値のチェック
			if (!doCheckValues(inMonths)) {
				return CheckResultCode.InvalidValue;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 月の値のチェック
		/// </summary>
		/// <param name="inMonths"></param>
		private static bool doCheckValues(int[] inMonths) {

			foreach( int mm in inMonths ) {
				// The only accepted values are 1 to 12.
				if( mm < 1 ) {
					return false;		// 不正な値
				}

				if( mm > 12 ) {
					return false;		// 不正な値
				}
			}
			return true;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4Months");
			}
		}
	}
}
