/*
 * Validates a variable name. Check trims the input, returns Empty for null or blank text, Overflow
 * past 32 units, and FormatError when the letter-first pattern fails. The trimmed text goes back
 * through the out parameter, and Description returns resource help text.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4変数 変数名 型
    /// </summary>
    public class Code_LB4Variable_Key
    {
        /// <summary>
        /// 入力値チェック結果コード
        /// </summary>
        public enum CheckResultCode
        {
            /// <summary>
            /// OK
            /// </summary>
            OK = 0,

            /// <summary>
            /// EMPTY
            /// </summary>
            Empty = 100,

            /// <summary>
            /// OVERFLOW
            /// </summary>
            Overflow = 200,

            /// <summary>
            /// FORMAT ERROR
            /// </summary>
            FormatError = 300,
        }

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="inLB4Variable_Key">LB4変数 変数名</param>
        /// <param name="outLB4Variable_Key">LB4変数 変数名(チェックOK時にセットされる, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4Variable_Key, out string outLB4Variable_Key)
        {
            if (inLB4Variable_Key == null)
            {
                outLB4Variable_Key = string.Empty;
                return CheckResultCode.Empty;
            }

            // No upper-casing is done, unlike the code types that share this pattern, so
            // lower-case input reaches the pattern test unchanged.
            string strWork = inLB4Variable_Key.Trim();

            outLB4Variable_Key = strWork;

            if (strWork.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // Comes first so that an overlong name reports Overflow; the pattern by itself would
            // also reject anything past 32 characters.
            if (CheckMethod.AllowedStringLength(outLB4Variable_Key) > 32)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.RegularExpression(outLB4Variable_Key, c_Pattern_LB4Variable_Key, true) != true)
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }

        /// <summary>
        /// 説明テキスト
        /// </summary>
        public static string Description
        {
            get { return ResourceDescription.GetMessage("Description_LB4Variable_Key"); }
        }

        /// <summary>
        /// Example: "COUNT_1" fits, while "_COUNT" does not, since the first character must be a
        /// letter.
        /// </summary>
        private const string c_Pattern_LB4Variable_Key = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";   // 32文字以内     英字大文字(先頭)＋全英数字大文字
    }
}
