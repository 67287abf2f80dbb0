/*
 * Validates a token that, after trimming and lower-casing, must be exactly 32 digits or lowercase
 * letters.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_Token
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        };

        private const string c_Pattern_ApplicationCD = @"^([0-9]|[a-z]){32,32}$";

        /// <summary>
        ///  チェック
        /// </summary>
        /// <param name="inToken"></param>
        /// <param name="outToken"></param>
        public static CheckResultCode Check(string inToken, out string outToken)
        {
            if (inToken == null)
            {
                outToken = string.Empty;
                return CheckResultCode.Empty;
            }

            // Lower-casing first means a token typed in capitals is accepted in its lowercase
            // form.
            outToken = inToken.Trim().ToLower();

            if (outToken.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // Only a length over 32 is Overflow; a shorter token passes this test and then fails
            // the exact-length pattern. So 31 characters give FormatError and 33 give Overflow.
            if (CheckMethod.AllowedStringLength(outToken) > 32)
            {
                return CheckResultCode.Overflow;
            }

            // Matched with false as the third argument, unlike the other pattern checks here.
            if (!CheckMethod.RegularExpression(outToken, c_Pattern_ApplicationCD, false))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_Token");
            }
        }



    }

}
