/*
 * Validates a mail notification name. Check trims the input and returns Empty for null or blank
 * text. It then requires at most 50 units, only CheckMethod-allowed strings and no control
 * characters, returning the first failure. The trimmed text is returned through the out parameter,
 * and Description returns resource help text.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// メール通知名称型
    /// </summary>
    public class Code_MailNotificationName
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
        /// <param name="inMailNotificationName">メール通知名称</param>
        /// <param name="outMailNotificationName">メール通知名称(チェックOK時にセットされる, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inMailNotificationName, out string outMailNotificationName)
        {
            if (inMailNotificationName == null)
            {
                outMailNotificationName = string.Empty;
                return CheckResultCode.Empty;
            }

            // Case is kept; only surrounding whitespace is removed.
            string strWork = inMailNotificationName.Trim();

            outMailNotificationName = strWork;

            // Whitespace-only input such as "  " lands here after trimming.
            if (strWork.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // The limit is 50 units, above the 40 used for module and step names.
            if (CheckMethod.AllowedStringLength(outMailNotificationName) > 50)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.IsAllowedString(outMailNotificationName) != true)
            {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outMailNotificationName) == true)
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
            get { return ResourceDescription.GetMessage("Description_MailNotificationName"); }
        }
    }
}
