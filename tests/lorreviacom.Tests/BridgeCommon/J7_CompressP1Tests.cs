/*
 * Tests that CompressP1 round trips data and shrinks repetitive text, and that Decompress refuses
 * damaged input with InvalidDataException rather than returning partial data.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.BridgeCommon
{
    /// <summary>J7: CompressP1 compress/decompress and its errors on cut or foreign data.</summary>
    public class J7_CompressP1
    {
        private static byte[] doSample()
        {
            // 3000 lines cycle through 37 variants, which makes highly repetitive UTF-8 text that
            // deflate has to shrink below a quarter of its size.
            return Encoding.UTF8.GetBytes(string.Concat(Enumerable.Range(0, 3000).Select(i => "line " + (i % 37) + " データ\n")));
        }

        [Fact]
        public void J7_CompressDecompress()
        {
            byte[] wData = doSample();
            byte[] wPacked = CompressP1.Compress(wData);

            // 4-byte big-endian original length, then deflate data
            Assert.Equal(wData.Length, (wPacked[0] << 24) | (wPacked[1] << 16) | (wPacked[2] << 8) | wPacked[3]);
            Assert.True(wPacked.Length < wData.Length / 4);
            Assert.Equal(wData, CompressP1.Decompress(wPacked));
            // Empty input still gets a header and decompresses to an empty array.
            Assert.Empty(CompressP1.Decompress(CompressP1.Compress(new byte[0])));
        }

        [Theory]
        [InlineData("cut")]
        [InlineData("noheader")]
        [InlineData("negative")]
        [InlineData("longer")]
        public void J7_Decompress_RefusesBadData(string inCase)
        {
            byte[] wPacked = CompressP1.Compress(doSample());
            byte[] wBad;
            switch (inCase)
            {
                // Keeps the header but cuts the deflate data in half.
                case "cut": wBad = wPacked.Take(wPacked.Length / 2).ToArray(); break;
                // Three bytes cannot hold the four-byte length.
                case "noheader": wBad = new byte[] { 0, 0, 1 }; break;
                // Setting the top bit of the first big-endian byte makes the length negative as a
                // signed int.
                case "negative": wBad = (byte[])wPacked.Clone(); wBad[0] = 0x80; break;
                default: wBad = (byte[])wPacked.Clone(); wBad[1] = (byte)(wBad[1] + 1); break; // header claims more than the data holds
            }
            Assert.Throws<InvalidDataException>(() => CompressP1.Decompress(wBad));
        }
    }
}
