using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Check check for custom module execution steps</summary>
    public class Code_CustomOrderName {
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

        /// <summary>Check CustomOrderName</summary>
        /// <param name="inCustomOrderName">CustomOrderName to be checked</param>
        /// <param name="outCustomOrderName">CustomOrderName (after conversion)</param>
        /// <returns> integer value indicating the validity of CustomOrderName </returns>
        public static CheckResultCode Check(string inCustomOrderName, out string outCustomOrderName) {
            // Null input gives Empty. This field follows the same rules as a custom key, including
            // the 128 limit and the reserved "#R_" prefix.
            if (inCustomOrderName == null) {
                outCustomOrderName = string.Empty;
                return CheckResultCode.Empty;
            }

            // Every later check, and the output, use the trimmed text.
            outCustomOrderName = inCustomOrderName.Trim();

            if (outCustomOrderName.Length == 0) {
                return CheckResultCode.Empty;
            }

            // Checks run in this order, and the first failure wins: Empty, then Overflow, then the
            // FormatError checks.
            if (CheckMethod.AllowedStringLength(outCustomOrderName) > 128) {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.IsAllowedString(outCustomOrderName)) {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outCustomOrderName)) {
                return CheckResultCode.FormatError;
            }

            // The reserved prefix is refused here too, so an order name cannot start with "#R_".
            if (!Code_CustomKey.CheckReserveWord(outCustomOrderName)) {
                return CheckResultCode.FormatError;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_CustomOrderName");
            }
        }
    }
}
