/*
 * Round-trips the library's text conversions: BSTRX's Base64Extension storage and the three
 * String2Base64Extension encoders, CSV quoting and parsing, newline escaping, byte-length
 * shortening, replacement tables, big-endian integers, URI encoding, StringTable sorting and
 * EnumMethod parsing. Most checks encode a value and decode it again, so a change to only one side
 * of a pair shows up as a mismatch. Nothing is shared between the tests.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.BridgeCommon
{
    /// <summary>J22: Base64Extension storage form (through BSTRX), CSV quoting, escapes, enum parsing.</summary>
    public class J22_ConvertMethod
    {
        /// <summary>
        /// The rows cover an empty string, CSV and SQL quote characters, and a surrogate pair with
        /// NUL and U+FFFF.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("a,b\"c'd")]
        [InlineData("\U0001F600\u0000\uFFFF")]
        public void J22_Base64Extension_RoundTripsThroughBSTRX(string inText)
        {
            // The item list repeats the input and doubles it, so an empty input still yields three
            // items, two of them empty.
            var wBSTRX = new BSTRX(new[] { inText, "x", inText + inText });
            string wStored = wBSTRX.Base64Extension;
            // one file line / registry value / SQL literal: no line breaks or quotes
            Assert.DoesNotMatch("[\r\n'\"]", wStored);
            Assert.False(wStored.StartsWith("=BGLog="));
            // The stored text is parsed back through the Base64Extension style and must give the
            // same three items.
            var wRead = new BSTRX(wStored, BSTRX.StringStyle.Base64Extension);
            Assert.Equal(new[] { inText, "x", inText + inText }, wRead.Items);

            // All three encoders are read back by the single decoder, so each variant must stay
            // decodable by it.
            Assert.Equal(inText, ConvertMethod.Base64Extension2String(ConvertMethod.String2Base64Extension(inText)));
            Assert.Equal(inText, ConvertMethod.Base64Extension2String(ConvertMethod.String2Base64Extension_UNICODE(inText)));
            Assert.Equal(inText, ConvertMethod.Base64Extension2String(ConvertMethod.String2Base64Extension_UTF8_Sort(inText)));
        }

        /// <summary>
        /// Each malformed stored text must fail TryParse, and the out value must then be null, not
        /// a partly parsed object.
        /// </summary>
        [Theory]
        [InlineData("[8]*A!")]
        [InlineData("[8]YWJj")]
        [InlineData("[X]YWJj!")]
        [InlineData("[8]Y!")]
        [InlineData("not base64")]
        public void J22_Base64Extension_InvalidTextFailsTryParse(string inStored)
        {
            BSTRX wBSTRX;
            Assert.False(BSTRX.TryParse(inStored, BSTRX.StringStyle.Base64Extension, out wBSTRX));
            Assert.Null(wBSTRX);
        }

        /// <summary>
        /// The sort form must keep ordinal order: "" before "a", a prefix before its extension, and
        /// "zz" before non-ASCII "日本".
        /// </summary>
        [Theory]
        [InlineData("", "a")]
        [InlineData("a", "aa")]
        [InlineData("zz", "日本")]
        public void J22_Base64Extension_SortFormKeepsOrder(string inLow, string inHigh)
        {
            Assert.True(string.CompareOrdinal(ConvertMethod.String2Base64Extension_UTF8_Sort(inLow), ConvertMethod.String2Base64Extension_UTF8_Sort(inHigh)) < 0);
        }

        [Fact]
        public void J22_CSV_QuotesAndReadsBack()
        {
            // The CSV has five fields, indexed from 0.
            var wCSV = new CSV(5);
            wCSV[0] = "a";
            wCSV[1] = "b,c";
            wCSV[2] = "say \"hi\"";
            wCSV[3] = "x\r\ny";
            wCSV[4] = "";
            // Fields holding a comma, a quote or CR LF are quoted and inner quotes are doubled;
            // the empty last field leaves a trailing comma.
            Assert.Equal("a,\"b,c\",\"say \"\"hi\"\"\",\"x\r\ny\",", wCSV.Plain);
            Assert.Equal(wCSV.Items, new CSV(wCSV.Plain, CSV.StringStyle.Plain).Items);

            // Empty text gives no items, not one empty item.
            Assert.Empty(new CSV("", CSV.StringStyle.Plain).Items);
            // The Plain style keeps spaces around fields, while Enhanced trims them outside quotes
            // but keeps "b " inside its quotes.
            Assert.Equal(new[] { " a ", " b" }, new CSV(" a , b", CSV.StringStyle.Plain).Items);
            Assert.Equal(new[] { "a", "b ", "c" }, new CSV(" a ,\"b \" , c", CSV.StringStyle.Enhanced).Items);
            // A custom separator works, and a leading separator gives an empty first item.
            Assert.Equal(new[] { "", "KEY" }, new CSV(":KEY", ':').Items);
            // the effect-time setting is a five-item CSV
            Assert.Equal("0,1,30,0,0", new UTCDateTime_EffectTime("0,1,30,0,0").CSVString);
        }

        [Fact]
        public void J22_ConvertMethod_TextRules()
        {
            // The input mixes literal backslashes, CR LF and a trailing backslash, so escaping
            // must keep literal backslashes apart from escaped newlines for the round trip to
            // hold.
            string wText = "C:\\new\\rows\r\nend\\";
            string wEscaped = ConvertMethod.NewLine2Escape(wText);
            Assert.DoesNotMatch("[\r\n]", wEscaped);
            Assert.Equal(wText, ConvertMethod.Escape2NewLine(wEscaped));

            bool wOverflow;
            // Text over the 10-byte limit is cut and ends with the marker, with wOverflow set;
            // text within the limit comes back unchanged with wOverflow clear.
            Assert.Equal("日本…", ConvertMethod.ShrinkTextUseByteLength("日本語テキスト", "…", 10, out wOverflow));
            Assert.True(wOverflow);
            Assert.Equal("abc", ConvertMethod.ShrinkTextUseByteLength("abc", "…", 10, out wOverflow));
            Assert.False(wOverflow);

            // "\r\n" comes before "\n" in the table, so a CR LF becomes one <BR />.
            var wHtml = new Dictionary<string, string> { { "\r\n", "<BR />" }, { "\n", "<BR />" }, { "&", "&amp;" }, { "<", "&lt;" }, { ">", "&gt;" } };
            // The "&" of "&lt;" is not escaped again, showing that replaced text is not scanned a
            // second time.
            Assert.Equal("a&lt;b&gt;&amp;<BR />c<BR />", ConvertMethod.StringReplaceEx("a<b>&\r\nc\n", wHtml, false));
            // With true, "%VER%" and "%ver%" both match the key "%Ver%".
            Assert.Equal("v1 and v1", ConvertMethod.StringReplace("%VER% and %ver%", new Dictionary<string, string> { { "%Ver%", "v1" } }, true));
            // The result shows CR LF and the tab each turned into one space and the NUL removed.
            Assert.Equal("a b c", ConvertMethod.CleanupString("a\r\nb\tc\u0000"));
            // A negative value survives the round trip, so the sign bit is kept.
            Assert.Equal(-123456, ConvertMethod.BigEndianBytes2Int(ConvertMethod.Int2BigEndianBytes(-123456)));
            // Space and slash are percent-encoded, the tilde is kept, and 日 becomes its three
            // UTF-8 bytes.
            Assert.Equal("a%20b%2F~%E6%97%A5", ConvertMethod.UriEncode("a b/~日"));
            // An odd number of hex digits throws FormatException.
            Assert.Throws<FormatException>(() => ConvertMethod.HexString2Byte("ABC"));
        }

        [Fact]
        public void J22_StringTable_SortsStringsDescending()
        {
            var wTable = new StringTable(new[] { "b", "c", "a" });
            // The sort is applied to column 0.
            wTable.Sort(0, StringTableSortParam.SortOrderType.Descending);
            Assert.Equal(new[] { "c", "b", "a" }, wTable.Items);
        }

        /// <summary>
        /// The enum has no member for 0, so the zero check below has nothing to match.
        /// </summary>
        private enum J22Code { Red = 1, Green = 2 }

        /// <summary>
        /// Name parsing honours the case flag, and "2" fails even though Green is 2, since only
        /// names are matched.
        /// </summary>
        [Theory]
        [InlineData("Green", false, true)]
        [InlineData("green", true, true)]
        [InlineData("green", false, false)]
        [InlineData("2", true, false)]
        [InlineData("Blue", true, false)]
        public void J22_EnumMethod_TryParseByName(string inText, bool inIgnoreCase, bool inExpected)
        {
            J22Code wCode;
            Assert.Equal(inExpected, EnumMethod.TryParse(inText, inIgnoreCase, out wCode));
        }

        [Fact]
        public void J22_EnumMethod_NumbersMustBeDefined()
        {
            J22Code wNumber;
            // Number parsing accepts only defined values: 2 maps to Green, while 3 and 0 are
            // rejected.
            Assert.True(EnumMethod.TryParse_Number("2", out wNumber));
            Assert.Equal(J22Code.Green, wNumber);
            Assert.False(EnumMethod.TryParse_Number("3", out wNumber));
            Assert.False(EnumMethod.IsDefined_Number<J22Code>(0));
            // Parse throws ArgumentException where TryParse would return false.
            Assert.Throws<ArgumentException>(() => EnumMethod.Parse<J22Code>("Blue"));
        }
    }
}
