using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>JobCD (search parameter)</summary>
    public class Code_JobCD4Query {
        /// <summary>Code check results (value)</summary>
        public enum CheckResultCode {
            /// <summary>OK</summary>
            OK = 0,
            /// <summary>Overflow</summary>
            Overflow    = 200,
            /// <summary>Format error</summary>
            FormatError = 300
        }

        /// <summary>JobCD (search parameter) Format pattern</summary>
        private const string c_Pattern_JobCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";

        /// <summary>Check JobCD (search parameter)</summary>
        /// <param name="inJobCD">JobCD (search parameter) to be checked</param>
        /// <param name="outJobCD">JobCD (search parameter) (after conversion)</param>
        /// <returns> integer value indicating the validity of JobCD (search parameter) </returns>
        public static CheckResultCode Check(string inJobCD, out string outJobCD) {
            // Null is accepted as OK with an empty output, so an absent search value is not an
            // error.
            if (inJobCD == null) {
                outJobCD = string.Empty;
                return CheckResultCode.OK;
            }

            // Converted the same way as Code_JobCD, so search values match the stored upper-case
            // form.
            outJobCD = inJobCD.Trim().ToUpper();

            // A blank value is also OK and is returned as an empty string.
            if (outJobCD.Length == 0) {
                return CheckResultCode.OK;
            }

            if (CheckMethod.AllowedStringLength(outJobCD) > 32) {
                return CheckResultCode.Overflow;
            }

            // The same pattern as Code_JobCD: a leading letter and at most 32 characters in all.
            if (!CheckMethod.RegularExpression(outJobCD, c_Pattern_JobCD, true)) {
                return CheckResultCode.FormatError;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_JobCD4Query");
            }
        }
    }
}
