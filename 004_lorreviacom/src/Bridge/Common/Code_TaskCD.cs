/*
 * Validates a required task code: it is trimmed and upper-cased, and gives Empty for null or blank
 * and Overflow above 20 by the CheckMethod length measure. Otherwise it is matched against a 1 to
 * 20 character pattern of digits, letters a to z and underscores.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_TaskCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        };

        private const string c_Pattern_TaskCD = @"^([0-9]|[a-z]|_){1,20}$";

        /// <summary>
        ///  チェック
        /// </summary>
        /// <param name="inTaskCD"></param>
        /// <param name="outTaskCD"></param>
        public static CheckResultCode Check(string inTaskCD, out string outTaskCD)
        {
            if (inTaskCD == null)
            {
                // Null gives Empty with an empty output string, not null.
                outTaskCD = string.Empty;
                return CheckResultCode.Empty;
            }

            outTaskCD = inTaskCD.Trim().ToUpper();

            if (outTaskCD.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // Overflow is tested first, so a 21-character code is Overflow even if its characters
            // are bad.
            if (CheckMethod.AllowedStringLength(outTaskCD) > 20)
            {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.RegularExpression(outTaskCD, c_Pattern_TaskCD, true))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_TaskCD");
            }
        }



    }

}
