using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Check check for INIStoreCD (search parameter)</summary>
    public class Code_INIStoreCD4Query {
        /// <summary>Code check results (value)</summary>
        public enum CheckResultCode {
            /// <summary>OK</summary>
            OK = 0,
            /// <summary>Overflow</summary>
            Overflow  = 200,
            /// <summary>Format error</summary>
            FormatError = 300
        }

        /// <summary>INIStoreCD format pattern (search parameter)</summary>
        private const string c_Pattern_INIStoreCD = "^([0-9]|[A-Z]|_|-|:){1,40}$";

        /// <summary>Check INIStoreCD (search parameter)</summary>
        /// <param name="inINIStoreCD">INIStoreCD (search parameter) to be checked</param>
        /// <param name="outINIStoreCD">INIStoreCD (search parameter) (after conversion)</param>
        /// <returns> integer value indicating the validity of INIStoreCD (search parameter) </returns>
        public static CheckResultCode Check(string inINIStoreCD, out string outINIStoreCD) {
            // Null is accepted as OK with an empty output, so an absent search value is not an
            // error.
            if (inINIStoreCD == null) {
                outINIStoreCD = string.Empty;
                return CheckResultCode.OK;
            }

            // Converted the same way as Code_INIStoreCD, so search values match the stored
            // upper-case form.
            outINIStoreCD = inINIStoreCD.Trim().ToUpper();

            // A blank value is also OK and is returned as an empty string.
            if (outINIStoreCD.Length == 0) {
                return CheckResultCode.OK;
            }

            // Only values that are not blank reach the length and pattern checks.
            if (CheckMethod.AllowedStringLength(outINIStoreCD) > 40) {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.RegularExpression(outINIStoreCD, c_Pattern_INIStoreCD, true)) {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_INIStoreCD4Query");
            }
        }
    }
}
