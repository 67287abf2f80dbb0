using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>DepartmentCD (search parameter)</summary>
    public class Code_DepartmentCD4Query {
        /// <summary>Code check results (value)</summary>
        public enum CheckResultCode {
            /// <summary>OK</summary>
            OK = 0,
            /// <summary>Overflow</summary>
            Overflow    = 200,
            /// <summary>Format error</summary>
            FormatError = 300
        }

        /// <summary>DepartmentCD (Search parameter) Format Pattern</summary>
        private const string c_Pattern_DepartmentCD = "^[A-Z]([-_0-9A-Z])*$";

        /// <summary>Check DepartmentCD (search parameter)</summary>
        /// <param name="inDepartmentCD">DepartmentCD (search parameter) to be checked</param>
        /// <param name="outDepartmentCD">DepartmentCD (search parameter) (after conversion)</param>
        /// <returns> integer value indicating the validity of DepartmentCD (search parameter) </returns>
        public static CheckResultCode Check(string inDepartmentCD, out string outDepartmentCD) {
            // Null is accepted as OK with an empty output, so a missing search value is never an
            // error.
            if (inDepartmentCD == null) {
                outDepartmentCD = string.Empty;
                return CheckResultCode.OK;
            }

            // Trimmed and upper-cased the same way as Code_DepartmentCD, so search values compare
            // in the same form as stored codes.
            outDepartmentCD = inDepartmentCD.Trim().ToUpper();

            // A blank value is also OK and is returned as an empty string.
            if (outDepartmentCD.Length == 0) {
                return CheckResultCode.OK;
            }

            // Plain Length is used here, matching Code_DepartmentCD.
            if (outDepartmentCD.Length > 32) {
                return CheckResultCode.Overflow;
            }

            // The same pattern as Code_DepartmentCD: a leading letter, then letters, digits, '-'
            // or '_'.
            if (!CheckMethod.RegularExpression(outDepartmentCD, c_Pattern_DepartmentCD, true)) {
                return CheckResultCode.FormatError;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_DepartmentCD4Query");
            }
        }
    }
}
