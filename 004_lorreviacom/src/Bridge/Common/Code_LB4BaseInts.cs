using System;
using System.Text;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 書式変換の基底クラス
	/// </summary>
	public class Code_LB4BaseInts {

		// --- 分解結果の列挙型 ---
		public enum SplitResultCode {
			OK = 1000,
			Empty = 2000,		// 必須空
			FormatError = 3000,	// 書式にエラー
			Duplicate = 5000	// 重複
		}

		/// <summary>
		/// 整数値の配列を、','区切リの文字列に変換します
		/// </summary>
		/// <param name="inReturnCDs">	変換元の整数値</param>
		/// <returns>	結果文字列		文字列変換後の文字値</returns>
		public static string MergeCSVString(int[] inReturnCDs) {
			return MergeCSVString(inReturnCDs, ',');
		}

		/// <summary>
		/// 整数値の配列を、'セパレータ'区切リの文字列に変換します
		/// </summary>
		/// <param name="inReturnCDs">	変換元の整数値</param>
		/// <returns>	結果文字列		文字列変換後の文字値</returns>
		public static string MergeCSVString(int[] inReturnCDs, char inSeparator) {

			// An empty array gives an empty string, and a single value is written with no
			// separator. For example, {3,12} gives "3,12".
			if ( inReturnCDs.Length == 0 ) {
				return string.Empty;
			}

			if ( inReturnCDs.Length == 1 ) {
				return inReturnCDs[0].ToString();
			}

			StringBuilder sb = new StringBuilder(inReturnCDs[0].ToString());
			for (int ii = 1; ii < inReturnCDs.Length; ii++) {
				sb.Append(inSeparator);
				sb.Append(inReturnCDs[ii].ToString());
			}

			return sb.ToString();
		}

		/// <summary>
		/// ','区切リの文字列を整数値の配列に変換します
		/// </summary>
		/// <param name="inCSVString">	変換元の文字列</param>
		/// <param name="outInts">	文字列から分割した整数値</param>
		/// <returns>	SplitResultCode.OK など			チェック結果の設定値</returns>
		public static SplitResultCode SplitCSVString(string inCSVString, out int[] outInts) {

			return SplitCSVString(inCSVString, ',', out outInts);
		}

		/// <summary>
		/// inSeparatorセパレータ区切リの文字列を整数値の配列に変換します
		/// </summary>
		/// <param name="inCSVString">	変換元の文字列</param>
		/// <param name="outInts">	文字列から分割した整数値</param>
		/// <returns>	SplitResultCode.OK など			チェック結果の設定値</returns>
		public static SplitResultCode SplitCSVString(string inCSVString, char inSeparator, out int[] outInts) {

			if( string.IsNullOrEmpty(inCSVString) ) {
				outInts = new int[0];
				return SplitResultCode.Empty;
			}

			// Empty entries are dropped, so ",,5," splits to a single "5".
			string[] sa = inCSVString.Split( new char[] { inSeparator }, StringSplitOptions.RemoveEmptyEntries );
			// A string made only of separators counts as Empty, not FormatError.
			if( sa.Length == 0 ) {
				outInts = new int[0];
				return SplitResultCode.Empty;
			}

			outInts = new int[sa.Length];

			for ( int ii = 0; ii < sa.Length; ii++ ) {
				// The split entries are trimmed, so " 5 " parses as 5. An entry of blanks alone is
				// a FormatError.
				string buf = sa[ii].Trim();
				if( string.IsNullOrEmpty(buf) ) {
					return SplitResultCode.FormatError;	// ブランクは許可しない
				}

				int outInt;
				// A non-integer, or a value outside the int range, fails here, leaving outInts
				// partly filled.
				if( !int.TryParse(buf,out outInt) ) {
					return SplitResultCode.FormatError;
				}
				outInts[ii] = outInt;
			}

			// The duplicate test runs only after every entry has parsed.
			if ( !CheckDuplicate(outInts) ) {
				return SplitResultCode.Duplicate;
			}

			return SplitResultCode.OK;
		}

		/// <summary>
		/// 整数値配列に重複があるなどをチェックします
		/// </summary>
		/// <param name="inInts">	整数値</param>
		/// <returns>	判定結果		true：エラー無し、false：エラー有り</returns>
		public static bool CheckDuplicate(int[] inInts) {

			// A single value cannot duplicate. An empty array also returns true, since the loop
			// does not run.
			if( inInts.Length == 1 ) { return true; }

			// This sorts the caller's array in place, so the caller sees it in ascending order
			// after the call.
			Array.Sort( inInts, ( inX, inY ) => inX - inY );

			for( int ii = 1; ii < inInts.Length; ii++ ) {
				if( inInts[ii - 1] == inInts[ii] ) {
					return false;		// 重複している
				}
			}

			return true;
		}
	}
}
