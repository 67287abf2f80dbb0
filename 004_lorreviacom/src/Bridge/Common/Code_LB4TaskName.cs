/*
 * Validates a required task name: it is trimmed and keeps its case. The result is Empty, Overflow
 * above 40 by the CheckMethod length measure, FormatError for disallowed or control characters, or
 * OK.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_LB4TaskName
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
        /// <param name="inLB4TaskName"></param>
        /// <param name="outLB4TaskName"></param>
        public static CheckResultCode Check(string inLB4TaskName, out string outLB4TaskName)
        {
            // Null gives an empty output string rather than null, as does input of only spaces
            // after trimming.
            if (inLB4TaskName == null)
            {
                outLB4TaskName = string.Empty;
                return CheckResultCode.Empty;
            }

            outLB4TaskName = inLB4TaskName.Trim();

            if (outLB4TaskName.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // Length is checked before content, so an over-long name with bad characters reports
            // Overflow rather than FormatError.
            if (CheckMethod.AllowedStringLength(outLB4TaskName) > 40)
            {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.IsAllowedString(outLB4TaskName))
            {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outLB4TaskName))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_LB4TaskName");
            }
        }



    }

}
