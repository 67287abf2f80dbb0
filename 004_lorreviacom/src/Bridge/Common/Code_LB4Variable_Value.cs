/*
 * Validates a variable value. Null is accepted as an empty value, and any other input is checked
 * exactly as given against a 1024-unit limit, the allowed-string test and a control-character
 * test. Description returns resource help text.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4変数 値 型
    /// </summary>
    public class Code_LB4Variable_Value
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
        /// <param name="inLB4Variable_Value">LB4変数 値</param>
        /// <param name="outLB4Variable_Value">LB4変数 値</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inLB4Variable_Value, out string outLB4Variable_Value)
        {
            // Only null is special-cased; an empty string goes on to the checks below.
            if (inLB4Variable_Value == null)
            {
                outLB4Variable_Value = string.Empty;
                return CheckResultCode.OK;
            }

            // The value is not trimmed, so leading and trailing spaces are kept and count toward
            // the 1024 limit.
            string strWork = (inLB4Variable_Value);

            outLB4Variable_Value = strWork;

            if (CheckMethod.AllowedStringLength(outLB4Variable_Value) > 1024)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.IsAllowedString(outLB4Variable_Value) != true)
            {
                return CheckResultCode.FormatError;
            }

            // Applies Include_ControlChar, not the MultiLine variant that the description types
            // use.
            if (CheckMethod.Include_ControlChar(outLB4Variable_Value) == true)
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
            get { return ResourceDescription.GetMessage("Description_LB4Variable_Value"); }
        }
    }
}
