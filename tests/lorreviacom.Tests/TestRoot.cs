using System;
using System.IO;
using lorrevia.com.Bridge.Common;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("lorreviacom.Tests.TestRoot", "lorreviacom.Tests")]
// the jobs share process-wide state (Bridge settings such as UTCDateTimeEffectTime, environment variables): one test at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace lorreviacom.Tests
{
    /// <summary>
    /// Before any test: the Bridge root folder (INI files, logs, pool) is a fresh temporary folder, kept
    /// where BRGEnvironments reads it on Mono (machine-level environment variables are a no-op there):
    /// HKLM\...\BRIDGECOMMON "RootFolderPath", in a machine registry of this run (MONO_REGISTRY_PATH).
    /// The default root, CommonApplicationData/AppBridge (/usr/share/AppBridge), is shared by the machine.
    /// </summary>
    public class TestRoot : XunitTestFramework
    {
        /// <summary>The root folder of this test run (xunit may make the framework more than once).</summary>
        public static readonly string FolderPath = Path.Combine(Path.GetTempPath(), "lorreviacom-tests-" + Guid.NewGuid().ToString("N"));

        static TestRoot()
        {
            Directory.CreateDirectory(FolderPath);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(FolderPath, "registry"));
            using (var wWriter = new RegWriter(RegBase.RegTypeCode.Machine, BRGEnvironments.BridgeSystemCD))
            {
                wWriter.SaveString("RootFolderPath", FolderPath);
            }
            BRGEnvironments.Refresh();
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { Directory.Delete(FolderPath, true); } catch (Exception) { } };
        }

        public TestRoot(IMessageSink inMessageSink) : base(inMessageSink)
        {
        }
    }
}
