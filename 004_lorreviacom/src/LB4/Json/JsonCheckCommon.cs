/*
 * Validates and normalizes comma-separated lists of target tags, target node codes and user tags,
 * and joins such lists back into one comma-separated string. Each Check method that takes a string
 * splits it on commas, drops empty pieces, and hands the array to the matching array overload.
 * That overload rejects too many items, runs each item through the matching code check, sorts the
 * list and rejects neighbours that compare equal. Item limits come from the shared
 * INILB4Check.INIInstance settings, unless a caller passes its own user-tag limit. Failures are
 * reported by throwing JsonCheckException with an overflow, general or duplicate reason code.
 */
using System;
using System.Linq;
using System.Text;

using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Json
{
    public class JsonCheckCommon
    {
        public static string GetTargetTags_CSVString(string[] inTargetTags)
        {
            return doGetCSVString(inTargetTags);
        }
        /// <summary>
        /// Joins the items with a single comma and no spaces. For example, {"a","b","c"} gives
        /// "a,b,c", a single item comes back as itself, and an empty array gives an empty string.
        /// </summary>
        private static string doGetCSVString(string[] inStrings)
        {
            if (inStrings.Length == 0)
            {
                return String.Empty;
            }
            else if (inStrings.Length == 1)
            {
                return inStrings[0];
            }
            else
            {
                StringBuilder wkSB = new StringBuilder(inStrings[0]);
                for (int intCount = 1; intCount < inStrings.Length; intCount++)
                {
                    wkSB.Append(",");
                    wkSB.Append(inStrings[intCount]);
                }
                return wkSB.ToString();
            }
        }
        public static string[] CheckTargetTags(string inCSVString)
        {
            // RemoveEmptyEntries drops blanks, so "a,,b," yields {"a","b"}. An empty string yields
            // an empty array, which passes every check below.
            string[] Result = inCSVString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // The array is checked in place, so Result comes back with each item replaced by its
            // checked value and in sorted order.
            CheckTargetTags(Result);
            return Result;
        }
        public static void CheckTargetTags(string[] inTargetTags)
        {
            // The count is tested before any item is checked, so an oversize list fails with
            // ItemOverflow and carries the configured limit as its detail.
            if (inTargetTags.Length > INILB4Check.INIInstance.LB4_TagCountInStep)
            {
                throw new JsonCheckException(JsonCheckException.ReasonCode.ItemOverflow, INILB4Check.INIInstance.LB4_TagCountInStep.ToString(), "TargetTags Maximum Error");
            }
            for (int intCount = 0; intCount < inTargetTags.Length; intCount++)
            {
                // The out argument is the same array slot, so the caller's array is overwritten
                // with the value Check gives back. On failure, the exception detail is read from
                // that slot after the call.
                if (Bridge.Common.Code_LB4Tag.Check(inTargetTags[intCount], out inTargetTags[intCount]) != Code_LB4Tag.CheckResultCode.OK)
                {
                    throw new JsonCheckException(JsonCheckException.ReasonCode.General, inTargetTags[intCount], "Invalid TargetTags");
                }
            }
            // Sorting puts equal items side by side, so one pass over neighbours finds any
            // duplicate. For example, {"b","a","b"} sorts to {"a","b","b"} and fails at index 2.
            // Duplicates are judged on the checked values, not the raw input.
            Array.Sort(inTargetTags, string.Compare);
            for (int intCount = 1; intCount < inTargetTags.Length; intCount++)
            {
                if (string.Compare(inTargetTags[intCount - 1], inTargetTags[intCount]) == 0)
                {
                    throw new JsonCheckException(JsonCheckException.ReasonCode.Duplicate, "Duplicate TargetTags");
                }
            }
        }
        public static string GetTargetNodeCDs_CSVString(string[] inNodeCDs)
        {
            return doGetCSVString(inNodeCDs);
        }
        public static string[] CheckTargetNodeCDs(string inCSVString)
        {
            string[] Result = inCSVString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            CheckTargetNodeCDs(Result);
            return Result;
        }
        public static void CheckTargetNodeCDs(string[] inTargetNodeCDs)
        {
            // Follows the same steps as CheckTargetTags, but uses the node-count limit and uses
            // Code_NodeCD as the item check.
            if (inTargetNodeCDs.Length > INILB4Check.INIInstance.LB4_NodeCountInStep)
            {
                throw new JsonCheckException(JsonCheckException.ReasonCode.ItemOverflow, INILB4Check.INIInstance.LB4_NodeCountInStep.ToString(), "TargetTags Maximum Error");
            }
            for (int intCount = 0; intCount < inTargetNodeCDs.Length; intCount++)
            {
                if (Bridge.Common.Code_NodeCD.Check(inTargetNodeCDs[intCount], out inTargetNodeCDs[intCount]) != Code_NodeCD.CheckResultCode.OK)
                {
                    throw new JsonCheckException(JsonCheckException.ReasonCode.General, inTargetNodeCDs[intCount], "Invalid TargetNodeCDs");
                }
            }
            Array.Sort(inTargetNodeCDs, string.Compare);
            for (int intCount = 1; intCount < inTargetNodeCDs.Length; intCount++)
            {
                if (string.Compare(inTargetNodeCDs[intCount - 1], inTargetNodeCDs[intCount]) == 0)
                {
                    throw new JsonCheckException(JsonCheckException.ReasonCode.Duplicate, "Duplicate TargetNodeCDs");
                }
            }
        }
        public static string GetUserTags_CSVString(string[] inUserTags)
        {
            return doGetCSVString(inUserTags);
        }
        public static string[] CheckUserTags(String inCSVString)
        {
            // Uses the configured LB4_UserTagCount as the limit; the overload taking
            // inMaxmumTagCount lets a caller set its own.
            return CheckUserTags(inCSVString, INILB4Check.INIInstance.LB4_UserTagCount);
        }
        public static string[] CheckUserTags(String inCSVString, int inMaxmumTagCount)
        {
            return CheckUserTags(inCSVString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), inMaxmumTagCount);
        }
        public static string[] CheckUserTags(string[] inUserTags)
        {
            return CheckUserTags(inUserTags, INILB4Check.INIInstance.LB4_UserTagCount);
        }
        public static string[] CheckUserTags(string[] inUserTags, int inMaxmumTagCount)
        {
            // タグチェック
            if (inUserTags.Length > inMaxmumTagCount)
            {
                throw new JsonCheckException(JsonCheckException.ReasonCode.ItemOverflow, inMaxmumTagCount.ToString(), "Tags Maximum Error");
            }
            // Unlike the target checks, checked values go into a new array. The caller's array is
            // left as given, and the exception detail shows the original item.
            String[] userTags = new String[inUserTags.Length];
            for (int intCount = 0; intCount < inUserTags.Length; intCount++)
            {
                if (Code_LB4Tag4User.Check(inUserTags[intCount], out userTags[intCount]) != Code_LB4Tag4User.CheckResultCode.OK)
                {
                    throw new JsonCheckException(JsonCheckException.ReasonCode.General, inUserTags[intCount], "Invalid Tags");
                }
            }
            Array.Sort(userTags, string.Compare);
            for (int intCount = 1; intCount < userTags.Length; intCount++)
            {
                if (String.Compare(userTags[intCount - 1], userTags[intCount]) == 0)
                {
                    throw new JsonCheckException(JsonCheckException.ReasonCode.Duplicate, "Duplicate Tags");
                }
            }
            // Returns the checked, sorted copy; an empty input gives an empty array.
            return userTags;
        }
    }
}
