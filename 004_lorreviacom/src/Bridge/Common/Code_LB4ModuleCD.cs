/*
 * Validates and normalizes a module code. Check trims and upper-cases the input, then reports the
 * first rule that fails as a CheckResultCode: Empty for null or blank input, Overflow past 32
 * units, or FormatError when the pattern does not match. The out parameter is set on every return:
 * to an empty string for null, and otherwise to the normalized text. Description fetches help text
 * from ResourceDescription.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4モジュールコード型
    /// </summary>
    public class Code_LB4ModuleCD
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
        /// <param name="inLB4ModuleCD">LB4モジュールコード</param>
        /// <param name="outLB4ModuleCD">LB4モジュールコード(チェックOK時にセットされる, 大文字, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4ModuleCD, out string outLB4ModuleCD)
        {
            if (inLB4ModuleCD == null)
            {
                outLB4ModuleCD = string.Empty;
                return CheckResultCode.Empty;
            }

            string strWork = inLB4ModuleCD.Trim().ToUpper();

            // The out value is assigned before any rule is tested, so callers get the trimmed
            // upper-case text even when Overflow or FormatError is returned.
            outLB4ModuleCD = strWork;

            if (strWork.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // The pattern also caps the code at 32 characters, so testing length first makes an
            // overlong code report Overflow rather than FormatError.
            if (CheckMethod.AllowedStringLength(outLB4ModuleCD) > 32)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.RegularExpression(outLB4ModuleCD, c_Pattern_LB4ModuleCD, true) != true)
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
            get { return ResourceDescription.GetMessage("Description_LB4ModuleCD"); }
        }

        /// <summary>
        /// The code must start with a letter, followed by up to 31 letters, digits or underscores.
        /// Because input is upper-cased first, "abc_1" passes as "ABC_1", while "1ABC" fails on its
        /// first character.
        /// </summary>
        private const string c_Pattern_LB4ModuleCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";   // 32文字以内     英字大文字(先頭)＋全英数字大文字
    }
}
