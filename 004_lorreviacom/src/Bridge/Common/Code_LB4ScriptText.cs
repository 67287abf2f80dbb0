/*
 * Validates shell script text line by line, in string or string-array form. Both Check overloads
 * feed doCheck. It trims the end of each line, rejects control characters other than tab, and
 * returns Empty when every line is blank. It then joins the lines with Environment.NewLine and
 * applies a 4096 limit by CheckMethod.AllowedStringLength and the allowed-character check to the
 * joined text. SplitScriptText and MergeScriptStrings convert between the two forms; the string
 * overload returns only joined text, the array overload only the trimmed lines.
 */
using System;
using System.Text;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// シェルスクリプトのスクリプトの規約情報クラス
	/// </summary>
	public class Code_LB4ScriptText {

		// --- スクリプトシェルの規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			Empty = 100,		// 必須入力チェック
			Overflow = 200,		// 最大文字数( 4096 バイト)の超過
			FormatError = 300,	// 入力値が正しくない
		}

		/// <summary>
		/// スクリプトを1行ごとに分割する
		/// </summary>
		/// <param name="inLB4ScriptText">	シェルスクリプト（入力値）</param>
		/// <returns>	分割後文字列の配列		分割後の文字列の配列値</returns>
		public static string[] SplitScriptText(string inLB4ScriptText) {

			// Environment.NewLine is folded first so that, where it is "\r\n", the pair becomes
			// one '\n' rather than two; a lone '\r' then also breaks a line. Example: "a\r\nb\rc"
			// gives ["a","b","c"], and a trailing newline yields a final empty element.
			return
				inLB4ScriptText
					.Replace(Environment.NewLine,"\n")
					.Replace("\r","\n")
					.Split(new char[]{'\n'});
		}

		/// <summary>
		/// 1行ごとのスクリプトを結合する
		/// </summary>
		/// <param name="inLB4ScriptStrings">	シェルスクリプト（入力値配列）</param>
		/// <returns>結合されたスクリプト文字値</returns>
		public static string MergeScriptStrings(string[] inLB4ScriptStrings) {

			if( inLB4ScriptStrings.Length == 0 ) {
				return string.Empty;
			}

			if( inLB4ScriptStrings.Length == 1 ) {
				return inLB4ScriptStrings[0];
			}

			// Lines are rejoined with Environment.NewLine, so the returned text may differ from
			// the input's own breaks; e.g. "a\rb" comes back as "a", NewLine, "b".
			StringBuilder sb = new StringBuilder(inLB4ScriptStrings[0]);
			for( int ii = 1; ii < inLB4ScriptStrings.Length; ii++ ) {
				sb.Append(Environment.NewLine);
				sb.Append(inLB4ScriptStrings[ii]);
			}

			return sb.ToString();
		}

		/// <summary>
		/// スクリプトのチェックを行います
		/// </summary>
		/// <param name="inLB4ScriptText">	シェルスクリプト（入力値）</param>
		/// <param name="outLB4ScriptText">		シェルスクリプト（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inLB4ScriptText, out string outLB4ScriptText) {

			// Unlike the other checks, the output stays null when Empty or FormatError is
			// returned; only doCheck sets it, once it reaches the joining step.
			outLB4ScriptText = null;

			// 必須チェック
			if( string.IsNullOrEmpty(inLB4ScriptText) ) {
				return CheckResultCode.Empty;
			}

			// 入力値を1行ごとに分割する
			string[] sa = SplitScriptText(inLB4ScriptText);
			// The array form produced by doCheck is discarded here; the string overload returns
			// only the joined text.
			string[] dummy;
			return doCheck(sa, out dummy, out outLB4ScriptText);
		}

		/// <summary>
		/// スクリプトのチェックを行います
		/// </summary>
		/// <param name="inLB4ScriptStrings">	シェルスクリプト（入力値配列）</param>
		/// <param name="outLB4ScriptStrings">		シェルスクリプト（チェック後配列）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string[] inLB4ScriptStrings, out string[] outLB4ScriptStrings) {

			outLB4ScriptStrings = null;

			// 必須チェック
			if( inLB4ScriptStrings == null ) {
				return CheckResultCode.Empty;
			}

			// 行数のチェック
			if( inLB4ScriptStrings.Length == 0 ) {
				return CheckResultCode.Empty;
			}

			string dummy;
			return doCheck(inLB4ScriptStrings, out outLB4ScriptStrings, out dummy);
		}

		/// <summary>
		/// 各行の文字列が適正かチェックする
		/// </summary>
		/// <param name="inLB4ScriptStrings">	格納文字列（入力値）</param>
		/// <param name="outLB4ScriptStrings">	格納文字列（出力値）</param>
		/// <param name="outLB4ScriptText">		格納文字列連結後の値</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		private static CheckResultCode doCheck(string[] inLB4ScriptStrings, out string[] outLB4ScriptStrings, out string outLB4ScriptText) {

			outLB4ScriptStrings = null;
			outLB4ScriptText = null;

			// isEmpty turns true as soon as any line holds a non-whitespace character, and the
			// Empty result below is returned only while it stays false.
			bool isEmpty = false;
			outLB4ScriptStrings = new string[inLB4ScriptStrings.Length];
			string[] special = new string[] { "\t" };
			for( int ii = 0; ii < inLB4ScriptStrings.Length; ii++) {
				// TrimEnd drops trailing whitespace from each line, so it does not count toward
				// the 4096 limit; leading indentation is kept.
				outLB4ScriptStrings[ii] = inLB4ScriptStrings[ii].TrimEnd();

				if( !string.IsNullOrEmpty(outLB4ScriptStrings[ii].Trim()) ) {
					isEmpty = true;
				}

				// TABは許可する
				if ( CheckMethod.Include_ControlChar(outLB4ScriptStrings[ii], special ) ) {
					return CheckResultCode.FormatError;
				}
			}

			// 未入力の場合
			if( !isEmpty ) {
				return CheckResultCode.Empty;
			}

			// 各行を連結する
			outLB4ScriptText = MergeScriptStrings(outLB4ScriptStrings);

			// 最大文字数のチェック
			if( CheckMethod.AllowedStringLength(outLB4ScriptText) > 4096 ) {
				return CheckResultCode.Overflow;
			}

			// 使用可能文字チェック
			if( !CheckMethod.IsAllowedString(outLB4ScriptText) ) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4ScriptText");
			}
		}
	}
}
