/*
 * Validates a tag by first trying the user-tag rules of Code_LB4Tag4User and accepting the value
 * if they pass. Otherwise it applies its own rules: trim, lower-case, a 32-unit limit and a
 * fixed-length pattern. The returned code always comes from this class's enum, even when the
 * user-tag check made the decision.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// タグ型
    /// </summary>
    public class Code_LB4Tag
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
        /// <param name="inLB4Tag">タグ</param>
        /// <param name="outLB4Tag">タグ(チェックOK時にセットされる, 半角小文字, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4Tag, out string outLB4Tag)
        {
            // On success the out value is the one produced by Code_LB4Tag4User: full-width spaces
            // converted, trimmed, and not lower-cased. On any other result that value is
            // overwritten below.
            if (Code_LB4Tag4User.Check(inLB4Tag, out outLB4Tag) == Code_LB4Tag4User.CheckResultCode.OK)
            {
                return CheckResultCode.OK;
            }

            if (inLB4Tag == null)
            {
                outLB4Tag = string.Empty;
                return CheckResultCode.Empty;
            }

            // This fallback path lower-cases the text, unlike the code types, which upper-case.
            string strWork = inLB4Tag.Trim().ToLower();

            outLB4Tag = strWork;

            if (strWork.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // Input that failed the user-tag rules and is longer than 32 units ends here as
            // Overflow.
            if (CheckMethod.AllowedStringLength(outLB4Tag) > 32)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.RegularExpression(outLB4Tag, c_Pattern_LB4Tag, true) != true)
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
            get { return ResourceDescription.GetMessage("Description_LB4Tag"); }
        }

        /// <summary>
        /// Requires exactly 32 characters drawn from digits and A–F; because of {32,32}, a
        /// 31-character value passes the length check above but fails here.
        /// </summary>
        private const string c_Pattern_LB4Tag = "^([0-9]|[A-F]){32,32}$";   // 32文字   全英数字小文字
    }
}
