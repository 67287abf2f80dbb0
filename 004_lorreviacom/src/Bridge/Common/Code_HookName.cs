using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Check check for HookName</summary>
    public class Code_HookName {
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

        /// <summary>Check HookName</summary>
        /// <param name="inHookName">HookName to be checked</param>
        /// <param name="outHookName">HookName (after conversion)</param>
        /// <returns> integer value indicating the validity of HookName </returns>
        public static CheckResultCode Check(string inHookName, out string outHookName) {
            // Null and blank input both give Empty, and the output is then an empty string.
            if (inHookName == null) {
                outHookName = string.Empty;
                return CheckResultCode.Empty;
            }

            // Only trimming is applied, so the stored name keeps its case.
            outHookName = inHookName.Trim();

            if (outHookName.Length == 0) {
                return CheckResultCode.Empty;
            }

            // The 50 limit is counted with AllowedStringLength on the trimmed text.
            if (CheckMethod.AllowedStringLength(outHookName) > 50) {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.IsAllowedString(outHookName)) {
                return CheckResultCode.FormatError;
            }

            // A control character gives the same FormatError as a disallowed character.
            if (CheckMethod.Include_ControlChar(outHookName)) {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_HookName");
            }
        }
    }
}
