/*
 * Validates an optional module category: the value is upper-cased and may hold up to 32 digits,
 * capital letters or underscores. The normalized value is returned with OK, Overflow or
 * FormatError.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_LB4ModuleCategory
    {
        public enum CheckResultCode
        {
            OK = 0,
            Overflow = 200,
            FormatError = 300,
        };

        private const string c_Pattern_LB4ModuleCategory = @"^([0-9]|[A-Z]|_){0,32}$";

        /// <summary>
        ///  チェック
        /// </summary>
        /// <param name="inLB4ModuleCategory"></param>
        /// <param name="outLB4ModuleCategory"></param>
        public static CheckResultCode Check(string inLB4ModuleCategory, out string outLB4ModuleCategory)
        {
            // Null or empty is valid and gives a null output, whereas input of only spaces falls
            // through and gives an empty string.
            if (string.IsNullOrEmpty(inLB4ModuleCategory))
            {
                outLB4ModuleCategory = null;
                return CheckResultCode.OK;
            }

            outLB4ModuleCategory = inLB4ModuleCategory.Trim().ToUpper();

            if (outLB4ModuleCategory.Length == 0)
            {
                return CheckResultCode.OK;
            }

            if (CheckMethod.AllowedStringLength(outLB4ModuleCategory) > 32)
            {
                return CheckResultCode.Overflow;
            }

            // The pattern also allows zero characters, but empty values have already returned OK.
            // For example " ab_1 " becomes "AB_1" and passes, while "ab-1" fails on the hyphen.
            if (!CheckMethod.RegularExpression(outLB4ModuleCategory, c_Pattern_LB4ModuleCategory, true))
            {
                return CheckResultCode.FormatError;
            }


            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_LB4ModuleCategory");
            }
        }



    }

}
