using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Check check for CustomKey</summary>
    public class Code_CustomKey {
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

        /// <summary>
        /// Returns false only for values starting with "#R_". The comparison is case-sensitive, so
        /// "#r_" passes. A null argument is not handled here, so callers pass a non-null string.
        /// </summary>
        public static bool CheckReserveWord(string inString) {
            // It should not start with "#R_", as it is a reserved word.
            if (inString.StartsWith("#R_")) return false;

            return true;
        }
        /// <summary>Check CustomKey</summary>
        /// <param name="inCustomKey">CustomKey to be checked</param>
        /// <param name="outCustomKey">CustomKey (after conversion)</param>
        /// <returns> integer value indicating the validity of CustomKey </returns>
        public static CheckResultCode Check(string inCustomKey, out string outCustomKey) {
            // Null and blank input give the same Empty result, and outCustomKey is always
            // assigned, even on failure.
            if (inCustomKey == null) {
                outCustomKey = string.Empty;
                return CheckResultCode.Empty;
            }

            // The reserved-prefix test runs on the trimmed text, so " #R_X" is also refused.
            outCustomKey = inCustomKey.Trim();

            if (outCustomKey.Length == 0) {
                return CheckResultCode.Empty;
            }

            if (CheckMethod.AllowedStringLength(outCustomKey) > 128) {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.IsAllowedString(outCustomKey)) {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outCustomKey)) {
                return CheckResultCode.FormatError;
            }

            // This runs last, so a reserved word that is also too long is reported as Overflow,
            // not FormatError.
            if (!CheckReserveWord(outCustomKey)) {
                return CheckResultCode.FormatError;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_CustomKey");
            }
        }
    }
}
