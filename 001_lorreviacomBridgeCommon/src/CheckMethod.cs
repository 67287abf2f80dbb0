/*
 * Static input checks used across the bridge code: port ranges, numeric parsing, regex and
 * wildcard matching, encoding round trips, e-mail address parsing and joining, check-digit
 * calculation, array comparison, control and symbol character scans, and URL and host resolution.
 * Most checks are layered overloads. A string overload parses its input and forwards to a typed
 * overload, and the short regex overloads fill in defaults and end in the six-argument
 * RegularExpression, which first normalizes the pattern through doAdjustRegular. Several text
 * checks (IsJIS, IsShift_JIS, IsASCII, IsMailAddr) start with IsAllowedString, so strings whose
 * UTF-16 length differs from their text-element count fail early. CheckURL parses with Uri and
 * passes the host to CheckFQDN, which resolves it through DNS and filters the addresses using
 * BRGEnvironments settings. The enums at the end share numeric values so that results convert
 * between them by a plain cast.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 入力チェック
    /// </summary>
    public class CheckMethod
    {
        /// <summary>
        /// CPUのタイプ(32 or 64)
        /// </summary>
        public static int CPUSize
        {
            // Reports the operating system's bitness, not the process's: a 32-bit process running
            // on a 64-bit Windows still gets 64.
            get
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    return 64;
                }
                return 32;
            }
        }
        /// <summary>
        /// ウェルノウンポートかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsWellKnownPort(string inData)
        {
            int l;
            // The parsed number is discarded; only the range result is returned.
            return IsWellKnownPort(inData, out l);
        }
        /// <summary>
        /// ウェルノウンポートかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="outPort"></param>
        /// <returns></returns>
        public static bool IsWellKnownPort(string inData, out int outPort)
        {
            // Non-numeric, null or out-of-int-range text fails here and leaves outPort at 0, so
            // callers must check the return value before trusting outPort.
            if (int.TryParse(inData, out outPort) == false)
            {
                return false;
            }
            return IsWellKnownPort(outPort);
        }
        /// <summary>
        /// ウェルノウンポートかどうか
        /// </summary>
        /// <param name="inPort"></param>
        /// <returns></returns>
        public static bool IsWellKnownPort(int inPort)
        {
            // Accepts 0 through 1023 inclusive; 1024 is the first value rejected here and the
            // first accepted by IsRegisterdPort.
            if (inPort < 0)
            {
                return false;
            }
            if (inPort > 1023)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 登録ポートかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsRegisterdPort(string inData)
        {
            int l;
            // Same pattern as the well-known overloads: parse, then test the range, with the
            // number thrown away.
            return IsRegisterdPort(inData, out l);
        }
        /// <summary>
        /// 登録ポートかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="outPort"></param>
        /// <returns></returns>
        public static bool IsRegisterdPort(string inData, out int outPort)
        {
            if (int.TryParse(inData, out outPort) == false)
            {
                return false;
            }
            return IsRegisterdPort(outPort);
        }
        /// <summary>
        /// 登録ポートかどうか
        /// </summary>
        /// <param name="inPort"></param>
        /// <returns></returns>
        public static bool IsRegisterdPort(int inPort)
        {
            // Accepts 1024 through 49151 inclusive; values below 1024 and 49152 or above return
            // false.
            if (inPort < 1024)
            {
                return false;
            }
            if (inPort > 49151)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// サーバ用ポートかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsServerPort(string inData)
        {
            int l;
            return IsServerPort(inData, out l);
        }
        /// <summary>
        /// サーバ用ポートかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="outPort"></param>
        /// <returns></returns>
        public static bool IsServerPort(string inData, out int outPort)
        {
            // outPort is 0 when parsing fails; a value that parses but lies outside 0..49151
            // returns false while outPort still holds the number.
            if (int.TryParse(inData, out outPort) == false)
            {
                return false;
            }
            return IsServerPort(outPort);
        }
        /// <summary>
        /// サーバ用ポートかどうか
        /// </summary>
        /// <param name="inPort"></param>
        /// <returns></returns>
        public static bool IsServerPort(int inPort)
        {
            // The two ranges meet at 1023/1024 with no gap, so this is true exactly for 0 through
            // 49151; negatives and 49152 and up are rejected.
            if (IsWellKnownPort(inPort))
            {
                return true;
            }
            if (IsRegisterdPort(inPort))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 正規表現チェック(大文字小文字を区別する)
        /// </summary>
        /// <param name="inString">検査対象文字列</param>
        /// <param name="inRegular">正規表現文字列(先頭に^、最後に$をセットすると完全一致となります)</param>
        /// <returns></returns>
        public static bool RegularExpression(string inString, string inRegular)
        {
            // Case-sensitive and without slimming; through the four-argument overload only the
            // pattern gets yen-mark conversion.
            return RegularExpression(inString, inRegular, false, false);
        }
        /// <summary>
        /// 正規表現チェック
        /// </summary>
        /// <param name="inString">検査対象文字列</param>
        /// <param name="inRegular">正規表現文字列(先頭に^、最後に$をセットすると完全一致となります)</param>
        /// <param name="inIgnoreCase">大文字小文字を無視したい場合はTrue, 区別する場合はFalse</param>
        /// <returns></returns>
        public static bool RegularExpression(string inString, string inRegular, bool inIgnoreCase)
        {
            return RegularExpression(inString, inRegular, inIgnoreCase, false);
        }
        /// <summary>
        /// 正規表現チェック
        /// </summary>
        /// <param name="inString">検査対象文字列</param>
        /// <param name="inRegular">正規表現文字列(先頭に^、最後に$をセットすると完全一致となります)</param>
        /// <param name="inIgnoreCase">大文字小文字を無視したい場合はTrue, 区別する場合はFalse</param>
        /// <param name="inSlimText">正規表現に関係ない特殊文字を無視させる場合はTrue</param>
        /// <returns></returns>
        public static bool RegularExpression(string inString, string inRegular, bool inIgnoreCase, bool inSlimText)
        {
            // Only the pattern is converted; the subject string is matched exactly as passed.
            return RegularExpression(inString, YenMarkConvertCode.NoConvert, inRegular, YenMarkConvertCode.Convert, inIgnoreCase, inSlimText);
        }
        /// <summary>
        /// 正規表現チェック
        /// </summary>
        /// <param name="inString">検査対象文字列</param>
        /// <param name="inStringConvert">:マーク（¥マーク）を バックスラッシュ( \ マーク)に変換するかどうか（検査対象文字列）</param>
        /// <param name="inRegular">正規表現文字列(先頭に^、最後に$をセットすると完全一致となります)</param>
        /// <param name="inRegularConvert">:マーク（¥マーク）を バックスラッシュ( \ マーク)に変換するかどうか（正規表現文字列）</param>
        /// <param name="inIgnoreCase">大文字小文字を無視したい場合はTrue, 区別する場合はFalse</param>
        /// <param name="inSlimText">正規表現に関係ない特殊文字を無視させる場合はTrue</param>
        /// <returns></returns>
        public static bool RegularExpression(string inString, YenMarkConvertCode inStringConvert, string inRegular, YenMarkConvertCode inRegularConvert, bool inIgnoreCase, bool inSlimText)
        {
            // A null pattern, a pattern that starts with "^.*$", or one that strips down to empty
            // all come back as null and mean "anything matches", so the method returns true
            // without looking at inString at all.
            string localRegular = doAdjustRegular(inRegular);
            if (localRegular == null)
            {
                return true;
            }
            string localData;
            if (inSlimText == true)
            {
                // Slimming runs before yen conversion, so any conversion applies to the already
                // trimmed text.
                localData = GetSlimText4RegularExpression(inString);
            }
            else
            {
                localData = inString;
            }

            RegexOptions localRegexOption;
            if (inIgnoreCase == true)
            {
                // IgnoreCase is the only option ever set; there is no Multiline or Singleline, so
                // ^ and $ anchor to the whole string.
                localRegexOption = RegexOptions.IgnoreCase;
            }
            else
            {
                localRegexOption = RegexOptions.None;
            }

            // Conversion happens after doAdjustRegular, so the "^.*" and ".*$" stripping sees the
            // unconverted pattern.
            if (inRegularConvert == YenMarkConvertCode.Convert)
            {
                localRegular = ConvertMethod.UTF8_Yen2Backslash(localRegular);
            }
            if (inStringConvert == YenMarkConvertCode.Convert)
            {
                localData = ConvertMethod.UTF8_Yen2Backslash(localData);
            }
            // An invalid pattern or a null subject makes Regex throw; both cases are reported as
            // false instead of propagating.
            try
            {
                return Regex.IsMatch(localData, localRegular, localRegexOption);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 正規表現化する
        /// </summary>
        /// <param name="inRegular"></param>
        /// <returns></returns>
        private static string doAdjustRegular(string inRegular)
        {
            // Null in, null out; every caller reads null as "match everything".
            if (inRegular == null)
            {
                return null;
            }
            string localRegular = inRegular;
            // Any pattern that begins with these four characters is treated as match-all, even if
            // more text follows it.
            if (localRegular.StartsWith("^.*$"))      // どんな文字列でもベリファイOK
            {
                return null;
            }
            // A leading "^.*" and a trailing ".*$" are removed so the rest is searched unanchored:
            // "^.*abc.*$" becomes "abc", and "^.*.*$" loses both ends, becomes empty and so
            // returns null below.
            if (localRegular.StartsWith("^.*"))
            {
                localRegular = localRegular.Substring(3);
            }
            if (localRegular.EndsWith(".*$"))
            {
                localRegular = localRegular.Substring(0, localRegular.Length - 3);
            }
            // An empty remainder is folded into the same null "match everything" signal as above.
            if (localRegular.Length == 0)
            {
                return null;
            }
            else
            {
                return localRegular;
            }
        }
        /// <summary>
        /// 正規表現チェック(文字列)
        /// </summary>
        /// <param name="inString">検査対象文字列</param>
        /// <param name="inRegular">正規表現文字列(先頭に^、最後に$をセットすると完全一致となります)</param>
        /// <param name="inIgnoreCase">大文字小文字を無視したい場合はTrue, 区別する場合はFalse</param>
        /// <param name="inSlimText">正規表現に関係ない特殊文字を無視させる場合はTrue</param>
        /// <returns></returns>
        public static string[] GetMatchStrings_RegularExpression(string inString, string inRegular, bool inIgnoreCase, bool inSlimText)
        {
            // Unlike RegularExpression, no yen conversion is applied here to either the pattern or
            // the text.
            string localRegular = doAdjustRegular(inRegular);
            if (localRegular == null)
            {
                // A match-all or null pattern yields an empty array, not the whole input, so
                // callers cannot tell it apart from "no match".
                return new string[0];
            }
            string localData;
            if (inSlimText == true)
            {
                // Slimming removes spaces and trims line breaks first, so the returned pieces are
                // cut from the slimmed text, not from inString.
                localData = GetSlimText4RegularExpression(inString);
            }
            else
            {
                localData = inString;
            }

            RegexOptions localRegexOption;
            if (inIgnoreCase == true)
            {
                localRegexOption = RegexOptions.IgnoreCase;
            }
            else
            {
                localRegexOption = RegexOptions.None;
            }

            try
            {
                // Matches are found left to right without overlapping, so "aaa" with pattern "aa"
                // yields a single element.
                MatchCollection localMatches = Regex.Matches(localData, localRegular, localRegexOption);
                if (localMatches.Count == 0)
                {
                    return new string[0];
                }
                else
                {
                    List<string> localResult = new List<string>();
                    foreach (Match localMatch in localMatches)
                    {
                        // Each element is the matched text itself; a pattern that can match empty,
                        // such as "x*", contributes empty strings.
                        localResult.Add(localData.Substring(localMatch.Index, localMatch.Length));
                    }
                    return localResult.ToArray();
                }
            }
            catch (Exception)
            {
                // An invalid pattern or null input gives an empty array, the same as finding no
                // match.
                return new string[0];
            }
        }
        /// <summary>
        /// 正規表現に関係ない特殊文字を無視したものを返す
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        public static string GetSlimText4RegularExpression(string inString)
        {
            string localString = inString;
            // CRLF and LFCR pairs are replaced before the single CR and LF so that each pair
            // becomes one tab, not two.
            localString = localString.Replace("\r\n", "\t");
            localString = localString.Replace("\n\r", "\t");
            localString = localString.Replace("\r", "\t");
            localString = localString.Replace("\n", "\t");
            // ASCII spaces and full-width spaces are removed everywhere, including between words,
            // so "a b" becomes "ab".
            localString = localString.Replace(" ", string.Empty);
            localString = localString.Replace("　", string.Empty);
            // The two scans find the first and last non-tab characters, so leading and trailing
            // line breaks are trimmed and inner ones stay as tabs: " a\r\nb\n" becomes "a\tb\t"
            // and then "a\tb".
            int inLeftPosition = -1;
            for (int i = 0; i < localString.Length; i++)
            {
                if (localString[i] != '\t')
                {
                    inLeftPosition = i;
                    break;
                }
            }
            if (inLeftPosition == -1)
            {
                // Empty input, or input made only of spaces and line breaks, returns an empty
                // string.
                return string.Empty;
            }
            int inRightPosition = -1;
            for (int i = localString.Length - 1; i >= 0; i--)
            {
                if (localString[i] != '\t')
                {
                    inRightPosition = i;
                    break;
                }
            }
            // Skips the Substring allocation when neither end needs trimming.
            if ((inLeftPosition == 0) && (inRightPosition == localString.Length - 1))
            {
                return localString;
            }
            else
            {
                int localLength = inRightPosition - inLeftPosition + 1;
                localString = localString.Substring(inLeftPosition, localLength);
                return localString;
            }
        }
        /// <summary>
        /// ワイルドカードを正規表現に変換する
        /// </summary>
        /// <param name="inWildCard"></param>
        /// <returns></returns>
        public static string GetWildCard2Regular(string inWildCard)
        {
            // "*.*" gives an empty string, which doAdjustRegular turns into "match everything"
            // when it is later passed to RegularExpression.
            if (inWildCard == "*.*")
            {
                return string.Empty;
            }
            if (inWildCard.EndsWith("*.*") == true)
            {
                // Only the start is anchored: "abc*.*" becomes "^abc", matching any name that
                // begins with "abc", with or without an extension.
                return "^" + doWildCard_Escape_Replace(inWildCard.Substring(0, inWildCard.Length - 3));
            }
            if (inWildCard.EndsWith(".*") == true)
            {
                // For "abc.*" this produces "(^abc\.|^abc$)", which matches "abc" exactly or "abc"
                // followed by a dot, but not "abcd".
                string localString = doWildCard_Escape_Replace(inWildCard.Substring(0, inWildCard.Length - 2));
                return "(^" + localString + "\\.|^" + localString + "$)";
            }
            // Any other wildcard must cover the whole name: "a?c" becomes "^a.c$".
            return "^" + doWildCard_Escape_Replace(inWildCard) + "$";
        }
        /// <summary>
        /// ワイルドカード正規表現のエスケープ文字変換
        /// </summary>
        /// <param name="inWildCard"></param>
        /// <returns></returns>
        private static string doWildCard_Escape_Replace(string inWildCard)
        {
            // Regex.Escape also escapes dots and other metacharacters, so only * and ? regain a
            // meaning: "a?c*.txt" becomes "a.c.*\.txt".
            return Regex.Escape(inWildCard).Replace(@"\*", ".*").Replace(@"\?", ".");
        }
        /// <summary>
        /// int型に変換できるか判断する
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsInt(string inData)
        {
            int l;
            // Uses int.TryParse's default integer style, so surrounding whitespace and a leading
            // sign are accepted: " -5 " is true.
            return int.TryParse(inData, out l);
        }
        /// <summary>
        /// uint型に変換できるか判断する
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsUInt(string inData)
        {
            uint l;
            // Negative values fail; anything from 0 up to 4294967295 passes.
            return uint.TryParse(inData, out l);
        }
        /// <summary>
        /// long型に変換できるか判断する
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsLong(string inData)
        {
            long l;
            // Covers the full 64-bit signed range, so digit strings too large for IsInt can still
            // pass here.
            return long.TryParse(inData, out l);
        }
        /// <summary>
        /// ulong型に変換できるか判断する
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsULong(string inData)
        {
            ulong l;
            // Negative values fail; the upper limit is ulong.MaxValue.
            return ulong.TryParse(inData, out l);
        }
        // 全角の数字だけのチェックを行いたい場合は値を一回半角にしてチェックしてください

        /// <summary>
        /// 数字だけかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsSuji(string inData)
        {
            // The * quantifier lets the empty string pass, so IsSuji("") is true; only ASCII 0–9
            // match, and full-width digits do not.
            return RegularExpression(inData, @"^[0-9]*$");
        }
        /// <summary>
        /// 英字だけかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsEiji(string inData)
        {
            // Like IsSuji, the empty string passes; accented and full-width letters fail.
            return RegularExpression(inData, @"^[A-Za-z]*$");
        }
        /// <summary>
        /// 英字(大文字)だけかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsEijiLarge(string inData)
        {
            return RegularExpression(inData, @"^[A-Z]*$");
        }
        /// <summary>
        /// 英字(小文字)だけかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsEijiSmall(string inData)
        {
            return RegularExpression(inData, @"^[a-z]*$");
        }
        /// <summary>
        /// 数字か英字だけかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsEijiSuji(string inData)
        {
            // Only ASCII letters and digits; spaces, underscores and punctuation fail.
            return RegularExpression(inData, @"^[0-9A-Za-z]*$");
        }
        /// <summary>
        /// UTF-8をJISに変換できるかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsJIS(string inData)
        {
            // Strings containing surrogate pairs or combining sequences are rejected before any
            // encoding is attempted.
            if (IsAllowedString(inData) == false)
            {
                return false;
            }

            // The text is encoded and decoded with TextEncode.JIS, and it counts as JIS only if
            // that round trip reproduces the input exactly.
            byte[] ByteValue = TextEncode.JIS.GetBytes(inData);
            string checkData = TextEncode.JIS.GetString(ByteValue);
            if (inData == checkData)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// JISコードで1バイトで表現できるかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsSingleByteString_JIS(string inData)
        {
            if (IsJIS(inData) == false)
            {
                return false;
            }
            // Equal byte and character counts mean that every character took exactly one byte in
            // TextEncode.JIS.
            int localByteCount = TextEncode.JIS.GetByteCount(inData);
            if (inData.Length == localByteCount)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// UTF-8コードで1バイトで表現できるかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsSingleByteString_UTF8(string inData)
        {
            // UTF-8 uses one byte only for U+0000 to U+007F, so this is true exactly when every
            // character is ASCII; an empty string gives 0 == 0 and passes.
            int localByteCount = Encoding.UTF8.GetByteCount(inData);
            if (inData.Length == localByteCount)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// UTF-8をShift_JISに変換できるかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsShift_JIS(string inData)
        {
            if (IsAllowedString(inData) == false)
            {
                return false;
            }

            // Same round-trip test as IsJIS, using TextEncode.Shift_JIS.
            byte[] localByte = TextEncode.Shift_JIS.GetBytes(inData);
            string checkData = TextEncode.Shift_JIS.GetString(localByte);
            if (inData == checkData)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Shift_JISコードで1バイトで表現できるかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsSingleByteString_Shift_JIS(string inData)
        {
            if (IsShift_JIS(inData) == false)
            {
                return false;
            }
            // Equal counts mean every character took a single byte in TextEncode.Shift_JIS.
            int localByteCount = TextEncode.Shift_JIS.GetByteCount(inData);
            if (inData.Length == localByteCount)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// ASCIIで変換できるかどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsASCII(string inData)
        {
            if (IsAllowedString(inData) == false)
            {
                return false;
            }

            // Encoding.ASCII turns any character above U+007F into '?', so the decoded text
            // differs and the check fails; a literal '?' in the input survives unchanged.
            byte[] localByte = Encoding.ASCII.GetBytes(inData);
            string checkData = Encoding.ASCII.GetString(localByte);
            if (inData == checkData)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 16進数表記かどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsHexString(string inData)
        {
            return IsHexString(inData, false);
        }
        /// <summary>
        /// 16進数表記かどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="inIgnoreCase"></param>
        /// <returns></returns>
        public static bool IsHexString(string inData, bool inIgnoreCase)
        {
            // Odd lengths fail so the text can be read as whole bytes: "ABC" fails and "0ABC"
            // passes. An empty string passes this test but fails the + in the pattern.
            if (inData.Length % 2 != 0)
            {
                return false;
            }
            // Without inIgnoreCase, lowercase a–f are rejected.
            return RegularExpression(inData, "^[A-F0-9]+$", inIgnoreCase);
        }
        /// <summary>
        /// EMail形式かどうか
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsMailAddr(string inData)
        {
            // The checks run in order: text elements, ASCII-only, control characters, a single
            // '@', dot placement, forbidden characters, length, and finally the MailAddress
            // parser.
            if (IsAllowedString(inData) == false)
            {
                return false;
            }
            if (IsSingleByteString_UTF8(inData) == false)
            {
                return false;
            }
            if (Include_ControlChar(inData) == true)
            {
                return false;
            }

            // Exactly one '@' gives two parts; "a@b@c" gives three and "ab" gives one, and both
            // are rejected.
            string[] localMailAddr = inData.Split('@');
            if (localMailAddr.Length != 2)
            {
                return false;
            }
            foreach (string localMailAddrElement in localMailAddr)
            {
                // Leading and trailing dots are rejected in the local part and the domain
                // separately, so ".a@b" and "a@b." both fail.
                if (localMailAddrElement.StartsWith(".") == true)
                {
                    return false;
                }
                if (localMailAddrElement.EndsWith(".") == true)
                {
                    return false;
                }
                // The forbidden characters come from BRGEnvironments and are checked in both
                // parts, so one occurrence in either the local part or the domain fails the
                // address.
                string localErrorChars = BRGEnvironments.EMailAddrErrorChars;
                for (int i = 0; i < localErrorChars.Length; i++)
                {
                    char localErrorChar = localErrorChars[i];
                    if (localMailAddrElement.IndexOf(localErrorChar) > -1)
                    {
                        return false;
                    }
                }
            }
            // Length is counted in UTF-16 characters, which equals bytes here because the
            // ASCII-only check above has already passed.
            if (inData.Length > BRGEnvironments.EMailAddrMaxLength)
            {
                return false;
            }
            try
            {
                // The parsed address is not kept; only whether the constructor throws matters.
                new System.Net.Mail.MailAddress(inData);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// ";"区切りで文字列に変換する
        /// </summary>
        /// <param name="inMailAddrs"></param>
        /// <returns></returns>
        public static string CombineMailAddr(string[] inMailAddrs)
        {
            // Empty entries are skipped, so ["a", "", "b"] joins to "a;b", and an array holding
            // only empty strings gives "".
            bool localIsFirst = true;
            StringBuilder localResult = new StringBuilder();
            foreach (string inMailAddr in inMailAddrs)
            {
                if (inMailAddr.Length != 0)
                {
                    if (localIsFirst == true)
                    {
                        localIsFirst = false;
                    }
                    else
                    {
                        localResult.Append(";");
                    }
                    localResult.Append(inMailAddr);
                }
            }
            return localResult.ToString();
        }
        /// <summary>
        /// ";"区切りのメールアドレスリストに文字列を分解する
        /// </summary>
        /// <param name="inMailAddrString"></param>
        /// <returns></returns>
        public static string[] SplitMailAddr(string inMailAddrString)
        {
            List<string> ResultMailAddr = new List<string>();
            // Empty input returns an empty array; each piece is trimmed and empty pieces are
            // dropped, so " a ; ;b" gives ["a", "b"].
            if (inMailAddrString.Length > 0)
            {
                string[] localResult = inMailAddrString.Split(';');
                foreach (string Mail in localResult)
                {
                    string Mail2 = Mail.Trim();
                    if (Mail2.Length != 0)
                    {
                        ResultMailAddr.Add(Mail2);
                    }
                }
            }
            return ResultMailAddr.ToArray();
        }
        /// <summary>
        /// ";"区切りのメールアドレスリストかどうか
        /// </summary>
        /// <param name="inMailAddrString"></param>
        /// <returns></returns>
        public static bool IsMailAddr_Multi(string inMailAddrString)
        {
            string[] outMailAddrs;
            return IsMailAddr_Multi(inMailAddrString, out outMailAddrs);
        }
        /// <summary>
        /// ";"区切りのメールアドレスリストかどうか
        /// </summary>
        /// <param name="inMailAddrString"></param>
        /// <param name="outMailAddrs"></param>
        /// <returns></returns>
        public static bool IsMailAddr_Multi(string inMailAddrString, out string[] outMailAddrs)
        {
            // Empty or whitespace-only input splits into no addresses and is rejected rather than
            // accepted as an empty list.
            outMailAddrs = SplitMailAddr(inMailAddrString);
            if (outMailAddrs.Length == 0)
            {
                return false;
            }
            // Every address must pass IsMailAddr; outMailAddrs still holds the full split list
            // even when the result is false.
            foreach (string localMail in outMailAddrs)
            {
                if (IsMailAddr(localMail) == false)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// JANCDかどうか
        /// </summary>
        /// <param name="inJANCD"></param>
        /// <returns></returns>
        public static bool IsJAN(string inJANCD)
        {
            // IsSuji accepts the empty string, but the length check below then rejects it.
            if (IsSuji(inJANCD) == false)
            {
                return false;
            }

            string localData;
            string localCD;
            if (inJANCD.Length == 13)
            {
                // A 13-digit code is 12 data digits followed by the check digit.
                localData = inJANCD.Substring(0, 12);
                localCD = inJANCD.Substring(12, 1);
            }
            else if (inJANCD.Length == 8)
            {
                // An 8-digit code is padded on the left with five zeros to 12 data digits. Weights
                // are counted from the right and zeros add nothing, so the check digit comes out
                // the same as for the seven digits alone.
                localData = "00000" + inJANCD.Substring(0, 7);
                localCD = inJANCD.Substring(7, 1);
            }
            else
            {
                return false;
            }

            // The check is a string comparison, so the computed single digit must equal the last
            // character exactly.
            string localCDCheck = GetModulus10Wait31(localData);
            if (localCD != localCDCheck)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// モジュライン10チェックディジット
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static string GetModulus10Wait31(string inData)
        {
            // Weights alternate 3, 1, 3, 1 starting from the rightmost digit; for "12" the sum is
            // 2*3 + 1*1 = 7.
            int Step = 0;
            int Total = 0;
            for (int i = inData.Length - 1; i >= 0; i--)
            {
                // int.Parse throws on any non-digit character, so callers must pass digits only;
                // IsJAN checks this with IsSuji first.
                int TmpData = int.Parse(inData.Substring(i, 1));
                if (Step == 0)
                {
                    Total += TmpData * 3;
                    Step = 1;
                }
                else
                {
                    Total += TmpData;
                    Step = 0;
                }
            }
            // Only the last decimal digit of the total is used, which is Total mod 10. A total of
            // 7 gives 10 - 7 = 3, and a total ending in 0 gives 0.
            string ModulusCD = Total.ToString();
            int CD = int.Parse(ModulusCD.Substring(ModulusCD.Length - 1, 1));

            if (CD != 0)
            {
                CD = 10 - CD;
            }
            return CD.ToString();
        }
        /// <summary>
        /// モジュライン11ウエイト2-7チェックディジット
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static string GetModulus11Wait2_7(string inData)
        {
            // Weights cycle 2, 3, 4, 5, 6, 7 from the rightmost digit, then restart at 2 for the
            // seventh digit from the right.
            int Step = 0;
            int Total = 0;

            for (int i = inData.Length - 1; i >= 0; i--)
            {
                int TmpData = int.Parse(inData.Substring(i, 1));
                if (Step == 0)
                {
                    Total += TmpData * 2;
                    Step = 1;
                }
                else if (Step == 1)
                {
                    Total += TmpData * 3;
                    Step = 2;
                }
                else if (Step == 2)
                {
                    Total += TmpData * 4;
                    Step = 3;
                }
                else if (Step == 3)
                {
                    Total += TmpData * 5;
                    Step = 4;
                }
                else if (Step == 4)
                {
                    Total += TmpData * 6;
                    Step = 5;
                }
                else
                {
                    Total += TmpData * 7;
                    Step = 0;
                }
            }
            // Remainder is Total mod 11: for "123" the sum is 3*2 + 2*3 + 1*4 = 16, the remainder
            // is 5, and the check digit is 11 - 5 = 6.
            int Quotient = Total / 11;
            int Remainder = Total - (Quotient * 11);

            if (Remainder == 0)
            {
                return "0";
            }
            // Remainders 0 and 1 both give "0", which keeps the result a single digit; remainder 1
            // would otherwise produce "10".
            if (Remainder == 1)
            {
                return "0";
            }
            return (11 - Remainder).ToString();
        }
        /// <summary>
        /// モジュライン11剰余0ウエイト1チェックディジット
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static string GetModulus11Wait0(string inData)
        {
            // The weight grows by one per digit from the right: 1, 2, 3, and so on.
            int Weight = 0;
            int Total = 0;

            for (int i = inData.Length - 1; i >= 0; i--)
            {
                Weight++;
                int TmpData = int.Parse(inData.Substring(i, 1));
                Total = Total + (TmpData * Weight);
            }

            // For "123" the sum is 3*1 + 2*2 + 1*3 = 10, the remainder is 10, and the check digit
            // is 11 - 10 = 1.
            int Quotient = Total / 11;
            int Remainder = Total - (Quotient * 11);

            if (Remainder == 0)
            {
                return "0";
            }
            if (Remainder == 1)
            {
                return "0";
            }
            return (11 - Remainder).ToString();
        }
        /// <summary>
        /// バイト配列を比較する
        /// </summary>
        /// <param name="inData1"></param>
        /// <param name="inData2"></param>
        /// <returns></returns>
        public static bool CompareBytes(byte[] inData1, byte[] inData2)
        {
            // Arrays of different lengths are unequal without any scan; equal-length arrays are
            // compared element by element, and the first difference returns false.
            if (inData1.Length != inData2.Length)
            {
                return false;
            }
            for (int i = 0; i < inData1.Length; i++)
            {
                if (inData1[i] != inData2[i])
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 文字列配列を比較する
        /// </summary>
        /// <param name="inData1"></param>
        /// <param name="inData2"></param>
        /// <returns></returns>
        public static bool CompareStrings(string[] inData1, string[] inData2)
        {
            return CompareStrings(inData1, inData2, false);
        }
        /// <summary>
        /// 文字列配列を比較する
        /// </summary>
        /// <param name="inData1"></param>
        /// <param name="inData2"></param>
        /// <param name="inIgnoreCase"></param>
        /// <returns></returns>
        public static bool CompareStrings(string[] inData1, string[] inData2, bool inIgnoreCase)
        {
            if (inData1.Length != inData2.Length)
            {
                return false;
            }
            if (inIgnoreCase == true)
            {
                for (int i = 0; i < inData1.Length; i++)
                {
                    // Both sides are lowered with the current culture before comparing, so "ABC"
                    // equals "abc" here.
                    if (inData1[i].ToLower() != inData2[i].ToLower())
                    {
                        return false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < inData1.Length; i++)
                {
                    if (inData1[i] != inData2[i])
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// データベースに登録できる文字列かどうかを判断する
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsDBString(string inData)
        {
            // Delegates entirely to IsASCII, so only ASCII text counts as storable.
            return IsASCII(inData);
        }
        /// <summary>
        /// 許容できる文字列かどうかを判断する
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        public static bool IsAllowedString(string inString)
        {
            // Length counts UTF-16 code units, while LengthInTextElements counts user-perceived
            // characters. They differ for surrogate pairs and combining marks: "e" followed by
            // U+0301 has length 2 but is one element, so it is rejected.
            if (inString.Length != new StringInfo(inString).LengthInTextElements)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 許容できる文字列の文字数を返す
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        public static int AllowedStringLength(string inString)
        {
            // Counts text elements, so a surrogate pair counts as 1 where string.Length would give
            // 2.
            return new StringInfo(inString).LengthInTextElements;
        }
        /// <summary>
        /// 制御文字が含まれているか判断する
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        public static bool Include_ControlChar(string inString, string[] inExceptStrings)
        {
            StringInfo localStringInfo = new StringInfo(inString);
            for (int i = 0; i < localStringInfo.LengthInTextElements; i++)
            {
                // Each text element is taken whole, so a multi-character element is matched
                // against the exception list as a unit.
                string localChar = localStringInfo.SubstringByTextElements(i, 1);
                if (doCheckExceptString(localChar, inExceptStrings) == false)
                {
                    byte[] b_Char = Encoding.UTF8.GetBytes(localChar);
                    // Only elements that encode to a single UTF-8 byte, which means ASCII, are
                    // examined; anything outside ASCII is never flagged.
                    if (b_Char.Length == 1)
                    {
                        int localValue = (int)b_Char[0];
                        // Flags 0x00–0x1F, which includes tab, CR and LF, plus DEL (0x7F).
                        if (localValue < 32)
                        {
                            return true;
                        }
                        if (localValue == 0x7F)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 文字列が例外リストに含まれているかどうかを判断する
        /// </summary>
        /// <param name="inString"></param>
        /// <param name="inExceptStrings"></param>
        /// <returns></returns>
        private static bool doCheckExceptString(string inString, string[] inExceptStrings)
        {
            // Each entry is an exact, case-sensitive match; an empty list excludes nothing.
            foreach (string localString in inExceptStrings)
            {
                if (inString == localString)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 制御文字が含まれているか判断する
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        public static bool Include_ControlChar(string inString)
        {
            return Include_ControlChar(inString, new string[0]);
        }
        /// <summary>
        /// 制御文字が含まれているか判断する
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        public static bool Include_ControlChar_MultiLine(string inString)
        {
            // CR and LF are allowed here, so multi-line text passes while tabs and other control
            // characters still fail.
            return Include_ControlChar(inString, new string[] { "\r", "\n" });
        }
        /// <summary>
        /// 制御文字および記号が含まれているか判断する
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        public static bool Include_ControlChar_SymbolChar(string inString, string[] inExceptStrings)
        {
            StringInfo localStringInfo = new StringInfo(inString);
            for (int i = 0; i < localStringInfo.LengthInTextElements; i++)
            {
                string localChar = localStringInfo.SubstringByTextElements(i, 1);
                if (doCheckExceptString(localChar, inExceptStrings) == false)
                {
                    byte[] b_Char = Encoding.UTF8.GetBytes(localChar);
                    // Non-ASCII elements such as kana or full-width symbols are never flagged by
                    // this method.
                    if (b_Char.Length == 1)
                    {
                        int localValue = (int)b_Char[0];
                        // Among ASCII, the nested range checks leave only '0'–'9', 'A'–'Z' and
                        // 'a'–'z' unflagged; spaces, punctuation and control characters return
                        // true, so "ab-1" is flagged for '-'.
                        if (localValue < 48)                // '0'
                        {
                            return true;
                        }
                        if (localValue > 57)                // '9'
                        {
                            if (localValue < 65)            // 'A'
                            {
                                return true;
                            }
                            if (localValue > 90)            // 'Z'
                            {
                                if (localValue < 97)        // 'a'
                                {
                                    return true;
                                }
                                if (localValue > 122)       // 'z'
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
        /// <summary>
        /// 文字列のバイト数（UTF8）を取得する
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        public static int UTF8BytesLength(string inString)
        {
            return ConvertMethod.String2UTF8Byte(inString).Length;
        }
        /// <summary>
        /// 事業者CDがUCSまたはLBBかどうか
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public static bool IsSpecialOwnerCD(string inOwnerCD)
        {
            // Upper-casing here lets "ucs" or "Lbb" match, whereas calling IsUCSOwner or
            // IsLBBOwner directly is case-sensitive.
            inOwnerCD = inOwnerCD.ToUpper();
            if (IsUCSOwner(inOwnerCD) == true)
            {
                return true;
            }
            if (IsLBBOwner(inOwnerCD) == true)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 事業者CDがUCSかどうか
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public static bool IsUCSOwner(string inOwnerCD)
        {
            if (inOwnerCD == "UCS")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 事業者CDがLBBかどうか
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public static bool IsLBBOwner(string inOwnerCD)
        {
            if (inOwnerCD == "LBB")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// URLチェック
        /// </summary>
        /// <param name="inURL"></param>
        /// <param name="inCheckURLType"></param>
        /// <returns></returns>
        public static CheckURLResult CheckURL(string inURL, CheckURLTypeCode inCheckURLType)
        {
            Uri localUri;
            return CheckURL(inURL, inCheckURLType, out localUri);
        }
        /// <summary>
        /// URLチェック
        /// </summary>
        /// <param name="inURL"></param>
        /// <param name="inCheckURLType"></param>
        /// <returns></returns>
        public static CheckURLResult CheckURL(string inURL, CheckURLTypeCode inCheckURLType, out Uri outUri)
        {
            try
            {
                // Relative or malformed URLs throw UriFormatException and are reported as
                // URLFormatError, with outUri set to null.
                outUri = new Uri(inURL);

                // A URL that carries user information such as "user:pass@" before the host is
                // rejected even if it is otherwise well formed.
                if (string.IsNullOrEmpty(outUri.UserInfo) == false)
                {
                    return CheckURLResult.URLFormatError;               // 許容しない
                }

                // FQDNNoCheck stops after parsing, so no DNS lookup takes place.
                if (inCheckURLType == CheckURLTypeCode.FQDNNoCheck)
                {
                    return CheckURLResult.OK;
                }

                // The casts work because the first three CheckURLTypeCode values equal
                // CheckFQDNTypeCode's, and CheckURLResult's first three equal CheckFQDNResult's.
                // FQDNNoCheck (500) has no FQDN counterpart, which is why it is handled before
                // this line.
                return (CheckURLResult)(CheckFQDN(outUri.Host, (CheckFQDNTypeCode)inCheckURLType));
            }
            catch (UriFormatException)
            {
                outUri = null;
                return CheckURLResult.URLFormatError;
            }
            catch
            {
                // Any other exception is rethrown unchanged.
                throw;
            }
        }
        /// <summary>
        /// FQDNチェック
        /// </summary>
        /// <param name="inFQDN"></param>
        /// <param name="inCheckFQDNType"></param>
        /// <returns></returns>
        public static CheckFQDNResult CheckFQDN(string inFQDN, CheckFQDNTypeCode inCheckFQDNType)
        {
            try
            {
                // Flag records whether at least one IPv4 address was seen; IPv6 addresses are
                // skipped without any filtering.
                bool Flag = false;
                // This is a live DNS lookup, so the result depends on the resolver and the network
                // at call time, and the call can block.
                var IPAddresses = System.Net.Dns.GetHostAddresses(inFQDN);
                foreach (var IPAddress in IPAddresses)
                {
                    if (IPAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        Flag = true;
                    }
                    else if (IPAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        continue;
                    }
                    else
                    {
                        // Any address family other than IPv4 or IPv6 fails the whole check at
                        // once.
                        return CheckFQDNResult.IPTypeError;
                    }
                    byte[] localByte = IPAddress.GetAddressBytes();
                    if (localByte.Length != 4)
                    {
                        return CheckFQDNResult.HostNotFound;
                    }

                    // 例外チェック
                    int[] IntByte = IPEnvironments.GetIPAddrInt(localByte);
                    // Class D and class E rejection is switched on by BRGEnvironments flags;
                    // ExceptIPAddrs entries are then tested against every IPv4 address.
                    if ((BRGEnvironments.ExceptIPClassD == true) && IPEnvironments.IsClassD(IntByte))
                    {
                        return CheckFQDNResult.IPTypeError;
                    }
                    if ((BRGEnvironments.ExceptIPClassE == true) && IPEnvironments.IsClassE(IntByte))
                    {
                        return CheckFQDNResult.IPTypeError;
                    }
                    foreach (ExceptIPAddr localExceptIPAddr in BRGEnvironments.ExceptIPAddrs)
                    {
                        if (localExceptIPAddr.Match(IntByte))
                        {
                            return CheckFQDNResult.IPTypeError;
                        }
                    }

                    // With AllIP the public/private test is skipped, but the class and
                    // exception-list filters above still apply.
                    if (inCheckFQDNType == CheckFQDNTypeCode.AllIP)
                    {
                        continue;
                    }
                    // Every IPv4 address must be of the requested kind: one private address fails
                    // PublicIPOnly even if the others are public.
                    if (IPEnvironments.CheckPrivateIP(localByte))
                    {
                        if (inCheckFQDNType == CheckFQDNTypeCode.PublicIPOnly)
                        {
                            return CheckFQDNResult.IPTypeError;
                        }
                    }
                    else
                    {
                        if (inCheckFQDNType == CheckFQDNTypeCode.PrivateIPOnly)
                        {
                            return CheckFQDNResult.IPTypeError;
                        }
                    }
                }
                // A name that resolves only to IPv6 addresses ends here as IPTypeError.
                if (Flag == false)
                {
                    return CheckFQDNResult.IPTypeError;
                }
            }
            catch (System.Net.Sockets.SocketException localExcepption)
            {
                // Resolution failures with these four codes count as HostNotFound; any other
                // socket error is rethrown to the caller.
                if (localExcepption.ErrorCode == 11001)             // Host not found.
                {
                    return CheckFQDNResult.HostNotFound;
                }
                if (localExcepption.ErrorCode == 11002)             // This is usually a temporary error during hostname resolution and means that the local server did not receive a response from an authoritative server.
                {
                    return CheckFQDNResult.HostNotFound;
                }
                if (localExcepption.ErrorCode == 11003)             // A non recoverable error occurred during a database lookup.
                {
                    return CheckFQDNResult.HostNotFound;
                }
                if (localExcepption.ErrorCode == 11004)             // The requested name is valid, but no data of the requested type was found.
                {
                    return CheckFQDNResult.HostNotFound;
                }
                throw;
            }
            catch (ArgumentOutOfRangeException)
            {
                // ArgumentOutOfRangeException derives from ArgumentException, so it has to be
                // caught first; both map to HostNotFound.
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
            // Reached only when at least one IPv4 address was found and every IPv4 address passed
            // the filters.
            return CheckFQDNResult.OK;
        }
        /// <summary>
        /// IPv4アドレスどうか
        /// </summary>
        /// <param name="inFQDN"></param>
        /// <returns></returns>
        public static bool IsIPv4Addr(string inFQDN)
        {
            if (RegularExpression(inFQDN, @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$", false, false))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// ファイル名使用不可文字が含まれていないかどうかを判断する
        /// </summary>
        /// <param name="inFileName"></param>
        /// <returns></returns>
        public static bool CheckFileName_InvalidChar(string inFileName)
        {
            // True means the name contains none of the characters that
            // Path.GetInvalidFileNameChars reports for the current platform.
            if (inFileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// FQDNチェック結果
        /// </summary>
        public enum CheckFQDNResult
        {
            /// <summary>
            /// OK
            /// </summary>
            OK = 100,
            /// <summary>
            /// ホストが見つからない
            /// </summary>
            HostNotFound = 200,
            /// <summary>
            /// IPの種類がおかしい
            /// </summary>
            IPTypeError = 300,
        }
        /// <summary>
        /// FQDNチェックの方式
        /// </summary>
        public enum CheckFQDNTypeCode
        {
            /// <summary>
            /// パブリックIP,プライベートIP両方チェックしない
            /// </summary>
            AllIP = 200,
            /// <summary>
            /// パブリックIPのみチェック
            /// </summary>
            PublicIPOnly = 300,
            /// <summary>
            /// プライベートIPのみチェック
            /// </summary>
            PrivateIPOnly = 400,
        }
        /// <summary>
        /// URLチェック結果
        /// </summary>
        public enum CheckURLResult
        {
            /// <summary>
            /// OK
            /// </summary>
            OK = CheckMethod.CheckFQDNResult.OK,
            /// <summary>
            /// ホストが見つからない
            /// </summary>
            HostNotFound = CheckMethod.CheckFQDNResult.HostNotFound,
            /// <summary>
            /// IPの種類がおかしい
            /// </summary>
            IPTypeError = CheckMethod.CheckFQDNResult.IPTypeError,
            /// <summary>
            /// URLのフォーマットがおかしい
            /// </summary>
            URLFormatError = 400,
        }
        /// <summary>
        /// URLチェックの方式
        /// </summary>
        public enum CheckURLTypeCode
        {
            /// <summary>
            /// パブリックIP,プライベートIP両方チェックしない
            /// </summary>
            AllIP = CheckMethod.CheckFQDNTypeCode.AllIP,
            /// <summary>
            /// パブリックIPのみチェック
            /// </summary>
            PublicIPOnly = CheckMethod.CheckFQDNTypeCode.PublicIPOnly,
            /// <summary>
            /// プライベートIPのみチェック
            /// </summary>
            PrivateIPOnly = CheckMethod.CheckFQDNTypeCode.PrivateIPOnly,
            /// <summary>
            /// チェックしない
            /// </summary>
            FQDNNoCheck = 500,
        }
        /// <summary>
        /// ￥マークをバックスラッシュに変換するかどうか
        /// </summary>
        public enum YenMarkConvertCode
        {
            /// <summary>
            /// 変換する
            /// </summary>
            Convert = 100,
            /// <summary>
            /// 変換しない
            /// </summary>
            NoConvert = 200,
        }
    }
}
