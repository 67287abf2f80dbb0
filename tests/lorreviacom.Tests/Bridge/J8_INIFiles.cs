/*
 * Tests the INI settings layer on files in fresh folders. Each test writes values through one
 * INIFile and reads them back through a new instance. The tests cover password-encrypted entries,
 * multi-line values that must survive repeated saves, backup rotation, and the UserException
 * message for each kind of bad file. They also check typed settings classes that persist values
 * and reload changes made by another instance.
 */
using System;
using System.IO;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>J8: INIFile / INIRecord / INIBase (encrypted values, backups) and a typed settings class.</summary>
    public class J8_INIFiles
    {
        /// <summary>
        /// Multi-line values are compared using the platform newline.
        /// </summary>
        private static readonly string NL = Environment.NewLine;

        [Fact]
        public void J8_INIFile_SaveAndLoad()
        {
            string folder = BridgeRoot.NewFolder("ini");
            INIFile ini = new INIFile(folder, "app.ini", false, false);
            ini["Name"].SetStringSingleValue("日本語の値");
            // A value that looks like a section header must be stored and read back as a value,
            // not as a new section.
            ini["Section"].SetStringSingleValue("[not a section]");
            ini["Count"].SetIntSingleValue(42);
            ini["Lines"].SetStringMultiLineValue("a" + NL + NL + "b");
            // In this overload the password comes first, and the file must not hold the plain
            // value.
            ini["Secret"].SetStringSingleValue("pass-1", "s3cret-value");
            ini.Save("TESTSYS");

            string text = File.ReadAllText(Path.Combine(folder, "app.ini"));
            // A byte-order mark is trimmed before checking that the header line names the system
            // passed to Save.
            Assert.StartsWith("# this INIFile was created by TESTSYS", text.TrimStart('\uFEFF'));
            Assert.DoesNotContain("s3cret-value", text);

            INIFile back = new INIFile(folder, "app.ini", true, true);
            // The lowercase "name" finds "Name", so keyword lookup ignores case.
            Assert.Equal("日本語の値", back["name"].GetStringSingleValue(""));
            Assert.Equal("[not a section]", back["Section"].GetStringSingleValue(""));
            Assert.Equal(42, back["Count"].GetIntSingleValue(0));
            // The value read back ends with a newline, and the inner blank line is kept.
            Assert.Equal("a" + NL + NL + "b" + NL, back["Lines"].GetStringMultiLineValue(""));
            Assert.Equal("s3cret-value", back["Secret"].GetStringSingleValue("pass-1", ""));
            // SafeDecode turns any exception into its type name, so this holds whether a wrong
            // password throws or decodes to something else.
            Assert.NotEqual("s3cret-value", SafeDecode(() => back["Secret"].GetStringSingleValue("pass-2", "")));
        }

        [Fact]
        public void J8_INIFile_MultiLineValueKeepsLinesOverSaves()
        {
            string folder = BridgeRoot.NewFolder("multi");
            INIFile ini = new INIFile(folder, "m.ini", false, false);
            ini["Lines"].SetStringMultiLineValue("a" + NL + "b" + NL);
            ini.Save("TESTSYS");
            // Two load-and-save rounds check that the trailing newline is not added again as extra
            // blank lines.
            for (int i = 0; i < 2; i++)
            {
                INIFile back = new INIFile(folder, "m.ini", true, true);
                Assert.Equal("a" + NL + "b" + NL, back["Lines"].GetStringMultiLineValue(""));
                back["Lines"].SetStringMultiLineValue(back["Lines"].GetStringMultiLineValue(""));
                back.Save("TESTSYS");
            }
            Assert.Equal("a" + NL + "b" + NL, new INIFile(folder, "m.ini", true, true)["Lines"].GetStringMultiLineValue(""));
        }

        [Fact]
        public void J8_INIFile_MissingKeywordWithoutThrow()
        {
            string folder = BridgeRoot.NewFolder("nothrow");
            File.WriteAllText(Path.Combine(folder, "n.ini"), "[Other]" + NL + "1" + NL);
            INIFile ini = new INIFile(folder, "n.ini", true, true);
            // With this off, a missing keyword gives back the default 7 instead of throwing.
            ini.ThrowKeywordNotFoundException = false;
            Assert.Equal(7, ini["Count"].GetIntSingleValue(7));
        }

        private static string SafeDecode(Func<string> inRead)
        {
            try { return inRead(); } catch (Exception e) { return e.GetType().Name; }
        }

        [Fact]
        public void J8_INIFile_Backups()
        {
            string folder = BridgeRoot.NewFolder("backup");
            INIFile ini = new INIFile(folder, "b.ini", false, false);
            ini.MaxBackupCount = 2;
            for (int i = 1; i <= 4; i++)
            {
                ini["Round"].SetIntSingleValue(i);
                ini.Save("TESTSYS");
            }
            // the first save has nothing to back up; later saves keep the 2 latest earlier versions
            string[] backups = Directory.GetFiles(Path.Combine(folder, "Backup"));
            // Saves 2 to 4 would back up rounds 1, 2 and 3, but the limit of 2 leaves only two
            // files.
            Assert.Equal(2, backups.Length);
            // Backup names are the file name followed by a three-digit number.
            Assert.All(backups, b => Assert.Matches(@"b\.ini00[0-9]$", b));
            // Round 3, the version just before the last save, must be among the kept backups.
            Assert.Contains(backups, b => new INIFile(Path.GetDirectoryName(b), Path.GetFileName(b))["Round"].GetIntSingleValue(0) == 3);
            // A backup count of 1001 is out of range and throws.
            Assert.Throws<UserException>(() => ini.MaxBackupCount = 1001);
            Assert.True(ini.Delete());
            Assert.False(File.Exists(Path.Combine(folder, "b.ini")));
            // Delete returns false once the file is already gone.
            Assert.False(ini.Delete());
        }

        [Theory]
        [InlineData("[A]\nx\n[]\n", "Keyword Empty Error!! Record #3")]
        [InlineData("[Key]\n1\n[KEY]\n2\n", "Keyword Multi Define")]
        [InlineData("[Count]\nabc\n", "INIData Convert Error")]
        [InlineData("[Other]\n1\n", "Keyword Not Found")]
        [InlineData(null, "INIFile Not Found!")]
        public void J8_INIFile_Errors(string inContent, string inMessage)
        {
            string folder = BridgeRoot.NewFolder("bad");
            if (inContent != null) File.WriteAllText(Path.Combine(folder, "bad.ini"), inContent);
            // Each row fails when "Count" is read as an int. The causes are, in order: an empty
            // section name on record 3, the same keyword twice differing only in case, a
            // non-numeric value, a missing keyword, and no file at all.
            UserException e = Assert.Throws<UserException>(() => new INIFile(folder, "bad.ini", true, true)["Count"].GetIntSingleValue(0));
            Assert.Contains(inMessage, e.Message);
        }

        [Fact]
        public void J8_TypedSettings_WebProxy()
        {
            INIWebProxy proxy = new INIWebProxy();
            proxy.UseProxyServer = false;
            proxy.ProxyServerFQDN = "proxy.local";
            proxy.ProxyServerPort = 3128;
            proxy.ProxyServerUserCD = "proxy-user";
            proxy.ProxyServerUserPassword = "proxy-secret";
            proxy.ProxyServerUserDomain = string.Empty;
            proxy.Save();
            Assert.DoesNotContain("proxy-secret", File.ReadAllText(proxy.INIFilePath));
            // Refresh returns false while nothing has changed since this instance saved.
            Assert.False(proxy.Refresh());

            // A second instance reads the saved values, and the password comes back decrypted.
            INIWebProxy other = new INIWebProxy();
            Assert.Equal(3128, other.ProxyServerPort);
            Assert.Equal("proxy-user", other.ProxyServerUserCD);
            Assert.Equal("proxy-secret", other.ProxyServerUserPassword);
            Assert.Equal(string.Empty, other.ProxyServerUserDomain);
            other.ProxyServerUserDomain = "DOMAIN-A";
            other.Save();
            // After the other instance saves, Refresh reports the change and loads the new domain.
            Assert.True(proxy.Refresh());
            Assert.Equal("DOMAIN-A", proxy.ProxyServerUserDomain);

            // the first INIEnvironments of a new folder has the defaults later ones read back
            INIEnvironments env = new INIEnvironments(BridgeRoot.NewFolder("env"));
            // The defaults are 3 retries and 500 ms between them.
            Assert.Equal(new[] { 3, 500 }, new[] { env.GetNTServiceMaximumRetryCount, env.GetNTServiceRetryIntervalMilliseconds });
            Assert.False(env.AcceptUnconfirmedRemoteCertificate);

            // a file without the INIHttpFQDNs line keeps the default address
            string folder = BridgeRoot.NewFolder("env");
            File.WriteAllText(Path.Combine(folder, INIEnvironments.c_FileName), "[INIHttpPort]\n80\n");
            // The default address is 127.0.0.1.
            Assert.Equal(new[] { "127.0.0.1" }, new INIEnvironments(folder).INIHttpFQDNs);
        }
    }
}
