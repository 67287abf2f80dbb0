/*
 * Writes typed values with RegWriter to Mono's file-based HKLM store under BridgeRoot and reads
 * them back with RegReader. It checks string, Base64, int, bool and UTC time values, that deleting
 * an absent value does not throw, and that missing values or missing keys return the caller's
 * default. It also checks that a non-numeric int read throws FormatException, and which stored
 * strings GetBool accepts.
 */
using System;
using System.IO;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>J11: RegWriter / RegReader over Mono's registry (HKLM store in BridgeRoot's temp folder).</summary>
    public class J11_Registry
    {
        [Fact]
        public void J11_WriteThenRead()
        {
            // A random module name keeps each run's key separate.
            string module = "J11" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // A leap-day timestamp, so an invalid date would fail the round trip.
            UTCDateTime time = new UTCDateTime("20240229123456");
            using (RegWriter writer = new RegWriter(RegBase.RegTypeCode.Machine, "TESTREG", module))
            {
                writer.SaveString("Name", "value-1");
                writer.SaveBase64ExtensionString("Encoded", "日本語 text");
                writer.SaveInt("Count", -7);
                writer.SaveBool("Flag", true);
                writer.SaveUTCDateTime("Time", time);
                writer.SaveString("Gone", "x");
                writer.Delete("Gone");
                // Deleting a value that was never written must not throw.
                writer.Delete("NeverThere");
            }
            // The values land in a lower-cased path under software/bridge, in a values.xml file
            // per key.
            Assert.True(File.Exists(Path.Combine(BridgeRoot.RegistryPath, "LocalMachine", "software", "bridge", "testreg", module.ToLower(), "values.xml")));

            using (RegReader reader = new RegReader(RegBase.RegTypeCode.Machine, "TESTREG", module))
            {
                Assert.Equal("value-1", reader.GetString("Name", "d"));
                Assert.Equal("日本語 text", reader.GetBase64ExtensionString("Encoded", "d"));
                // The encoded value read as a plain string returns the stored Base64 form, not the
                // original text.
                Assert.NotEqual("日本語 text", reader.GetString("Encoded", "d"));
                Assert.Equal(-7, reader.GetInt("Count", 0));
                Assert.True(reader.GetBool("Flag", false));
                // Times are compared by their SaveDateTime strings.
                Assert.Equal(time.SaveDateTime, reader.GetUTCDateTime("Time", UTCDateTime.InitialDateTime).SaveDateTime);
                Assert.Equal("d", reader.GetString("Gone", "d"));
                Assert.Equal(5, reader.GetInt("Missing", 5));
                // A value that exists but is not numeric throws instead of returning the default.
                Assert.Throws<FormatException>(() => reader.GetInt("Name", 0));
            }
            // a key that does not exist reads as the defaults
            using (RegReader reader = new RegReader(RegBase.RegTypeCode.Machine, "TESTREG", module + "X"))
            {
                Assert.Equal("d", reader.GetString("Name", "d"));
                Assert.False(reader.GetBool("Flag", false));
            }
        }

        [Theory]
        [InlineData("1", true)]
        [InlineData("0", false)]
        [InlineData("False", false)]
        public void J11_BoolForms(string inStored, bool inExpected)
        {
            // All cases share the key J11Bool, and each overwrites the value B.
            using (RegWriter writer = new RegWriter(RegBase.RegTypeCode.Machine, "TESTREG", "J11Bool"))
            {
                writer.SaveString("B", inStored);
            }
            using (RegReader reader = new RegReader(RegBase.RegTypeCode.Machine, "TESTREG", "J11Bool"))
            {
                // The default is the opposite of the expected result, so a fallback to the default
                // would fail the test.
                Assert.Equal(inExpected, reader.GetBool("B", !inExpected));
            }
        }
    }
}
