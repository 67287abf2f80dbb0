/*
 * Checks user tags, given either as a CSV string or as a string array, against the configured
 * maximum tag count and turns the outcome into a CheckTagResultCode. A successful check returns OK
 * with the tag array produced by the JSON tag checker. A JsonCheckException is mapped by its
 * reason to MaximumError, Deplicate or TagError, and each of these returns an empty array. Any
 * other exception propagates to the caller, and the one-argument overload throws away the array.
 */
using System.Management;

namespace lorrevia.com.UCS
{
	namespace Central
	{
		/// <summary>
		/// セントラル共通クラス
		/// </summary>
		public class CentralCommon
		{
			/// <summary>
			/// タグチェック戻りコード
			/// </summary>
			public enum CheckTagResultCode : int
			{
				/// <summary>ＯＫ</summary>
				OK = 100,

				/// <summary>タグエラー</summary>
				TagError = 200,

				/// <summary>タグ重複エラー</summary>
				Deplicate = 300,

				/// <summary>タグ最大数エラー</summary>
				MaximumError = 400
			}

			/// <summary>
			/// CSV形式のタグチェック
			/// </summary>
			/// <param name="inCSVString">CSV文字列(CSVは文字列１０文字以内、最大３個を想定)</param>
			/// <returns>タグチェック戻りコード</returns>
			public static CheckTagResultCode CheckTags(string inCSVString)
			{
				string[] w_Dummy;
				// The out array is discarded, so callers of this overload get only the result
				// code.
				return CheckTags(inCSVString, out w_Dummy);
			}

			/// <summary>
			/// CSV形式のタグチェック
			/// </summary>
			/// <param name="inCSVString">CSV文字列(CSVは文字列１０文字以内、最大３個を想定)</param>
			/// <param name="outTags">要素数ゼロかＯＫ時の文字列配列</param>
			/// <returns>タグチェック戻りコード</returns>
			public static CheckTagResultCode CheckTags(string inCSVString, out string[] outTags)
			{
				try
				{
					// On success, outTags is whatever CheckUserTags returns for the CSV input,
					// limited by Node_Tag_MaximumCount from the system settings.
					outTags = LB4.Json.JsonCheckCommon.CheckUserTags(inCSVString, INISystemValues.INIInstance.Node_Tag_MaximumCount);
					return CheckTagResultCode.OK;		//--> OK
				}
				catch(LB4.Json.JsonCheckException w_Error)
				{
					// ItemOverflow and Duplicate are the only reasons that get their own codes.
					if( w_Error.Reason == lorrevia.com.LB4.Json.JsonCheckException.ReasonCode.ItemOverflow )
					{
						outTags = new string[0];
						return CheckTagResultCode.MaximumError;		//--> 最大超え
					}
					else if( w_Error.Reason == lorrevia.com.LB4.Json.JsonCheckException.ReasonCode.Duplicate )
					{
						outTags = new string[0];
						return CheckTagResultCode.Deplicate;		//--> 重複
					}
					// Every other checker reason becomes TagError, and outTags is still set to an
					// empty array rather than left unassigned.
					outTags = new string[0];
					return CheckTagResultCode.TagError;				//--> タグエラー
				}
				catch
				{
					// Exceptions that are not JsonCheckException are rethrown unchanged, so no
					// result code is returned for them.
					throw;
				}
			}

			/// <summary>
			/// 配列文字列形式のタグチェック
			/// </summary>
			/// <param name="inTags">タグ文字列配列</param>
			/// <param name="outTags">要素数ゼロかＯＫ時の文字列配列</param>
			/// <returns>タグチェック戻りコード</returns>
			public static CheckTagResultCode CheckTags(string[] inTags, out string[] outTags)
			{
				try
				{
					// This is the same mapping as the CSV overload, but the tags arrive already
					// split, so only the checker's array validation and count limit apply.
					outTags = LB4.Json.JsonCheckCommon.CheckUserTags(inTags, INISystemValues.INIInstance.Node_Tag_MaximumCount);
					return CheckTagResultCode.OK;		//--> OK
				}
				catch(LB4.Json.JsonCheckException w_Error)
				{
					if( w_Error.Reason == lorrevia.com.LB4.Json.JsonCheckException.ReasonCode.ItemOverflow )
					{
						outTags = new string[0];
						return CheckTagResultCode.MaximumError;		//--> 最大超え
					}
					else if( w_Error.Reason == lorrevia.com.LB4.Json.JsonCheckException.ReasonCode.Duplicate )
					{
						outTags = new string[0];
						return CheckTagResultCode.Deplicate;		//--> 重複
					}
					outTags = new string[0];
					return CheckTagResultCode.TagError;				//--> タグエラー
				}
				catch
				{
					throw;
				}
			}
		}
	}
}
