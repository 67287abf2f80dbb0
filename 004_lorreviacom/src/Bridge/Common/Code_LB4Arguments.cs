/*
 * Validates an optional free-text argument string of at most c_MaxLength by the CheckMethod length
 * measure. It returns OK, Overflow or FormatError along with the value to use.
 */
namespace lorrevia.com.Bridge.Common
{
    public class Code_LB4Arguments
    {
        public enum CheckResultCode
        {
            OK = 0,
            Overflow = 200,
            FormatError = 300,
        };


        public const int c_MaxLength = 1024;

        /// <summary>
        ///  チェック
        /// </summary>
        /// <param name="inLB4Arguments"></param>
        /// <param name="outLB4Arguments"></param>
        public static CheckResultCode Check(string inLB4Arguments, out string outLB4Arguments)
        {
            // Null or empty counts as valid and is returned as an empty string; there is no Empty
            // result code.
            if (string.IsNullOrEmpty(inLB4Arguments))
            {
                outLB4Arguments = string.Empty;
                return CheckResultCode.OK;
            }

            // Unlike the other Code_ checks, the input is not trimmed, so surrounding spaces count
            // toward the length and are kept in the output.
            outLB4Arguments = inLB4Arguments;

            if (CheckMethod.AllowedStringLength(outLB4Arguments) > c_MaxLength)
            {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.IsAllowedString(outLB4Arguments))
            {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outLB4Arguments))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_LB4Arguments");
            }
        }



    }

}
