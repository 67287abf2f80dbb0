/*
 * Runs BRGRestClient and INIHttp against a local HttpListener server that the test class shares
 * through an xUnit class fixture. The echo path lets a test read back what the client actually
 * sent, one item per line, while file paths let it set the status code and body of a reply. The
 * tests cover query and form encoding, message IDs and headers, error messages, file download,
 * pooling of StackHttpClient by server and timeout, and an INI download driven by settings saved
 * in INIEnvironments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Rest;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    // Stands in for the INIHttp / REST host the code downloads from.
    /// <summary>
    /// A small HTTP server on a free 127.0.0.1 port (HttpListener): /echo answers with the request
    /// (method and URL, x-abm-msgid, User-Agent, Content-Type, body); another path serves the file the
    /// test wrote under Folder, with the status the query's "status" names (else 200); else 404.
    /// </summary>
    public sealed class J17_Server : IDisposable
    {
        private readonly HttpListener m_Listener = new HttpListener();
        public int Port { get; private set; }
        public string Folder { get; private set; }

        public J17_Server()
        {
            Folder = BridgeRoot.NewFolder("http");
            Port = FreePort();
            m_Listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            m_Listener.Start();
            // The background loop serves one request at a time. GetContext throws once Dispose
            // closes the listener, which ends the thread, and IsBackground keeps the thread from
            // holding the test process open.
            new Thread(() => { while (true) { HttpListenerContext c; try { c = m_Listener.GetContext(); } catch (Exception) { return; } doAnswer(c); } }) { IsBackground = true }.Start();
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once so the
            // caller can use the number, and it is then a port that nothing listens on.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private void doAnswer(HttpListenerContext inContext)
        {
            HttpListenerRequest request = inContext.Request;
            string path = request.Url.AbsolutePath;
            byte[] body;
            inContext.Response.StatusCode = 200;
            if (path == "/echo")
            {
                string content = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                // The echo reply holds, one per line and in this order: method and raw URL, the
                // x-abm-msgid header, User-Agent, Content-Type, and the body. The tests split on
                // newline and index these positions.
                body = Encoding.UTF8.GetBytes(string.Join("\n", request.HttpMethod + " " + request.RawUrl, request.Headers["x-abm-msgid"], request.UserAgent, request.ContentType, content));
            }
            else if (File.Exists(Path.Combine(Folder, path.TrimStart('/'))))
            {
                // The status query value sets the reply status. For example, ?status=500 gives a
                // 500 reply that still carries the file as its body.
                inContext.Response.StatusCode = int.Parse(request.QueryString["status"] ?? "200");
                body = File.ReadAllBytes(Path.Combine(Folder, path.TrimStart('/')));
            }
            else
            {
                inContext.Response.StatusCode = 404;
                body = new byte[0];
            }
            inContext.Response.OutputStream.Write(body, 0, body.Length);
            // Close finishes the response so the client receives it.
            inContext.Response.Close();
        }

        public void Dispose()
        {
            m_Listener.Close();
        }
    }

    /// <summary>J17: BRGRestClient over HttpClientBase / StackHttpClient / HttpControl_*, and INIHttp.</summary>
    public class J17_Http : IClassFixture<J17_Server>
    {
        private readonly J17_Server m_Server;

        public J17_Http(J17_Server inServer)
        {
            m_Server = inServer;
        }

        [Fact]
        public void J17_RestClient_Verbs()
        {
            using (BRGRestClient client = new BRGRestClient("127.0.0.1", m_Server.Port))
            {
                // The query value a b&日 is sent as a%20b%26%E6%97%A5. The space becomes %20 rather
                // than +, & is escaped so it does not split the pair, and 日 becomes its three
                // UTF-8 bytes.
                BRGResultInfo get = client.Get("echo", new Dictionary<string, string> { { "q", "a b&日" } });
                Assert.Equal(HttpStatusCode.OK, get.HttpStatus);
                string[] lines = get.Content.Split('\n');
                Assert.Equal("GET /echo?q=a%20b%26%E6%97%A5", lines[0]);
                Assert.Equal(get.MessageID, lines[1]);            // the x-abm-msgid the client sent
                Assert.Equal(INIResource.HTTP_UserAgent, lines[2]);
                Assert.Equal("http://127.0.0.1:" + m_Server.Port + "/echo?q=a%20b%26%E6%97%A5", client.LastUri.AbsoluteUri);

                BRGResultInfo post = client.Post("/echo", new JsonErrorInfo("E9", "値", "description"));
                lines = post.Content.Split('\n');
                Assert.Equal("POST /echo", lines[0]);
                Assert.NotEqual(get.MessageID, post.MessageID);
                // StartsWith is used because the content type may carry more after
                // application/json.
                Assert.StartsWith("application/json", lines[3]);
                Assert.Equal("値", JsonErrorInfo.GetObject(lines[4]).ErrorValue);

                // With null content and a dictionary, Put sends a form body encoded in UTF-8, with
                // spaces as %20.
                lines = client.Put("/echo", null, new Dictionary<string, string> { { "a", "1" }, { "b", "x y" } }).Content.Split('\n');
                Assert.Equal(new[] { "PUT /echo", "application/x-www-form-urlencoded; charset=utf-8", "a=1&b=x%20y" }, new[] { lines[0], lines[3], lines[4] });
                Assert.Equal("DELETE /echo", client.Delete("/echo").Content.Split('\n')[0]);

                File.WriteAllText(Path.Combine(m_Server.Folder, "error.json"), "{\"ErrorCD\":\"E1\"}");
                // For an error status the result keeps HttpStatus. ExceptionMessage names the full
                // URL with the verb in parentheses, and ExceptionMessage_Simple ends with the
                // reply body.
                BRGResultInfo error = client.Get("/error.json", new Dictionary<string, string> { { "status", "500" } });
                Assert.Equal(HttpStatusCode.InternalServerError, error.HttpStatus);
                Assert.Contains("URL : http://127.0.0.1:" + m_Server.Port + "/error.json?status=500(GET)", error.ExceptionMessage);
                Assert.EndsWith("{\"ErrorCD\":\"E1\"}", error.ExceptionMessage_Simple);

                byte[] data = Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray();
                File.WriteAllBytes(Path.Combine(m_Server.Folder, "file.bin"), data);
                string file = Path.Combine(BridgeRoot.NewFolder("download"), "file.bin");
                // GetUri with null parameters builds the plain file URL. The downloaded bytes must
                // equal all 1000 bytes the server read from disk.
                client.DownloadFile(client.GetUri("/file.bin", null), file);
                Assert.Equal(data, File.ReadAllBytes(file));
                Assert.Null(client.HttpRequestMessage.RequestUri);   // the sent message is cleared, as after the other verbs
            }
        }

        [Fact]
        public void J17_StackHttpClient_Reuse()
        {
            StackHttpClient first;
            // Host, port and the third argument together decide which pooled StackHttpClient a
            // client receives.
            using (BRGRestClient client = new BRGRestClient("127.0.0.1", m_Server.Port, 7001))
            {
                client.Get("/echo");
                first = client.StackHttpClient;
            }
            // returned to the pool on release, handed out again for the same server and timeout
            using (BRGRestClient again = new BRGRestClient("127.0.0.1", m_Server.Port, 7001))
            using (BRGRestClient other = new BRGRestClient("127.0.0.1", m_Server.Port, 7002))
            {
                Assert.Same(first, again.StackHttpClient);
                Assert.NotSame(first, other.StackHttpClient);
            }
        }

        [Fact]
        public void J17_INIHttp_Download()
        {
            INIEnvironments env = BRGEnvironments.INIEnvironments;
            env.INIHttpFQDNs = new string[0];   // (a value equal to the loaded one is not saved)
            env.INIHttpFQDNs = new[] { "127.0.0.1" };
            env.INIHttpPort = m_Server.Port;
            env.INIHttpSiteName = "ini";
            env.INIHttpRetryCount = 0;
            env.INIHttpRetryIntervalMilliseconds = 10;
            // Save stores the settings INIHttp uses to build its URL from the host, port and site
            // name, followed by the environment name and file name. The server folder layout
            // ini/TESTHTTP/remote.ini mirrors that URL.
            env.Save();

            Directory.CreateDirectory(Path.Combine(m_Server.Folder, "ini", "TESTHTTP"));
            // Each value sits on the line after its section header, so Server reads remote-value
            // and Count reads 3.
            File.WriteAllText(Path.Combine(m_Server.Folder, "ini", "TESTHTTP", "remote.ini"), "[Server]\r\nremote-value\r\n[Count]\r\n3\r\n");
            BRGEnvironments testHttp = new BRGEnvironments("TESTHTTP");
            INIHttp ini = new INIHttp(testHttp, "remote.ini");
            Assert.True(ini.Exists);
            Assert.Equal("remote-value", ini["Server"].GetStringSingleValue(""));
            Assert.Equal(3, ini["Count"].GetIntSingleValue(0));
            // 404: an empty file, or an error when asked to throw
            Assert.False(new INIHttp(testHttp, "none.ini").Exists);
            Assert.Contains("Http Error", Assert.Throws<UserException>(() => new INIHttp(testHttp, "none.ini", true)).Message);
        }
    }
}
