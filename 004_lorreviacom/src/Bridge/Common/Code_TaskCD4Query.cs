/*
 * Uses the same normalization, length limit and pattern as Code_TaskCD, but the task code is
 * optional. Null or blank input is OK with an empty output, and there is no Empty result.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_TaskCD4Query
    {
        public enum CheckResultCode
        {
            OK = 0,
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
            // Callers must test the output for an empty string to tell "no code given" from a
            // checked code, since both return OK.
            if (inTaskCD == null)
            {
                outTaskCD = string.Empty;
                return CheckResultCode.OK;
            }

            outTaskCD = inTaskCD.Trim().ToUpper();

            if (outTaskCD.Length == 0)
            {
                return CheckResultCode.OK;
            }

            // Over 20 by the CheckMethod length measure gives Overflow before the pattern is
            // tried.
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
                return ResourceDescription.GetMessage("Description_TaskCD4Query");
            }
        }



    }

}
