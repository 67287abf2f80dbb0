/*
 * Validates an optional version description the same way as the other description types. Null or
 * empty input is OK with an empty result. Other text is trimmed and must fit within 800 units, use
 * only allowed strings and pass the multi-line control-character test. Description returns
 * resource help text.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4保存状態説明(バージョン)型
    /// </summary>
    public class Code_LB4VersionDescription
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
        /// <param name="inLB4VersionDescription">LB4保存状態説明(バージョン)</param>
        /// <param name="outLB4VersionDescription">LB4保存状態説明(バージョン)(チェックOK時にセットされる, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4VersionDescription, out string outLB4VersionDescription)
        {
            // Missing text is valid, so OK is returned rather than an error, and the out value is
            // an empty string.
            if (string.IsNullOrEmpty(inLB4VersionDescription))
            {
                outLB4VersionDescription = string.Empty;
                return CheckResultCode.OK;
            }

            string strWork = inLB4VersionDescription.Trim();

            // Set ahead of the checks, so Overflow and FormatError also return the trimmed text.
            outLB4VersionDescription = strWork;

            if (CheckMethod.AllowedStringLength(outLB4VersionDescription) > 800)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.IsAllowedString(outLB4VersionDescription) != true)
            {
                return CheckResultCode.FormatError;
            }

            // Runs after IsAllowedString; either failure yields the same FormatError.
            if (CheckMethod.Include_ControlChar_MultiLine(outLB4VersionDescription) == true)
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
            get { return ResourceDescription.GetMessage("Description_LB4VersionDescription"); }
        }
    }
}
