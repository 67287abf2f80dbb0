/*
 * Checks the environment helpers of the Bridge common library against the test root. It covers
 * folder paths built from the registry root and an environment name, host-name matching, IPv4
 * validity, private-range and mask checks, and reading and writing process environment variables.
 * BRGEnvironments holds the root it has read, so the test that changes the registry root restores
 * it and calls Refresh in a finally block, leaving the usual root for the other tests.
 */
using System;
using System.IO;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>J12: BRGEnvironments folders and names, IPEnvironments rules, ProcessEnvironment.</summary>
    public class J12_Environments
    {
        [Fact]
        public void J12_BRGEnvironments_Folders()
        {
            // the root comes from HKLM Software\Bridge\CommonValues "RootFolderPath" (TestRoot writes it)
            Assert.Equal(BridgeRoot.Path, BRGEnvironments.RootFolderPath);
            // Each folder path is the root, then the folder kind, then the environment name, for
            // example root/Log/TESTENV. The access-log folder is expected to exist once the object
            // is built.
            BRGEnvironments env = new BRGEnvironments("TESTENV");
            Assert.Equal(Path.Combine(BridgeRoot.Path, "INIFile", "TESTENV"), env.INIFileFolderPath);
            Assert.Equal(Path.Combine(BridgeRoot.Path, "Log", "TESTENV"), env.LogFolderPath);
            Assert.Equal(Path.Combine(BridgeRoot.Path, "Temp", "TESTENV"), env.TempFolderPath);
            Assert.True(Directory.Exists(env.AccessLogFolderPath));
            Assert.True(BRGEnvironments.IsMyComputerName("."));
            // Matching ignores case and the domain part. The lowered machine name with a domain
            // suffix still counts as this computer, and so does ".".
            Assert.True(BRGEnvironments.IsMyComputerName(Environment.MachineName.ToLower() + ".example.local"));
            Assert.False(BRGEnvironments.IsMyComputerName("other-host-" + Guid.NewGuid().ToString("N")));
        }

        [Theory]
        [InlineData("172.31.0.1", true, true)]
        [InlineData("172.32.0.1", true, false)]
        [InlineData("1.2.3.256", false, false)]
        public void J12_IPEnvironments_Checks(string inIP, bool inValid, bool inPrivate)
        {
            Assert.Equal(inValid, IPEnvironments.CheckIP(inIP));
            Assert.Equal(inPrivate, IPEnvironments.CheckPrivateIP(inIP));
        }

        [Fact]
        public void J12_IPEnvironments_MasksAndClasses()
        {
            Assert.True(IPEnvironments.CheckIPMask("192.168.1.77", "192.168.1.0", "255.255.255.0"));
            Assert.False(IPEnvironments.CheckIPMask("192.168.2.77", "192.168.1.0", "255.255.255.0"));
            Assert.False(IPEnvironments.CheckIPMask("x.168.1.77", "192.168.1.0", "255.255.255.0"));
            Assert.DoesNotContain("127.0.0.1", IPEnvironments.MyIPAddrs);
            foreach (string ip in IPEnvironments.MyIPAddrs)
            {
                Assert.Equal("127.0.0.1", IPEnvironments.GetIPAddr4Access(ip));
            }
            Assert.Equal("host.example", IPEnvironments.GetIPAddr4Access("host.example"));
        }

        [Fact]
        public void J12_ProcessEnvironment()
        {
            string key = "J12_" + Guid.NewGuid().ToString("N");
            // An unset variable reads as an empty string, not null. The random key keeps runs from
            // seeing each other's values.
            Assert.Equal(string.Empty, ProcessEnvironment.GetEnvironment(key));
            ProcessEnvironment.SetEnvironment(key, "value");
            // The value set through ProcessEnvironment is visible to
            // Environment.GetEnvironmentVariable, so it lives in the real process environment.
            Assert.Equal("value", ProcessEnvironment.GetEnvironment(key));
            Assert.Equal("value", Environment.GetEnvironmentVariable(key));
            ProcessEnvironment.SetEnvironment(key, null);
        }

        [Fact]
        public void J12_BRGEnvironments_RootCreatedOnFirstUse()
        {
            // a root that does not exist yet is created on first use (Mono has no ACLs to set on it)
            string root = Path.Combine(BridgeRoot.Path, "t", "newroot-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (var writer = new RegWriter(RegBase.RegTypeCode.Machine, BRGEnvironments.BridgeSystemCD)) writer.SaveString("RootFolderPath", root);
                // Refresh makes BRGEnvironments read the registry value again. Without it,
                // RootFolderPath would keep the earlier root.
                BRGEnvironments.Refresh();
                Assert.Equal(root, BRGEnvironments.RootFolderPath);
                Assert.True(Directory.Exists(root));
            }
            finally
            {
                using (var writer = new RegWriter(RegBase.RegTypeCode.Machine, BRGEnvironments.BridgeSystemCD)) writer.SaveString("RootFolderPath", BridgeRoot.Path);
                BRGEnvironments.Refresh();
            }
        }

        [Fact]
        public void J12_BRGEnvironments_ComputerName()
        {
            // on Mono the DNS host name is "": the machine name is taken instead
            Assert.NotEqual(string.Empty, BRGEnvironments.ComputerName);
            // A name whose first label is empty is not taken as this computer.
            Assert.False(BRGEnvironments.IsMyComputerName(".corp.example"));
        }
    }
}
