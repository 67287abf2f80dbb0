/*
 * Validates a required module name. Check trims the input and returns Empty for null or blank
 * text. It then applies a 40-unit length limit, the CheckMethod allowed-string test and a
 * control-character test, stopping at the first failure. After the null test, the trimmed text
 * goes back through the out parameter on every path, and Description returns resource help text.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4モジュール名称型
    /// </summary>
    public class Code_LB4ModuleName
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
        /// <param name="inLB4ModuleName">LB4モジュール名称</param>
        /// <param name="outLB4ModuleName">LB4モジュール名称(チェックOK時にセットされる, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4ModuleName, out string outLB4ModuleName)
        {
            if (inLB4ModuleName == null)
            {
                outLB4ModuleName = string.Empty;
                return CheckResultCode.Empty;
            }

            // No case change is applied, unlike the code types, so names keep the case they were
            // entered in.
            string strWork = inLB4ModuleName.Trim();

            outLB4ModuleName = strWork;

            // Reached for input made only of whitespace, such as "   ", which trims to an empty
            // string.
            if (strWork.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            if (CheckMethod.AllowedStringLength(outLB4ModuleName) > 40)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.IsAllowedString(outLB4ModuleName) != true)
            {
                return CheckResultCode.FormatError;
            }

            // Uses Include_ControlChar, whereas the description types call
            // Include_ControlChar_MultiLine; both this test and IsAllowedString report a failure
            // as the same FormatError.
            if (CheckMethod.Include_ControlChar(outLB4ModuleName) == true)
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
            get { return ResourceDescription.GetMessage("Description_LB4ModuleName"); }
        }
    }
}
