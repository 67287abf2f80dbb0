/*
 * Validates a web gate route code: it is trimmed and upper-cased, and gives Empty for null or
 * blank and Overflow above 10 by the CheckMethod length measure. Otherwise it is FormatError
 * unless it matches a 1 to 10 character pattern of digits, letters a to z and underscores.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_WebGateRouteCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        };

        private const string c_Pattern_WebGateRouteCD = @"^([0-9]|[a-z]|_){1,10}$";

        /// <summary>
        /// Returns the default route code as a fixed string; this value is not passed through Check
        /// here.
        /// </summary>
        public static string Default_WebGateRouteCD
        {
            get
            {
                return "INTERNET";
            }
        }


        /// <summary>
        ///  チェック
        /// </summary>
        /// <param name="inWebGateRouteCD"></param>
        /// <param name="outWebGateRouteCD"></param>
        public static CheckResultCode Check(string inWebGateRouteCD, out string outWebGateRouteCD)
        {
            if (inWebGateRouteCD == null)
            {
                outWebGateRouteCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // The normalized value is returned through the out parameter even when a later test
            // fails.
            outWebGateRouteCD = inWebGateRouteCD.Trim().ToUpper();

            if (outWebGateRouteCD.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            if (CheckMethod.AllowedStringLength(outWebGateRouteCD) > 10)
            {
                return CheckResultCode.Overflow;
            }

            if (!CheckMethod.RegularExpression(outWebGateRouteCD, c_Pattern_WebGateRouteCD, true))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_WebGateRouteCD");
            }
        }



    }

}
