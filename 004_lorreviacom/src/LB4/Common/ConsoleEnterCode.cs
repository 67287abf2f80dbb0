namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// コンソールの入力選択肢コード
	/// </summary>
	public enum ConsoleEnterCode
	{
		/// <summary>
		/// 番号入力 [N]
		/// </summary>
		Number = 100,

		/// <summary>
		/// 再表示 [R]
		/// </summary>
		Refresh = 200,

		/// <summary>
		/// 時刻 [T]
		/// </summary>
		Time = 300,

		/// <summary>
		/// ステータス [S]
		/// </summary>
		Status = 400,

		/// <summary>
		/// プロパティ [P]
		/// </summary>
		Property = 500,

		/// <summary>
		/// 閉じる [C]
		/// </summary>
		Close = 900
	}
}
