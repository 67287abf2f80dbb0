using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Parameter check for CustomWatchCD</summary>
    public class Code_CustomWatchCD {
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

        /// <summary>CustomWatchCD format pattern</summary>
        private const string c_Pattern_CustomWatchCD = "^([0-9]|[a-z]|_){1,32}$";

        /// <summary>Check CustomWatchCD</summary>
        /// <param name="inCustomWatchCD">CustomWatchCD to be checked</param>
        /// <param name="outCustomWatchCD">CustomWatchCD (after conversion)</param>
        /// <returns> integer value indicating the validity of CustomWatchCD </returns>
        public static CheckResultCode Check(string inCustomWatchCD, out string outCustomWatchCD) {
            // Null input gives Empty with an empty output, so outCustomWatchCD is always assigned.
            if (inCustomWatchCD == null) {
                outCustomWatchCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // The value is trimmed and upper-cased before any check, so the caller gets back the
            // upper-case form. For example, " ab_1 " becomes "AB_1".
            outCustomWatchCD = inCustomWatchCD.Trim().ToUpper();

            if (outCustomWatchCD.Length == 0) {
                return CheckResultCode.Empty;
            }

            // The length check comes before the pattern, so a value over 32 is reported as
            // Overflow rather than FormatError.
            if (CheckMethod.AllowedStringLength(outCustomWatchCD) > 32) {
                return CheckResultCode.Overflow;
            }

            // The pattern also limits the value to 1 to 32 characters from its set.
            if (!CheckMethod.RegularExpression(outCustomWatchCD, c_Pattern_CustomWatchCD, true)) {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_CustomWatchCD");
            }
        }
    }
}
