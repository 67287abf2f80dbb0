/*
 * Validates optional remarks: null is OK with an empty output. Other input is trimmed and limited
 * to 300 by the CheckMethod length measure and to allowed, non-control characters.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_WebUserRemarks
    {
        public enum CheckResultCode
        {
            OK = 0,
            Overflow = 200,
            FormatError = 300,
        };


        /// <summary>
        ///  チェック
        /// </summary>
        /// <param name="inWebUserRemarks"></param>
        /// <param name="outWebUserRemarks"></param>
        public static CheckResultCode Check(string inWebUserRemarks, out string outWebUserRemarks)
        {
            if (inWebUserRemarks == null)
            {
                outWebUserRemarks = string.Empty;
                return CheckResultCode.OK;
            }

            // There is no Empty code and no early return for blank input, so spaces-only remarks
            // become an empty string that still goes through the three checks below.
            outWebUserRemarks = inWebUserRemarks.Trim();

            if (CheckMethod.AllowedStringLength(outWebUserRemarks) > 300)
            {
                return CheckResultCode.Overflow;
            }

            // FormatError covers both content checks.
            if (!CheckMethod.IsAllowedString(outWebUserRemarks))
            {
                return CheckResultCode.FormatError;
            }

            if (CheckMethod.Include_ControlChar(outWebUserRemarks))
            {
                return CheckResultCode.FormatError;
            }

            return CheckResultCode.OK;
        }


        public static string Description
        {
            get
            {
                return ResourceDescription.GetMessage("Description_WebUserRemarks");
            }
        }



    }

}
