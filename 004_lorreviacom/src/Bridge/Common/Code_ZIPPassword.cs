/*
 * Validates a required ZIP password: trimmed, case kept, at most 50 by the CheckMethod length
 * measure, and accepted only if CheckMethod.IsSingleByteString_UTF8 holds.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_ZIPPassword
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        };


        /// <summary>
        ///  チェック
        /// </summary>
        /// <param name="inZIPPassword"></param>
        /// <param name="outZIPPassword"></param>
        public static CheckResultCode Check(string inZIPPassword, out string outZIPPassword)
        {
            // Null and blank both give Empty with an empty output string.
            if (inZIPPassword == null)
            {
                outZIPPassword = string.Empty;
                return CheckResultCode.Empty;
            }

            outZIPPassword = inZIPPassword.Trim();

            if (outZIPPassword.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // A length over 50 is Overflow before content is checked.
            if (CheckMethod.AllowedStringLength(outZIPPassword) > 50)
            {
                return CheckResultCode.Overflow;
            }

            // Unlike the name checks, no IsAllowedString or control-character test is made here;
            // this one test is the only content rule.
            if (!CheckMethod.IsSingleByteString_UTF8(outZIPPassword))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_ZIPPassword");
            }
        }





    }

}
