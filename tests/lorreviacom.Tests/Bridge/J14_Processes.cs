/*
 * Tests the Bridge process helpers by running real /bin/sh and /bin/sleep commands, so a Unix
 * shell must be present. ProcessRedirect is checked for captured standard output and error and the
 * exit code, and for a timeout that ends a long-running child. ProcessControl is checked for its
 * start, wait and kill calls. ProcessControlBase.GetModulePath is checked for finding a file from
 * a list of folders and extensions.
 */
using System;
using System.Diagnostics;
using System.IO;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>J14: ProcessControl / ProcessRedirect: start, wait, output, timeout, kill.</summary>
    public class J14_Processes
    {
        [Fact]
        public void J14_ProcessRedirect_Output()
        {
            using (ProcessRedirect process = new ProcessRedirect())
            {
                process.StartInfo.FileName = "/bin/sh";
                // One run covers several cases: two stdout lines with blank lines between and
                // after them, one stderr line, and exit code 3.
                process.StartInfo.Arguments = "-c \"printf 'out1\\n\\n\\nout2\\n\\n'; echo err1 >&2; exit 3\"";
                // Output and exit code are read right after Start with no wait call, so Start must
                // return only once the process has ended.
                Assert.True(process.Start());
                // inner blank lines kept, trailing ones dropped; each line ends with a newline again
                Assert.Equal(new[] { "out1", "", "", "out2" }, process.StandardOutputStrings);
                Assert.Equal("out1" + Environment.NewLine + Environment.NewLine + Environment.NewLine + "out2" + Environment.NewLine, process.StandardOutputMessage);
                Assert.Equal(new[] { "err1" }, process.StandardErrorStrings);
                Assert.Equal(3, process.ExitCode);
            }
        }

        [Fact]
        public void J14_ProcessRedirect_TimeoutKills()
        {
            using (ProcessRedirect process = new ProcessRedirect())
            {
                process.StartInfo.FileName = "/bin/sh";
                // exec replaces the shell with sleep, so the process that the timeout ends is the
                // sleep itself.
                process.StartInfo.Arguments = "-c \"echo started; exec sleep 30\"";
                process.TimeoutMilliseconds = 300;
                Stopwatch watch = Stopwatch.StartNew();
                process.Start();
                // The 10-second bound is far above the 300 ms timeout and well below the 30-second
                // sleep, so Start must have returned because of the timeout.
                Assert.True(watch.ElapsedMilliseconds < 10000);
                Assert.True(process.HasExited);
                // Output written before the timeout is still collected.
                Assert.Equal(new[] { "started" }, process.StandardOutputStrings);
            }
        }

        [Fact]
        public void J14_ProcessControl_StartWaitKill()
        {
            Process done = ProcessControl.CreateProcessWithWait("/bin/sh", "-c \"exit 4\"");
            Assert.Equal(4, done.ExitCode);
            // a UI start as a named user runs without the shell
            Assert.Equal(5, ProcessControl_UI.CreateProcessWithWait("/bin/sh", "-c \"exit 5\"", Environment.UserName, string.Empty).ExitCode);

            ProcessControl control = new ProcessControl("/bin/sleep", "30");
            control.Start();
            Assert.False(control.HasExited);
            Assert.True(control.ProcessID > 0);
            control.Kill();
            // Wait after Kill makes sure the exit has happened before HasExited is checked.
            control.Wait();
            Assert.True(control.HasExited);
        }

        [Fact]
        public void J14_GetModulePath()
        {
            string folder = BridgeRoot.NewFolder("modules");
            File.WriteAllText(Path.Combine(folder, "tool.sh"), "exit 0");
            string[] folders = { Path.Combine(folder, "none"), folder };
            string[] extensions = { ".exe", ".sh" };
            // The padded name still resolves. The folder that does not exist is passed over, and
            // ".exe" is tried before ".sh".
            Assert.Equal(Path.Combine(folder, "tool.sh"), ProcessControlBase.GetModulePath(" tool ", folders, extensions));
            // A full path with no extension is completed in the same way.
            Assert.Equal(Path.Combine(folder, "tool.sh"), ProcessControlBase.GetModulePath(Path.Combine(folder, "tool"), folders, extensions));
            Assert.Null(ProcessControlBase.GetModulePath("tool.exe", folders, extensions));   // an extension given is not completed
            Assert.Null(ProcessControlBase.GetModulePath("missing", folders, extensions));
        }
    }
}
