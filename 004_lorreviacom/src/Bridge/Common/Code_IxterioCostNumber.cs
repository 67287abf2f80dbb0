using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Check check for IXTERIO man-hour account number</summary>
    public class Code_IxterioCostNumber {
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

        /// <summary>IxterioCostNumber format pattern</summary>
        private const string c_Pattern_IxterioCostNumber = "^([0-9]|[A-Z]){5,10}$";

        /// <summary>Check IXTERIO man-hour account number</summary>
        /// <param name="inIxterioCostNumber">IXTERIO man-hour account number to be checked</param>
        /// <param name="outIxterioCostNumber">IXTERIO man-hour account number (after conversion)</param>
        /// <returns> integer value indicating the validity of the IXTERIO man-hour account number </returns>
        public static CheckResultCode Check(string inIxterioCostNumber, out string outIxterioCostNumber) {
            // Null input gives Empty with an empty output string.
            if (inIxterioCostNumber == null) {
                outIxterioCostNumber = string.Empty;
                return CheckResultCode.Empty;
            }

            // Trimmed and upper-cased first, so " abc12 " is checked and returned as "ABC12".
            outIxterioCostNumber = inIxterioCostNumber.Trim().ToUpper();

            if (outIxterioCostNumber.Length == 0) {
                return CheckResultCode.Empty;
            }

            // Only values over 10 give Overflow. Values under 5 get past this test.
            if (CheckMethod.AllowedStringLength(outIxterioCostNumber) > 10) {
                return CheckResultCode.Overflow;
            }

            // The pattern allows 5 to 10 letters or digits. So "AB12" (4 characters) is a
            // FormatError, not an Empty or Overflow.
            if (!CheckMethod.RegularExpression(outIxterioCostNumber, c_Pattern_IxterioCostNumber, true)) {
                return CheckResultCode.FormatError;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_IxterioCostNumber");
            }
        }
    }
}
