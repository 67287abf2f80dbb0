using System;
using System.IO;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>
    /// Folders of the Bridge tests: the run's root folder (TestRoot), its HKLM store, and Mono's local
    /// event log under it (MONO_EVENTLOG_TYPE=local:DIR, set on first use; else EventLog is a no-op).
    /// </summary>
    internal static class BridgeRoot
    {
        public static string Path { get { return TestRoot.FolderPath; } }
        public static string RegistryPath { get { return System.IO.Path.Combine(TestRoot.FolderPath, "registry"); } }
        public static string EventLogPath { get; private set; }

        static BridgeRoot()
        {
            EventLogPath = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
            if (string.IsNullOrEmpty(EventLogPath))
            {
                EventLogPath = System.IO.Path.Combine(TestRoot.FolderPath, "eventlog");
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + EventLogPath);
            }
        }

        /// <summary>A new empty folder under the root.</summary>
        public static string NewFolder(string inName)
        {
            string path = System.IO.Path.Combine(Path, "t", inName + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>A file of the repository, found from the test's bin folder upwards.</summary>
        public static string FindUp(string inRelative)
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = System.IO.Path.Combine(dir.FullName, inRelative);
                if (File.Exists(path) || Directory.Exists(path)) return path;
            }
            throw new FileNotFoundException(inRelative);
        }
    }
}
