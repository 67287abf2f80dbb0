/*
 * Validates a web user password of 1 to 50 characters drawn from a fixed set of symbols, letters a
 * to z and digits. The password is trimmed but keeps its case.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_WebUserPassword
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        };

        /// <summary>
        /// Inside the character class "\|" and "\." are a literal bar and dot, and the leading "-"
        /// is a literal hyphen.
        /// </summary>
        private const string c_Pattern_WebUserPassword = @"^[-+_*=@\[\]^{}()$!%&#<>?:;/\|\.a-z0-9]{1,50}$";

        /// <summary>
        ///  チェック
        /// </summary>
        /// <param name="inWebUserPassword"></param>
        /// <param name="outWebUserPassword"></param>
        public static CheckResultCode Check(string inWebUserPassword, out string outWebUserPassword)
        {
            if (inWebUserPassword == null)
            {
                outWebUserPassword = string.Empty;
                return CheckResultCode.Empty;
            }

            outWebUserPassword = inWebUserPassword.Trim();

            if (outWebUserPassword.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            if (CheckMethod.AllowedStringLength(outWebUserPassword) > 50)
            {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.RegularExpression(outWebUserPassword, c_Pattern_WebUserPassword, true))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                // The symbol list passed to the message repeats the pattern's symbol set, so it
                // must be edited along with the pattern to keep the description accurate.
                return ResourceDescription.GetMessage("Description_WebUserPassword", "-+_*=@[]^{}()$!%&#<>?:;/|.");
            }
        }



    }

}
