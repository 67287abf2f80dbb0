/*
 * Validates a required step name in the same order as the module name. The input is trimmed, and
 * null or whitespace-only input gives Empty. Then come a 40-unit limit, the allowed-string test
 * and a control-character test, each returning at the first failure. Description reads its help
 * text from resources by key.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4ステップ名称型
    /// </summary>
    public class Code_LB4StepName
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
        /// <param name="inLB4StepName">LB4ステップ名称</param>
        /// <param name="outLB4StepName">LB4ステップ名称(チェックOK時にセットされる, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4StepName, out string outLB4StepName)
        {
            if (inLB4StepName == null)
            {
                outLB4StepName = string.Empty;
                return CheckResultCode.Empty;
            }

            // Only surrounding whitespace is removed; inner spaces and letter case are kept.
            string strWork = inLB4StepName.Trim();

            // Set before validation, so the trimmed text is available alongside any error code.
            outLB4StepName = strWork;

            if (strWork.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            if (CheckMethod.AllowedStringLength(outLB4StepName) > 40)
            {
                return CheckResultCode.Overflow;
            }

            // A string that fails this test or the control-character test below reports
            // FormatError either way, so the two cases cannot be told apart from the result.
            if (CheckMethod.IsAllowedString(outLB4StepName) != true)
            {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outLB4StepName) == true)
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
            get { return ResourceDescription.GetMessage("Description_LB4StepName"); }
        }
    }
}
