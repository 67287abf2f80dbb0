/*
 * Checks job store data as a whole. More than 128 keys returns ArrayOverflow before any size is
 * measured. Otherwise every key and value are joined with no separator, and the UTF-8 byte length
 * of that text must not exceed 4096, else DataOverflow.
 */
using System.Text;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// ジョブストアデータの規約情報クラス
	/// </summary>
	public class Code_JobStoreData {

		// --- ジョブ引数の規約のチェック結果の列挙型 ---
		public enum CheckResultCode {
			OK = 0,

			DataOverflow = 200,		// データ長超過
			ArrayOverflow = 100,	// 配列数超過
		}

		/// <summary>
		/// ジョブ引数のチェックを行います
		/// </summary>
		/// <param name="inDictionary">	ジョブ引数（入力値）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(Dictionary<string,string> inDictionary ) {

			// 配列数のチェック
			if ( inDictionary.Keys.Count > 128 ) {
				return CheckResultCode.ArrayOverflow;
			}

			// 全情報のバイト数
			StringBuilder sb = new StringBuilder();
			// Example: {"A":"xy","B":"z"} builds "AxyBz", which is 5 bytes; a null value appends
			// nothing.
			foreach( string key in inDictionary.Keys ) {
				sb.Append(key);
				sb.Append(inDictionary[key]);
			}

			// UTF8のバイト長
			if ( ConvertMethod.String2UTF8Byte(sb.ToString()).Length > 4096 ) {
				return CheckResultCode.DataOverflow;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 説明文を返却します
		/// </summary>
		public static string Description {
			get {
				return ResourceDescription.GetMessage("Description_JobStoreData");
			}
		}

	}
}
