/*
 * Static helpers with no shared mutable state that turn strings into bytes and back in several
 * textual forms, clean up and escape strings, replace and truncate text, hash data, and build
 * URLs. Most helpers run through the UTF-8 pair at the top. The hex and Base64 extension decoders
 * use a strict UTF-8 encoding, so malformed bytes throw instead of becoming replacement
 * characters. The Base64 extension form has its own encoder and decoder, because it drops padding,
 * swaps alphabets and wraps the body in a type tag and an end marker.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// 変換メソッド
    /// 文字列とバイト列(UTF-8/UTF-16LE/16進/Base64/Base64拡張)の変換、文字列の整形・置換・切り詰め、
    /// ハッシュ、URLの組み立てを行います。
    /// </summary>
    public static class ConvertMethod {

        #region 定義
        /// <summary>
        /// Base64拡張表記: [先頭の拡張文字(種類)] + [Base64 (パディング(=)なし)] + [末尾の拡張文字(!)]
        ///	[8] UTF-8、URL/ファイル名で使える文字 (A-Z a-z 0-9 - _)
        ///	[S] UTF-8、文字コード順の文字 (+ / 0-9 A-Z a-z) 元の文字列(UTF-8のバイト)と同じ順に並ぶ
        ///	[U] UTF-16LE、URL/ファイル名で使える文字
        ///	末尾の ! はどの文字よりも小さいので、[S] の並び順を崩しません。空文字列は "[8]!" などになります。
        /// </summary>
        private const string c_Base64Extension_UTF8 = "[8]";
        private const string c_Base64Extension_UTF8_Sort = "[S]";
        private const string c_Base64Extension_UNICODE = "[U]";
        private const char c_Base64Extension_End = '!';
        /// <summary>
        /// Same 64 symbols as standard Base64, but with - and _ in place of + and /, so the result
        /// can go into URLs and file names unescaped.
        /// </summary>
        private const string c_Base64Chars_Extension = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-_";
        /// <summary>
        /// The standard symbols reordered into ascending ordinal order, so ordinal comparison of
        /// encoded bodies follows comparison of the UTF-8 bytes; the end marker sorts below all of
        /// them, so a shorter prefix still sorts first.
        /// </summary>
        private const string c_Base64Chars_Sort = "+/0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        private const string c_HexChars = "0123456789ABCDEF";

        /// <summary>
        /// UriEncodeで変換しない文字 (RFC 3986 unreserved)
        /// </summary>
        private const string c_UriUnreservedMarks = "-_.~";

        /// <summary>
        /// 不正なバイト列で例外を出すUTF-8 (Base64拡張表記の復元用)
        /// </summary>
        private static readonly Encoding s_StrictUTF8 = new UTF8Encoding(false, true);
        #endregion

        #region UTF-8 / UTF-16LE
        /// <summary>
        /// Encoding.GetBytes emits no byte-order mark; null input throws ArgumentNullException.
        /// </summary>
        public static byte[] String2UTF8Byte(string inString) {
            return Encoding.UTF8.GetBytes(inString);
        }

        /// <summary>
        /// Uses the lenient UTF-8 encoding, so invalid bytes become U+FFFD here, unlike
        /// HexString2String and Base64Extension2String, which throw.
        /// </summary>
        public static string UTF8Byte2String(byte[] inBytes) {
            return Encoding.UTF8.GetString(inBytes);
        }

        public static byte[] String2UnicodeByte(string inString) {
            return Encoding.Unicode.GetBytes(inString);
        }

        public static string UnicodeByte2String(byte[] inBytes) {
            return Encoding.Unicode.GetString(inBytes);
        }
        #endregion

        #region 16進
        /// <summary>
        /// バイト列 → 16進文字列(大文字)
        /// </summary>
        public static string Byte2HexString(byte[] inBytes) {
            // Each byte becomes two characters, high nibble first: 0x3A gives "3A", so the output
            // is always twice the byte count.
            StringBuilder wOut = new StringBuilder(inBytes.Length * 2);
            foreach (byte wByte in inBytes) {
                wOut.Append(c_HexChars[wByte >> 4]);
                wOut.Append(c_HexChars[wByte & 0x0F]);
            }
            return wOut.ToString();
        }

        /// <summary>
        /// 16進文字列(大文字小文字可) → バイト列 (不正な文字列は FormatException)
        /// </summary>
        public static byte[] HexString2Byte(string inHexString) {
            // An odd length is rejected before any character is read.
            if (inHexString.Length % 2 != 0) {
                throw new FormatException("Invalid Hex String Length.");
            }
            byte[] wBytes = new byte[inHexString.Length / 2];
            for (int wIndex = 0; wIndex < wBytes.Length; wIndex++) {
                // Two characters make one byte: "7f" gives (7 << 4) | 15 = 0x7F. An invalid
                // character throws from doHexValue.
                wBytes[wIndex] = (byte)((doHexValue(inHexString[wIndex * 2]) << 4) | doHexValue(inHexString[wIndex * 2 + 1]));
            }
            return wBytes;
        }

        /// <summary>
        /// 文字列(UTF-8) → 16進文字列
        /// </summary>
        public static string String2HexString(string inString) {
            return Byte2HexString(String2UTF8Byte(inString));
        }

        /// <summary>
        /// 16進文字列 → 文字列(UTF-8)
        /// </summary>
        public static string HexString2String(string inHexString) {
            // The strict encoding throws DecoderFallbackException, an ArgumentException, on bytes
            // that are not valid UTF-8.
            return s_StrictUTF8.GetString(HexString2Byte(inHexString));
        }

        private static int doHexValue(char inChar) {
            if (inChar >= '0' && inChar <= '9') {
                return inChar - '0';
            }
            if (inChar >= 'A' && inChar <= 'F') {
                return inChar - 'A' + 10;
            }
            if (inChar >= 'a' && inChar <= 'f') {
                return inChar - 'a' + 10;
            }
            throw new FormatException("Invalid Hex Char.");
        }
        #endregion

        #region Base64 / Base64拡張
        /// <summary>
        /// Standard alphabet with = padding; Base642Byte throws FormatException on malformed input.
        /// </summary>
        public static string Byte2Base64(byte[] inBytes) {
            return Convert.ToBase64String(inBytes);
        }

        public static byte[] Base642Byte(string inBase64) {
            return Convert.FromBase64String(inBase64);
        }

        /// <summary>
        /// 文字列 → Base64拡張表記 (UTF-8)
        /// </summary>
        public static string String2Base64Extension(string inString) {
            return doEncodeBase64Extension(c_Base64Extension_UTF8, c_Base64Chars_Extension, String2UTF8Byte(inString));
        }

        /// <summary>
        /// 文字列 → Base64拡張表記 (UTF-8、並び順を保つ: DBの並べ替え用)
        /// </summary>
        public static string String2Base64Extension_UTF8_Sort(string inString) {
            return doEncodeBase64Extension(c_Base64Extension_UTF8_Sort, c_Base64Chars_Sort, String2UTF8Byte(inString));
        }

        /// <summary>
        /// 文字列 → Base64拡張表記 (UTF-16LE)
        /// </summary>
        public static string String2Base64Extension_UNICODE(string inString) {
            return doEncodeBase64Extension(c_Base64Extension_UNICODE, c_Base64Chars_Extension, String2UnicodeByte(inString));
        }

        /// <summary>
        /// Base64拡張表記(3種とも) → 文字列 (空文字列は空文字列)
        /// 不正な表記は FormatException / ArgumentException
        /// </summary>
        public static string Base64Extension2String(string inBase64Extension) {
            // Only the empty string maps to empty without a tag; an empty body such as "[8]!" also
            // decodes to an empty string.
            if (inBase64Extension.Length == 0) {
                return string.Empty;
            }
            // Four characters is the shortest valid form: a three-character tag plus the end
            // marker.
            if (inBase64Extension.Length < 4 || inBase64Extension[inBase64Extension.Length - 1] != c_Base64Extension_End) {
                throw new FormatException("Invalid Base64Extension Format.");
            }
            string wBody = inBase64Extension.Substring(3, inBase64Extension.Length - 4);
            // The tag chooses both the alphabet and the text encoding; an unknown tag throws.
            switch (inBase64Extension.Substring(0, 3)) {
                case c_Base64Extension_UTF8:
                    return s_StrictUTF8.GetString(doDecodeBase64Body(c_Base64Chars_Extension, wBody));
                case c_Base64Extension_UTF8_Sort:
                    return s_StrictUTF8.GetString(doDecodeBase64Body(c_Base64Chars_Sort, wBody));
                case c_Base64Extension_UNICODE:
                    byte[] wBytes = doDecodeBase64Body(c_Base64Chars_Extension, wBody);
                    // UTF-16LE needs two bytes per code unit, so an odd count cannot be a whole
                    // string.
                    if (wBytes.Length % 2 != 0) {
                        throw new FormatException("Invalid Base64Extension Length.");
                    }
                    return Encoding.Unicode.GetString(wBytes);
                default:
                    throw new FormatException("Invalid Base64Extension Type.");
            }
        }

        private static string doEncodeBase64Extension(string inType, string inChars, byte[] inBytes) {
            // Rough capacity: four characters per three bytes plus the tag and the marker.
            StringBuilder wOut = new StringBuilder(inBytes.Length * 4 / 3 + 4);
            wOut.Append(inType);
            for (int wIndex = 0; wIndex < inBytes.Length; wIndex += 3) {
                int wCount = Math.Min(3, inBytes.Length - wIndex);
                // Up to three bytes are packed into 24 bits, first byte highest; missing bytes
                // stay zero.
                int wBits = inBytes[wIndex] << 16;
                if (wCount > 1) {
                    wBits |= inBytes[wIndex + 1] << 8;
                }
                if (wCount > 2) {
                    wBits |= inBytes[wIndex + 2];
                }
                // 1バイト→2文字、2バイト→3文字、3バイト→4文字
                for (int wChar = 0; wChar <= wCount; wChar++) {
                    // Example, "A" (0x41): the packed value is 0x410000, one byte gives two
                    // characters, and (0x410000 >> 18) & 63 = 16 and (0x410000 >> 12) & 63 = 16,
                    // so the result is "[8]QQ!" with no padding.
                    wOut.Append(inChars[(wBits >> (18 - wChar * 6)) & 0x3F]);
                }
            }
            // The marker is appended even for empty input, so an empty string encodes to "[8]!".
            wOut.Append(c_Base64Extension_End);
            return wOut.ToString();
        }

        private static byte[] doDecodeBase64Body(string inChars, string inBody) {
            // The encoder writes 2, 3 or 4 characters per group, so a final group of one character
            // cannot occur.
            if (inBody.Length % 4 == 1) {
                throw new FormatException("Invalid Base64Extension Length.");
            }
            List<byte> wBytes = new List<byte>(inBody.Length * 3 / 4);
            for (int wIndex = 0; wIndex < inBody.Length; wIndex += 4) {
                int wCount = Math.Min(4, inBody.Length - wIndex);
                int wBits = 0;
                // Always shifts four times, counting missing characters as zero, so the bits line
                // up with the encoder's 24-bit group.
                for (int wChar = 0; wChar < 4; wChar++) {
                    int wValue = 0;
                    if (wChar < wCount) {
                        wValue = inChars.IndexOf(inBody[wIndex + wChar]);
                        if (wValue < 0) {
                            throw new FormatException("Invalid Base64Extension Char.");
                        }
                    }
                    wBits = (wBits << 6) | wValue;
                }
                // n characters give n - 1 bytes. Example: "QQ" packs to 0x410000 and gives the
                // single byte 0x41; the byte cast keeps only the low 8 bits.
                for (int wByte = 0; wByte < wCount - 1; wByte++) {
                    wBytes.Add((byte)(wBits >> (16 - wByte * 8)));
                }
            }
            return wBytes.ToArray();
        }
        #endregion

        #region ビッグエンディアン
        /// <summary>
        /// int → 4バイト(ビッグエンディアン)
        /// </summary>
        public static byte[] Int2BigEndianBytes(int inValue) {
            // Most significant byte first; the casts keep the low 8 bits, so -1 gives FF FF FF FF.
            return new byte[] { (byte)(inValue >> 24), (byte)(inValue >> 16), (byte)(inValue >> 8), (byte)inValue };
        }

        /// <summary>
        /// 先頭4バイト(ビッグエンディアン) → int
        /// </summary>
        public static int BigEndianBytes2Int(byte[] inBytes) {
            // Reads only the first four bytes and throws IndexOutOfRangeException if there are
            // fewer. Example: 00 00 01 02 gives 258; a first byte of 0x80 or more gives a negative
            // value.
            return (inBytes[0] << 24) | (inBytes[1] << 16) | (inBytes[2] << 8) | inBytes[3];
        }
        #endregion

        #region 文字列の整形
        /// <summary>
        /// 円記号(U+00A5)を\に変換
        /// </summary>
        public static string UTF8_Yen2Backslash(string inString) {
            return inString.Replace('\u00A5', '\\');
        }

        /// <summary>
        /// 1行の文字列に整形 (null→空文字列、改行・タブ→空白、その他の制御文字は削除)
        /// </summary>
        public static string CleanupString(string inString) {
            if (inString == null) {
                return string.Empty;
            }
            StringBuilder wOut = new StringBuilder(inString.Length);
            for (int wIndex = 0; wIndex < inString.Length; wIndex++) {
                char wChar = inString[wIndex];
                // The CR of a CRLF pair is skipped, so the pair becomes one space: "a\r\nb" gives
                // "a b".
                if (wChar == '\r' && wIndex + 1 < inString.Length && inString[wIndex + 1] == '\n') {
                    continue;
                }
                if (wChar == '\r' || wChar == '\n' || wChar == '\t') {
                    wOut.Append(' ');
                } else if (!char.IsControl(wChar)) {
                    wOut.Append(wChar);
                }
            }
            return wOut.ToString();
        }

        /// <summary>
        /// 複数行の文字列に整形 (null→空文字列、改行はEnvironment.NewLineに統一、タブ以外の制御文字は削除)
        /// </summary>
        public static string CleanupString_MultiLine(string inString) {
            if (inString == null) {
                return string.Empty;
            }
            StringBuilder wOut = new StringBuilder(inString.Length);
            for (int wIndex = 0; wIndex < inString.Length; wIndex++) {
                char wChar = inString[wIndex];
                if (wChar == '\r' || wChar == '\n') {
                    // CRLF is read as one break, and a lone CR or LF is one break too: "a\rb\r\nc"
                    // gives a, b and c on three lines.
                    if (wChar == '\r' && wIndex + 1 < inString.Length && inString[wIndex + 1] == '\n') {
                        wIndex++;
                    }
                    wOut.Append(Environment.NewLine);
                } else if (wChar == '\t' || !char.IsControl(wChar)) {
                    wOut.Append(wChar);
                }
            }
            return wOut.ToString();
        }

        /// <summary>
        /// 改行と\を1行の表記に変換 (\ → \\、CR → \r、LF → \n)
        /// </summary>
        public static string NewLine2Escape(string inString) {
            StringBuilder wOut = new StringBuilder(inString.Length + 16);
            foreach (char wChar in inString) {
                switch (wChar) {
                    // Backslash is doubled first, which keeps the form reversible: a backslash
                    // followed by a real LF gives four characters, \\\n, which Escape2NewLine
                    // reads back exactly. Null input throws.
                    case '\\': wOut.Append("\\\\"); break;
                    case '\r': wOut.Append("\\r"); break;
                    case '\n': wOut.Append("\\n"); break;
                    default: wOut.Append(wChar); break;
                }
            }
            return wOut.ToString();
        }

        /// <summary>
        /// NewLine2Escapeの表記を元に戻す
        /// </summary>
        public static string Escape2NewLine(string inString) {
            StringBuilder wOut = new StringBuilder(inString.Length);
            for (int wIndex = 0; wIndex < inString.Length; wIndex++) {
                char wChar = inString[wIndex];
                if (wChar == '\\' && wIndex + 1 < inString.Length) {
                    char wNext = inString[wIndex + 1];
                    // Unknown escapes and a trailing lone backslash are copied verbatim: "\t"
                    // stays two characters.
                    if (wNext == '\\' || wNext == 'r' || wNext == 'n') {
                        wOut.Append(wNext == '\\' ? '\\' : (wNext == 'r' ? '\r' : '\n'));
                        wIndex++;
                        continue;
                    }
                }
                wOut.Append(wChar);
            }
            return wOut.ToString();
        }
        #endregion

        #region 置換
        /// <summary>
        /// 辞書のキーを値に置換 (キーごとに順に置換)
        /// </summary>
        /// <param name="inString">対象</param>
        /// <param name="inReplaceDictionary">置換辞書</param>
        /// <param name="inIgnoreCase">キーの大文字小文字を無視する</param>
        public static string StringReplace(string inString, Dictionary<string, string> inReplaceDictionary, bool inIgnoreCase) {
            string wResult = inString;
            // Replacement runs pair by pair, and each pass sees the output of the earlier ones.
            // Dictionary enumeration order is not specified, so with {"a":"b", "b":"c"} the input
            // "a" can give "b" or "c".
            foreach (KeyValuePair<string, string> wPair in inReplaceDictionary) {
                // A null value counts as empty; empty keys are skipped inside doReplace.
                wResult = doReplace(wResult, wPair.Key, wPair.Value ?? string.Empty, inIgnoreCase);
            }
            return wResult;
        }

        /// <summary>
        /// 辞書のキーを値に置換 (先頭から1回だけ走査し、同じ位置では長いキーを優先。置換後の文字列は再び置換しない)
        /// </summary>
        /// <param name="inString">対象</param>
        /// <param name="inReplaceDictionary">置換辞書</param>
        /// <param name="inIgnoreCase">キーの大文字小文字を無視する</param>
        public static string StringReplaceEx(string inString, Dictionary<string, string> inReplaceDictionary, bool inIgnoreCase) {
            List<KeyValuePair<string, string>> wPairs = new List<KeyValuePair<string, string>>();
            foreach (KeyValuePair<string, string> wPair in inReplaceDictionary) {
                // Empty keys are dropped because they would match at every position.
                if (!string.IsNullOrEmpty(wPair.Key)) {
                    wPairs.Add(wPair);
                }
            }
            // Longest key first, so at any position the longest matching key wins.
            wPairs.Sort((x, y) => y.Key.Length.CompareTo(x.Key.Length));
            StringComparison wComparison = inIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

            StringBuilder wOut = new StringBuilder(inString.Length + 16);
            int wIndex = 0;
            while (wIndex < inString.Length) {
                bool wMatched = false;
                foreach (KeyValuePair<string, string> wPair in wPairs) {
                    // A match needs the whole key to lie inside the remaining text. Example: with
                    // {"a":"1", "ab":"2"}, "abc" gives "2c", and the inserted values are never
                    // scanned again.
                    if (string.Compare(inString, wIndex, wPair.Key, 0, wPair.Key.Length, wComparison) == 0
                        && wIndex + wPair.Key.Length <= inString.Length) {
                        wOut.Append(wPair.Value);
                        wIndex += wPair.Key.Length;
                        wMatched = true;
                        break;
                    }
                }
                if (!wMatched) {
                    wOut.Append(inString[wIndex]);
                    wIndex++;
                }
            }
            return wOut.ToString();
        }

        private static string doReplace(string inString, string inOldValue, string inNewValue, bool inIgnoreCase) {
            if (string.IsNullOrEmpty(inOldValue)) {
                return inString;
            }
            StringComparison wComparison = inIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            StringBuilder wOut = new StringBuilder(inString.Length);
            int wStart = 0;
            int wFound;
            // Searching resumes after the replaced text, so a new value that contains the old one
            // does not loop: replacing "a" with "aa" in "aa" gives "aaaa".
            while ((wFound = inString.IndexOf(inOldValue, wStart, wComparison)) >= 0) {
                wOut.Append(inString, wStart, wFound - wStart);
                wOut.Append(inNewValue);
                wStart = wFound + inOldValue.Length;
            }
            wOut.Append(inString, wStart, inString.Length - wStart);
            return wOut.ToString();
        }
        #endregion

        #region 切り詰め
        /// <summary>
        /// UTF-8のバイト数で切り詰め (超えた場合は切り詰めて末尾に inOverflowString を付け、全体で inMaxByteLength 以内)
        /// </summary>
        public static string ShrinkTextUseByteLength(string inText, string inOverflowString, int inMaxByteLength) {
            bool wIsOverflow;
            return ShrinkTextUseByteLength(inText, inOverflowString, inMaxByteLength, out wIsOverflow);
        }

        /// <summary>
        /// UTF-8のバイト数で切り詰め (null は空文字列)
        /// </summary>
        /// <param name="outIsOverflow">切り詰めた場合 true</param>
        public static string ShrinkTextUseByteLength(string inText, string inOverflowString, int inMaxByteLength, out bool outIsOverflow) {
            outIsOverflow = false;
            if (inText == null) {
                return string.Empty;
            }
            // Text that fits is returned unchanged with the flag false.
            if (Encoding.UTF8.GetByteCount(inText) <= inMaxByteLength) {
                return inText;
            }
            outIsOverflow = true;
            string wOverflow = inOverflowString ?? string.Empty;
            // The text gets whatever the overflow string leaves. Example: a 10-byte limit with
            // "..." (3 bytes) leaves 7, so "あいうえ" (12 bytes) becomes "あい" plus "...", 9 bytes in
            // all.
            int wRest = inMaxByteLength - Encoding.UTF8.GetByteCount(wOverflow);
            if (wRest < 0) {
                // If the overflow string alone is longer than the limit, only its cut-down prefix
                // is returned.
                return doCutByteLength(wOverflow, inMaxByteLength);
            }
            return doCutByteLength(inText, wRest) + wOverflow;
        }

        /// <summary>
        /// 文字数で切り詰め (超えた場合は切り詰めて末尾に inOverflowString を付け、全体で inMaxLength 以内)
        /// </summary>
        public static string ShrinkTextUseStringLength(string inText, string inOverflowString, int inMaxLength) {
            if (inText == null) {
                return string.Empty;
            }
            if (inText.Length <= inMaxLength) {
                return inText;
            }
            string wOverflow = inOverflowString ?? string.Empty;
            // Lengths here are UTF-16 code units, not bytes or user-visible characters.
            int wRest = inMaxLength - wOverflow.Length;
            if (wRest < 0) {
                return wOverflow.Substring(0, inMaxLength);
            }
            // Cutting right after a high surrogate would split a pair, so one more unit is
            // dropped. Example: a limit of 3 and a 1-unit overflow give a remainder of 2; if unit
            // 1 is a high surrogate, only unit 0 is kept.
            if (wRest > 0 && char.IsHighSurrogate(inText[wRest - 1])) {
                wRest--;
            }
            return inText.Substring(0, wRest) + wOverflow;
        }

        /// <summary>
        /// 文字の途中(サロゲートペアを含む)で切らずに UTF-8 のバイト数以内の先頭部分を返す
        /// </summary>
        private static string doCutByteLength(string inText, int inMaxByteLength) {
            int wBytes = 0;
            int wIndex = 0;
            while (wIndex < inText.Length) {
                // A high surrogate is measured together with the next unit, so a pair counts as
                // its 4 UTF-8 bytes and is kept or dropped as a whole.
                int wCharCount = (char.IsHighSurrogate(inText[wIndex]) && wIndex + 1 < inText.Length) ? 2 : 1;
                int wCharBytes = Encoding.UTF8.GetByteCount(inText.Substring(wIndex, wCharCount));
                // Stops at the first character that does not fit, so the prefix never exceeds the
                // limit; a limit of 0 gives an empty string.
                if (wBytes + wCharBytes > inMaxByteLength) {
                    break;
                }
                wBytes += wCharBytes;
                wIndex += wCharCount;
            }
            return inText.Substring(0, wIndex);
        }
        #endregion

        #region ハッシュ
        public static byte[] GetMD5(byte[] inBytes) {
            // Each hash object is disposed after one ComputeHash. The results are 16 bytes for
            // MD5, 32 for SHA-256 and 64 for SHA-512.
            using (MD5 wMD5 = MD5.Create()) {
                return wMD5.ComputeHash(inBytes);
            }
        }

        public static byte[] GetMD5_UTF8(string inString) {
            return GetMD5(String2UTF8Byte(inString));
        }

        public static byte[] GetSHA256(byte[] inBytes) {
            using (SHA256 wSHA256 = SHA256.Create()) {
                return wSHA256.ComputeHash(inBytes);
            }
        }

        public static byte[] GetSHA256_UTF8(string inString) {
            return GetSHA256(String2UTF8Byte(inString));
        }

        public static byte[] GetSHA512_UTF8(string inString) {
            using (SHA512 wSHA512 = SHA512.Create()) {
                return wSHA512.ComputeHash(String2UTF8Byte(inString));
            }
        }

        public static byte[] GetHMACSHA256(byte[] inKey, byte[] inData) {
            // HMACSHA256 accepts a key of any length; the result is 32 bytes.
            using (HMACSHA256 wHMAC = new HMACSHA256(inKey)) {
                return wHMAC.ComputeHash(inData);
            }
        }
        #endregion

        #region URL
        /// <summary>
        /// ポートからURLの先頭部分を作る (443: https://FQDN、80: http://FQDN、その他: http://FQDN:port)
        /// </summary>
        public static string GetURIString(string inFQDN, int inPort) {
            if (inPort == 443) {
                return "https://" + inFQDN;
            }
            if (inPort == 80) {
                return "http://" + inFQDN;
            }
            return "http://" + inFQDN + ":" + inPort.ToString();
        }

        /// <summary>
        /// URL (先頭部分 + パス)
        /// </summary>
        public static string GetURL(string inFQDN, int inPort, string inUri) {
            string wUri = inUri ?? string.Empty;
            // Null becomes "/" and a missing leading slash is added; this overload with a site and
            // file name does no such fixing.
            if (!wUri.StartsWith("/")) {
                wUri = "/" + wUri;
            }
            return GetURIString(inFQDN, inPort) + wUri;
        }

        /// <summary>
        /// URL (先頭部分 + /サイト名/ファイル名)
        /// </summary>
        public static string GetURL(string inFQDN, int inPort, string inSiteName, string inFileName) {
            return GetURIString(inFQDN, inPort) + "/" + inSiteName + "/" + inFileName;
        }

        /// <summary>
        /// URL (先頭部分 + パス + ?キー=値&amp;…)
        /// </summary>
        public static string GetURL(string inFQDN, int inPort, string inUri, Dictionary<string, string> inArguments) {
            return GetURLWithQueryStrings(GetURL(inFQDN, inPort, inUri), inArguments);
        }

        /// <summary>
        /// URLにQueryStringを付ける (値はUriEncode、既に?があれば&amp;でつなぐ)
        /// </summary>
        public static string GetURLWithQueryStrings(string inURL, Dictionary<string, string> inQueryStringDictionary) {
            // With no arguments the URL is returned as it is, with no trailing "?".
            if (inQueryStringDictionary == null || inQueryStringDictionary.Count == 0) {
                return inURL;
            }
            StringBuilder wOut = new StringBuilder(inURL);
            char wSeparator = inURL.IndexOf('?') >= 0 ? '&' : '?';
            foreach (KeyValuePair<string, string> wPair in inQueryStringDictionary) {
                wOut.Append(wSeparator);
                // Keys and values are both encoded; a null value gives "key=".
                wOut.Append(UriEncode(wPair.Key) + "=" + UriEncode(wPair.Value ?? string.Empty));
                wSeparator = '&';
            }
            return wOut.ToString();
        }

        /// <summary>
        /// URLエンコード (RFC 3986: A-Z a-z 0-9 - _ . ~ 以外はUTF-8の%XX(大文字))
        /// </summary>
        public static string UriEncode(string inString) {
            StringBuilder wOut = new StringBuilder(inString.Length * 3);
            // Works on UTF-8 bytes, so every byte of a multibyte character is escaped: "é" gives
            // "%C3%A9" and a space gives "%20". Null input throws.
            foreach (byte wByte in String2UTF8Byte(inString)) {
                char wChar = (char)wByte;
                if ((wChar >= 'A' && wChar <= 'Z') || (wChar >= 'a' && wChar <= 'z') || (wChar >= '0' && wChar <= '9') || c_UriUnreservedMarks.IndexOf(wChar) >= 0) {
                    wOut.Append(wChar);
                } else {
                    wOut.Append('%');
                    wOut.Append(c_HexChars[wByte >> 4]);
                    wOut.Append(c_HexChars[wByte & 0x0F]);
                }
            }
            return wOut.ToString();
        }
        #endregion
    }
}
