using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Parameter check for DepartmentName</summary>
    public class Code_DepartmentName {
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

        /// <summary>Check DepartmentName</summary>
        /// <param name="inDepartmentName">DepartmentName to be checked</param>
        /// <param name="outDepartmentName">DepartmentName (after conversion)</param>
        /// <returns> integer value indicating the validity of DepartmentName </returns>
        public static CheckResultCode Check(string inDepartmentName, out string outDepartmentName) {
            // Null and blank input both give Empty, and the output is then an empty string.
            if (inDepartmentName == null) {
                outDepartmentName = string.Empty;
                return CheckResultCode.Empty;
            }

            // The name is only trimmed and keeps its case.
            outDepartmentName = inDepartmentName.Trim();

            if (outDepartmentName.Length == 0) {
                return CheckResultCode.Empty;
            }

            // The 50 limit is counted with AllowedStringLength on the trimmed text, the same as
            // the other name fields.
            if (CheckMethod.AllowedStringLength(outDepartmentName) > 50) {
                return CheckResultCode.Overflow;
            }

            // Checks run in order: Empty, Overflow, then two FormatError checks. The first failure
            // decides the result.
            if (!CheckMethod.IsAllowedString(outDepartmentName)) {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outDepartmentName)) {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_DepartmentName");
            }
        }
    }
}
