using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Parameter check for JobCD</summary>
    public class Code_JobCD {
        /// <summary>Code check results (value)</summary>
        public enum CheckResultCode {
            /// <summary>OK</summary>
            OK = 0,
            /// <summary>Is empty</summary>
            Empty     = 100,
            /// <summary>Overflow</summary>
            Overflow  = 200,
            /// <summary>Format error</summary>
            FormatError = 300
        }

        /// <summary>JobCD format pattern</summary>
        private const string c_Pattern_JobCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";

        /// <summary>Check JobCD</summary>
        /// <param name="inJobCD">JobCD to be checked</param>
        /// <param name="outJobCD">JobCD (after conversion)</param>
        /// <returns> integer value indicating the validity of JobCD </returns>
        public static CheckResultCode Check(string inJobCD, out string outJobCD) {
            // Null input gives Empty with an empty output string.
            if (inJobCD == null) {
                outJobCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // Trimmed and upper-cased first, so " job_1 " becomes "JOB_1".
            outJobCD = inJobCD.Trim().ToUpper();

            if (outJobCD.Length == 0) {
                return CheckResultCode.Empty;
            }

            // Over 32 is reported as Overflow before the pattern runs.
            if (CheckMethod.AllowedStringLength(outJobCD) > 32) {
                return CheckResultCode.Overflow;
            }

            // The value must start with a letter, followed by up to 31 letters, digits or '_', for
            // 32 in all. So "1JOB" is a FormatError.
            if (!CheckMethod.RegularExpression(outJobCD, c_Pattern_JobCD, true)) {
                return CheckResultCode.FormatError;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_JobCD");
            }
        }
    }
}
