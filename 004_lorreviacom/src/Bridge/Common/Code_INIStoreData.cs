using System;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common {
    /// <summary>Check check for INIStoreData</summary>
    public class Code_INIStoreData {
        /// <summary>Code check results (value)</summary>
        public enum CheckResultCode {
            /// <summary>OK</summary>
            OK = 0,
            /// <summary>Keyword error (empty)</summary>
            KeywordError_Empty = 100,
            /// <summary>Keyword error (overflow)</summary>
            KeywordError_Overflow = 200,
            /// <summary>Keyword error (format error)</summary>
            KeywordError_FormatError = 300,
            /// <summary>Keyword error (duplicate)</summary>
            KeywordError_Overlap = 400,
            /// <summary>Data error (overflow)</summary>
            DataError_Overflow = 900
        }

        /// <summary>Check INIStoreData</summary>
        /// <param name="inINIStoreData">INIStoreData to be checked</param>
        /// <param name="outKeyword">Check NG keyword <value> if value is not OK </value>/param>
        /// <returns> integer value indicating the validity of INIStoreData If the value is not OK, outKeyword contains the keyword with the NG </returns>
        public static CheckResultCode Check(string inINIStoreData, out string outKeyword) {
            // These are the section names already seen. A repeated name is an error, and the first
            // one found is reported.
            List<string> keywords = new List<string>();

            // inINIStoreData must not be null. Lines are split on Environment.NewLine only, so
            // lines joined by another line break stay as one line.
            foreach (string tempLine in inINIStoreData.Split(new string[] { Environment.NewLine }, StringSplitOptions.None)) {
                // Empty lines and lines starting with '#' are skipped. The '#' test runs before
                // trimming, so an indented "#" line is only skipped later because it does not
                // start with '['.
                if (tempLine.Length == 0) continue;
                if (tempLine.StartsWith("#")) continue;

                // Only trailing white space is removed, so a section line must start with '[' in
                // its first column. Lines that are not sections are ignored, not reported.
                string tempString = tempLine.TrimEnd();

                if (!tempString.StartsWith("[")) continue;
                if (!tempString.EndsWith("]")) continue;

                // The brackets are removed, so "[AB]" gives "AB". "[]" gives an empty keyword and
                // "[ ]" trims to one, both reported as KeywordError_Empty.
                string tempKeyword = tempString.Substring(1, tempString.Length - 2);

                // The keyword is replaced by its trimmed form, so duplicates are compared and
                // reported without surrounding spaces.
                Code_INIStoreKey.CheckResultCode tempCheckKeyword = Code_INIStoreKey.Check(tempKeyword, out tempKeyword);

                if (tempCheckKeyword == Code_INIStoreKey.CheckResultCode.Empty) {
                    outKeyword = tempKeyword;
                    return CheckResultCode.KeywordError_Empty;
                } else if (tempCheckKeyword == Code_INIStoreKey.CheckResultCode.Overflow) {
                    outKeyword = tempKeyword;
                    return CheckResultCode.KeywordError_Overflow;
                } else if (tempCheckKeyword == Code_INIStoreKey.CheckResultCode.FormatError) {
                    outKeyword = tempKeyword;
                    return CheckResultCode.KeywordError_FormatError;
                }

                // The comparison is exact and case-sensitive, so "AB" and "ab" count as different
                // sections.
                foreach (string tempString2 in keywords) {
                    if (tempString2 == tempKeyword) {
                        outKeyword = tempKeyword;
                        return CheckResultCode.KeywordError_Overlap;
                    }
                }

                keywords.Add(tempKeyword);
            }

            // outKeyword is empty only on success. On failure it holds the keyword that failed.
            outKeyword = string.Empty;
            return CheckResultCode.OK;
        }
        /// <summary>Obtaining parameter description</summary>
        public static string Description {
            get {
                return ResourceDescription.GetMessage("Description_INIStoreData");
            }
        }
    }
}
