using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>JobArgumentsNumber check check</summary>
    public class Code_JobArgumentsNumber {
        /// <summary>Code check results (value)</summary>
        public enum CheckResultCode {
            /// <summary>OK</summary>
            OK = 0,
            /// <summary>Is empty</summary>
            Empty       = 100,
            /// <summary>Overflow</summary>
            RangeError  = 200,
            /// <summary>Format error</summary>
            FormatError = 300
        }

        /// <summary>CloudCD Format Pattern</summary>
        private const string c_Pattern_CloudCD = "^[a-z]([0-9]|[a-z]|_){1,15}$";

        /// <summary>Check JobArgumentsNumber</summary>
        /// <param name="inJobArgumentsNumber">JobArgumentsNumber to be checked</param>
        /// <param name="outJobArgumentsNumber">JobArgumentsNumber (after conversion)</param>
        /// <returns> integer value indicating the validity of JobArgumentsNumber </returns>
        public static CheckResultCode Check(string inJobArgumentsNumber, out int outJobArgumentsNumber) {
            // Null and blank input both give Empty with the output set to -1.
            if (inJobArgumentsNumber == null) {
                outJobArgumentsNumber = -1;
                return CheckResultCode.Empty;
            }

            // Lower-casing has no effect on which strings int.TryParse accepts.
            string tempNumber = inJobArgumentsNumber.Trim().ToLower();

            if (tempNumber.Length == 0) {
                outJobArgumentsNumber = -1;
                return CheckResultCode.Empty;
            }

            // On a parse failure TryParse sets the output to 0, not -1.
            if (!int.TryParse(tempNumber, out outJobArgumentsNumber)) {
                return CheckResultCode.FormatError;
            }

            // For RangeError the parsed value stays in the output. The valid range is 0 to 128
            // inclusive, the same as the array limit in Code_JobArguments.
            if (outJobArgumentsNumber < 0) {
                return CheckResultCode.RangeError;
            }

            if (outJobArgumentsNumber > 128) {
                return CheckResultCode.RangeError;
            }

            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_JobArgumentsNumber");
            }
        }
    }
}
