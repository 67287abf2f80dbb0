/*
 * Validates a custom key string. Check trims the input, returns the trimmed text through its out
 * parameter and returns a code for the first rule it breaks. The tests run in a fixed order:
 * empty, length, allowed characters, control characters and the reserved prefix. Description reads
 * this parameter's help text from resources.
 */
using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Conversion tablename_key=value</summary>
    public class Code_CustomKeyString {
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

        /// <summary>Check CustomKeyString</summary>
        /// <param name="inCustomKeyString">CustomKeyString to be checked</param>
        /// <param name="outCustomKeyString">CustomKeyString (after conversion)</param>
        /// <returns> integer value indicating the validity of CustomKeyString </returns>
        public static CheckResultCode Check(string inCustomKeyString, out string outCustomKeyString) {
            // A null input is reported as Empty rather than throwing, and the out value is set to
            // string.Empty so callers always get a non-null string back.
            if (inCustomKeyString == null) {
                outCustomKeyString = string.Empty;
                return CheckResultCode.Empty;
            }

            // Every later test runs on the trimmed text, so leading or trailing spaces never count
            // toward the limit or hide the reserved prefix. For example, "  #R_a" becomes "#R_a".
            outCustomKeyString = inCustomKeyString.Trim();

            if (outCustomKeyString.Length == 0) {
                return CheckResultCode.Empty;
            }

            // The limit uses CheckMethod.AllowedStringLength rather than Length, and a result of
            // exactly 128 still passes.
            if (CheckMethod.AllowedStringLength(outCustomKeyString) > 128) {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.IsAllowedString(outCustomKeyString)) {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outCustomKeyString)) {
                return CheckResultCode.FormatError;
            }

            // This reuses Code_CustomKey's rule, so a value beginning with "#R_" gives FormatError
            // once the earlier tests have passed.
            if (!Code_CustomKey.CheckReserveWord(outCustomKeyString)) {
                return CheckResultCode.FormatError;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                // The resource key is fixed here, so renaming the resource entry requires changing
                // this string to match.
                return ResourceDescription.GetMessage("Description_CustomKeyString");
            }
        }
    }
}
