/*
 * Validates owner codes in two shapes: a manual one (a capital letter then 1 to 15 digits,
 * capitals or underscores) and an automatic one (a capital letter, "@" and six digits). A valid
 * code maps to an ID, the hex MD5 of its UTF-8 form. Every check trims and upper-cases the code,
 * then tries patterns in order through doCheckOwnerCD. The system owner IDs are derived once from
 * BRGEnvironments.SystemOwnerCDs and cached in a static array behind a named WaitMutex.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class Code_OwnerCD
    {
        public enum CheckResultCode : int
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        };

        public enum OwnerCDTypeCode
        {
            Manual = 100,
            Auto = 200,
            Unknown = 900,
        }

        private const string c_Pattern_OwnerCD_Manual = @"^[A-Z]([0-9]|[A-Z]|_){1,15}$";

        private const string c_Pattern_OwnerCD_Auto = @"^[A-Z]@([0-9]){6,6}$";

        /// <summary>
        /// Built lazily by SystemOwnerIDs; stays null until first read.
        /// </summary>
        private static string[] s_SystemOwnerIDs;

        /// <summary>
        ///  Manual指定時のチェック
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <param name="outOwnerCD"></param>
        public static CheckResultCode Check_Manual(string inOwnerCD, out string outOwnerCD)
        {
            int wOutIndex;
            return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Manual }, inOwnerCD, out outOwnerCD, out wOutIndex);
        }

        private static CheckResultCode doCheckOwnerCD(string[] inOwnerCDPattens, string inOwnerCD, out string outOwnerCD, out int outIndex)
        {
            // Outputs are set first so every return leaves them assigned: on null the code is
            // empty, and on later failures it holds the trimmed, upper-cased input.
            outOwnerCD = string.Empty;
            outIndex = 0;

            if (inOwnerCD == null)
            {
                return CheckResultCode.Empty;
            }

            outOwnerCD = inOwnerCD.Trim().ToUpper();

            if (outOwnerCD.Length == 0)
            {
                return CheckResultCode.Empty;
            }

            // The limit of 16 matches the longest manual code, one letter plus 15; an automatic
            // code is always 8 characters.
            if (CheckMethod.AllowedStringLength(outOwnerCD) > 16)
            {
                return CheckResultCode.Overflow;
            }

            for (int i = 0; i < inOwnerCDPattens.Length; i++)
            {
                // outIndex reports which pattern matched first. The manual pattern has no "@" and
                // the automatic one requires it, so at most one can match and the order does not
                // change the result.
                if (CheckMethod.RegularExpression(outOwnerCD, inOwnerCDPattens[i], true))
                {
                    outIndex = i;
                    return CheckResultCode.OK;
                }
            }

            return CheckResultCode.FormatError;
        }

        public static string Description_Manual
        {
            get
            {
                return ResourceDescription.GetMessage("Description_OwnerCD_ManualPattern");
            }
        }


        /// <summary>
        ///  Auto指定時のチェック
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <param name="outOwnerCD"></param>
        public static CheckResultCode Check_Auto(string inOwnerCD, out string outOwnerCD)
        {
            int wOutIndex;
            return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Auto }, inOwnerCD, out outOwnerCD, out wOutIndex);
        }

        public static string Description_Auto
        {
            get
            {
                return ResourceDescription.GetMessage("Description_OwnerCD_AutoPattern");
            }
        }


        /// <summary>
        ///  どちらでもOKならこれを呼ぶこと。
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <param name="outOwnerCD"></param>
        public static CheckResultCode Check_All(string inOwnerCD, out string outOwnerCD)
        {
            int wOutIndex;
            return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Manual, c_Pattern_OwnerCD_Auto }, inOwnerCD, out outOwnerCD, out wOutIndex);
        }


        /// <summary>
        /// Runs the same check as the two-argument overload and also reports the shape of the code;
        /// Unknown goes with every non-OK result.
        /// </summary>
        public static CheckResultCode Check_All(string inOwnerCD, out string outOwnerCD, out OwnerCDTypeCode outOwnerCDType)
        {
            int wOutIndex;
            CheckResultCode wRet = doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Manual, c_Pattern_OwnerCD_Auto }, inOwnerCD, out outOwnerCD, out wOutIndex);
            if (wRet == CheckResultCode.OK)
            {
                // Index 0 is the manual pattern in the array passed just above; reordering that
                // array would flip this mapping.
                if (wOutIndex == 0)
                {
                    outOwnerCDType = OwnerCDTypeCode.Manual;
                    return wRet;
                }

                outOwnerCDType = OwnerCDTypeCode.Auto;
                return wRet;
            }

            outOwnerCDType = OwnerCDTypeCode.Unknown;
            return wRet;
        }


        public static string Description_All
        {
            get
            {
                return ResourceDescription.GetMessage("Description_OwnerCD_AllPattern");
            }
        }

        public static string GetID(string inOwnerCD)
        {
            string ownerCD;
            if (Check_All(inOwnerCD, out ownerCD) != CheckResultCode.OK)
            {
                throw new UserException("Invalid OwnerCD by GetOwnerID : " + inOwnerCD);
            }

            // Hashes the normalized code, so " a@123456" and "A@123456" give the same ID.
            return ConvertMethod.Byte2HexString(ConvertMethod.GetMD5_UTF8(ownerCD));
        }


        public static string[] SystemOwnerIDs
        {
            get
            {
                if (s_SystemOwnerIDs == null)
                {
                    // The null check is repeated inside the mutex so that a caller that waited
                    // behind another does not rebuild the array.
                    using (WaitMutex wMutex = new WaitMutex("lorrevia.com.Bridge.Common.Code_OwnerCD.SystemIDs"))
                    {
                        if (s_SystemOwnerIDs == null)
                        {
                            s_SystemOwnerIDs = doGetOwnerIDs(BRGEnvironments.SystemOwnerCDs);
                        }
                    }
                }

                return s_SystemOwnerIDs;
            }
        }


        private static string[] doGetOwnerIDs(string[] inOwmerCDs)
        {
            string[] wIDs = new string[inOwmerCDs.Length];

            for (int i = 0; i < inOwmerCDs.Length; i++)
            {
                string ownerCD;
                if (Check_All(inOwmerCDs[i], out ownerCD) != CheckResultCode.OK)
                {
                    // A single invalid configured code throws and leaves the cache null, so the
                    // next read tries again.
                    throw new UserException("Invalid OwnerCD in BRGEnvironments.ini " + inOwmerCDs[i]);
                }

                // GetID checks the code again, and the already normalized value passes unchanged.
                wIDs[i] = GetID(ownerCD);
            }

            return wIDs;
        }


        /// <summary>
        /// システムオーナーのIDかどうか。
        /// </summary>
        /// <param name="inOwnerID"></param>
        /// <returns></returns>
        public static bool Check_SystemOwnerID(string inOwnerID)
        {
            foreach (var SystemOwnerID in SystemOwnerIDs)
            {
                // Uses an exact, case-sensitive comparison against the cached hex IDs, so an ID
                // must be passed in the letter case Byte2HexString produces.
                if (inOwnerID == SystemOwnerID)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// システムオーナーのCDかどうか。
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public static bool Check_SystemOwnerCD(string inOwnerCD)
        {
            foreach (var SystemOwnerCD in BRGEnvironments.SystemOwnerCDs)
            {
                // Compares the input as given with the configured codes, without trimming or
                // upper-casing, so "abc" does not match a configured "ABC".
                if (inOwnerCD == SystemOwnerCD)
                {
                    return true;
                }
            }
            return false;
        }


    }

}
