/*
 * Validates an optional task description. Null or empty input gives OK with an empty result. Other
 * input is trimmed and must stay within 800 units, use only strings CheckMethod allows, and pass
 * the multi-line control-character test. Description returns resource help text.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4保存状態説明(タスク)型
    /// </summary>
    public class Code_LB4TaskDescription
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
        /// <param name="inLB4TaskDescription">LB4保存状態説明(タスク)</param>
        /// <param name="outLB4TaskDescription">LB4保存状態説明(タスク)(チェックOK時にセットされる, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4TaskDescription, out string outLB4TaskDescription)
        {
            // An empty description is not an error for this type, which is why the enum has no
            // Empty value.
            if (string.IsNullOrEmpty(inLB4TaskDescription))
            {
                outLB4TaskDescription = string.Empty;
                return CheckResultCode.OK;
            }

            // Whitespace-only input is not caught by the test above; it trims to an empty string
            // and continues to the checks below.
            string strWork = inLB4TaskDescription.Trim();

            outLB4TaskDescription = strWork;

            if (CheckMethod.AllowedStringLength(outLB4TaskDescription) > 800)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.IsAllowedString(outLB4TaskDescription) != true)
            {
                return CheckResultCode.FormatError;
            }

            // A value can pass IsAllowedString and still be rejected here; both failures give the
            // same FormatError.
            if (CheckMethod.Include_ControlChar_MultiLine(outLB4TaskDescription) == true)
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
            get { return ResourceDescription.GetMessage("Description_LB4TaskDescription"); }
        }
    }
}
