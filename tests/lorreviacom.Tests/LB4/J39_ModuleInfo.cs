/*
 * Writes .lb4moduleinfo files into a temp module folder and loads them as
 * INILB4ModuleInfo4Developer. The tests check the values read back, the defaults, and the message
 * given for each rejected key. doWrite first saves a valid file through INILB4ModuleInfo4User,
 * then reopens it as a plain INIFile to set ModuleName and any overridden keys, so a test can
 * change one key at a time. Each test instance gets its own folder, created in the constructor
 * with the module's bin/run.exe and deleted in Dispose. A last test checks the LB4 API bandwidth
 * settings.
 */
using System;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Common;
using lorrevia.com.LB4.Json;
using Xunit;

namespace lorreviacom.Tests.LB4
{
    /// <summary>J39: .lb4moduleinfo files (4User → 4Upload → 4Developer) and the LB4 settings INI.</summary>
    // in the S3 collection: J39_LB4API_Settings rewrites the INILB4API file that J41's S3 transfers read
    [Collection("S3")]
    public class J39_ModuleInfo : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh folder.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "j39-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set one day ahead so the start time is not rejected as being in the past.
        /// </summary>
        private readonly UTCDateTime m_Start = new UTCDateTime(DateTime.UtcNow.AddDays(1));

        public J39_ModuleInfo()
        {
            Directory.CreateDirectory(Path.Combine(m_Folder, "bin"));
            // The module file must exist for ModuleRelativePath to pass; its content does not
            // matter.
            File.WriteAllText(Path.Combine(m_Folder, "bin", "run.exe"), "x");
        }

        public void Dispose() { Directory.Delete(m_Folder, true); }

        /// <summary>A valid file written through INILB4ModuleInfo4User, then some keys set as text.</summary>
        private FileInfo doWrite(params string[] inKeyValues)
        {
            string path = Path.Combine(m_Folder, "m.lb4moduleinfo");
            var user = new INILB4ModuleInfo4User();
            user.ModuleFolderPath = m_Folder;
            user.ModuleRelativePath = @"bin/run.exe";
            user.OwnerCD = "OWNER1";
            user.ModuleCD = "MOD_1";
            user.StartTime = m_Start;
            user.Arguments = "-a 1";
            user.AcceptReturnCDs = "0,2";
            user.ModuleDescription = "module" + Environment.NewLine + "line 2";
            user.SaveAs(path);
            var ini = new INIFile(m_Folder, "m.lb4moduleinfo", false, false);
            ini["ModuleName"].SetStringSingleValue("Module 1");
            // Keys and values arrive in pairs, and each pair replaces what the user writer saved.
            for (int i = 0; i < inKeyValues.Length; i += 2) ini[inKeyValues[i]].SetStringSingleValue(inKeyValues[i + 1]);
            ini.Save(LB4Environments.SystemCD);
            return new FileInfo(path);
        }

        [Fact]
        public void J39_SaveAndLoad_Developer()
        {
            // saved and loaded where local time is UTC+9: the start time comes back unchanged
            int zone = UTCDateTime.ThreadInfo.TimeZoneMinutes;
            // The zone is set before writing and loading, and restored in finally so later code
            // runs with the original zone.
            UTCDateTime.ThreadInfo.TimeZoneMinutes = 540;
            INILB4ModuleInfo4Developer dev;
            try { dev = new INILB4ModuleInfo4Developer(doWrite()); }
            finally { UTCDateTime.ThreadInfo.TimeZoneMinutes = zone; }
            Assert.Equal(m_Start.SaveDateTime, dev.StartTime.SaveDateTime);
            Assert.Equal("OWNER1", dev.OwnerCD);
            Assert.Equal("MOD_1", dev.ModuleCD);
            Assert.Equal("-a 1", dev.Arguments);
            Assert.Equal(new[] { 0, 2 }, dev.AcceptReturnCDs);
            Assert.Equal("module" + Environment.NewLine + "line 2", dev.ModuleDescription);
            // defaults for an owner that is not the public one
            Assert.Equal(ModuleInfoTypeCode.Other, dev.ModuleInfoType);
            Assert.Equal(JsonConsoleEncodingCode.Default, dev.StandardOutputEncoding);
            Assert.Equal(JsonAgentTypeCode.WindowsAgent, dev.AgentType);
            Assert.Equal(JsonRunNodeTypeCode.OwnerNode, dev.RunNodeType);
            Assert.Equal(JsonOpenRangeCode.Private, dev.OpenRange);
            Assert.Equal(JsonAccessKeyTypeCode.None, dev.AccessKeyType);
            Assert.True(dev.CheckStandardErrorOutput);
        }

        /// <summary>
        /// Each row changes one key of an otherwise valid file and expects that exact message.
        /// "20000101000000" is well formed but past, while "2099010100" has ten digits where
        /// fourteen are written. The remaining rows cover a missing bin/none.exe, an edition date
        /// without a matching number, CenterNode for a non-public owner, and an attribute under the
        /// default open range.
        /// </summary>
        [Theory]
        [InlineData("StartTime", "20000101000000", "Invalid StartTime [in Past]")]
        [InlineData("StartTime", "2099010100", "Invalid StartTime [FormatError]")]
        [InlineData("ModuleRelativePath", "bin/none.exe", "Invalid ModuleRelativePath [Not Found]")]
        [InlineData("OwnerCD", "1BAD", "Invalid OwnerCD [FormatError]")]
        [InlineData("ModuleEditionDate", "20240101", "Invalid ModuleEditionDate ModuleEditionNumber [Combination Error]")]
        [InlineData("StandardOutputEncoding", "x", "Invalid StandardOutputEncoding [ValueError]")]
        [InlineData("RunNodeType", "CenterNode", "Invalid RunNodeType [Unmatch OwnerCD]")]
        [InlineData("OwnerAttributeCD", "ATTR", "Invalid OwnerAttributeCD [Unmatch OpenRange]")]
        public void J39_Load_Rejects(string inKey, string inValue, string inMessage)
        {
            FileInfo file = doWrite(inKey, inValue);
            // Loading throws during construction, and the whole message is compared.
            var ex = Assert.Throws<UserException>(() => new INILB4ModuleInfo4Developer(file));
            Assert.Equal(inMessage, ex.Message);
        }

        [Fact]
        public void J39_PublicOwner_Defaults()
        {
            // With OpenRange Limited an OwnerAttributeCD is accepted here, though the rejection
            // test refuses it under the default range; an edition number on its own also passes.
            FileInfo file = doWrite("OwnerCD", "BRIDGECOMMON", "ModuleEditionNumber", "3", "OpenRange", "Limited", "OwnerAttributeCD", "ATTR1");
            var dev = new INILB4ModuleInfo4Developer(file);
            // This owner code changes the defaults to Public and CenterNode.
            Assert.Equal(ModuleInfoTypeCode.Public, dev.ModuleInfoType);
            Assert.Equal(JsonRunNodeTypeCode.CenterNode, dev.RunNodeType);
            Assert.Equal(JsonOpenRangeCode.Limited, dev.OpenRange);
            Assert.Equal(3, dev.ModuleEditionNumber);
        }

        [Fact]
        public void J39_LB4API_Settings()
        {
            var api = new INILB4API();
            try
            {
                api.S3UploadMaximumBandwidthMbps = 16;
                api.Save();
                // A new instance reads the saved file again and sees 16.
                Assert.Equal(16, new INILB4API().S3UploadMaximumBandwidthMbps);
                var ini = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, INILB4API.c_FileName, false, false);
                // The value is written through INIFile rather than through INILB4API, so the
                // out-of-range 512 reaches the file and the constructor rejects it.
                ini["S3DownloadMaximumBandwidthMbps"].SetIntSingleValue(512);
                ini.Save(LB4Environments.SystemCD);
                Assert.Equal("S3DownloadMaximumBandwidthMbps Error : 512", Assert.Throws<UserException>(() => new INILB4API()).Message);
            }
            finally
            {
                // Both keys are set back to 128, whatever the file held before, so later readers
                // of this file get a value that loads.
                var ini = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, INILB4API.c_FileName, false, false);
                ini["S3DownloadMaximumBandwidthMbps"].SetIntSingleValue(128);
                ini["S3UploadMaximumBandwidthMbps"].SetIntSingleValue(128);
                ini.Save(LB4Environments.SystemCD);
            }
        }
    }
}
