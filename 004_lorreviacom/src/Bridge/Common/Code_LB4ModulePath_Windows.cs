/*
 * Validates a Windows module path. It returns Empty for null or empty input, and FormatError when
 * FileControl.CheckFilePath rejects the trimmed path. Otherwise it inspects the directory part
 * from Path.GetDirectoryName: a bare file name passes as it is, while a path with a directory must
 * have ':' as its second character, and its output becomes FileInfo.FullName.
 */
using System;
using System.IO;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// Windowsのモジュールパスの規約情報クラス
	/// </summary>
	public class Code_LB4ModulePath_Windows {

		// --- モジュールパスの規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			Empty = 100,		// 必須入力チェック
			FormatError = 300,	// 入力値が正しくない
		}

		/// <summary>
		/// モジュールパスのチェックを行います
		/// </summary>
		/// <param name="inLB4ModulePath">	モジュールパス（入力値）</param>
		/// <param name="outLB4ModulePath">		モジュールパス（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inLB4ModulePath, out string outLB4ModulePath) {

			// The output is trimmed, but the Empty test below uses the raw input, so a
			// whitespace-only path is not Empty and reaches CheckFilePath as an empty string.
			outLB4ModulePath = (inLB4ModulePath == null) ? string.Empty : inLB4ModulePath.Trim();

			// 必須チェック
			if ( string.IsNullOrEmpty(inLB4ModulePath) ) {
				return CheckResultCode.Empty;
			}

			FileInfo fi;
			if( FileControl.CheckFilePath(outLB4ModulePath,false,out fi) != CheckPathResultCode.OK ) {
				return CheckResultCode.FormatError;
			}

			// ドライブレターのチェック
			string dir = Path.GetDirectoryName(outLB4ModulePath);
			// A bare name such as "tool.exe" has no directory part, so OK returns the trimmed name
			// rather than the full path.
			if( string.IsNullOrEmpty(dir) ) {
				return CheckResultCode.OK;
			}

			if( dir.Length < 2 ) {
				return CheckResultCode.FormatError;
			}

			// Example: "C:\bin\a.exe" gives dir "C:\bin", whose character at index 1 is ':';
			// "bin\a.exe" gives "bin" and fails.
			if( !(dir.Substring(1,1) == ":") ) {
				return CheckResultCode.FormatError;
			}

			outLB4ModulePath = fi.FullName;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LB4ModulePath_Windows");
			}
		}

	}
}
