/*
 * Validates a web user code that is trimmed and lower-cased. It must start with a letter and
 * continue with 1 to 255 digits, letters, hyphens, underscores or "@".
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_WebUserCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        };

        private const string c_Pattern_WebUserCD = @"^[a-z]([0-9]|[a-z]|-|_|@){1,255}$";  //小文字始まり。(255はMail用)

        /// <summary>
        ///  チェック
        /// </summary>
        /// <param name="inWebUserCD"></param>
        /// <param name="outWebUserCD"></param>
        public static CheckResultCode Check(string inWebUserCD, out string outWebUserCD)
        {
            if (inWebUserCD == null)
            {
                outWebUserCD = string.Empty;
                return CheckResultCode.Empty;
            }

            outWebUserCD = inWebUserCD.Trim().ToLower();

            if (outWebUserCD.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // 256 is the pattern's maximum, one leading letter plus 255, so longer input is
            // Overflow before the pattern runs.
            if (CheckMethod.AllowedStringLength(outWebUserCD) > 256)
            {
                return CheckResultCode.Overflow;
            }

            // The pattern needs at least two characters, so a one-letter code such as "a" is a
            // FormatError.
            if (!CheckMethod.RegularExpression(outWebUserCD, c_Pattern_WebUserCD, true))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_WebUserCD");
            }
        }



    }

}
