/*
 * Holds one parsed return code and whether it is a not-relayed code. GetReturnCodes splits a CSV
 * string with the CSV class and converts each item through doGetReturnCode, which rejects empty,
 * non-numeric and negative items with a ReturnCodeException carrying the same NotRelay flag.
 * Compare orders codes for sorting.
 */
using System;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Relay.Common
{
    /// <summary>
    /// ReturnCode 設定
    /// </summary>
    public class INIOwnerSetting_ReturnCode
    {
        #region property

        /// <summary>
        /// ReturnCode
        /// </summary>
        /// <value>ReturnCode</value>
        public int ReturnCode { get; private set; }

        /// <summary>
        /// 中継しないResultCode
        /// </summary>
        /// <value>中継しないResultCode</value>
        public bool NotRelay { get; private set; }

        #endregion
        #region method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inReturnCode">REturnCode</param>
        /// <param name="inNotRelay">中継しない戻り値</param>
        public INIOwnerSetting_ReturnCode(int inReturnCode, bool inNotRelay)
        {
            ReturnCode = inReturnCode;
            NotRelay = inNotRelay;
        }

        /// <summary>
        /// ReturnCodeオブジェクトへ変換
        /// </summary>
        /// <param name="inCSVString">returnCode値CSV</param>
        /// <param name="inNotRelay">中継しないResultCode</param>
        /// <returns>ReturnCodeオブジェクト</returns>
        public static INIOwnerSetting_ReturnCode[] GetReturnCodes(string inCSVString, bool inNotRelay)
        {
            List<INIOwnerSetting_ReturnCode> returnCodes = new List<INIOwnerSetting_ReturnCode>();

            CSV csv = new CSV(inCSVString, CSV.StringStyle.Plain);
            foreach (string itemString in csv.Items)
            {
                // The first bad item throws, so one invalid entry rejects the whole string.
                returnCodes.Add(doGetReturnCode(itemString, inNotRelay));
            }

            return returnCodes.ToArray();
        }

        private static INIOwnerSetting_ReturnCode doGetReturnCode(string inItemString, bool inNotRelay)
        {
            if (inItemString.Length == 0)
            {
                throw new ReturnCodeException("ReturnCode Invalid String:" + "<Empty>", inNotRelay);
            }

            int returnCodeValue;
            // int.TryParse without style arguments allows surrounding whitespace and a sign; for
            // example, " 2" parses to 2, and "-1" parses but is rejected below.
            if (!int.TryParse(inItemString, out returnCodeValue))
            {
                throw new ReturnCodeException("Invalid ReturnCode String:" + inItemString, inNotRelay);
            }

            // Zero is allowed; only values below zero are rejected.
            if (returnCodeValue < 0)
            {
                throw new ReturnCodeException("Invalid ReturnCode Value:" + inItemString, inNotRelay);
            }
            return new INIOwnerSetting_ReturnCode(returnCodeValue, inNotRelay);
        }

        /// <summary>
        /// ReturnCodeの大小
        /// </summary>
        /// <param name="inX">左辺</param>
        /// <param name="inY">右辺</param>
        /// <returns>ソート結果</returns>
        public static int Compare(INIOwnerSetting_ReturnCode inX, INIOwnerSetting_ReturnCode inY)
        {
            // Returns a negative, zero or positive result as the first code is smaller, equal or
            // larger, which gives ascending order in List.Sort; for example, 3 and 7 give -4.
            return inX.ReturnCode - inY.ReturnCode;
        }

        #endregion
    }
}
