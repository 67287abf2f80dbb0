using System;
using System.IO;
using System.Runtime.CompilerServices;
using lorrevia.com.Bridge.Common;

namespace System.Runtime.CompilerServices
{
    /// <summary>C# module initializer marker (not in .NET Framework 4.8; Mono runs module initializers).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace lorreviacom.Tests.Bridge
{
    /// <summary>
    /// The Bridge root folder of the test process (INIFile, Log, Temp under it), set when the test
    /// assembly loads, before any test reads a Bridge setting: Mono's HKLM store (MONO_REGISTRY_PATH)
    /// and local event log (MONO_EVENTLOG_TYPE) go to a temp folder, and HKLM Software\Bridge\CommonValues
    /// "RootFolderPath" names a temp root, where BRGEnvironments looks (also after its Refresh).
    /// Otherwise the root would be /usr/share/AppBridge, created with an ACL Mono does not support.
    /// </summary>
    internal static class BridgeRoot
    {
        public static string Path { get; private set; }
        public static string RegistryPath { get; private set; }
        public static string EventLogPath { get; private set; }

        [ModuleInitializer]
        internal static void doInit()
        {
            string wBase = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bridge-tests-" + Guid.NewGuid().ToString("N"));
            Path = System.IO.Path.Combine(wBase, "root");
            Directory.CreateDirectory(Path);
            RegistryPath = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            if (string.IsNullOrEmpty(RegistryPath))
            {
                RegistryPath = System.IO.Path.Combine(wBase, "registry");
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryPath);
            }
            // Mono writes event logs only with MONO_EVENTLOG_TYPE=local:DIR (else EventLog is a no-op)
            EventLogPath = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
            if (string.IsNullOrEmpty(EventLogPath))
            {
                EventLogPath = System.IO.Path.Combine(wBase, "eventlog");
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + EventLogPath);
            }
            using (Microsoft.Win32.RegistryKey wKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Bridge\CommonValues"))
            {
                wKey.SetValue("RootFolderPath", Path);
            }
            BRGEnvironments.Refresh();
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => { try { Directory.Delete(wBase, true); } catch (Exception) { } };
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
