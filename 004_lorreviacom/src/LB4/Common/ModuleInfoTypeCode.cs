namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// モジュール情報ファイルの種別コード(ModuleInfoType キーには名前で保存)
	/// </summary>
	public enum ModuleInfoTypeCode
	{
		/// <summary>
		/// 公開モジュール(BridgeCommon)
		/// </summary>
		Public = 100,

		/// <summary>
		/// 公開モジュール(BridgeCommon, ModuleEditionNumber が @UCSVersion)
		/// </summary>
		Public_UCS = 200,

		/// <summary>
		/// UCSモジュール
		/// </summary>
		UCS = 300,

		/// <summary>
		/// その他
		/// </summary>
		Other = 900
	}
}
