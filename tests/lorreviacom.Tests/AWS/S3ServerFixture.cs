/*
 * Test fixture that starts moto's S3 server and an EC2 metadata stub as python3 processes on free
 * loopback ports. It reads the IAM user and role keys that moto writes as JSON into a temporary
 * work folder, then writes AWSEnvironments.ini so that S3Client and EC2IAMRole connect to these
 * servers. The steps must run in order: moto has to write user.json and role.json first, because
 * the stub is started with role.json's path. Dispose kills both processes and deletes the work
 * folder. The constructor calls Dispose on any failure so that partly started servers do not
 * linger.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using lorrevia.com.AWS.Common;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.AWS
{
    /// <summary>
    /// Starts moto's S3 server (s3server.py: signature checks on, an IAM user, a role and a bucket made) and
    /// stubs/ec2metadata serving an assumed role's credentials, both on free ports of 127.0.0.1, and
    /// points AWSEnvironments.ini at them: Endpoints "Local,us-east-1,True,127.0.0.1:PORT" for
    /// S3Client, EC2InstanceMetaData_FQDN/_Port for EC2IAMRole.
    /// </summary>
    public sealed class S3ServerFixture : IDisposable
    {
        public const string Region = "us-east-1";
        public const string Bucket = "lb4-bucket";
        public string AccessKey { get; private set; }
        public string SecretAccessKey { get; private set; }
        public string RoleAccessKey { get; private set; }
        public int S3Port { get; private set; }
        private Process m_Moto, m_MetaData;
        /// <summary>
        /// Each fixture instance gets its own temp folder, named with a GUID.
        /// </summary>
        private readonly string m_Work = Path.Combine(Path.GetTempPath(), "lb4s3-" + Guid.NewGuid().ToString("N"));

        public S3ServerFixture()
        {
            // On failure, processes started so far are cleaned up and the original exception is
            // rethrown unchanged.
            try { doStart(); }
            catch { Dispose(); throw; }
        }

        private void doStart()
        {
            Directory.CreateDirectory(m_Work);
            string here = Here();
            // Three levels above this source file's folder is the repository root, where
            // stubs/ec2metadata lives.
            string root = Path.GetFullPath(Path.Combine(here, "..", "..", ".."));
            S3Port = FreePort();
            // Arguments passed to the script are the port, the bucket name and the quoted work
            // folder where it writes its JSON files.
            m_Moto = StartServer("python3", Q(Path.Combine(here, "s3server.py")) + " " + S3Port + " " + Bucket + " " + Q(m_Work));
            string userFile = Path.Combine(m_Work, "user.json"), credFile = Path.Combine(m_Work, "role.json");
            // Polls every 100 ms for up to 600 tries (60 s), and stops early if the moto process
            // has exited.
            for (int i = 0; i < 600 && !File.Exists(userFile) && !m_Moto.HasExited; i++) Thread.Sleep(100);
            Assert.True(File.Exists(userFile), "s3server.py did not start");
            string user = File.ReadAllText(userFile);
            // Between takes the text after the marker up to the next quote. This relies on the
            // JSON being written with ": " between key and value.
            AccessKey = Between(user, "\"AccessKeyId\": \"", "\"");
            SecretAccessKey = Between(user, "\"SecretAccessKey\": \"", "\"");
            // role.json is read right after user.json, without a wait of its own.
            RoleAccessKey = Between(File.ReadAllText(credFile), "\"AccessKeyId\": \"", "\"");

            int metaPort = FreePort();
            m_MetaData = StartServer("python3", Q(Path.Combine(root, "stubs", "ec2metadata", "ec2metadata.py")) + " " + metaPort + " lb4-role " + Q(credFile));
            // Waits until the stub accepts TCP connections before the INI file points clients at
            // it.
            WaitPort(metaPort);

            var ini = new INIFile(AWSEnvironments.BRGEnvironments.INIFileFolderPath, "AWSEnvironments.ini", false, false);
            // Endpoint CSV: name, region, a flag, then host:port. The fourth field is where
            // S3Client connects.
            ini["Endpoints"].SetStrings(new[] { "Local," + Region + ",True,127.0.0.1:" + S3Port });
            ini["EC2InstanceMetaData_FQDN"].SetStringSingleValue("127.0.0.1");
            ini["EC2InstanceMetaData_Port"].SetIntSingleValue(metaPort);
            ini["S3_HTTPTimeoutMilliseconds"].SetIntSingleValue(10000);
            ini["EC2InstanceMetaData_HTTPTimeoutMilliseconds"].SetIntSingleValue(10000);
            // Saved under AWSEnvironments.SystemCD so that the AWS library reads these settings.
            ini.Save(AWSEnvironments.SystemCD);
        }

        /// <summary>
        /// CallerFilePath fills in this source file's compile-time path. The scripts are therefore
        /// found beside the sources, not in the bin folder.
        /// </summary>
        private static string Here([CallerFilePath] string inPath = "") { return Path.GetDirectoryName(inPath); }
        private static string Q(string inPath) { return "\"" + inPath + "\""; }
        private static string Between(string inText, string inStart, string inEnd)
        {
            int i = inText.IndexOf(inStart) + inStart.Length;
            return inText.Substring(i, inText.IndexOf(inEnd, i) - i);
        }

        private static Process Start(string inFile, string inArguments)
        {
            // Output is redirected so the servers write nothing to the test console.
            var info = new ProcessStartInfo(inFile, inArguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            return Process.Start(info);
        }

        /// <summary>A server: its output is read and dropped so its pipes never fill.</summary>
        private static Process StartServer(string inFile, string inArguments)
        {
            Process p = Start(inFile, inArguments);
            // Empty handlers together with Begin*ReadLine keep reading and discarding output, so a
            // full pipe cannot block the server.
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        /// <summary>
        /// Port 0 lets the OS pick a free port. The listener is stopped at once so the server can
        /// bind that port.
        /// </summary>
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static void WaitPort(int inPort)
        {
            for (int i = 0; i < 150; i++)
            {
                // A successful connect means the server is listening. A refused connect is retried
                // every 100 ms, up to 150 times (15 s).
                try { using (new TcpClient("127.0.0.1", inPort)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("no server on port " + inPort);
        }

        public void Dispose()
        {
            // The metadata stub is stopped first, then moto. A null entry means that server was
            // never started.
            foreach (Process p in new[] { m_MetaData, m_Moto })
            {
                if (p == null) continue;
                // InvalidOperationException is ignored for a process that has already exited or
                // was never tracked.
                try { if (!p.HasExited) p.Kill(); p.WaitForExit(5000); } catch (InvalidOperationException) { }
                p.Dispose();
            }
            // An IOException during folder deletion is ignored, so Dispose itself does not fail.
            try { Directory.Delete(m_Work, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// One S3ServerFixture is shared by every test class in the "S3" collection, and xUnit does not
    /// run those classes in parallel with each other.
    /// </summary>
    [CollectionDefinition("S3")]
    public class S3Collection : ICollectionFixture<S3ServerFixture> { }
}
