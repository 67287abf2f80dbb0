/*
 * Converts between the string list held by the StringTable base and one delimited line of text.
 * Export quotes any item that contains the separator, a quote, CR or LF, and doubles its inner
 * quotes. Import walks the text once as a small state machine driven by an in-quote flag and a
 * was-quoted flag, and trims blanks outside quotes when asked. The separator is fixed at
 * construction and reused by the Plain property in both directions.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// CSV	区切り文字列
    ///
    ///		StringTableを継承し、多重文字列を区切り文字(既定はカンマ)で1つの文字列に変換するクラスです。
    ///
    ///		[CSV 形式]
    ///			要素を区切り文字でつなぎます。区切り文字、ダブルクォート、改行を含む要素は
    ///			ダブルクォートで囲み、要素中のダブルクォートは2つ重ねます。
    ///			空文字列は要素数0です。閉じていないダブルクォートは文字列の末尾までを要素とします。
    ///			Enhanced 形式の読み込みでは、クォートの外側の空白(スペース、タブ)を取り除きます。
    /// </summary>
    public class CSV : StringTable {

        #region 定義
        /// <summary>
        /// Only Enhanced turns on trimming; any other value parses as Plain.
        /// </summary>
        public enum StringStyle {
            /// <summary>そのまま</summary>
            Plain = 9,
            /// <summary>要素前後の空白を取り除く</summary>
            Enhanced = 10
        }

        private const char c_DefaultSeparator = ',';
        private const char c_Quote = '"';

        /// <summary>
        /// Only the separator constructor changes this, so the Enhanced constructor always parses
        /// with a comma.
        /// </summary>
        private char m_Separator = c_DefaultSeparator;
        #endregion

        #region コンストラクタ
        public CSV()
            : base() {
        }

        public CSV(int inEntry)
            : base(inEntry) {
        }

        public CSV(string[] inItems)
            : base(inItems) {
        }

        public CSV(List<string> inItemList)
            : base(inItemList) {
        }

        /// <summary>
        /// CSV文字列から作成
        /// </summary>
        /// <param name="inString">CSV文字列</param>
        /// <param name="inStyle">形式</param>
        public CSV(string inString, StringStyle inStyle) {
            this.Items = doImportString(inString, c_DefaultSeparator, inStyle == StringStyle.Enhanced);
        }

        /// <summary>
        /// 区切り文字を指定して区切り文字列から作成
        /// </summary>
        /// <param name="inString">区切り文字列</param>
        /// <param name="inSeparator">区切り文字</param>
        public CSV(string inString, char inSeparator) {
            m_Separator = inSeparator;
            this.Items = doImportString(inString, inSeparator, false);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// CSV文字列
        /// </summary>
        public string Plain {
            get { return doExportString(); }
            // The setter never trims, even on an instance built in Enhanced style.
            set { this.Items = doImportString(value, m_Separator, false); }
        }
        #endregion

        #region Import/Export (Private)
        private string doExportString() {
            StringBuilder wOut = new StringBuilder(256);
            string[] wItems = this.Items;
            for (int wIndex = 0; wIndex < wItems.Length; wIndex++) {
                if (wIndex > 0) {
                    wOut.Append(m_Separator);
                }
                // Null items are written as empty fields. Example: items a,b and c export as
                // "a,b",c. A list holding one empty item exports as an empty string, which reads
                // back as zero items.
                string wItem = wItems[wIndex] ?? string.Empty;
                if (wItem.IndexOf(m_Separator) >= 0 || wItem.IndexOf(c_Quote) >= 0 || wItem.IndexOf('\r') >= 0 || wItem.IndexOf('\n') >= 0) {
                    wOut.Append(c_Quote);
                    wOut.Append(wItem.Replace("\"", "\"\""));
                    wOut.Append(c_Quote);
                } else {
                    wOut.Append(wItem);
                }
            }
            return wOut.ToString();
        }

        /// <summary>
        /// Example in Enhanced style, input  "a,b" , c: the leading blank is dropped at the quote,
        /// a,b is read inside quotes, the blank after the closing quote is skipped, the comma ends
        /// item a,b, then " c" is trimmed to c.
        /// </summary>
        private static string[] doImportString(string inString, char inSeparator, bool inTrim) {
            List<string> wItems = new List<string>();
            // Null or empty text gives zero items, while "a," gives two, the second one empty.
            if (string.IsNullOrEmpty(inString)) {
                return wItems.ToArray();
            }
            StringBuilder wItem = new StringBuilder();
            bool wInQuote = false;
            bool wQuoted = false;
            int wIndex = 0;
            while (wIndex < inString.Length) {
                char wChar = inString[wIndex];
                if (wInQuote) {
                    if (wChar == c_Quote) {
                        // Inside quotes, a doubled quote becomes one literal quote and skips its
                        // partner; a single quote closes quoting, and any later text still joins
                        // the same item.
                        if (wIndex + 1 < inString.Length && inString[wIndex + 1] == c_Quote) {
                            // 重ねたダブルクォートは1文字
                            wItem.Append(c_Quote);
                            wIndex++;
                        } else {
                            wInQuote = false;
                        }
                    } else {
                        wItem.Append(wChar);
                    }
                } else if (wChar == inSeparator) {
                    wItems.Add(doEndItem(wItem, wQuoted, inTrim));
                    wItem.Length = 0;
                    wQuoted = false;
                } else if (wChar == c_Quote && (wItem.Length == 0 || (inTrim && wItem.ToString().Trim(' ', '\t').Length == 0))) {
                    // 要素の先頭のダブルクォートで囲み開始
                    wItem.Length = 0;
                    // A quote opens quoting only at the start of an item, or in Enhanced style
                    // after blanks, which are thrown away; a quote anywhere else is kept as text.
                    wInQuote = true;
                    wQuoted = true;
                } else if (!inTrim || !wQuoted || (wChar != ' ' && wChar != '\t')) {
                    // Enhanced 形式では閉じたダブルクォートの後の空白も取り除く
                    wItem.Append(wChar);
                }
                wIndex++;
            }
            // 閉じていないダブルクォートは末尾までを要素とする
            wItems.Add(doEndItem(wItem, wQuoted, inTrim));
            return wItems.ToArray();
        }

        private static string doEndItem(StringBuilder inItem, bool inQuoted, bool inTrim) {
            string wItem = inItem.ToString();
            // Quoted items keep their blanks because those were read inside quotes; unquoted items
            // are trimmed only in Enhanced style.
            if (inTrim && !inQuoted) {
                wItem = wItem.Trim(' ', '\t');
            }
            return wItem;
        }
        #endregion
    }
}
