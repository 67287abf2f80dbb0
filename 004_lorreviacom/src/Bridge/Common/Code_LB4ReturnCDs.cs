namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 終了コードの規約情報クラス
	/// </summary>
	public class Code_LB4ReturnCDs : Code_LB4BaseInts {
		
		/// <summary>
		/// 終了コードの規約のチェック結果の列挙型
		/// </summary>
		public enum CheckResultCode {
			OK = 0,

			FormatError = 200,	// 入力値が正しくない
			InvalidValue = 300, // 無効な値
			Duplicate = 400	// 重複する値
		}

		/// <summary>
		/// 終了コードのチェックを行います
		/// </summary>
		/// <param name="inReturnCDsString">	終了コード（入力値）</param>
		/// <param name="outReturnCDsString">		終了コード（チェック後）</param>
		/// <param name="outReturnCDs">		終了コード配列（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inReturnCDsString, out string outReturnCDsString, out int[] outReturnCDs) {

			return Check(inReturnCDsString, ',', out outReturnCDsString, out outReturnCDs);
		}

		/// <summary>
		/// 終了コードのチェックを行います（セパレータ指定版）
		/// </summary>
		/// <param name="inReturnCDsString">	終了コード（入力値）</param>
		/// <param name="inSeparator">	分割に使うセパレータ文字</param>
		/// <param name="outReturnCDsString">		終了コード（チェック後）</param>
		/// <param name="outReturnCDs">		終了コード配列（チェック後）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(string inReturnCDsString, char inSeparator, out string outReturnCDsString, out int[] outReturnCDs) {

			// The separator given here is used for both splitting and re-joining.
			SplitResultCode scode = SplitCSVString(inReturnCDsString, inSeparator, out outReturnCDs);
			if( scode == SplitResultCode.Empty ) {
				outReturnCDsString = string.Empty;
				// An empty list is accepted. The array is recreated, so the caller gets a non-null
				// empty array.
				outReturnCDs = new int[0];
				return CheckResultCode.OK;
			}
			else if( scode == SplitResultCode.FormatError ) {
				outReturnCDsString = string.Empty;
				return CheckResultCode.FormatError;
			}

			// The numbers are joined with the same separator, in ascending order, because the
			// duplicate check sorted them.
			outReturnCDsString = MergeCSVString(outReturnCDs, inSeparator);

			if( scode == SplitResultCode.Duplicate ) {
				return CheckResultCode.Duplicate;
			}

			// 戻りコードの値のチェック
			if( !doCheckValue(outReturnCDs) ) {
				return CheckResultCode.InvalidValue;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 終了コードのチェックを行います
		/// </summary>
		/// <param name="inReturnCDs">終了コード配列（入力値）</param>
		/// <returns>	CheckResultCode		チェック結果の設定値</returns>
		public static CheckResultCode Check(int[] inReturnCDs) {

			// 入力データ中の要素数チェック
			if(inReturnCDs.Length == 0) {
				// No codes is a valid setting.
				return CheckResultCode.OK;			// 何もない可能性もある
			}

			// 入力データ配列の重複チェック
			if(!CheckDuplicate(inReturnCDs)) {
				// This sorts the caller's array in place.
				return CheckResultCode.Duplicate;
			}

			// 戻りコードの値のチェック
			if(!doCheckValue(inReturnCDs)) {
				return CheckResultCode.InvalidValue;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 戻りコードの値のチェック
		/// </summary>
		/// <param name="inInts"></param>
		private static bool doCheckValue(int[] inInts) {

			foreach( int ii in inInts ) {
				if( ii < 0 ) {			// 0未満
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
				return ResourceDescription.GetMessage("Description_LB4ReturnCDs");
			}
		}
	}
}
