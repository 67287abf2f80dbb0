/*
 * Validates a shared DB group code: it is trimmed and upper-cased, then must be 1 to 30
 * underscores, capital letters or digits. The normalized value comes back with Empty, Overflow,
 * FormatError or OK.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_SharedDBGroupCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        };

        private const string c_Pattern_SharedDBGroupCD = @"^[_A-Z0-9]{1,30}$";

        /// <summary>
        /// The default "DEFAULT" itself meets the pattern, so it passes Check unchanged.
        /// </summary>
        public static string Default_SharedDBGroupCD
        {
            get
            {
                return "DEFAULT";
            }
        }


        /// <summary>
        ///  チェック
        /// </summary>
        /// <param name="inSharedDBGroupCD"></param>
        /// <param name="outSharedDBGroupCD"></param>
        public static CheckResultCode Check(string inSharedDBGroupCD, out string outSharedDBGroupCD)
        {
            if (inSharedDBGroupCD == null)
            {
                outSharedDBGroupCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // Upper-casing before the pattern lets "group_1 " be accepted as "GROUP_1".
            outSharedDBGroupCD = inSharedDBGroupCD.Trim().ToUpper();

            if (outSharedDBGroupCD.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // The length test and the pattern's upper bound are both 30, so a 31-character code of
            // valid characters reports Overflow, not FormatError.
            if (CheckMethod.AllowedStringLength(outSharedDBGroupCD) > 30)
            {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.RegularExpression(outSharedDBGroupCD, c_Pattern_SharedDBGroupCD, true))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_SharedDBGroupCD");
            }
        }



    }

}
