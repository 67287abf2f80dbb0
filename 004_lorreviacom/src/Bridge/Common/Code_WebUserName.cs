/*
 * Validates a required web user name: trimmed, case kept, at most 50 by the CheckMethod length
 * measure, and free of disallowed and control characters. The result is Empty, Overflow,
 * FormatError or OK.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_WebUserName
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
        /// <param name="inWebUserName"></param>
        /// <param name="outWebUserName"></param>
        public static CheckResultCode Check(string inWebUserName, out string outWebUserName)
        {
            // Null and blank both give Empty with an empty output string.
            if (inWebUserName == null)
            {
                outWebUserName = string.Empty;
                return CheckResultCode.Empty;
            }

            outWebUserName = inWebUserName.Trim();

            if (outWebUserName.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            if (CheckMethod.AllowedStringLength(outWebUserName) > 50)
            {
                return CheckResultCode.Overflow;
            }

            // Both content checks share FormatError, so the caller cannot tell which one failed.
            // Length is tested before either, so an over-long name reports Overflow.
            if (!CheckMethod.IsAllowedString(outWebUserName))
            {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outWebUserName))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_WebUserName");
            }
        }



    }

}
