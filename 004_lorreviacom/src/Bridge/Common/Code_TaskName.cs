/*
 * Validates a required task name: trimmed, case kept, at most 30 by the CheckMethod length
 * measure, and free of disallowed and control characters. Results are Empty, Overflow, FormatError
 * or OK.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_TaskName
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
        /// <param name="inTaskName"></param>
        /// <param name="outTaskName"></param>
        public static CheckResultCode Check(string inTaskName, out string outTaskName)
        {
            // Null gives Empty with an empty output string rather than null.
            if (inTaskName == null)
            {
                outTaskName = string.Empty;
                return CheckResultCode.Empty;
            }

            outTaskName = inTaskName.Trim();

            if (outTaskName.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // The limit here is 30, below the 40 used by Code_LB4TaskName.
            if (CheckMethod.AllowedStringLength(outTaskName) > 30)
            {
                return CheckResultCode.Overflow;
            }

            // Both content checks share FormatError, so the caller cannot tell which one failed.
            if (!CheckMethod.IsAllowedString(outTaskName))
            {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outTaskName))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_TaskName");
            }
        }



    }

}
