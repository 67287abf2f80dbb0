/*
 * Draws 16 bytes from RNGCryptoServiceProvider and returns the text that
 * ConvertMethod.Byte2HexString makes of them, using a new provider on each call.
 */
using System.Security.Cryptography;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 暗号学的に安全な乱数を提供する
	/// </summary>
	public class RandomNumberGenerator
	{
		/// <summary>
		/// CSRF対策のトークンを取得する為のメソッド
		/// </summary>
		public static string GetToken()
		{
			RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider();
			byte[] token = new byte[16];
			provider.GetBytes(token);
			return ConvertMethod.Byte2HexString(token);
		}
	}
}
