/*
 * Validates an optional module description. Null or empty input is accepted as OK with an empty
 * result. Other text is trimmed and must stay within the length limit, contain only strings
 * CheckMethod allows, and pass the multi-line control-character test. The first failing test
 * decides the result, and Description returns resource help text.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4モジュール説明型
    /// </summary>
    public class Code_LB4ModuleDescription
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
        /// <param name="inLB4ModuleDescription">LB4モジュール説明</param>
        /// <param name="outLB4ModuleDescription">LB4モジュール説明(チェックOK時にセットされる, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4ModuleDescription, out string outLB4ModuleDescription)
        {
            // A missing description is valid, which is why this enum has no Empty value, unlike
            // the code and name types.
            if (string.IsNullOrEmpty(inLB4ModuleDescription))
            {
                outLB4ModuleDescription = string.Empty;
                return CheckResultCode.OK;
            }

            string strWork = inLB4ModuleDescription.Trim();

            // Assigned before the checks, so a rejected description still comes back trimmed.
            outLB4ModuleDescription = strWork;

            // The limit of 800 is measured by CheckMethod.AllowedStringLength, not by
            // string.Length.
            if (CheckMethod.AllowedStringLength(outLB4ModuleDescription) > 800)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.IsAllowedString(outLB4ModuleDescription) != true)
            {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar_MultiLine(outLB4ModuleDescription) == true)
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
            get { return ResourceDescription.GetMessage("Description_LB4ModuleDescription"); }
        }
    }
}
