/*
 * Joins strings with a separator and splits a comma-separated string back into items, rejecting
 * empty lists and case-insensitive duplicates. SplitCSVString relies on CheckDuplicate, which
 * sorts its array in place. So whenever there are two or more items, they come back in
 * case-insensitive sorted order, whatever the result code.
 */
using System;
using System.Linq;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    public class Code_LB4BaseStrings
    {
        public enum SplitResultCode
        {
            OK = 1000,
            Empty = 2000,
            FormatError = 3000,
            Duplicate = 5000,
        };


        public static string MergeCSVString(string[] inStrings)
        {
            return MergeCSVString(inStrings, ",");
        }


        public static string MergeCSVString(string[] inStrings, string inSeparator)
        {
            if (inStrings.Length == 0)
            {
                return string.Empty;
            }

            if (inStrings.Length == 1)
            {
                return inStrings[0];
            }

            StringBuilder sb = new StringBuilder(inStrings[0]);
            for (int i = 1; i < inStrings.Length; i++)
            {
                sb.Append(inSeparator);
                sb.Append(inStrings[i]);
            }

            return sb.ToString();
        }


        public static SplitResultCode SplitCSVString(string inCSVString, out string[] outStrings)
        {
            // Only the whole string is trimmed; items keep their own spaces, so "a, b" gives "a"
            // and " b".
            string s = inCSVString.Trim();

            if (string.IsNullOrEmpty(s))
            {
                outStrings = new string[0];
                return SplitResultCode.Empty;
            }

            // Empty entries are dropped, so "a,,b" gives two items and "," gives none, which is
            // reported as Empty.
            outStrings = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            if (outStrings.Length == 0)
            {
                return SplitResultCode.Empty;
            }

            if (!CheckDuplicate(outStrings))
            {
                return SplitResultCode.Duplicate;
            }

            return SplitResultCode.OK;
        }


        /// <summary>
        /// チェック(重複無しならOK）
        /// </summary>
        /// <param name="inStrings"></param>
        public static bool CheckDuplicate(string[] inStrings)
        {
            //１つだけなら、重複は無しと判定。
            if (inStrings.Length == 1)
            {
                return true;
            }

            // Sorting places strings that are equal ignoring case next to each other, so one pass
            // over neighbours finds any duplicate. For example {"b","A","a"} sorts to A, a, b, and
            // the A/a pair makes the method return false.
            Array.Sort(inStrings, (inX, inY) => string.Compare(inX, inY, true));

            //隣り合うもの同士を順に比較しチェックする。
            for (int i = 1; i < inStrings.Length; i++)
            {
                if (string.Compare(inStrings[i - 1], inStrings[i], true) == 0)
                {
                    return false;
                }
            }

            return true;

        }

    }
}
