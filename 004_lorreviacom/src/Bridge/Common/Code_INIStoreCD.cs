using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Check check for INIStoreCD</summary>
    public class Code_INIStoreCD {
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

        /// <summary>INIStoreCD format pattern</summary>
        private const string c_Pattern_INIStoreCD = "^([0-9]|[A-Z]|_|-|:){1,40}$";

        /// <summary>Check INIStoreCD</summary>
        /// <param name="inINIStoreCD">INIStoreCD to be checked</param>
        /// <param name="outINIStoreCD">INIStoreCD (after conversion)</param>
        /// <returns> integer value indicating the validity of INIStoreCD </returns>
        public static CheckResultCode Check(string inINIStoreCD, out string outINIStoreCD) {
            // Null input gives Empty with an empty output string.
            if (inINIStoreCD == null) {
                outINIStoreCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // Trimmed and upper-cased first, so " ini-a:1 " becomes "INI-A:1".
            outINIStoreCD = inINIStoreCD.Trim().ToUpper();

            if (outINIStoreCD.Length == 0) {
                return CheckResultCode.Empty;
            }

            // Over 40 is reported as Overflow before the pattern runs.
            if (CheckMethod.AllowedStringLength(outINIStoreCD) > 40) {
                return CheckResultCode.Overflow;
            }

            // Allowed characters are letters, digits, '_', '-' and ':', 1 to 40 of them.
            if (!CheckMethod.RegularExpression(outINIStoreCD, c_Pattern_INIStoreCD, true)) {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_INIStoreCD");
            }
        }
    }
}
