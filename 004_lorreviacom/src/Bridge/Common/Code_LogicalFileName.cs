/*
 * Validates a logical file name. Check trims the input, returns Empty for null or blank text,
 * Overflow past 64 characters, and FormatError when the character-set pattern fails. The trimmed
 * text goes back through the out parameter, and Description returns resource help text.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 論理ファイル名型
    /// </summary>
    public class Code_LogicalFileName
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
        /// <param name="inLogicalFileName">論理ファイル名</param>
        /// <param name="outLogicalFileName">論理ファイル名(チェックOK時にセットされる, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLogicalFileName, out string outLogicalFileName)
        {
            if (inLogicalFileName == null)
            {
                outLogicalFileName = string.Empty;
                return CheckResultCode.Empty;
            }

            // No case change is applied, so the input reaches the pattern in the case it was
            // entered.
            string strWork = inLogicalFileName.Trim();

            outLogicalFileName = strWork;

            if (strWork.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // Unlike the other types here, length is measured with string.Length in UTF-16 units
            // rather than with CheckMethod.AllowedStringLength.
            if (outLogicalFileName.Length > 64)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.RegularExpression(outLogicalFileName, c_Pattern_LogicalFileName, true) != true)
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
            get { return ResourceDescription.GetMessage("Description_LogicalFileName"); }
        }

        /// <summary>
        /// Allows 1–64 characters from digits, letters A–Z, underscore, hyphen, parentheses, square
        /// and curly brackets, and period. For example, "REPORT(1).TXT" matches, while a name
        /// containing a space or a slash does not.
        /// </summary>
        private const string c_Pattern_LogicalFileName = "^([0-9]|[A-Z]|_|-|\\(|\\)|\\[|\\]|{|}|\\.){1,64}$";   // 1～64文字   数値、英大文字、アンダーバー、マイナス、（、）、［、］、｛、｝、ピリオド
    }
}
