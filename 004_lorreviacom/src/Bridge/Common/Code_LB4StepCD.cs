/*
 * Validates a step code with the same rules as the module code. Check trims and upper-cases the
 * input, returns Empty for null or blank input, Overflow past 32 units, and FormatError when the
 * letter-first pattern does not match. The normalized text is handed back through the out
 * parameter even when a check fails, and Description supplies resource help text.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4ステップコード型
    /// </summary>
    public class Code_LB4StepCD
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
        /// <param name="inLB4StepCD">LB4ステップコード</param>
        /// <param name="outLB4StepCD">LB4ステップコード(チェックOK時にセットされる, 大文字, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4StepCD, out string outLB4StepCD)
        {
            if (inLB4StepCD == null)
            {
                outLB4StepCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // Upper-casing happens before both checks, so the pattern only has to cover upper-case
            // letters.
            string strWork = inLB4StepCD.Trim().ToUpper();

            outLB4StepCD = strWork;

            if (strWork.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // Checked ahead of the pattern so that a long but otherwise well-formed code reports
            // Overflow; the pattern alone would give FormatError for anything past 32 characters.
            if (CheckMethod.AllowedStringLength(outLB4StepCD) > 32)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.RegularExpression(outLB4StepCD, c_Pattern_LB4StepCD, true) != true)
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
            get { return ResourceDescription.GetMessage("Description_LB4StepCD"); }
        }

        /// <summary>
        /// Example: "STEP_01" matches, while "_STEP" fails because the first character must be a
        /// letter.
        /// </summary>
        private const string c_Pattern_LB4StepCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";   // 32文字以内     英字大文字(先頭)＋全英数字大文字
    }
}
