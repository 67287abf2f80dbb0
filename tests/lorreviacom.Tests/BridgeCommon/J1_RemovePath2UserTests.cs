using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace lorreviacom.Tests.BridgeCommon
{
    /// <summary>
    /// J1: RemovePath2User started as its users start it, in a terminal: `script` gives it a pty
    /// (Mono's Console.ReadKey reads no keys from redirected input) and HOME points Mono's
    /// registry (~/.mono/registry, HKCU\Environment "Path") at a temporary folder.
    /// </summary>
    public class J1_RemovePath2User : IDisposable
    {
        private readonly string m_Home;
        private readonly string m_Work;

        public J1_RemovePath2User()
        {
            m_Home = Path.Combine(Path.GetTempPath(), "j1-" + Guid.NewGuid().ToString("N"));
            m_Work = Path.Combine(m_Home, "work");
            Directory.CreateDirectory(Path.Combine(m_Work, "a"));
            Directory.CreateDirectory(Path.Combine(m_Work, "b"));
        }

        public void Dispose()
        {
            Directory.Delete(m_Home, true);
        }

        /// <summary>Runs the program under a pty, types inKeys, returns the exit code.</summary>
        private int doRun(string inArguments, string inKeys, out string outOutput)
        {
            string wExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RemovePath2User.exe");
            var wInfo = new ProcessStartInfo("script", "-qfec \"mono '" + wExe + "' " + inArguments + "\" /dev/null")
            {
                WorkingDirectory = m_Work,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            wInfo.EnvironmentVariables["HOME"] = m_Home;
            wInfo.EnvironmentVariables["TERM"] = "xterm";
            using (Process wProcess = Process.Start(wInfo))
            {
                // the typed key answers Go? [Y/N]; end of input answers "Please Enter Any Key..."
                wProcess.StandardInput.Write(inKeys);
                wProcess.StandardInput.Close();
                outOutput = wProcess.StandardOutput.ReadToEnd();
                Assert.True(wProcess.WaitForExit(30000));
                return wProcess.ExitCode;
            }
        }

        /// <summary>
        /// HKCU\Environment "Path" of the program's registry (Mono keeps it in
        /// HOME/.mono/registry/CurrentUser/environment/values.xml); inSet != null seeds it first.
        /// </summary>
        private string doUserPath(string inSet)
        {
            string wFile = Path.Combine(m_Home, ".mono", "registry", "CurrentUser", "environment", "values.xml");
            if (inSet != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(wFile));
                File.WriteAllText(wFile, "<values>\n<value name=\"Path\"\ntype=\"expand\">" + System.Security.SecurityElement.Escape(inSet) + "</value>\n</values>");
            }
            var wDoc = new System.Xml.XmlDocument();
            wDoc.Load(wFile);
            return wDoc.SelectSingleNode("/values/value[@name='Path']").InnerText;
        }

        [Fact]
        public void J1_RemovesTheGivenFoldersFromTheUserPath()
        {
            string a = Path.Combine(m_Work, "a"), b = Path.Combine(m_Work, "b");
            doUserPath("%SystemRoot%\\bin;" + a + ";/usr/bin;" + b + "/;" + m_Work);

            string wOutput;
            Assert.Equal(0, doRun("a b", "N", out wOutput));
            Assert.Contains(" " + a, wOutput);
            Assert.DoesNotContain("Complete!", wOutput);
            Assert.Equal("%SystemRoot%\\bin;" + a + ";/usr/bin;" + b + "/;" + m_Work, doUserPath(null));

            Assert.Equal(0, doRun("a b", "y", out wOutput));
            Assert.Contains("Complete!", wOutput);
            Assert.Equal("%SystemRoot%\\bin;/usr/bin;" + m_Work, doUserPath(null));

            Assert.Equal(0, doRun("/root", "Y", out wOutput));
            Assert.Equal("%SystemRoot%\\bin;/usr/bin", doUserPath(null));
        }

        [Theory]
        [InlineData("nothere", "Not Found Folder : ")]
        [InlineData("nothere/sub", "Invalid Folder : ")]
        public void J1_InvalidOrMissingFolder_Exit12(string inFolder, string inMessage)
        {
            string wOutput;
            Assert.Equal(12, doRun("a " + inFolder, "Y", out wOutput));
            Assert.Contains(inMessage + Path.Combine(m_Work, inFolder), wOutput);
            Assert.DoesNotContain("Complete!", wOutput);
        }
    }
}
