/*
 * Validates a required owner name: trimmed, case kept, at most 40 by the CheckMethod length
 * measure, and free of disallowed and control characters. The result is Empty, Overflow,
 * FormatError or OK.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_OwnerName
    {
        public enum CheckResultCode : int
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        };


        /// <summary>
        ///  チェック
        /// </summary>
        /// <param name="inOwnerName"></param>
        /// <param name="outOwnerName"></param>
        public static CheckResultCode Check(string inOwnerName, out string outOwnerName)
        {
            // Null and blank both give Empty, with an empty output string in either case.
            if (inOwnerName == null)
            {
                outOwnerName = string.Empty;
                return CheckResultCode.Empty;
            }

            // Only leading and trailing white space is removed; inner spaces count toward the
            // length.
            outOwnerName = inOwnerName.Trim();

            if (outOwnerName.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            if (CheckMethod.AllowedStringLength(outOwnerName) > 40)
            {
                return CheckResultCode.Overflow;
            }

            // Both content checks report the same FormatError, so the caller cannot tell which one
            // failed.
            if (!CheckMethod.IsAllowedString(outOwnerName))
            {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outOwnerName))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_OwnerName");
            }
        }


    }

}
