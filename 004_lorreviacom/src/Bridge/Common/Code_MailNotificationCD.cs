/*
 * Validates a mail notification code. Check trims and upper-cases the input, returns Empty for
 * null or blank text, Overflow past 50 units, and FormatError when the pattern fails. The
 * normalized code is handed back through the out parameter, and Description returns resource help
 * text.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// メール通知コード型
    /// </summary>
    public class Code_MailNotificationCD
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
        /// <param name="inMailNotificationCD">メール通知コード</param>
        /// <param name="outMailNotificationCD">メール通知コード(チェックOK時にセットされる, 大文字, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inMailNotificationCD, out string outMailNotificationCD)
        {
            if (inMailNotificationCD == null)
            {
                outMailNotificationCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // Upper-casing first lets "mail_01" be accepted as "MAIL_01".
            string strWork = inMailNotificationCD.Trim().ToUpper();

            outMailNotificationCD = strWork;

            if (strWork.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // The pattern also caps the code at 50 characters, so testing length first gives
            // Overflow rather than FormatError for longer codes.
            if (CheckMethod.AllowedStringLength(outMailNotificationCD) > 50)
            {
                return CheckResultCode.Overflow;
            }

            if (CheckMethod.RegularExpression(outMailNotificationCD, c_Pattern_MailNotificationCD, true) != true)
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
            get { return ResourceDescription.GetMessage("Description_MailNotificationCD"); }
        }

        /// <summary>
        /// Unlike the 32-character code types there is no leading-letter rule, so "01" and "_A"
        /// both match.
        /// </summary>
        private const string c_Pattern_MailNotificationCD = "^([0-9]|[A-Z]|_){1,50}$";   // 50文字以内     全英数字 + アンダーバー（大文字変換つき）
    }
}
