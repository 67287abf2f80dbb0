using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// LB4の文字列リソース(lorrevia.com.LB4.Common.[リソース名].resources)にアクセスします。
	/// </summary>
	public class LB4Resource : ResourceBase
	{
		/// <summary>
		/// 新規インスタンスの初期化
		/// </summary>
		/// <param name="inResourceName">リソース名</param>
		public LB4Resource(string inResourceName) : base(inResourceName)
		{
		}
	}
}
