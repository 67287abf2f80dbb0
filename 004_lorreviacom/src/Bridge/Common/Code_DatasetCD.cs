using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Parameter check for DatasetCD</summary>
    public class Code_DatasetCD {
        /// <summary>Code check results (value)</summary>
        public enum CheckResultCode {
            /// <summary>OK</summary>
            OK = 0,
            /// <summary>Is empty</summary>
            Empty = 100,
            /// <summary>Overflow</summary>
            Overflow = 200,
            /// <summary>Format error</summary>
            FormatError = 300
        }

        /// <summary>DatasetCD Form Pattern</summary>
        private const string c_Pattern_DatasetCD = "^([0-9]|[a-z]|_){1,32}$";

        /// <summary>Check DatasetCD</summary>
        /// <param name="inDatasetCD">DatasetCD to be checked</param>
        /// <param name="outDatasetCD">DatasetCD (after conversion)</param>
        /// <returns> integer value indicating the validity of DatasetCD </returns>
        public static CheckResultCode Check(string inDatasetCD, out string outDatasetCD) {
            // Null input gives Empty with an empty output string.
            if (inDatasetCD == null) {
                outDatasetCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // Trimming and upper-casing happen before all checks. The output holds this converted
            // form, so " ds_01 " becomes "DS_01".
            outDatasetCD = inDatasetCD.Trim().ToUpper();

            if (outDatasetCD.Length == 0) {
                return CheckResultCode.Empty;
            }

            // A value over 32 is reported as Overflow before the pattern is tried, although the
            // pattern's {1,32} would also reject it.
            if (CheckMethod.AllowedStringLength(outDatasetCD) > 32) {
                return CheckResultCode.Overflow;
            }

            // Any character outside the pattern's set gives FormatError.
            if (!CheckMethod.RegularExpression(outDatasetCD, c_Pattern_DatasetCD, true)) {
                return CheckResultCode.FormatError;
            }
            
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_DatasetCD");
            }
        }
    }
}
