/*
 * Produces random passwords through ASP.NET's Membership.GeneratePassword, optionally with its
 * punctuation replaced by letters and digits of the same length.
 */
using System;
using System.Web.Security;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// データ生成用汎用メソッドの集合クラスです。
    /// </summary>
    /// <remarks>作成日: 2008/10/17</remarks>
    public class GenerateMethod
    {
        /// <summary>
        /// 大英文字、小英文字、数字、記号をランダムに8文字使った文字列を生成します。
        /// </summary>
        /// <returns>生成した文字列</returns>
        public static string GeneratePassword()
        {
            return GenerateMethod.GeneratePassword(8);
        }
        /// <summary>
        /// 大英文字、小英文字、数字、記号をランダムにinLength文字使った文字列を生成します。
        /// </summary>
        /// <param name="inLength">文字列の長さ</param>
        /// <returns>生成した文字列</returns>
        public static string GeneratePassword(int inLength)
        {
            // A minimum of zero non-alphanumeric characters is requested, which still allows
            // symbols to appear. Membership.GeneratePassword throws ArgumentException when the
            // length is outside 1 to 128.
            return Membership.GeneratePassword(inLength, 0);
        }
        /// <summary>
        /// 大英文字、小英文字、数字からランダムに8文字使った文字列を生成します。
        /// </summary>
        /// <returns>生成した文字列</returns>
        public static string GeneratePassword_NoMarks()
        {
            return GeneratePassword_NoMarks(8);
        }
        /// <summary>
        /// 大英文字、小英文字、数字からランダムにinLength文字使った文字列を生成します。
        /// </summary>
        /// <param name="inLength">文字列の長さ</param>
        /// <returns>生成した文字列</returns>
        public static string GeneratePassword_NoMarks(int inLength)
        {
            string _key = GeneratePassword(inLength);
            // Each symbol at index i of the first string is replaced by the character at the same
            // index of the second; for example '!' becomes '0' and '?' becomes 'P'. Because the
            // swap is one character for one, the length never changes.
            for (int _i = 0; _i < "!@#$%^&*()_-+=[{]};:<>|./?".Length; _i++)
            {
                _key = _key.Replace("!@#$%^&*()_-+=[{]};:<>|./?"[_i], "0123456789ABCDRFGHIJKLMNOP"[_i]);
            }
            return _key;
        }
    }
}
