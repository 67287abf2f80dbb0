/*
 * Validates a dataset name. Check trims the input, returns the trimmed text through its out
 * parameter and stops at the first failed test. The tests are empty, a 50-unit length limit,
 * allowed characters and control characters. Description loads the parameter's help text from
 * resources.
 */
using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>DatasetName</summary>
    public class Code_DatasetName {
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

        /// <summary>Check DatasetName</summary>
        /// <param name="inDatasetName">DatasetName to be checked</param>
        /// <param name="outDatasetName">DatasetName (after conversion)</param>
        /// <returns> integer value indicating the validity of DatasetName </returns>
        public static CheckResultCode Check(string inDatasetName, out string outDatasetName) {
            // A null input gives Empty, and the out value is string.Empty rather than null.
            if (inDatasetName == null) {
                outDatasetName = string.Empty;
                return CheckResultCode.Empty;
            }

            outDatasetName = inDatasetName.Trim();

            if (outDatasetName.Length == 0) {
                return CheckResultCode.Empty;
            }

            // The length limit is 50 as measured by CheckMethod.AllowedStringLength, and exactly
            // 50 still passes. This runs before the format tests, so an over-long name reports
            // Overflow even if it also holds bad characters.
            if (CheckMethod.AllowedStringLength(outDatasetName) > 50) {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.IsAllowedString(outDatasetName)) {
                return CheckResultCode.FormatError;
            }

            // A name can pass IsAllowedString and still fail here. Both cases return FormatError.
            if (CheckMethod.Include_ControlChar(outDatasetName)) {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                // The text comes from the resource entry under this key.
                return ResourceDescription.GetMessage("Description_DatasetName");
            }
        }
    }
}
