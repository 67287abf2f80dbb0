/*
 * Validates a custom value string. Check trims the input, returns the trimmed text through its out
 * parameter and returns the code for the first failed test. The tests run in order: empty, length,
 * allowed characters, control characters. Unlike the key checks, it has no reserved-prefix rule.
 * Description fetches the help text from resources.
 */
using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>CustomValueString</summary>
    public class Code_CustomValueString {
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

        /// <summary>Check CustomValueString</summary>
        /// <param name="inCustomValueString">CustomValueString to be checked</param>
        /// <param name="outCustomValueString">CustomValueString (after conversion)</param>
        /// <returns> integer value indicating the validity of CustomValueString </returns>
        public static CheckResultCode Check(string inCustomValueString, out string outCustomValueString) {
            // A null input returns Empty and sets the out value to string.Empty, so callers never
            // receive null.
            if (inCustomValueString == null) {
                outCustomValueString = string.Empty;
                return CheckResultCode.Empty;
            }

            outCustomValueString = inCustomValueString.Trim();

            // An input made only of whitespace trims to length zero and is reported as Empty, just
            // like null.
            if (outCustomValueString.Length == 0) {
                return CheckResultCode.Empty;
            }

            // A value measured at 128 by AllowedStringLength is accepted; anything above that is
            // Overflow, and the character tests are not reached.
            if (CheckMethod.AllowedStringLength(outCustomValueString) > 128) {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.IsAllowedString(outCustomValueString)) {
                return CheckResultCode.FormatError;
            }

            // Both the allowed-character test and this control-character test report FormatError,
            // so the caller cannot tell which of the two failed.
            if (CheckMethod.Include_ControlChar(outCustomValueString)) {
                return CheckResultCode.FormatError;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                // This returns the resource message stored under this parameter's description key.
                return ResourceDescription.GetMessage("Description_CustomValueString");
            }
        }
    }
}
