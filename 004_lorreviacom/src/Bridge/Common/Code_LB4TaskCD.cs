/*
 * Validates a task code. Check trims and upper-cases the input, then returns Empty for null or
 * blank input, Overflow past 32 units, FormatError when the letter-first pattern fails, and
 * ReserveError for the reserved word. The normalized code is returned through the out parameter
 * once the input is non-null, and Description fetches resource help text.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4処理コード型
    /// </summary>
    public class Code_LB4TaskCD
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

            /// <summary>
            /// RESERVE ERROR
            /// </summary>
            ReserveError = 400,
        }

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="inLB4TaskCD">LB4処理コード</param>
        /// <param name="outLB4TaskCD">LB4処理コード(チェックOK時にセットされる, 大文字, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4TaskCD, out string outLB4TaskCD)
        {
            if (inLB4TaskCD == null)
            {
                outLB4TaskCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // Upper-casing here means the reserved-word test below also catches "dummy" and "
            // Dummy ".
            string strWork = inLB4TaskCD.Trim().ToUpper();

            outLB4TaskCD = strWork;

            if (strWork.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            if (CheckMethod.AllowedStringLength(outLB4TaskCD) > 32)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.RegularExpression(outLB4TaskCD, c_Pattern_LB4TaskCD, true) != true)
            {
                return CheckResultCode.FormatError;
            }

            // Tested last, after the pattern, because "DUMMY" is well-formed and is rejected only
            // by this rule. ReserveError is a value the other code types do not have.
            if (outLB4TaskCD == "DUMMY")
            {
                return CheckResultCode.ReserveError;
            }

            return CheckResultCode.OK;
        }

        /// <summary>
        /// 説明テキスト
        /// </summary>
        public static string Description
        {
            get { return ResourceDescription.GetMessage("Description_LB4TaskCD"); }
        }

        /// <summary>
        /// Same shape as the module and step code patterns: one letter followed by at most 31
        /// letters, digits or underscores.
        /// </summary>
        private const string c_Pattern_LB4TaskCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";   // 32文字以内     英字大文字(先頭)＋全英数字大文字
    }
}
