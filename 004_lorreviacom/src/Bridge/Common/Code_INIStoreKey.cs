using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>INIStoreKey check check</summary>
    public class Code_INIStoreKey {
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

        /// <summary>INIStoreKey format pattern</summary>
        private const string c_Pattern_INIStoreKey = "^([0-9]|[A-Z]|_|-|:){1,64}$";

        /// <summary>Check INIStoreKey</summary>
        /// <param name="inINIStoreKey">INIStoreKey to be checked</param>
        /// <param name="outINIStoreKey">Converted INIStoreKey</param>
        /// <returns> an integer value indicating the validity of INIStoreKey </returns>
        public static CheckResultCode Check(string inINIStoreKey, out string outINIStoreKey) {
            // Null and blank input both give Empty, and the output is then an empty string.
            if (inINIStoreKey == null) {
                outINIStoreKey = string.Empty;
                return CheckResultCode.Empty;
            }

            // Only trimming is applied, with no upper-casing. Lower-case keys are left for the
            // pattern check to judge.
            outINIStoreKey = inINIStoreKey.Trim();

            if (outINIStoreKey.Length == 0) {
                return CheckResultCode.Empty;
            }

            // Over 64 is reported as Overflow before the pattern runs.
            if (CheckMethod.AllowedStringLength(outINIStoreKey) > 64) {
                return CheckResultCode.Overflow;
            }

            // Allowed characters are letters, digits, '_', '-' and ':', 1 to 64 of them.
            if (!CheckMethod.RegularExpression(outINIStoreKey, c_Pattern_INIStoreKey, true)) {
                return CheckResultCode.FormatError;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_INIStoreKey");
            }
        }
    }
}
