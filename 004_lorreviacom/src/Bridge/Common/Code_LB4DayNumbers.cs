namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 実行日（毎月）の規約情報クラス
	/// </summary>
	public class Code_LB4DayNumbers : Code_LB4BaseInts {

		/// <summary>
		/// チェック種類
		/// </summary>
		public enum CheckTypeCode {
			Monthly1 = 40,
			Monthly2 = 50,
		}
		
		/// <summary>
		/// 実行日（毎月）の規約のチェック結果の列挙型
		/// </summary>
		public enum CheckResultCode {
			OK = 0,
			
			Empty = 100,		// 必須入力チェック
			FormatError = 200,	// 入力値が正しくない
			InvalidValue = 300,	// 無効な値
			Duplicate = 400		// 重複する値
		}

		/// <summary>
		/// 実行日（毎月）のチェックを行います
		/// </summary>
		/// <param name="inDayNumbersString">実行日（毎月）（入力値）</param>
		/// <param name="inCheckType">チェック種類</param>
		/// <param name="outDayNumbersString">		実行日（毎月）（チェック後）</param>
		/// <param name="outDayNumbers">		実行日（毎月）配列（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inDayNumbersString, CheckTypeCode inCheckType, out string outDayNumbersString, out int[] outDayNumbers) {

			// SplitCSVString sorts the parsed numbers in its duplicate check, so outDayNumbers and
			// the merged string come back in ascending order.
			SplitResultCode scode = SplitCSVString(inDayNumbersString, out outDayNumbers);
			if (scode == SplitResultCode.Empty) {
				outDayNumbersString = string.Empty;
				return CheckResultCode.Empty;
			}
			else if (scode == SplitResultCode.FormatError) {
				outDayNumbersString = string.Empty;
				return CheckResultCode.FormatError;
			}

			// The normalised text is built even for duplicates, so the caller gets the cleaned
			// string together with the Duplicate code.
			outDayNumbersString = MergeCSVString(outDayNumbers);

			if (scode == SplitResultCode.Duplicate) {
				return CheckResultCode.Duplicate;
			}


			// 日の値チェック
			if( !doCheckValues(outDayNumbers, inCheckType) ) {
				return CheckResultCode.InvalidValue;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 実行日（毎月）のチェックを行います
		/// </summary>
		/// <param name="inDayNumbers">実行日（毎月）配列（入力値）</param>
		/// <param name="inCheckType">チェック種類</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(int[] inDayNumbers, CheckTypeCode inCheckType ) {

			// 入力データ中の要素数チェック
			if( inDayNumbers.Length == 0 ) {
				// Unlike months, at least one day is required.
				return CheckResultCode.Empty;
			}

			// 入力データ配列の重複チェック
			if( !CheckDuplicate(inDayNumbers) ) {
				// CheckDuplicate sorts the caller's array in place.
				return CheckResultCode.Duplicate;
			}

			// 日の値チェック
			if( !doCheckValues(inDayNumbers, inCheckType) ) {
				return CheckResultCode.InvalidValue;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 日の値チェック
		/// </summary>
		/// <param name="inDayNumbers"></param>
		private static bool doCheckValues(int[] inDayNumbers, CheckTypeCode inCheckType) {

			// Monthly1 accepts 1 to 31 and also 90 to 99. Any other type accepts only 1 to 31.
			foreach( int dd in inDayNumbers ) {
				// 数値が1から31、90から99以外
				if( dd < 1 ) {
					return false;		// 不正な値
				}

				if( inCheckType == CheckTypeCode.Monthly1 ) {
					if( dd > 99 ) {
						return false;		// 不正な値
					}
					// Values 32 to 89 fall in the gap between the two accepted ranges.
					if( dd < 90 && dd > 31 ) {
						return false;		// 不正な値
					}
				}
				else {
					if( dd > 31 ) {
						return false;		// 不正な値
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4DayNumbers");
			}
		}
	}
}
