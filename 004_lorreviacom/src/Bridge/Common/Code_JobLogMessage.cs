/*
 * Validates a job log message: null or empty input gives Empty with an empty output. A message
 * longer than 1024 by CheckMethod.AllowedStringLength is cut to its first 1024 characters, with an
 * overflow notice appended on a new line. The resulting text must then pass
 * CheckMethod.IsAllowedString, else FormatError. The message is not trimmed.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// JOBﾛｸﾞﾒｯｾｰｼﾞ規約情報クラス
	/// </summary>
	public class Code_JobLogMessage {

		// --- エラーメッセージのチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			Empty = 100,	// 文字値無し
			FormatError = 300,	// 入力値が正しくない
		}

		/// <summary>
		/// エラーメッセージのチェックを行います
		/// </summary>
		/// <param name="inLBBLogMessage">	ログメッセージ（入力値）</param>
		/// <param name="outLBBLogMessage">		ログメッセージ（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inLBBLogMessage, out string outLBBLogMessage) {

			if( inLBBLogMessage == null ) {
				outLBBLogMessage = string.Empty;
				return CheckResultCode.Empty;
			}

			if( inLBBLogMessage.Length == 0 ) {
				outLBBLogMessage = string.Empty;
				return CheckResultCode.Empty;
			}

			// Overflow has no result code of its own. A long message is shortened rather than
			// rejected, and the allowed-character check below then runs on the shortened text,
			// notice included.
			if( CheckMethod.AllowedStringLength(inLBBLogMessage) > 1024 ) {
				outLBBLogMessage = inLBBLogMessage.Substring(0,1024) + Environment.NewLine
										+ "*** Message Overflow --- Maximum Message Length(1024) ***";
			} 
			else {
				outLBBLogMessage = inLBBLogMessage;
			}

			// 使用可能文字チェック
			if ( !CheckMethod.IsAllowedString(outLBBLogMessage) ) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_LBBLogMessage");
			}
		}

	}
}
