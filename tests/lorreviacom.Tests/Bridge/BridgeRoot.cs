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
    /// The Bridge root folder of the test process (INIFile, Log, Temp under it): a temp folder handed
    /// to BRGEnvironments.SaveRootFolderPath, as the setup tool does, when the test assembly loads and
    /// before any test reads a Bridge setting. Otherwise the root is CommonApplicationData/AppBridge
    /// (/usr/share/AppBridge), whose creation sets an ACL, which Mono does not support.
    /// </summary>
    internal static class BridgeRoot
    {
        [ModuleInitializer]
        internal static void doInit()
        {
            string wPath = Path;
        }

        private static readonly object s_Lock = new object();
        private static string s_Path;

        public static string Path
        {
            get
            {
                lock (s_Lock)
                {
                    if (s_Path == null)
                    {
                        string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bridge-root-" + Guid.NewGuid().ToString("N"));
                        Directory.CreateDirectory(path);
                        BRGEnvironments.SaveRootFolderPath(path);
                        s_Path = path;
                    }
                    return s_Path;
                }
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
