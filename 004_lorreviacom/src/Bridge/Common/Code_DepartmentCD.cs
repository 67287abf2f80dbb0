using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Parameter check for DepartmentCD</summary>
    public class Code_DepartmentCD {
        /// <summary>Code check results (value)</summary>
        public enum CheckResultCode {
            /// <summary>OK</summary>
            OK = 0,
            /// <summary>Is empty</summary>
            Empty       = 100,
            /// <summary>Overflow</summary>
            Overflow    = 200,
            /// <summary>Format error</summary>
            FormatError = 300
        }

        /// <summary>DepartmentCD format pattern</summary>
        private const string c_Pattern_DepartmentCD = "^[A-Z]([-_0-9A-Z])*$";

        /// <summary>Check DepartmentCD</summary>
        /// <param name="inDepartmentCD">DepartmentCD to be checked</param>
        /// <param name="outDepartmentCD">DepartmentCD (after conversion)</param>
        /// <returns> integer value indicating the validity of DepartmentCD </returns>
        public static CheckResultCode Check(string inDepartmentCD, out string outDepartmentCD) {
            // Null input gives Empty with an empty output string.
            if (inDepartmentCD == null) {
                outDepartmentCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // Trimmed and upper-cased first, so " ab-1 " is checked and returned as "AB-1".
            outDepartmentCD = inDepartmentCD.Trim().ToUpper();

            if (outDepartmentCD.Length == 0) {
                return CheckResultCode.Empty;
            }

            // This limit uses plain Length, unlike most fields, which count with
            // AllowedStringLength.
            if (outDepartmentCD.Length > 32) {
                return CheckResultCode.Overflow;
            }

            // The first character must be a letter, and the rest may be letters, digits, '-' or
            // '_'. So "1AB" fails, and the pattern itself sets no upper length.
            if (!CheckMethod.RegularExpression(outDepartmentCD, c_Pattern_DepartmentCD, true)) {
                return CheckResultCode.FormatError;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_DepartmentCD");
            }
        }
    }
}
