/*
 * Tests settings files. INIRelayENV is saved and reloaded, and also read from a missing file for
 * its defaults. INIOwnerSetting and its return-code parsing are covered, along with INIDownload
 * reading a shortened encoded line and INIConditionRemoveFile saving and reloading remove rules.
 * The tests share one UCSFixture for folders and the stub port.
 */
using System.IO;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Relay.Common;
using Xunit;

namespace lorreviacom.Tests.UCS
{
    [Collection("UCS")]
    public class J35_UCSSettings
    {
        private readonly UCSFixture m_Fixture;
        public J35_UCSSettings(UCSFixture inFixture) { m_Fixture = inFixture; }

        [Fact]
        public void J35_RelayENV_SaveAndLoad()
        {
            // WriteRelayENV writes the file with the stub's address and port and the given
            // password.
            FileInfo file = m_Fixture.WriteRelayENV("J35RelayENV.ini", "secret-pw");

            INIRelayENV env = new INIRelayENV(file);
            // The 240000 ms timeout is the 240 s default seen in the next test, times 1000.
            Assert.Equal(new object[] { "127.0.0.1", m_Fixture.Port, UCSFixture.OwnerCD, UCSFixture.UserCD, "secret-pw", 240000, true },
                new object[] { env.FQDN, env.Port, env.PrimaryOwnerCD, env.UserCD, env.Password, env.HttpTimeoutMilliseconds, env.CheckSetting() });
            // the sign-in values are kept only as the encoded AuthKey
            string text = File.ReadAllText(file.FullName);
            Assert.Contains("AuthKey", text);
            Assert.DoesNotContain("secret-pw", text);
        }

        [Fact]
        public void J35_RelayENV_DefaultsAndCheck()
        {
            // A file that does not exist yields defaults: empty address and sign-in values, port
            // 443 and 240 s.
            INIRelayENV env = new INIRelayENV(new FileInfo(Path.Combine(m_Fixture.Sub("J35"), "missing.ini")));
            Assert.Equal(new object[] { "", 443, 240, "", "", "" },
                new object[] { env.FQDN, env.Port, env.HttpTimeoutSeconds, env.PrimaryOwnerCD, env.UserCD, env.Password });
            Assert.Throws<RelaySettingErrorException>(() => env.CheckSetting2Throw());
        }

        [Fact]
        public void J35_OwnerSetting_SaveAndLoad()
        {
            // The owner code is never set, yet it reads back as "A01", taken from the file name.
            FileInfo file = new FileInfo(Path.Combine(m_Fixture.Sub("J35Owner"), "UCSRelaySRV_Setting_A01.ini"));
            INIOwnerSetting setting = new INIOwnerSetting(file);
            setting.CommandPath = "/bin/true";
            setting.AcceptReturnCodeString = "0,1";
            setting.NotRelayReturnCodeString = "5";
            setting.Save();

            INIOwnerSetting back = new INIOwnerSetting(file);
            Assert.Equal("A01", back.OwnerCD);
            Assert.Equal("/bin/true", back.CommandPath);
            // Accept codes 0 and 1 get NotRelay false, and not-relay code 5 is added with NotRelay
            // true.
            Assert.Equal(new[] { "0:False", "1:False", "5:True" }, back.AcceptReturnCodes.Select(r => r.ReturnCode + ":" + r.NotRelay));
        }

        [Theory]
        [InlineData("", "")]
        [InlineData("0,,1", "")]
        [InlineData("0,x", "")]
        [InlineData("0,-1", "")]
        [InlineData("0,1", "1")]
        public void J35_OwnerSetting_BadReturnCodes(string inAccept, string inNotRelay)
        {
            // The rejected cases are an empty list, an empty item, a non-number, a negative code,
            // and code 1 in both lists.
            Assert.Throws<ReturnCodeException>(() => INIOwnerSetting.GetReturnCodes(inAccept, inNotRelay));
        }

        [Fact]
        public void J35_Download_ShortRecord_DefaultCloud()
        {
            INIDownload download = new INIDownload { OwnerID = "OID", OwnerCD = "OWN", NodeID = "NID", WebServicePassword = "pw", UseIntelligence = true, CloudID = "CID", CloudCD = "venus" };
            CryptoP1 crypto = new CryptoP1(INIDownload.c_DefaultFileName);
            // The encoded line is decoded with the key from the default file name, split into
            // items, and only the first 14 are re-encoded.
            BSTRX line = new BSTRX(crypto.Decode(download.EncodeString), BSTRX.StringStyle.Plain);
            string shortLine = crypto.Encode(new BSTRX(line.Items.Take(14).ToArray()).Plain);

            INIDownload back = new INIDownload(new[] { shortLine });
            // The cloud values set ("venus", "CID") are not among the first 14 items, so reading
            // falls back to "mercury" and its ID. OwnerCD survives.
            Assert.Equal(new[] { "OWN", "mercury", Code_CloudCD.GetID("mercury") }, new[] { back.OwnerCD, back.CloudCD, back.CloudID });
        }

        [Fact]
        public void J35_ConditionRemoveFiles_SaveAndGet()
        {
            string keyword = INIConditionRemoveFile.GetRemoveFilesKeyword("ucs");
            Assert.True(INIConditionRemoveFile.CheckRemoveFilesKeyword(keyword));
            // The rules include a path with a space and wildcard patterns, to check they come back
            // unchanged.
            INIConditionRemoveFile.SaveINIRemoveFiles(keyword, new[] { new INIRemoveFile("/var/log/ucs,*.log,24"), new INIRemoveFile("/tmp/a b,x?.dat,1") });
            // Reload comes before the read, so the rules are read from what was just saved.
            INIConditionRemoveFile.Reload();
            Assert.Equal(new[] { "/var/log/ucs,*.log,24", "/tmp/a b,x?.dat,1" },
                INIConditionRemoveFile.GetINIRemoveFiles("UCS_RemoveFiles").Select(r => r.CSVString));
        }
    }
}
