using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Check check for INIStoreName</summary>
    public class Code_INIStoreName {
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

        /// <summary>Check INIStoreName</summary>
        /// <param name="inINIStoreName">INIStoreName to be checked</param>
        /// <param name="outINIStoreName">INIStoreName (after conversion)</param>
        /// <returns> integer value indicating the validity of INIStoreName </returns>
        public static CheckResultCode Check(string inINIStoreName, out string outINIStoreName) {
            // Null and blank input both give Empty, and the output is then an empty string.
            if (inINIStoreName == null) {
                outINIStoreName = string.Empty;
                return CheckResultCode.Empty;
            }

            // Only trimming is applied, so the stored name keeps its case.
            outINIStoreName = inINIStoreName.Trim();

            if (outINIStoreName.Length == 0) {
                return CheckResultCode.Empty;
            }

            // The 50 limit is counted with AllowedStringLength on the trimmed text.
            if (CheckMethod.AllowedStringLength(outINIStoreName) > 50) {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.IsAllowedString(outINIStoreName)) {
                return CheckResultCode.FormatError;
            }

            // A control character gives the same FormatError as a disallowed character.
            if (CheckMethod.Include_ControlChar(outINIStoreName)) {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_INIStoreName");
            }
        }
    }
}
