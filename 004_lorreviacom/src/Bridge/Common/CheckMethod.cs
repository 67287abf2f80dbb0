/*
 * Static checks for port ranges, regex matching, wildcard patterns, numbers, character sets, mail
 * addresses, check digits, control characters, URLs and host names, plus a CPU-width property.
 * Most pattern checks, such as IsSuji, IsEiji and IsIPv4Addr, go through RegularExpression.
 * RegularExpression and GetMatchStrings_RegularExpression first normalise the pattern with
 * doAdjustRegular and can flatten whitespace with GetSlimText4RegularExpression. CheckURL parses
 * the URL and hands the host to CheckFQDN, casting between enums whose numeric values line up. The
 * class keeps no state of its own; mail and IP rules come from values read from BRGEnvironments
 * and IPEnvironments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Globalization;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    public class CheckMethod
    {
        /// <summary>
        /// Selects which resolved IPv4 addresses CheckFQDN accepts: any address, only those
        /// IPEnvironments.CheckPrivateIP calls non-private, or only those it calls private.
        /// </summary>
        public enum CheckFQDNTypeCode
        {
            AllIP = 200,
            PublicIPOnly = 300,
            PrivateIPOnly = 400,
        }

        public enum CheckFQDNResult
        {
            OK = 100,
            HostNotFound = 200,
            IPTypeError = 300,
        }

        /// <summary>
        /// The first three values equal those of CheckFQDNTypeCode because CheckURL casts one enum
        /// to the other; FQDNNoCheck (500) has no counterpart and is handled before that cast.
        /// </summary>
        public enum CheckURLTypeCode
        {
            AllIP = 200,
            PublicIPOnly = 300,
            PrivateIPOnly = 400,
            FQDNNoCheck = 500,
        }

        /// <summary>
        /// Values 100 to 300 mirror CheckFQDNResult so CheckFQDN's result can be cast straight to
        /// this type; URLFormatError is only produced by CheckURL itself.
        /// </summary>
        public enum CheckURLResult
        {
            OK = 100,
            HostNotFound = 200,
            IPTypeError = 300,
            URLFormatError = 400
        }

        /// <summary>
        /// Chooses whether RegularExpression passes a string or a pattern through
        /// ConvertMethod.UTF8_Yen2Backslash before matching.
        /// </summary>
        public enum YenMarkConvertCode
        {
            Convert = 100,
            NoConvert = 200,
        }

        #region CPU size
        /// <summary>
        /// Reports the operating system's width, not the process's, so a 32-bit process on a 64-bit
        /// OS still gets 64.
        /// </summary>
        public static int CPUSize
        {
            get
            {
                if (Environment.Is64BitOperatingSystem)
                    return 64;
                return 32;
            }
        }
        #endregion

        #region WellKnownPort
        public static bool IsWellKnownPort(string inData)
        {
            int tmpPort;
            return IsWellKnownPort(inData, out tmpPort);
        }

        /// <summary>
        /// On a parse failure TryParse leaves outPort at 0 and the method returns false; "443"
        /// gives true with outPort 443, and "abc" gives false with 0.
        /// </summary>
        public static bool IsWellKnownPort(string inData, out int outPort)
        {
            if (!int.TryParse(inData, out outPort))
                return false;

            return IsWellKnownPort(outPort);
        }

        /// <summary>
        /// Accepts 0 to 1023 inclusive; negative numbers and 1024 upward are rejected.
        /// </summary>
        public static bool IsWellKnownPort(int inPort)
        {
            if (inPort < 0)
                return false;

            if (inPort > 1023)
                return false;

            return true;
        }
        #endregion

        #region RegisterdPort
        public static bool IsRegisterdPort(string inData)
        {
            int tmpInt;
            return IsRegisterdPort(inData, out tmpInt);
        }

        public static bool IsRegisterdPort(string inData, out int outPort)
        {
            if (!int.TryParse(inData, out outPort))
                return false;

            return IsRegisterdPort(outPort);
        }

        /// <summary>
        /// Accepts 1024 to 49151 inclusive, so this range never overlaps IsWellKnownPort's.
        /// </summary>
        public static bool IsRegisterdPort(int inPort)
        {
            if (inPort < 1024)
                return false;

            if (inPort > 49151)
                return false;

            return true;
        }
        #endregion

        #region ServerPort
        public static bool IsServerPort(string inData)
        {
            int tmpInt;
            return IsServerPort(inData, out tmpInt);
        }

        public static bool IsServerPort(string inData, out int outPort)
        {
            if (!int.TryParse(inData, out outPort))
                return false;

            return IsServerPort(outPort);
        }

        /// <summary>
        /// The union of the two ranges is 0 to 49151; for example, 50000 returns false.
        /// </summary>
        public static bool IsServerPort(int inPort)
        {
            if (IsWellKnownPort(inPort))
                return true;

            if (IsRegisterdPort(inPort))
                return true;

            return false;
        }
        #endregion

        #region Regular expression
        public static bool RegularExpression(string inString, string inRegular)
        {
            return RegularExpression(inString, inRegular, false, false);
        }

        public static bool RegularExpression(string inString, string inRegular, bool inIgnoreCase)
        {
            return RegularExpression(inString, inRegular, inIgnoreCase, false);
        }

        /// <summary>
        /// Applies the defaults for the other overloads: the input string is matched as given and
        /// only the pattern is passed through the yen conversion.
        /// </summary>
        public static bool RegularExpression(string inString, string inRegular,
            bool inIgnoreCase, bool inSlimText)
        {
            return RegularExpression(inString, YenMarkConvertCode.NoConvert,
                inRegular, YenMarkConvertCode.Convert, inIgnoreCase, inSlimText);
        }


        /// <summary>
        /// Runs the pattern through doAdjustRegular, optionally slims the input, applies the yen
        /// conversions, and then tests for a match anywhere in the string, because Regex.IsMatch is
        /// not anchored by itself.
        /// </summary>
        public static bool RegularExpression(string inString, 
            YenMarkConvertCode inStringConvert,
            string inRegular, 
            YenMarkConvertCode inRegularConvert,
            bool inIgnoreCase, bool inSlimText)
        {
            string targetRegular = doAdjustRegular(inRegular);
            // A null result means the pattern matches anything, so the input is never looked at
            // and even a null input gives true.
            if (targetRegular == null)
                return true;

            string targetString;
            if (inSlimText)
            {
                targetString = GetSlimText4RegularExpression(inString);
            }
            else
            {
                targetString = inString;
            }

            RegexOptions tmpRegexOptions;
            if (inIgnoreCase)
                tmpRegexOptions = RegexOptions.IgnoreCase;
            else
                tmpRegexOptions = RegexOptions.None;

            // The conversions come after doAdjustRegular and slimming, so the "^.*" stripping sees
            // the pattern as passed in.
            if (inRegularConvert == YenMarkConvertCode.Convert)
                targetRegular = ConvertMethod.UTF8_Yen2Backslash(targetRegular);
            if (inStringConvert == YenMarkConvertCode.Convert)
                targetString = ConvertMethod.UTF8_Yen2Backslash(targetString);

            // An invalid pattern makes Regex throw, and that is reported as a non-match (false)
            // rather than propagated.
            try
            {
                return Regex.IsMatch(targetString, targetRegular, tmpRegexOptions);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Drops a leading "^.*" and a trailing ".*$", which do not change whether an unanchored
        /// search finds a match, and returns null for match-everything patterns. For example,
        /// "^.*abc.*$" becomes "abc", "^.*" becomes empty and then null, and a null pattern stays
        /// null.
        /// </summary>
        private static string doAdjustRegular(string inRegular)
        {
            if (inRegular == null)
                return null;

            string targetRegular = inRegular;

            // This is checked before the prefix strip; otherwise "^.*$" would be cut to "$"
            // instead of being treated as match-everything.
            if (targetRegular.StartsWith("^.*$"))
                return null;

            if (targetRegular.StartsWith("^.*"))
                targetRegular = targetRegular.Substring(3);

            if (targetRegular.EndsWith(".*$"))
                targetRegular = targetRegular.Substring(0, targetRegular.Length - 3);

            if (targetRegular.Length == 0)
                return null;

            return targetRegular;
        }
        #endregion

        #region Matched strings
        /// <summary>
        /// Returns the text of every match in order. An empty array means one of three things: the
        /// pattern was adjusted to null (where RegularExpression would say true), nothing matched,
        /// or Regex threw. Because of the stripping, "^.*abc.*$" on "xabcx" yields just "abc".
        /// </summary>
        public static string[] GetMatchStrings_RegularExpression(string inString,
           string inRegular, bool inIgnoreCase, bool inSlimText)
        {
            string targetRegular = doAdjustRegular(inRegular);
            if (targetRegular == null)
                return new string[] { };

            string targetString;
            if (inSlimText)
            {
                targetString = GetSlimText4RegularExpression(inString);
            }
            else
            {
                targetString = inString;
            }

            RegexOptions tmpRegexOptions;
            if (inIgnoreCase)
                tmpRegexOptions = RegexOptions.IgnoreCase;
            else
                tmpRegexOptions = RegexOptions.None;

            try
            {
                MatchCollection _res = Regex.Matches(targetString, targetRegular, tmpRegexOptions);
                if (_res.Count == 0)
                {
                    return new string[] { };
                }

                List<string> ansList = new List<string>();
                foreach (Match _m in _res)
                {
                    ansList.Add(targetString.Substring(_m.Index, _m.Length));
                }
                return ansList.ToArray();
            }
            catch (Exception)
            {
                return new string[] { };
            }
        }
        #endregion

        #region Slim text
        /// <summary>
        /// Turns every line break into a tab, deletes ASCII spaces and ideographic spaces (U+3000),
        /// and trims tabs from both ends while keeping inner tabs. Example: "\r\n a b\t\n" becomes
        /// "\tab\t\t" and then "ab"; an empty or all-whitespace string gives "".
        /// </summary>
        public static string GetSlimText4RegularExpression(string inString)
        {
            string AnsString = inString;

            // "\r\n" and "\n\r" are replaced first so each pair becomes one tab rather than two.
            AnsString = AnsString.Replace("\r\n", "\t");
            AnsString = AnsString.Replace("\n\r", "\t");
            AnsString = AnsString.Replace("\r", "\t");
            AnsString = AnsString.Replace("\n", "\t");

            AnsString = AnsString.Replace(" ", string.Empty);
            AnsString = AnsString.Replace("\u3000", string.Empty);

            int TmpTopIndex = -1;
            int iLoop;
            for (iLoop = 0; iLoop < AnsString.Length; iLoop++)
            {
                if (AnsString[iLoop] != '\t')
                {
                    TmpTopIndex = iLoop;
                    break;
                }
            }
            // No character other than a tab was found, so nothing remains after trimming.
            if (TmpTopIndex == -1)
            {
                return string.Empty;
            }
            int TmpBottomIndex = -1;
            for (iLoop = AnsString.Length - 1; iLoop > -1; iLoop--)
            {
                if (AnsString[iLoop] != '\t')
                {
                    TmpBottomIndex = iLoop;
                    break;
                }
            }

            // Nothing needs trimming, so the string is returned without another Substring.
            if (TmpTopIndex == 0 && TmpBottomIndex == (AnsString.Length - 1))
            {
                return AnsString;
            }

            int TmpLen = TmpBottomIndex - TmpTopIndex + 1;
            AnsString = AnsString.Substring(TmpTopIndex, TmpLen);
            return AnsString;
        }
        #endregion

        #region Wildcard
        /// <summary>
        /// Translates a file-name wildcard into a pattern meant for RegularExpression. "*.*" gives
        /// "", which doAdjustRegular turns into match-everything. "log*.*" gives "^log", a prefix
        /// match. "readme.*" gives "(^readme\.|^readme$)", which matches "readme" alone or with any
        /// extension. "a?c.txt" gives "^a.c\.txt$".
        /// </summary>
        public static string GetWildCard2Regular(string inWildCard)
        {
            if (inWildCard == "*.*")
            {
                return string.Empty;
            }
            else if (inWildCard.EndsWith("*.*"))
            {
                return "^" + doWildCard_Escape_Replace(inWildCard.Substring(0, inWildCard.Length - 3));
            }
            else if (inWildCard.EndsWith(".*"))
            {
                string tmpFirst = doWildCard_Escape_Replace(inWildCard.Substring(0, inWildCard.Length - 2));
                return "(^" + tmpFirst + "\\.|^" + tmpFirst + "$)";
            }
            else
            {
                return "^" + doWildCard_Escape_Replace(inWildCard) + "$";
            }
        }

        private static string doWildCard_Escape_Replace(string inWildCard)
        {
            // Regex.Escape turns "*" into "\*" and "?" into "\?", so only those escaped forms are
            // swapped for ".*" and "."; dots and other metacharacters stay literal.
            return Regex.Escape(inWildCard).Replace("\\*", ".*").Replace("\\?", ".");
        }
        #endregion


        #region Value checks

        #region Int
        /// <summary>
        /// int.TryParse uses integer number style in the current culture, so leading and trailing
        /// white space and a sign are accepted, and out-of-range values return false.
        /// </summary>
        public static bool IsInt(string inData)
        {
            int TmpInt;
            if (int.TryParse(inData, out TmpInt))
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }
        #endregion

        #region UInt
        public static bool IsUInt(string inData)
        {
            uint TmpUInt;
            if (uint.TryParse(inData, out TmpUInt))
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }
        #endregion

        #region Long
        public static bool IsLong(string inData)
        {
            long TmpLong;
            if (long.TryParse(inData, out TmpLong))
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }
        #endregion

        #region ULong
        public static bool IsULong(string inData)
        {
            ulong TmpULong;
            if (ulong.TryParse(inData, out TmpULong))
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }
        #endregion

        #region Digits
        /// <summary>
        /// The "*" quantifier makes the empty string count as digits; only ASCII 0 to 9 are
        /// accepted, so callers such as IsJAN must check the length themselves.
        /// </summary>
        public static bool IsSuji(string inData)
        {
            return RegularExpression(inData, @"^[0-9]*$");
        }
        #endregion

        #region Alphabet
        public static bool IsEiji(string inData)
        {
            return RegularExpression(inData, @"^[A-Za-z]*$");
        }

        public static bool IsEijiLarge(string inData)
        {
            return RegularExpression(inData, @"^[A-Z]*$");
        }

        public static bool IsEijiSmall(string inData)
        {
            return RegularExpression(inData, @"^[a-z]*$");
        }
        #endregion

        #region Alphanumeric
        public static bool IsEijiSuji(string inData)
        {
            return RegularExpression(inData, @"^[0-9A-Za-z]*$");
        }
        #endregion

        #region JIS
        /// <summary>
        /// Accepts the string only if it survives an encode/decode round trip through
        /// TextEncode.JIS unchanged. IsAllowedString first rules out strings whose text elements
        /// span more than one char.
        /// </summary>
        public static bool IsJIS(string inData)
        {
            if (!IsAllowedString(inData))
                return false;

            byte[] bytes = TextEncode.JIS.GetBytes(inData);
            string tmp = TextEncode.JIS.GetString(bytes);
            if (inData == tmp)
                return (true);
            return (false);
        }

        public static bool IsSingleByteString_JIS(string inData)
        {
            if (!IsJIS(inData))
                return false;

            // The counts are equal only when every char took exactly one byte in this encoding.
            int tmp4ByteCount = TextEncode.JIS.GetByteCount(inData);
            if (inData.Length == tmp4ByteCount)
                return true;
            return false;
        }

        public static bool IsSingleByteString_UTF8(string inData)
        {
            // In UTF-8 only code points below 0x80 take one byte, so this is true exactly when the
            // string is pure ASCII (empty included).
            int tmp4ByteCount = System.Text.Encoding.UTF8.GetByteCount(inData);
            if (inData.Length == tmp4ByteCount)
                return true;
            return false;
        }
        #endregion

        #region Shift_JIS
        public static bool IsShift_JIS(string inData)
        {
            if (!IsAllowedString(inData))
                return false;

            byte[] bytes = TextEncode.Shift_JIS.GetBytes(inData);
            string tmp = TextEncode.Shift_JIS.GetString(bytes);
            if (inData == tmp)
                return (true);
            return (false);
        }

        public static bool IsSingleByteString_Shift_JIS(string inData)
        {
            if (!IsShift_JIS(inData))
                return false;

            int tmp4ByteCount = TextEncode.Shift_JIS.GetByteCount(inData);
            if (inData.Length == tmp4ByteCount)
                return true;
            return false;
        }
        #endregion

        #region ASCII
        /// <summary>
        /// Encoding.ASCII replaces each non-ASCII char with '?', so any such char makes the round
        /// trip differ; a literal '?' in the input still passes.
        /// </summary>
        public static bool IsASCII(string inData)
        {
            if (!IsAllowedString(inData))
                return false;

            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(inData);
            string tmp = System.Text.Encoding.ASCII.GetString(bytes);
            if (inData == tmp)
                return (true);
            return (false);
        }
        #endregion

        #region Hex string
        public static bool IsHexString(string inData)
        {
            return IsHexString(inData, false);
        }

        public static bool IsHexString(string inData, bool inIgnoreCase)
        {
            // Odd lengths fail at once; the empty string passes here but fails the "+" in the
            // pattern.
            if (inData.Length % 2 != 0)
                return false;

            // Without inIgnoreCase, only uppercase A to F are accepted, so "0a" fails while "0A"
            // passes.
            return RegularExpression(inData, @"^[A-F0-9]+$", inIgnoreCase);
        }
        #endregion

        #region Mail address
        /// <summary>
        /// Applies cheap rejections before the final parse, in this order: one char per text
        /// element, ASCII only, no control characters, exactly one '@', no dot at either end of
        /// either part, no char from BRGEnvironments.EMailAddrErrorChars, and the maximum length.
        /// </summary>
        public static bool IsMailAddr(string inData)
        {
            if (!IsAllowedString(inData))
                return false;

            if (!IsSingleByteString_UTF8(inData))
                return false;

            if (Include_ControlChar(inData))
                return false;

            // Exactly two parts means exactly one '@'; "a@b@c" splits into three parts and "ab"
            // into one.
            string[] TmpList = inData.Split(new char[] { '@' });
            if (TmpList.Length != 2)
                return false;

            foreach (string tmp in TmpList)
            {
                if (tmp.StartsWith("."))
                    return false;

                if (tmp.EndsWith("."))
                    return false;

                string ErrorChars = BRGEnvironments.EMailAddrErrorChars;
                for (int i = 0; i < ErrorChars.Length; i++)
                {
                    char targetChar = ErrorChars[i];
                    if (tmp.IndexOf(targetChar) > -1)
                        return false;
                }

            }

            // The limit is compared in chars, which equals bytes here because the ASCII-only check
            // has already passed.
            if (inData.Length > BRGEnvironments.EMailAddrMaxLength)
                return false;

            try
            {
                // The MailAddress object is built only so that its parser can reject the address;
                // the instance itself is discarded.
                MailAddress MA = new MailAddress(inData);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Joins non-empty entries with ";" and never adds a leading or trailing separator: {"a",
        /// "", "b"} gives "a;b". A null entry would throw at its Length check.
        /// </summary>
        public static string CombineMailAddr(string[] inMailAddrs)
        {
            bool first = true;
            StringBuilder sb = new StringBuilder();
            foreach (string tmp in inMailAddrs)
            {
                if (tmp.Length == 0)
                    continue;

                if (first)
                {
                    first = false;
                }
                else
                {
                    sb.Append(";");
                }

                sb.Append(tmp);
            }
            return sb.ToString();
        }
        #endregion

        #region Multiple mail addresses
        /// <summary>
        /// Splits on ';', trims each piece and drops empties, so " a ; ;b " gives {"a", "b"}; an
        /// empty input gives an empty array.
        /// </summary>
        public static string[] SplitMailAddr(string inMailAddrString)
        {
            List<string> TmpList = new List<string>();
            if (inMailAddrString.Length > 0)
            {
                foreach (string tmp in inMailAddrString.Split(new char[] { ';' }))
                {
                    string TargetMail = tmp.Trim();
                    if (TargetMail.Length > 0)
                    {
                        TmpList.Add(TargetMail);
                    }
                }
            }
            return TmpList.ToArray();
        }

        public static bool IsMailAddr_Multi(string inMailAddrString)
        {
            string[] OutTmpDmy;
            return IsMailAddr_Multi(inMailAddrString, out OutTmpDmy);
        }

        /// <summary>
        /// outMailAddrs is filled before validation, so callers get the split list even when the
        /// result is false; an input with no addresses is false.
        /// </summary>
        public static bool IsMailAddr_Multi(string inMailAddrString, out string[] outMailAddrs)
        {
            string[] TmpList = SplitMailAddr(inMailAddrString);
            outMailAddrs = TmpList;

            if (outMailAddrs.Length == 0)
                return false;

            foreach (string tmp in outMailAddrs)
            {
                if (!IsMailAddr(tmp))
                    return false;
            }
            return true;
        }
        #endregion

        #region JAN
        /// <summary>
        /// Accepts 13- or 8-digit codes whose last digit equals the mod-10 (3,1) check digit of the
        /// rest. Example: for "4901234567894" the body "490123456789" yields 4, which matches the
        /// final digit, so the code is valid.
        /// </summary>
        public static bool IsJAN(string inJANCD)
        {
            if (!IsSuji(inJANCD))
                return false;

            int tmp_Ninzu;
            string Dmy_String;
            if (inJANCD.Length == 13)
            {
                tmp_Ninzu = 12;
                Dmy_String = inJANCD.Substring(12, 1);
            }
            else if (inJANCD.Length == 8)
            {
                tmp_Ninzu = 7;
                Dmy_String = inJANCD.Substring(7, 1);
            }
            else
            {
                return false;
            }

            string target = inJANCD.Substring(0, tmp_Ninzu);
            if (inJANCD.Length == 8)
            {
                // Weights are assigned from the right, so the five leading zeros add nothing to
                // the sum; the 8-digit body is weighted exactly as it would be unpadded.
                target = "00000" + target;
            }

            string tmp_Check2 = GetModulus10Wait31(target);

            if (!(Dmy_String == tmp_Check2))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Weights digits 3,1,3,1 starting from the rightmost and returns (10 - sum mod 10) mod 10.
        /// Example: "490123456789" sums to 126, whose last digit 6 gives "4". int.Parse throws on
        /// any non-digit char.
        /// </summary>
        public static string GetModulus10Wait31(string inData)
        {
            int Parity = 0; // 0:3up 1:1up
            int tmp_Sum = 0;

            int i;
            int tmp_one;
            for (i = inData.Length - 1; i > -1; i--)
            {
                tmp_one = int.Parse(inData.Substring(i, 1));
                if (Parity == 0)
                {
                    tmp_Sum = tmp_Sum + (tmp_one * 3);
                    Parity = 1;
                }
                else
                {
                    tmp_Sum = tmp_Sum + tmp_one;
                    Parity = 0;
                }
            }

            string tmp_SumString = tmp_Sum.ToString();
            // Taking the last decimal digit of the sum's text gives sum mod 10 for the
            // non-negative sums produced here.
            int Digit = int.Parse(tmp_SumString.Substring(tmp_SumString.Length - 1, 1));
            if (Digit != 0)
            {
                Digit = 10 - Digit;
            }

            return Digit.ToString();
        }
        #endregion

        #region Modulus
        /// <summary>
        /// Weights digits 2,3,4,5,6,7 from the rightmost, cycling back to 2 after 7. Example: "123"
        /// gives 3*2 + 2*3 + 1*4 = 16, and 16 mod 11 = 5, so the result is "6".
        /// </summary>
        public static string GetModulus11Wait2_7(string inData)
        {
            int Parity = 0; // 0:2up 1:3up 2:4up 3:5up 4:6up 5:7up
            int Sosuu = 0;

            int i;
            int tmp_one;
            for (i = inData.Length - 1; i > -1; i--)
            {
                tmp_one = int.Parse(inData.Substring(i, 1));
                if (Parity == 0)
                {
                    Sosuu = Sosuu + (tmp_one * 2);
                    Parity = 1;
                }
                else if (Parity == 1)
                {
                    Sosuu = Sosuu + (tmp_one * 3);
                    Parity = 2;
                }
                else if (Parity == 2)
                {
                    Sosuu = Sosuu + (tmp_one * 4);
                    Parity = 3;
                }
                else if (Parity == 3)
                {
                    Sosuu = Sosuu + (tmp_one * 5);
                    Parity = 4;
                }
                else if (Parity == 4)
                {
                    Sosuu = Sosuu + (tmp_one * 6);
                    Parity = 5;
                }
                else
                {
                    Sosuu = Sosuu + (tmp_one * 7);
                    Parity = 0;
                }
            }

            int Shou = Sosuu / 11;
            int Amari = Sosuu - (Shou * 11);

            // Remainders 0 and 1 both map to "0", so the result is always a single digit: 11 minus
            // 2..10 gives 9..1.
            if (Amari == 0)
            {
                return "0";
            }
            else if (Amari == 1)
            {
                return "0";
            }
            else
            {
                return (11 - Amari).ToString();
            }
        }

        /// <summary>
        /// Weights grow 1, 2, 3 and so on from the rightmost digit without cycling. Example: "123"
        /// gives 3*1 + 2*2 + 1*3 = 10, remainder 10, so the result is "1". The same 0/1-to-"0"
        /// mapping as GetModulus11Wait2_7 applies.
        /// </summary>
        public static string GetModulus11Wait0(string inData)
        {
            int Parity = 0;
            int Sosuu = 0;

            int i;
            int tmp_one;
            for (i = inData.Length - 1; i > -1; i--)
            {
                Parity++;
                tmp_one = int.Parse(inData.Substring(i, 1));
                Sosuu = Sosuu + (tmp_one * Parity);
            }

            int Shou = Sosuu / 11;
            int Amari = Sosuu - (Shou * 11);

            if (Amari == 0)
            {
                return "0";
            }
            else if (Amari == 1)
            {
                return "0";
            }
            else
            {
                return (11 - Amari).ToString();
            }

        }
        #endregion

        /// <summary>
        /// True only when both arrays have equal length and equal bytes at every index; two empty
        /// arrays compare equal, and a null array throws.
        /// </summary>
        public static bool CompareBytes(byte[] inData1, byte[] inData2)
        {
            if (inData1.Length != inData2.Length)
                return false;

            for (int loopCount = 0; loopCount < inData1.Length; loopCount++)
            {
                if (inData1[loopCount] != inData2[loopCount])
                    return false;
            }
            return true;
        }

        public static bool CompareStrings(string[] inData1, string[] inData2)
        {
            return CompareStrings(inData1, inData2, false);
        }

        public static bool CompareStrings(string[] inData1, string[] inData2, bool inIgnoreCase)
        {
            if (inData1.Length != inData2.Length)
                return false;

            if (inIgnoreCase)
            {
                for (int loopCount = 0; loopCount < inData1.Length; loopCount++)
                {
                    // ToLower uses the current culture, so the case-insensitive result can depend
                    // on the machine's culture settings.
                    if (inData1[loopCount].ToLower() != inData2[loopCount].ToLower())
                        return false;
                }
            }
            else
            {
                for (int loopCount = 0; loopCount < inData1.Length; loopCount++)
                {
                    if (inData1[loopCount] != inData2[loopCount])
                        return false;
                }
            }
            return true;
        }

        public static bool IsDBString(string inData)
        {
            return IsASCII(inData);
        }
        #endregion

        #region String checks
        #region Text elements
        /// <summary>
        /// True when every char is its own text element. It is false for surrogate pairs and for
        /// combining sequences such as "e" followed by U+0301, where one element spans two chars.
        /// </summary>
        public static bool IsAllowedString(string inString)
        {
            if (inString.Length != new StringInfo(inString).LengthInTextElements)
            {
                return (false);
            }
            else
            {
                return (true);
            }
        }

        public static int AllowedStringLength(string inString)
        {
             // Counts user-perceived characters: an emoji stored as a surrogate pair counts 1
             // here, while Length counts 2.
             return new StringInfo(inString).LengthInTextElements;
        }
        #endregion
        
        #region Control characters
        /// <summary>
        /// Walks the string by text element, skips elements listed in inExceptStrings, and reports
        /// any element that encodes to one UTF-8 byte below 32 or equal to 127. Multi-byte elements
        /// are never flagged.
        /// </summary>
        public static bool Include_ControlChar(string inString, string[] inExceptStrings)
        {
            StringInfo WorkSI = new StringInfo(inString);

            for (int i = 0; i < WorkSI.LengthInTextElements; i++)
            {
                string tmpOneChar = WorkSI.SubstringByTextElements(i, 1);
                if (!doCheckExceptString(tmpOneChar, inExceptStrings))
                {
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(tmpOneChar);
                    if (1 == bytes.Length)
                    {
                        int tmpOneByte = (int)bytes[0];
                        if (tmpOneByte < 32)
                        {
                            return true;
                        }
                        if (tmpOneByte == 127)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private static bool doCheckExceptString(string inString, string[] inExceptStrings)
        {
            foreach (string tmpString in inExceptStrings)
            {
                if (inString == tmpString)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool Include_ControlChar(string inString)
        {
            return Include_ControlChar(inString, new string[] { });
        }

        /// <summary>
        /// Only elements equal to "\r" or "\n" are exempt; a tab is still reported as a control
        /// character.
        /// </summary>
        public static bool Include_ControlChar_MultiLine(string inString)
        {
            return Include_ControlChar(inString, 
                new string[] {"\r", "\n"});
        }
        #endregion

        #region Control and symbol characters
        /// <summary>
        /// Reports any single-byte (ASCII) element that is not 0-9, A-Z or a-z, which covers
        /// control characters, the space and punctuation; elements that encode to several bytes
        /// always pass. Example: "ab-1" is flagged because '-' is 45.
        /// </summary>
        public static bool Include_ControlChar_SymbolChar(string inString, string[] inExceptStrings)
        {
            StringInfo WorkSI = new StringInfo(inString);

            for (int i = 0; i < WorkSI.LengthInTextElements; i++)
            {
                string tmpOneChar = WorkSI.SubstringByTextElements(i, 1);
                if (!doCheckExceptString(tmpOneChar, inExceptStrings))
                {
                    System.Text.UTF8Encoding tmpEncoding = new System.Text.UTF8Encoding(false);
                    byte[] bytes = tmpEncoding.GetBytes(tmpOneChar);
                    if (1 == bytes.Length)
                    {
                        int tmpOneByte = (int)bytes[0];
                        // The nested tests reject the gaps around the allowed ranges 48-57
                        // (digits), 65-90 (uppercase) and 97-122 (lowercase).
                        if (tmpOneByte < 48)
                        {
                            return true;
                        }

                        if (57 < tmpOneByte)
                        {
                            if (tmpOneByte < 65)
                            {
                                return true;
                            }

                            if (90 < tmpOneByte)
                            {
                                if (tmpOneByte < 97)
                                {
                                    return true;
                                }

                                if (122 < tmpOneByte)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion
        #endregion

        public static int UTF8BytesLength(string inString)
        {
            // Length in bytes of whatever ConvertMethod.String2UTF8Byte returns for the string.
            return ConvertMethod.String2UTF8Byte(inString).Length;
        }

        #region Special owners
        public static bool IsSpecialOwnerCD(string inOwnerCD)
        {
            // Uppercasing here makes this check case-insensitive, while IsUCSOwner and IsLBBOwner
            // called directly compare exactly; a null code throws.
            inOwnerCD = inOwnerCD.ToUpper();
            if (IsUCSOwner(inOwnerCD))
                return true;

            if (IsLBBOwner(inOwnerCD))
                return true;

            return false;
        }

        public static bool IsUCSOwner(string inOwnerCD)
        {
            if (inOwnerCD == "UCS")
                return true;
            else
                return false;
        }

        public static bool IsLBBOwner(string inOwnerCD)
        {
            if (inOwnerCD == "LBB")
                return true;
            else
                return false;
        }
        #endregion

        #region URL, FQDN
        public static CheckURLResult CheckURL(string inURL,
            CheckURLTypeCode inCheckURLType)
        {
            Uri _u;
            return CheckURL(inURL, inCheckURLType, out _u);
        }

        /// <summary>
        /// Requires an absolute URI without user info. FQDNNoCheck then succeeds without any DNS
        /// lookup; any other type resolves the host through CheckFQDN.
        /// </summary>
        public static CheckURLResult CheckURL(string inURL,
            CheckURLTypeCode inCheckURLType, out Uri outUri)
        {
            // Relative or malformed strings make the Uri constructor throw UriFormatException,
            // which becomes URLFormatError with outUri null.
            try
            {
                outUri = new Uri(inURL);
            }
            catch (UriFormatException)
            {
                outUri = null;
                return CheckURLResult.URLFormatError;
            }
            catch
            {
                // Any other exception, such as one for a null URL, propagates to the caller.
                throw;
            }

            if (!string.IsNullOrEmpty(outUri.UserInfo))
                return CheckURLResult.URLFormatError;

            if (inCheckURLType == CheckURLTypeCode.FQDNNoCheck)
                return CheckURLResult.OK;

            // Both casts depend on the matching numeric values in the enum pairs; FQDNNoCheck has
            // already returned, so it never reaches CheckFQDNTypeCode.
            return (CheckURLResult)CheckFQDN(outUri.Host,
                (CheckFQDNTypeCode)inCheckURLType);
        }

        /// <summary>
        /// Resolves the name (an IP literal is returned without a lookup) and checks every IPv4
        /// address against the class D/E settings, the BRGEnvironments.ExceptIPAddrs list and the
        /// requested private/public rule. The first failing address decides the result. IPv6
        /// addresses are skipped, and a name with no IPv4 address at all fails.
        /// </summary>
        public static CheckFQDNResult CheckFQDN(string inFQDN, CheckFQDNTypeCode inCheckFQDNType)
        {
            try
            {
                bool hasIPv4 = false;

                foreach (System.Net.IPAddress ipa in System.Net.Dns.GetHostAddresses(inFQDN))
                {
                    if (ipa.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        hasIPv4 = true;
                    }
                    else if (ipa.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        // Skipping IPv6 here also leaves hasIPv4 unset, so an IPv6-only host ends
                        // as IPTypeError.
                        continue;
                    }
                    else
                    {
                        return CheckFQDNResult.IPTypeError;
                    }

                    byte[] bytes = ipa.GetAddressBytes();
                    if (bytes.Length != 4)
                        return CheckFQDNResult.HostNotFound;

                    int[] intArray = IPEnvironments.GetIPAddrInt(bytes);
                    // Multicast and reserved classes are rejected only when the corresponding
                    // BRGEnvironments flags are set.
                    if (BRGEnvironments.ExceptIPClassD && IPEnvironments.IsClassD(intArray))
                        return CheckFQDNResult.IPTypeError;
                    if (BRGEnvironments.ExceptIPClassE && IPEnvironments.IsClassE(intArray))
                        return CheckFQDNResult.IPTypeError;

                    foreach (ExceptIPAddr tmp in BRGEnvironments.ExceptIPAddrs)
                    {
                        if (tmp.Match(intArray))
                            return CheckFQDNResult.IPTypeError;
                    }

                    // With PrivateIPOnly a private address moves on to the next one and a public
                    // address fails; with PublicIPOnly it is the reverse; AllIP skips this test.
                    if (inCheckFQDNType != CheckFQDNTypeCode.AllIP)
                    {
                        if (IPEnvironments.CheckPrivateIP(bytes))
                        {
                            if (inCheckFQDNType == CheckFQDNTypeCode.PublicIPOnly)
                                return CheckFQDNResult.IPTypeError;
                            else
                                continue;
                        }
                        else
                        {
                            if (inCheckFQDNType == CheckFQDNTypeCode.PrivateIPOnly)
                                return CheckFQDNResult.IPTypeError;
                        }
                    }
                }

                if (!hasIPv4)
                    return CheckFQDNResult.IPTypeError;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // These four socket error codes mean the name could not be resolved; any other
                // socket error is rethrown.
                if (ex.ErrorCode == 11001)
                    return CheckFQDNResult.HostNotFound;
                if (ex.ErrorCode == 11002)
                    return CheckFQDNResult.HostNotFound;
                if (ex.ErrorCode == 11003)
                    return CheckFQDNResult.HostNotFound;
                if (ex.ErrorCode == 11004)
                    return CheckFQDNResult.HostNotFound;
                throw;
            }
            catch (ArgumentOutOfRangeException)
            {
                return CheckFQDNResult.HostNotFound;
            }
            catch (ArgumentException)
            {
                return CheckFQDNResult.HostNotFound;
            }
            catch (Exception)
            {
                throw;
            }

            return CheckFQDNResult.OK;
        }

        public static bool IsIPv4Addr(string inFQDN)
        {
            if (RegularExpression(inFQDN, @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$"))
                return true;
            return false;
        }
        #endregion

        #region File name
        public static bool CheckFileName_InvalidChar(string inFileName)
        {
            // True means the name contains none of the chars Path.GetInvalidFileNameChars lists
            // for the current platform.
            if (inFileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
                return true;

            return false;
        }
        #endregion
    }
}
