/*
 * Validates a message code and classifies it by its first two digits. The three Check overloads
 * share one implementation: the two shorter ones call the full overload and discard either the
 * type or the normalized code. The full overload trims and upper-cases the code, checks its length
 * and pattern, and then maps the leading number to a MessageCDTypeCode. A prefix from 70 to 90
 * counts as a format error. Description returns resource help text.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// メッセージコード型
    /// </summary>
    public class Code_MessageCD
    {
        /// <summary>
        /// 入力値メッセージ種別コード
        /// </summary>
        public enum MessageCDTypeCode
        {
            /// <summary>
            /// 汎用メッセージコード
            /// </summary>
            GeneralMessageCD = 100,

            /// <summary>
            /// リソースメッセージコード（ユーザー生成）
            /// </summary>
            UserMessageCD = 200,

            /// <summary>
            /// リソースメッセージコード（センタ生成）
            /// </summary>
            CenterMessageCD = 800,

            /// <summary>
            /// Unknown
            /// </summary>
            Unknown = 900,
        }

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
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="outMessageCD">メッセージコード(チェックOK時にセットされる, 大文字, Trimされたもの)</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inMessageCD, out string outMessageCD)
        {
            // Receives the type from the full overload; this overload then drops it.
            MessageCDTypeCode eMessageCDType;
            return Check(inMessageCD, out outMessageCD, out eMessageCDType);
        }

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="outMessageCDType">メッセージコード種別</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inMessageCD, out MessageCDTypeCode outMessageCDType)
        {
            // Receives the normalized code, which this overload does not return.
            string strMessageCD;
            return Check(inMessageCD, out strMessageCD, out outMessageCDType);
        }

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="outMessageCD">メッセージコード(チェックOK時にセットされる, 大文字, Trimされたもの)</param>
        /// <param name="outMessageCDType">メッセージコード種別</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inMessageCD, out string outMessageCD, out MessageCDTypeCode outMessageCDType)
        {
            // Every return path sets outMessageCDType, and it is Unknown whenever the result is
            // not OK.
            if (inMessageCD == null)
            {
                outMessageCD = string.Empty;
                outMessageCDType = MessageCDTypeCode.Unknown;
                return CheckResultCode.Empty;
            }

            // The empty test comes before Trim, so whitespace-only input is not reported as Empty
            // here; it is trimmed and goes on to the length and format checks.
            if (inMessageCD.Length == 0)
            {
                outMessageCD = string.Empty;
                outMessageCDType = MessageCDTypeCode.Unknown;
                return CheckResultCode.Empty;
            }

            // Upper-casing lets lower-case letters in the alphanumeric parts match the pattern.
            string strWork = inMessageCD.Trim().ToUpper();

            // Assigned before the checks, so the normalized text is returned even along with an
            // error code.
            outMessageCD = strWork;

            // 文字数チェック
            if (CheckMethod.AllowedStringLength(outMessageCD) > 10)
            {
                // The 10-unit limit equals the pattern's fixed length: 2 + 2 + 1 + 3 + 1 + 1 = 10.
                outMessageCDType = MessageCDTypeCode.Unknown;
                return CheckResultCode.Overflow;
            }

            // 書式チェック
            if (CheckMethod.RegularExpression(outMessageCD, c_Pattern_MessageCD, false) != true)
            {
                outMessageCDType = MessageCDTypeCode.Unknown;
                return CheckResultCode.FormatError;
            }

            // 当該メッセージコードの種別
            int iRet = int.Parse(outMessageCD.Substring(0, 2));
            // The prefix parsed above is 00–99, since int.Parse relies on the pattern having
            // matched two leading digits. Below 70 is a general code. Example: "93AB-123-X" gives
            // 93, which falls in the user range below.
            if (iRet < 70)
            {
                outMessageCDType = MessageCDTypeCode.GeneralMessageCD;
            }
            else if (iRet > 90)
            {
                // Prefixes 91–95 become UserMessageCD and 96–99 become CenterMessageCD.
                if (iRet < 96)
                {
                    outMessageCDType = MessageCDTypeCode.UserMessageCD;
                }
                else
                {
                    outMessageCDType = MessageCDTypeCode.CenterMessageCD;
                }
            }
            else
            {
                // Prefixes 70 through 90 match the pattern but fall between the accepted ranges,
                // so they fail as FormatError.
                outMessageCDType = MessageCDTypeCode.Unknown;
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }

        /// <summary>
        /// 説明テキスト
        /// </summary>
        public static string Description
        {
            get { return ResourceDescription.GetMessage("Description_MessageCD"); }
        }

        /// <summary>
        /// Exactly ten characters: two digits, two letters or digits, a hyphen, three letters or
        /// digits, a hyphen, and one letter or digit, for example "05A1-B2C-3".
        /// </summary>
        private const string c_Pattern_MessageCD = "^[0-9]{2,2}[0-9A-Z]{2,2}-[0-9A-Z]{3,3}-[0-9A-Z]{1,1}$";   // 数字(2文字)英数字(2文字)-英数字(3文字)-英数字(1文字)
    }
}
