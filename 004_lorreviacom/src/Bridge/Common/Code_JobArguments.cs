using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Parameter check for JobArguments</summary>
    public class Code_JobArguments {
        /// <summary>Code check results (value)</summary>
        public enum CheckResultCode {
            /// <summary>OK</summary>
            OK = 0,
            /// <summary>Array size overflow</summary>
            ArrayOverflow = 100,
            /// <summary>Argument length overflow</summary>
            ArgumentOverflow = 200,
            /// <summary>Format error</summary>
            FormatError = 300
        }

        /// <summary>Check JobArguments</summary>
        /// <param name="inArguments">JobArguments array to be checked</param>
        /// <returns> integer value indicating the validity of the JobArguments array </returns>
        public static CheckResultCode Check(string[] inArguments) {
            // inArguments must not be null. More than 128 entries fails before any entry is looked
            // at.
            if (inArguments.Length > 128) {
                return CheckResultCode.ArrayOverflow;
            }

            int tempTotalLength = 0;

            // A null entry is replaced by an empty string in the caller's own array, so the call
            // changes its input.
            for (int ii=0; ii<inArguments.Length; ii++) {
                if (inArguments[ii] == null) {
                    inArguments[ii] = string.Empty;
                }

                // The first bad entry stops the loop, so later entries are not normalized.
                if (!CheckMethod.IsAllowedString(inArguments[ii])) {
                    return CheckResultCode.FormatError;
                }

                if (CheckMethod.Include_ControlChar(inArguments[ii])) {
                    return CheckResultCode.FormatError;
                }

                // The total uses plain Length. For example, 128 arguments of 10 characters total
                // 1280 and pass, while one more character fails.
                tempTotalLength += inArguments[ii].Length;
            }

            // The total is tested only after every entry has passed its format checks.
            if (tempTotalLength > 1280) {
                return CheckResultCode.ArgumentOverflow;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_JobArguments");
            }
        }
    }
}
