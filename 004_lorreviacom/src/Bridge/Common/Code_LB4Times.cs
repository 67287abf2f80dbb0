/*
 * Validates a list of start times, each a four-character hhmm entry whose hour may be "HX" and
 * whose minute may be one of four tokens. The string overload splits a CSV string with helpers
 * from Code_LB4BaseStrings and returns the merged string and the array. It then checks each entry,
 * expands the tokens into concrete times, folds hours 24–47 back into 00–23, and rejects repeats.
 * The array overload runs the same entry check and duplicate tests on a ready array, but without
 * the fold. ExpandTimes and doAddTimeString do the expansion for both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// LB4 管理 / 起動時刻
    /// </summary>
    public class Code_LB4Times : Code_LB4BaseStrings
    {
        /// <summary>
        /// 入力値チェック結果コード
        /// </summary>
        public enum CheckResultCode
        {
            /// <summary>
            /// OK
            /// </summary>
            OK = 0,

            /// <summary>
            /// EMPTY
            /// </summary>
            Empty = 100,

            /// <summary>
            /// FORMAT ERROR
            /// </summary>
            FormatError = 200,

            /// <summary>
            /// DUPLICATE ERROR
            /// </summary>
            Duplicate = 400,
        }

        
        
        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="inTimesString">起動時刻CSV文字列</param>
        /// <param name="outTimesString">起動時刻CSV文字列</param>
        /// <param name="outTimes">起動時刻配列</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string inTimesString, out string outTimesString, out string[] outTimes)
        {
            // inTimesString must not be null, since ToUpper is called on it before splitting.
            // Upper-casing lets lower-case tokens such as "hxm5" match the constants.
            SplitResultCode eSplit = SplitCSVString(inTimesString.ToUpper(), out outTimes);
            if (eSplit == SplitResultCode.Empty)
            {
                outTimesString = string.Empty;
                // outTimes is replaced with a new empty array, so callers get an empty array
                // rather than whatever the split left.
                outTimes = new string[0];
                return CheckResultCode.Empty;
            }
            else if (eSplit == SplitResultCode.FormatError)
            {
                outTimesString = string.Empty;
                // outTimes keeps what SplitCSVString put in it; only the string result is cleared.
                return CheckResultCode.FormatError;
            }

            // Merged before the Duplicate return, so a duplicate report still hands back the
            // rebuilt CSV string along with the array.
            outTimesString = MergeCSVString(outTimes);
            
            if (eSplit == SplitResultCode.Duplicate)
            {
                return CheckResultCode.Duplicate;
            }


            // Must run before ExpandTimes, which takes Substring(0, 2) and Substring(2, 2) of each
            // entry and would throw on an entry shorter than four characters.
            if (doCheckValue(outTimes) != true)
            {
                return CheckResultCode.FormatError;
            }

            // 重複チェック -> 24Hを繰り越した値でチェックする
            string[] tmpTimes = ExpandTimes(outTimes);
            
            for(int i = 0; i < tmpTimes.Length; i ++)
            {
                // After expansion every hour part is numeric, because "HX" has been replaced by
                // 00–23 and other hours passed IsSuji, so int.Parse never sees a token here.
                int iHH = int.Parse(tmpTimes[i].Substring(0, 2));
                if (iHH > 23)
                {
                    // Example: "2530" becomes "0130", so "0130,2530" counts as a duplicate even
                    // though the two strings differ.
                    iHH -= 24;
                    tmpTimes[i] = iHH.ToString("00") + tmpTimes[i].Substring(2, 2);
                }
            }
            
            // Folded entries keep their places from the sorted expansion, so this array is not
            // guaranteed to be in order.
            if (CheckDuplicate(tmpTimes) == false)
            {
                return CheckResultCode.Duplicate;
            }

            return CheckResultCode.OK;
        }

        

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="inTimes">LB4時刻管理リスト(マスタ画面からのアクセス) を想定</param>
        /// <returns>CheckResultCode型のコード値</returns>
        public static CheckResultCode Check(string[] inTimes)
        {
            // An empty array is accepted here, whereas the string overload reports Empty for an
            // empty list.
            if (inTimes.Length == 0)
            {
                return CheckResultCode.OK;
            }

            // Raw entries are tested for repeats before their format, so an array with a repeated
            // malformed entry reports Duplicate, not FormatError.
            if (CheckDuplicate(inTimes) == false)
            {
                return CheckResultCode.Duplicate;
            }

            // Must precede the ExpandTimes call below, which slices every entry into two
            // two-character halves.
            if (doCheckValue(inTimes) != true)
            {
                return CheckResultCode.FormatError;
            }

            // 重複チェック
            if (CheckDuplicate(ExpandTimes(inTimes)) == false)
            {
                // Expanded entries are compared as written, without folding hours 24–47. So "0100"
                // and "2500" pass together here, although the string overload reports them as
                // Duplicate.
                return CheckResultCode.Duplicate;
            }


            return CheckResultCode.OK;
        }


        /// <summary>
        /// タイム文字列(hhmm)配列のチェック
        /// </summary>
        /// <param name="inTimes">チェックしたいタイム文字列(hhmm)配列</param>
        /// <returns>true: OK, false: NG</returns>
        private static bool doCheckValue(string[] inTimes)
        {
            // Stops at the first bad entry; an empty array returns true.
            foreach (string strValue in inTimes)
            {
                if (doCheckTimeString(strValue) != true)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// タイム文字列(hhmm)のチェック
        /// </summary>
        /// <param name="inTimeString">チェックしたいタイム文字列(hhmm)</param>
        /// <returns>true: OK, false: NG</returns>
        private static bool doCheckTimeString(string inTimeString)
        {
            string strTmp = inTimeString;

            // 文字列の長さチェック
            if (strTmp.Length != 4)
            {
                // Every entry, tokens included, is exactly four characters: two for the hour part
                // and two for the minute part.
                return false;
            }

            // 時に対する記号チェック
            string strHH = strTmp.Substring(0, 2);
            // Hours 00–47 are accepted, so entries up to "4755" can be written; the string
            // overload subtracts 24 from hours above 23 when looking for duplicates.
            if (c_HX != strHH)    // "HX"のときはOK
            {
                if (CheckMethod.IsSuji(strHH) != true)  // 数字かどうかチェック
                {
                    return false;
                }

                // int.Parse is reached only after IsSuji has passed for the same two characters.
                if (int.Parse(strHH) > 47)              // 47以下かどうかチェック
                {
                    return false;
                }
            }

            // 分に対する記号チェック
            string strMM = strTmp.Substring(2, 2);
            // Any of the four minute tokens is accepted with any valid hour part, for example
            // "HXMF" or "07MH".
            if ((c_M5 != strMM) && (c_MA != strMM) && (c_MF != strMM) && (c_MH != strMM))
            {
                if (CheckMethod.IsSuji(strMM) != true)  // 数字かどうかチェック
                {
                    return false;
                }

                int iMM = int.Parse(strMM);

                if (iMM > 59)                           // 59以下かどうかチェック
                {
                    return false;
                }

                // Example: for 07, 7 / 5 = 1 and 1 * 5 = 5, which is not 7, so "1207" fails;
                // "1255" passes.
                int iMMNo = iMM / 5;
                if (iMM != (iMMNo * 5))                 // 5の倍数かどうかチェック (5分単位で設定可能)
                {
                    return false;
                }
            }

            return true;
        }
            

        /// <summary>
        /// HHHM5HXMAを展開する
        /// </summary>
        public static string[] ExpandTimes(string[] inTimes)
        {
            
            // No validation is done here. Every entry must be at least four characters, so callers
            // run doCheckValue first.
            System.Collections.Generic.List<string> lstRet = new System.Collections.Generic.List<string>();
            
            foreach (string strTime in inTimes)
            {
                string strHH = strTime.Substring(0, 2);
                string strMM = strTime.Substring(2, 2);
                
                if (strHH == c_HX)
                {
                    // An "HX" hour is repeated for each hour 00 through 23, so "HXM5" yields 24 ×
                    // 12 = 288 entries.
                    for (int j = 0 ; j < 24 ; j ++)
                    {
                        doAddTimeString(lstRet, j.ToString("00"), strMM);
                    }
                }
                else
                {
                    doAddTimeString(lstRet, strHH, strMM);
                }
            }

            string[] strRet = lstRet.ToArray();
            // For validated input every expanded entry is a four-digit string, so this sort leaves
            // them in time order, for example 0105, 0930, 2500.
            System.Array.Sort(strRet, string.Compare);
            
            return strRet;
        }


        /// <summary>
        /// 展開した時刻文字列(hhmm)配列要素を、文字列配列に追加する(補完を行う)
        /// </summary>
        /// <param name="inTimeStringList">時刻文字列(hhmm)配列</param>
        /// <param name="inHH">HH部分</param>
        /// <param name="inMM">MM部分</param>
        private static void doAddTimeString(System.Collections.Generic.List<string> inTimeStringList, string inHH, string inMM)
        {
            // The four tokens expand to steps of 5 minutes (12 entries), 10 minutes (6), 15
            // minutes (4) or 30 minutes (2), each starting at 00.
            if (inMM == c_M5)
            {
                inTimeStringList.Add(inHH + "00");
                inTimeStringList.Add(inHH + "05");
                inTimeStringList.Add(inHH + "10");
                inTimeStringList.Add(inHH + "15");
                inTimeStringList.Add(inHH + "20");
                inTimeStringList.Add(inHH + "25");
                inTimeStringList.Add(inHH + "30");
                inTimeStringList.Add(inHH + "35");
                inTimeStringList.Add(inHH + "40");
                inTimeStringList.Add(inHH + "45");
                inTimeStringList.Add(inHH + "50");
                inTimeStringList.Add(inHH + "55");
            }
            else if (inMM == c_MA)
            {
                inTimeStringList.Add(inHH + "00");
                inTimeStringList.Add(inHH + "10");
                inTimeStringList.Add(inHH + "20");
                inTimeStringList.Add(inHH + "30");
                inTimeStringList.Add(inHH + "40");
                inTimeStringList.Add(inHH + "50");
            }
            else if (inMM == c_MF)
            {
                inTimeStringList.Add(inHH + "00");
                inTimeStringList.Add(inHH + "15");
                inTimeStringList.Add(inHH + "30");
                inTimeStringList.Add(inHH + "45");
            }
            else if (inMM == c_MH)
            {
                inTimeStringList.Add(inHH + "00");
                inTimeStringList.Add(inHH + "30");
            }
            else
            {
                // A plain minute such as "25" is copied through unchanged.
                inTimeStringList.Add(inHH + inMM);
            }

            return;
        }

        /// <summary>
        /// Hour token that ExpandTimes replaces with each hour from 00 to 23.
        /// </summary>
        private const string c_HX = "HX";  // "HX"
        /// <summary>
        /// Minute tokens recognized by doCheckTimeString and expanded by doAddTimeString.
        /// </summary>
        private const string c_M5 = "M5";  // "M5"
        private const string c_MA = "MA";  // "MA"
        private const string c_MF = "MF";  // "MF"
        private const string c_MH = "MH";  // "MH"
    }
}
