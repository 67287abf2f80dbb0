/*
 * Checks the three password-based string ciphers and their byte forms with padding control. It
 * also checks the switch that makes CryptoP1 and CryptoP2 write CryptoP3 output followed by a
 * trailing sign, and the encoded strings of APICredential and APICredential2. Each test decodes
 * with a new instance built from the same arguments, so the round trips show that the constructor
 * arguments alone are enough to decode. Refused input is expected as DecodeException, whether it
 * comes from a wrong password, a damaged sign or a Key mismatch.
 */
using System;
using System.Linq;
using System.Text;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.BridgeCommon
{
    /// <summary>J6: CryptoP1/P2/P3 round trips, padding control, the FIPS switch, APICredential(2) strings.</summary>
    public class J6_Crypto
    {
        /// <summary>
        /// Mixes ASCII, a control character, non-ASCII characters and CR LF, so a round trip passes
        /// only if every character survives both the text encoding and the cipher.
        /// </summary>
        private const string c_Text = "owner01\u0001user 日本語\r\n";

        [Fact]
        public void J6_StringsRoundTripAndDependOnPassword()
        {
            // All three ciphers get the same password, so any difference between e1, e2 and e3
            // comes from the cipher alone.
            var wP1 = new CryptoP1("pass-1");
            var wP2 = new CryptoP2("pass-1");
            var wP3 = new CryptoP3("pass-1");
            string e1 = wP1.Encode(c_Text), e2 = wP2.Encode(c_Text), e3 = wP3.Encode(c_Text);

            // A new instance decodes, so nothing kept inside the encoding object is needed.
            Assert.Equal(c_Text, new CryptoP1("pass-1").Decode(e1));
            Assert.Equal(c_Text, new CryptoP2("pass-1").Decode(e2));
            Assert.Equal(c_Text, new CryptoP3("pass-1").Decode(e3));
            // The hex string form has to round trip as well as the Base64 form.
            Assert.Equal(c_Text, new CryptoP2("pass-1").DecodeHexString(wP2.EncodeHexString(c_Text)));
            // Empty input comes back empty rather than raising an error.
            Assert.Equal(string.Empty, wP2.Decode(wP2.Encode(string.Empty)));
            // three different ciphers: P1 and P3 work in 16-byte blocks, P2 in 32-byte blocks
            Assert.Equal(3, new[] { e1, e2, e3 }.Distinct().Count());
            // A block cipher writes whole blocks, so only the remainder of the decoded Base64
            // length is checked, not the exact length.
            Assert.Equal(0, Convert.FromBase64String(e1).Length % 16);
            Assert.Equal(0, Convert.FromBase64String(e2).Length % 32);
            // the IV changes the output
            Assert.NotEqual(e2, new CryptoP2("pass-1", "iv-2", true).Encode(c_Text));

            // Only P1 and P2 are tried with a wrong password here, and each has to refuse rather
            // than return other text.
            Assert.Throws<DecodeException>(() => new CryptoP1("pass-2").Decode(e1));
            Assert.Throws<DecodeException>(() => new CryptoP2("pass-2").Decode(e2));
        }

        /// <summary>
        /// The lengths cover zero, one byte over a block, one byte short of a block, and exact
        /// multiples of the block.
        /// </summary>
        [Theory]
        [InlineData(1, 0)]
        [InlineData(1, 17)]
        [InlineData(2, 31)]
        [InlineData(2, 64)]
        [InlineData(3, 5)]
        [InlineData(3, 48)]
        public void J6_PaddingControl_KeepsBlockSizeAndOriginalLength(int inP, int inLength)
        {
            // Each byte is i * 7 cut to a byte, so values wrap once i reaches 37 (259 becomes 3).
            byte[] wData = Enumerable.Range(0, inLength).Select(i => (byte)(i * 7)).ToArray();
            // For inP 2 with 31 bytes the expected length is (31 + 31) / 32 * 32 = 32; for inP 1
            // with 17 bytes it is (17 + 15) / 16 * 16 = 32; for inP 1 with 0 bytes it is 0.
            int wBlock = inP == 2 ? 32 : 16;
            byte[] wEncoded, wDecoded;
            // Decode is given inLength because the ciphertext holds only whole blocks, and the
            // caller's length is what cuts off the extra bytes.
            if (inP == 1) { var c = new CryptoP1_PaddingControl("key", "iv"); wEncoded = c.Encode(wData); wDecoded = new CryptoP1_PaddingControl("key", "iv").Decode(wEncoded, inLength); }
            else if (inP == 2) { var c = new CryptoP2_PaddingControl("key", "iv"); wEncoded = c.Encode(wData); wDecoded = new CryptoP2_PaddingControl("key", "iv").Decode(wEncoded, inLength); }
            else { var c = new CryptoP3_PaddingControl("key", "iv"); wEncoded = c.Encode(wData); wDecoded = new CryptoP3_PaddingControl("key", "iv").Decode(wEncoded, inLength); }

            // no padding block of its own: the output is the input rounded up to the block size
            Assert.Equal((inLength + wBlock - 1) / wBlock * wBlock, wEncoded.Length);
            Assert.Equal(wData, wDecoded);
        }

        [Fact]
        public void J6_FIPSSwitch_EncodesWithP3AndDecodeFindsIt()
        {
            // wP1 and wP2 differ in the third constructor argument, so the per-call FIPS flag is
            // tried under both constructor settings.
            byte[] wData = Encoding.UTF8.GetBytes(c_Text);
            var wP1 = new CryptoP1("pass", "iv", true);
            var wP2 = new CryptoP2("pass", "iv", false);

            byte[] wFIPS1 = wP1.Encode(wData, true);
            byte[] wFIPS2 = wP2.Encode(wData, true);
            // CryptoP3 output (16-byte blocks) followed by the 3-byte FIPS sign
            Assert.Equal(new byte[] { 0xFF, 0x00, 0x03 }, wFIPS1.Skip(wFIPS1.Length - 3).ToArray());
            // 3 over a multiple of 16: the CryptoP3 blocks plus the sign.
            Assert.Equal(3, wFIPS1.Length % 16);
            // With the sign removed the bytes equal a plain CryptoP3 encoding with the same
            // password and IV, so the output depends only on those two values and the data.
            Assert.Equal(wFIPS1.Take(wFIPS1.Length - 3).ToArray(), new CryptoP3("pass", "iv").Encode(wData));
            // A new instance finds the sign on its own, with no flag passed to Decode.
            Assert.Equal(wData, new CryptoP1("pass", "iv", true).Decode(wFIPS1));
            Assert.Equal(wData, new CryptoP2("pass", "iv", false).Decode(wFIPS2));
            // the plain form and the FIPS form decode through the same call
            Assert.Equal(wData, wP1.Decode(wP1.Encode(wData, false)));
            // The string overload also takes the per-call flag and round trips the same way.
            Assert.Equal(c_Text, wP1.Decode(wP1.Encode(c_Text, true)));
            // a CryptoP2 built without the FIPS switch keeps its own cipher
            Assert.Equal(0, wP2.Encode(wData).Length % 32);

            // a cut or altered sign is refused
            Assert.Throws<DecodeException>(() => wP1.Decode(wFIPS1.Take(wFIPS1.Length - 1).ToArray()));
            // Cloning leaves wFIPS1 as it is; only the last sign byte changes, from 0x03 to 0x04.
            byte[] wBadSign = (byte[])wFIPS1.Clone();
            wBadSign[wBadSign.Length - 1] = 0x04;
            Assert.Throws<DecodeException>(() => wP1.Decode(wBadSign));
            // Five zero bytes end neither in the sign nor on a whole block, so neither decode path
            // accepts them.
            Assert.Throws<DecodeException>(() => wP1.Decode(new byte[5]));
        }

        [Fact]
        public void J6_APICredentialStrings()
        {
            // The token contains a comma and a semicolon, so the round trip proves that those
            // marks survive the string form.
            string wEncoded = new APICredential("account-1", "token,with;marks").EncodeString;
            var wRead = new APICredential(wEncoded);
            Assert.Equal("account-1", wRead.AccountID);
            Assert.Equal("token,with;marks", wRead.AuthToken);
            // An empty string gives an empty AccountID rather than an exception.
            var wEmpty = new APICredential(string.Empty);
            Assert.Equal(string.Empty, wEmpty.AccountID);

            string wEncoded2 = new APICredential2("tenant-A", "account-2", "token-2").EncodeString;
            // Reading the string back needs the same Key that encoded it.
            var wRead2 = new APICredential2("tenant-A", wEncoded2);
            Assert.Equal("account-2", wRead2.AccountID);
            Assert.Equal("token-2", wRead2.AuthToken);
            // the string belongs to its Key
            Assert.NotEqual(wEncoded2, new APICredential2("tenant-B", "account-2", "token-2").EncodeString);
            // A different Key is refused with DecodeException instead of giving wrong values.
            Assert.Throws<DecodeException>(() => new APICredential2("tenant-B", wEncoded2));
        }
    }
}
