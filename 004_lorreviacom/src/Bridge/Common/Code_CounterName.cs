using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Check check for CounterName</summary>
    public class Code_CounterName {
        /// <summary>Code check results (value)</summary>
        public enum CheckResultCode {
            /// <summary>OK</summary>
            OK = 0,
            /// <summary>Null String</summary>
            NullString = 100,
            /// <summary>Overflow</summary>
            Overflow   = 200,
            /// <summary>Format error</summary>
            FormatError= 300
        }

        /// <summary>Check CounterName</summary>
        /// <param name="inCounterName">CounterName to be checked</param>
        /// <param name="outCounterName">CounterName (after conversion)</param>
        /// <returns> integer value indicating the validity of CounterName </returns>
        public static CheckResultCode Check(string inCounterName, out string outCounterName) {
            // Only null is reported as NullString. A blank or all-space value is trimmed to an
            // empty string and goes on to the remaining checks.
            if (inCounterName == null) {
                outCounterName = string.Empty;
                return CheckResultCode.NullString;
            }

            // Trimming comes first, so every later check and the caller's stored value both use
            // the text without surrounding white space.
            outCounterName = inCounterName.Trim();

            // The limit is measured with AllowedStringLength, not Length, so this size rule and
            // the other name fields follow that helper's way of counting.
            if (CheckMethod.AllowedStringLength(outCounterName) > 128) {
                return CheckResultCode.Overflow;
            }

            // Both content checks give the same FormatError. A caller cannot tell a disallowed
            // character from a control character by the result alone.
            if (!CheckMethod.IsAllowedString(outCounterName)) {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outCounterName)) {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_CounterName");
            }
        }
    }
}
