/*
 * Builds one environment shared by the "UCS" test collection. It creates a unique temp folder and
 * writes it to the machine registry as the UCS root. INISystem is reloaded only after that write,
 * so its folders follow the new root. It then writes a JSON data file with one owner, user and
 * module, starts the Python stub on that file and reads the stub's port from its first output
 * line. Dispose stops the stub and removes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using lorrevia.com.Bridge.Common;
using Relay = lorrevia.com.UCS.Relay.Common;
using lorrevia.com.UCS.Common;
using Xunit;

namespace lorreviacom.Tests.UCS
{
    /// <summary>
    /// Shared UCS set-up: the UCS root (and so INISystem's folders) is a temp folder, and stubs/ucsapi runs on a
    /// free 127.0.0.1 port with its own data file (see the header of stubs/ucsapi/ucsapi.py).
    /// </summary>
    public sealed class UCSFixture : IDisposable
    {
        public const string OwnerCD = "OWNER1";
        public const string UserCD = "USER1";
        public const string Password = "pass-1";

        public string Root { get; private set; }
        public int Port { get; private set; }
        private Process m_Stub;

        public UCSFixture()
        {
            Root = Path.Combine(Path.GetTempPath(), "ucs-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            // the UCS root is read from HKLM\...\UCS "UCSRootFolderPath" (RegEnvironments); INISystem's folders follow it
            using (RegWriter writer = new RegWriter(RegBase.RegTypeCode.Machine, UCSEnvironments.SystemCD))
            {
                writer.SaveString("UCSRootFolderPath", Root);
            }
            INISystem.Reload();

            string data = Path.Combine(Root, "ucsapi.json");
            // One owner, OWNER1, with the login USER1 / pass-1 and a single module, MOD1, that has
            // no versions.
            File.WriteAllText(data, "{\"owners\":{\"" + OwnerCD + "\":{\"owner\":{\"OwnerName\":\"Owner One\",\"StartDate\":\"20240101\",\"EndDate\":\"\"},"
                + "\"users\":{\"" + UserCD + "\":\"" + Password + "\"},"
                + "\"modules\":{\"MOD1\":{\"ModuleID\":\"M1\",\"ModuleCD\":\"MOD1\",\"Versions\":[]}}}}}");
            m_Stub = Process.Start(new ProcessStartInfo("python3", "\"" + FindUp("stubs/ucsapi/ucsapi.py") + "\" --data \"" + data + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // ReadLine blocks until the stub prints. The second space-separated token must be an
            // integer, so a line such as "x 50123" gives port 50123.
            Port = int.Parse(m_Stub.StandardOutput.ReadLine().Split(' ')[1]);
        }

        /// <summary>
        /// Creating a folder that already exists is harmless, so tests may call this repeatedly for
        /// the same name.
        /// </summary>
        public string Sub(string inName)
        {
            string path = Path.Combine(Root, inName);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>UCSRelayENV.ini written through INIRelayENV itself, pointing at the stub.</summary>
        public FileInfo WriteRelayENV(string inFileName, string inPassword)
        {
            FileInfo file = new FileInfo(Path.Combine(Sub("Relay"), inFileName));
            Relay.INIRelayENV env = new Relay.INIRelayENV(file);
            env.FQDN = "127.0.0.1";
            env.Port = Port;
            env.PrimaryOwnerCD = OwnerCD;
            env.UserCD = UserCD;
            // The password comes from the caller so that tests can write both matching and
            // non-matching credentials for the stub.
            env.Password = inPassword;
            env.Save();
            return file;
        }

        private static string FindUp(string inRelative)
        {
            // The search walks up from the test output folder to the filesystem root, so the stub
            // script is found from any build output depth.
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, inRelative);
                if (File.Exists(path)) return path;
            }
            throw new FileNotFoundException(inRelative);
        }

        public void Dispose()
        {
            if (!m_Stub.HasExited) m_Stub.Kill();
            m_Stub.Dispose();
            // Only IOException is ignored, so a locked file left behind does not fail teardown.
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Binds a single UCSFixture instance to every class in the "UCS" collection, and xUnit does
    /// not run those classes in parallel with each other.
    /// </summary>
    [CollectionDefinition("UCS")]
    public class UCSCollection : ICollectionFixture<UCSFixture> { }
}
