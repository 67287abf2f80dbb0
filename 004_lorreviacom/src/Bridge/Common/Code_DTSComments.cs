using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Check check for comment</summary>
    public class Code_DTSComments {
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

        /// <summary>Check comment</summary>
        /// <param name="inComments">comment</param>
        /// <param name="outComments">comment (after conversion)</param>
        /// <returns> integer value indicating the validity of comment </returns>
        public static CheckResultCode Check(string inComments, out string outComments) {
            // A comment is optional: null gives OK with an empty output.
            if (inComments == null) {
                outComments = string.Empty;
                return CheckResultCode.OK;
            }

            outComments = inComments.Trim();

            // A blank comment is OK too, and its output is an empty string.
            if (outComments.Length == 0) {
                return CheckResultCode.OK;
            }

            // Cleanup runs before the length test, so the 1000 limit applies to the cleaned text
            // the caller receives, not to the raw input.
            outComments = ConvertMethod.CleanupString_MultiLine(outComments);

            // No format check follows. Past the length limit, any cleaned text is OK.
            if (CheckMethod.AllowedStringLength(outComments) > 1000) {
                return CheckResultCode.Overflow;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Get the comment to be displayed</summary>
        /// <param name="inComments">comment</param>
        /// <returns> Comments to be displayed </returns>
        public static string ShrinkComments(string inComments) {
            // Null stays null here, unlike Check, which turns null into an empty string.
            if (inComments == null) {
                return null;
            }

            // Trim and cleanup run in the same order as in Check, so both methods measure the same
            // text.
            string tempComments = inComments.Trim();

            // A blank input becomes an empty string, not null.
            if (tempComments.Length == 0) {
                return string.Empty;
            }
            // cleanup
            tempComments = ConvertMethod.CleanupString_MultiLine(tempComments);

            // length adjust
            return ConvertMethod.ShrinkTextUseStringLength(tempComments, "…", 1000);
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_DTSComments");
            }
        }
    }
}
