/*
 * Validates a timeout in minutes, given either as text or as an int. The string overload handles
 * empty and unparsable input and then defers to the int overload, which accepts multiples of 5
 * from 5 through 1440 inclusive. Both overloads set the out value on every path.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4 管理 / タイムアウト分
    /// </summary>
    public class Code_LB4TimeoutMinutes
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
            /// INVALID VALUE
            /// </summary>
            InvalidValue = 200,

            /// <summary>
            /// FORMAT ERROR
            /// </summary>
            FormatError = 300,
        }

        /// <summary>
        /// 入力値チェック
        /// <para>5の倍数の 5分から24時間であればOK</para>
        /// </summary>
        /// <param name="inTimeoutMinutesString">タイムアウト分</param>
        /// <param name="outTimeMinutes">タイムアウト分(セットされる)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inTimeoutMinutesString, out int outTimeMinutes)
        {
            // Null or empty text gives Empty with 0; whitespace-only text is not caught here and
            // goes on to int.TryParse.
            if (string.IsNullOrEmpty(inTimeoutMinutesString))
            {
                outTimeMinutes = 0;
                return CheckResultCode.Empty;
            }

            // On failure int.TryParse leaves outTimeMinutes at 0, so FormatError comes with 0. It
            // accepts surrounding whitespace and a sign, so " 30" parses as 30, and "-5" parses as
            // -5 and is then rejected below.
            if (!int.TryParse(inTimeoutMinutesString, out outTimeMinutes))
            {
                return CheckResultCode.FormatError;
            }

            return Check(outTimeMinutes, out outTimeMinutes);
        }

        /// <summary>
        /// 入力値チェック
        /// <para>5の倍数の 5分から24時間であればOK</para>
        /// </summary>
        /// <param name="inTimeoutMinutes">タイムアウト分</param>
        /// <param name="outTimeMinutes">タイムアウト分(セットされる)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(int inTimeoutMinutes, out int outTimeMinutes)
        {
            // Assigned before the range checks, so a rejected value such as 7 is still returned as
            // 7.
            outTimeMinutes = inTimeoutMinutes;

            // Catches zero and negative values before the multiple-of-5 test.
            if (inTimeoutMinutes < 5)
            {
                return CheckResultCode.InvalidValue;
            }

            // Integer division drops the remainder. For 7, 7 / 5 * 5 = 5, which differs from 7, so
            // 7 is invalid; for 1440, 1440 / 5 * 5 = 1440, so it passes.
            if ((inTimeoutMinutes / 5 * 5) != inTimeoutMinutes)
            {
                return CheckResultCode.InvalidValue;
            }

            // 24 * 60 = 1440, so 1440 is the largest accepted value and 1445 is rejected.
            if (inTimeoutMinutes > (24 * 60))
            {
                return CheckResultCode.InvalidValue;
            }

            return CheckResultCode.OK;
        }

        /// <summary>
        /// 説明テキスト
        /// </summary>
        public static string Description
        {
            get { return ResourceDescription.GetMessage("Description_LB4TimeoutMinutes"); }
        }
    }
}
