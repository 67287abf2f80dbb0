using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Parameter check for DisplayProcessName</summary>
    public class Code_DisplayProcessName {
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

        /// <summary>Check DisplayProcessName</summary>
        /// <param name="inDisplayProcessName">DisplayProcessName to be checked</param>
        /// <param name="outDisplayProcessName">DisplayProcessName (after conversion)</param>
        /// <returns> integer value indicating the validity of DisplayProcessName </returns>
        public static CheckResultCode Check(string inDisplayProcessName, out string outDisplayProcessName) {
            // Null and blank input both give Empty, and outDisplayProcessName is then an empty
            // string.
            if (inDisplayProcessName == null) {
                outDisplayProcessName = string.Empty;
                return CheckResultCode.Empty;
            }

            // Only trimming is applied, so the display text keeps its case and any inner spaces.
            outDisplayProcessName = inDisplayProcessName.Trim();

            if (outDisplayProcessName.Length == 0) {
                return CheckResultCode.Empty;
            }

            // The 50 limit is counted with AllowedStringLength on the trimmed text.
            if (CheckMethod.AllowedStringLength(outDisplayProcessName) > 50) {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.IsAllowedString(outDisplayProcessName)) {
                return CheckResultCode.FormatError;
            }

            // A control character gives FormatError even after the allowed-character check has
            // passed.
            if (CheckMethod.Include_ControlChar(outDisplayProcessName)) {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_DisplayProcessName");
            }
        }
    }
}
