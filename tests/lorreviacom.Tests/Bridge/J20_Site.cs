using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Web.Services.Protocols;
using lorrevia.com.Bridge.Common;
using lorreviacom.Tests.DB;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>SOAP client of Example.asmx, as wsdl.exe writes them.</summary>
    [WebServiceBinding(Name = "ExampleServiceSoap", Namespace = "http://lorrevia.com/Site/")]
    public class J20_ExampleServiceClient : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://lorrevia.com/Site/Hello", RequestNamespace = "http://lorrevia.com/Site/", ResponseNamespace = "http://lorrevia.com/Site/")]
        public string Hello(string inName)
        {
            return (string)Invoke("Hello", new object[] { inName })[0];
        }
    }

    /// <summary>
    /// J5 / J20: the example site (004_lorreviacom/site) served by run-site.sh (fastcgi-mono-server4
    /// behind nginx) on free ports, sharing this run's Bridge root (MONO_REGISTRY_PATH), whose
    /// settings point at the SQL Server stand-in that INIWebEnvironments reads through INIStore.
    /// </summary>
    [Collection("SqlServer")]
    public sealed class J20_Site : IDisposable
    {
        private readonly Process m_Site;
        private readonly string m_URL;

        public J20_Site(SqlServerFixture inSqlServer)
        {
            int port = J17_Server.FreePort();
            int fastcgiPort = J17_Server.FreePort();
            ProcessStartInfo info = new ProcessStartInfo("sh", "\"" + BridgeRoot.FindUp("004_lorreviacom/site/run-site.sh") + "\" " + port + " " + fastcgiPort)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = BridgeRoot.RegistryPath;
            m_Site = Process.Start(info);
            m_Site.StandardOutput.ReadLine();
            m_URL = "http://127.0.0.1:" + port + "/";
            foreach (int wait in new[] { port, fastcgiPort })
            {
                for (int i = 0; i < 200 && !new TCPPortCheck("127.0.0.1", wait, 500).Check(); i++) System.Threading.Thread.Sleep(100);
            }
        }

        private HttpWebResponse doRequest(string inPath, CookieContainer inCookies = null, string inForm = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(m_URL + inPath);
            request.Timeout = 60000;
            request.CookieContainer = inCookies;
            if (inForm != null)
            {
                // postback: no redirect following, so a refusal shows as its redirect
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.AllowAutoRedirect = false;
                byte[] body = Encoding.ASCII.GetBytes(inForm);
                using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            }
            try { return (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { return (HttpWebResponse)e.Response; }
        }

        [Fact]
        public void J5_J20_SiteRuns()
        {
            // J5: the page writes X-Powered-By, RemoveHeader (web.config) takes it out; nginx writes
            // Server, and X-AspNet-Version is off through <httpRuntime enableVersionHeader="false"/>
            using (HttpWebResponse page = doRequest("Default.aspx"))
            {
                Assert.Equal(HttpStatusCode.OK, page.StatusCode);
                Assert.Equal("Default", page.Headers["X-Example"]);
                Assert.Null(page.Headers["X-Powered-By"]);
                Assert.Null(page.Headers["X-AspNet-Version"]);
                Assert.StartsWith("nginx", page.Headers["Server"]);
            }

            // J20: WebFormBase page with its PageInfo footprint and headers
            using (HttpWebResponse page = doRequest("Example.aspx?name=Bridge"))
            {
                string html = new StreamReader(page.GetResponseStream()).ReadToEnd();
                Assert.True(HttpStatusCode.OK == page.StatusCode, html);
                Assert.Equal("SAMEORIGIN", page.Headers["X-Frame-Options"]);
                Assert.Contains("<a  href=\"Default.aspx\">トップ</a> ＞ 例ページ（Bridge）", html);   // PageInfo footprint
                Assert.Contains("こんにちは、Bridge&nbsp;さん。", html);
                Assert.Contains("<title>例ページ（%name%）</title>", html.Replace("\r", "").Replace("\n", "").Replace("\t", ""));
            }
            // a query string carrying __VIEWSTATE is refused
            using (HttpWebResponse page = doRequest("Example.aspx?__VIEWSTATE=x"))
            {
                Assert.NotEqual(HttpStatusCode.OK, page.StatusCode);
            }
            // CSRF: the page's hidden fields posted back with its cookies pass; the same fields
            // without them (a forged cross-site post carrying another browser's viewstate) are refused
            CookieContainer cookies = new CookieContainer();
            string form = "SendButton=Send";
            using (HttpWebResponse page = doRequest("Example.aspx?name=Bridge", cookies))
            {
                foreach (Match hidden in Regex.Matches(new StreamReader(page.GetResponseStream()).ReadToEnd(), "name=\"(__VIEWSTATE|__VIEWSTATEGENERATOR|__EVENTVALIDATION)\"[^>]*value=\"([^\"]*)\""))
                {
                    form += "&" + hidden.Groups[1].Value + "=" + Uri.EscapeDataString(WebUtility.HtmlDecode(hidden.Groups[2].Value));
                }
            }
            Assert.Contains("__VIEWSTATE=", form);
            using (HttpWebResponse page = doRequest("Example.aspx?name=Bridge", cookies, form))
            {
                Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            }
            using (HttpWebResponse page = doRequest("Example.aspx?name=Bridge", null, form))
            {
                Assert.NotEqual(HttpStatusCode.OK, page.StatusCode);
            }

            // J20: WebServiceBase service through SOAPClientStack
            J20_ExampleServiceClient client = (J20_ExampleServiceClient)SOAPClientStack.GetSOAPClient(() => new J20_ExampleServiceClient(), m_URL + "Example.asmx", new WebProxyInfoLevelServer());
            Assert.Equal(INIResource.HTTP_UserAgent, client.UserAgent);
            Assert.Equal("こんにちは、Bridge さん。", client.Hello("Bridge"));
            SOAPClientStack.SetSOAPClient(client);
            Assert.Same(client, SOAPClientStack.GetSOAPClient(() => new J20_ExampleServiceClient(), m_URL + "EXAMPLE.asmx", new WebProxyInfoLevelServer()));
        }

        public void Dispose()
        {
            // SIGTERM: run-site.sh stops fastcgi-mono-server4 and nginx
            Process.Start("kill", "-TERM " + m_Site.Id).WaitForExit();
            m_Site.WaitForExit(20000);
            m_Site.Dispose();
        }
    }
}
