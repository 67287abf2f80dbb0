/*
 * Checks the Bridge reachability probes against the shared local HTTP and SMTP servers from J17
 * and J19, along with the rule-based validators for URLs, port lists, mail addresses and JAN
 * codes. A port from FreePort serves as a closed port, because nothing listens on it once FreePort
 * stops its listener.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Mail;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>J18: HttpCheck, TCPPortCheck, SMTPCheck, PingCheck against local servers; CheckServerPort, CheckMethod rules.</summary>
    public class J18_Checks : IClassFixture<J17_Server>, IClassFixture<J19_SmtpServer>
    {
        private readonly J17_Server m_Http;
        private readonly J19_SmtpServer m_Smtp;

        public J18_Checks(J17_Server inHttp, J19_SmtpServer inSmtp)
        {
            m_Http = inHttp;
            m_Smtp = inSmtp;
        }

        [Fact]
        public void J18_ServiceChecks()
        {
            string url = "http://127.0.0.1:" + m_Http.Port;
            HttpCheck http = new HttpCheck(url + "/echo", 5000);
            Assert.True(http.Check());
            Assert.Equal("Http Reply from " + url + "/echo: Status=OK(200)", http.ResultMessage);
            HttpCheck missing = new HttpCheck(url + "/none", 5000);
            Assert.False(missing.Check());
            Assert.Contains("Status=NotFound(404)", missing.ResultMessage);
            // A failed check reports a round-trip time of -1, with the status given in
            // ResultMessage.
            Assert.Equal(-1, missing.RoundTripTime);

            int closed = J17_Server.FreePort();
            // The SMTP receiver's port serves as an open TCP port to connect to.
            Assert.True(new TCPPortCheck("127.0.0.1", m_Smtp.Port, 2000).Check());
            TCPPortCheck refused = new TCPPortCheck("127.0.0.1", closed, 2000);
            Assert.False(refused.Check());
            Assert.StartsWith("Exception occurred [127.0.0.1:" + closed + "]", refused.ResultMessage);

            SMTPCheck smtp = new SMTPCheck("127.0.0.1", m_Smtp.Port);
            Assert.True(smtp.Check());
            Assert.StartsWith("SMTPサーバーの確認に成功しました。" + Environment.NewLine + "FQDN : 127.0.0.1", smtp.ResultMessage);
            Assert.Contains("QUIT 応答 : 221", smtp.ResultMessage);
            // Check with a host and port probes that server instead, and its failure replaces the
            // earlier result message.
            Assert.False(smtp.Check("127.0.0.1", closed));
            Assert.StartsWith("SMTPサーバーの確認中に例外が発生しました。", smtp.ResultMessage);

            PingCheck ping = new PingCheck("127.0.0.1", 3000);
            Assert.True(ping.Check());
        }

        [Theory]
        [InlineData("http://127.0.0.1:8050/x", CheckServerPort.CheckURLResult.OK)]
        [InlineData("http://localhost/", CheckServerPort.CheckURLResult.OK)]
        [InlineData("https://127.0.0.1/", CheckServerPort.CheckURLResult.PortNumberError)]   // 443 is not listed
        [InlineData("http://user:pw@127.0.0.1/", CheckServerPort.CheckURLResult.URLFormatError)]
        [InlineData("not a url", CheckServerPort.CheckURLResult.URLFormatError)]
        public void J18_CheckServerPort(string inURL, CheckServerPort.CheckURLResult inResult)
        {
            // The port list is a single 80 plus the range 8000 to 8100, written with spaces. 8050
            // lies in the range. A URL without a port uses its scheme's default, so http passes as
            // 80 and https fails as 443, and user info in the URL is a format error.
            CheckServerPort ports = new CheckServerPort(new[] { "80", " 8000,8100 " });
            Assert.Equal(inResult, CheckServerPort.CheckURL(inURL, ports, CheckMethod.CheckURLTypeCode.FQDNNoCheck));
        }

        [Theory]
        [InlineData("8100,8000", "Low>High")]
        [InlineData("1,2,3", "ItemCount")]
        [InlineData("x", "LowValue")]
        public void J18_CheckServerPort_BadRanges(string inRange, string inMessage)
        {
            // A range has at most two parts, each a number, with the low one first. 8100,8000
            // breaks the order, 1,2,3 has three parts, and x is not a number.
            Assert.Contains(inMessage, Assert.Throws<UserException>(() => new CheckServerPort(new[] { inRange })).Message);
        }

        [Theory]
        [InlineData("user.name@example.com", true)]
        [InlineData(".user@example.com", false)]
        [InlineData("user@@example.com", false)]
        [InlineData("ユーザー@example.com", false)]
        public void J18_CheckMethod_MailAddr(string inAddr, bool inValid)
        {
            // The local part may hold dots but may not start with one. Only one @ is allowed, and
            // non-ASCII characters fail.
            Assert.Equal(inValid, CheckMethod.IsMailAddr(inAddr));
        }

        [Fact]
        public void J18_CheckMethod_Rules()
        {
            Assert.Equal(CheckMethod.CheckURLResult.IPTypeError, CheckMethod.CheckURL("http://10.0.0.1/", CheckMethod.CheckURLTypeCode.PublicIPOnly));
            Assert.Equal(CheckMethod.CheckURLResult.OK, CheckMethod.CheckURL("http://10.0.0.1/", CheckMethod.CheckURLTypeCode.PrivateIPOnly));
            // Several addresses separated by semicolons pass, even with a trailing separator.
            Assert.True(CheckMethod.IsMailAddr_Multi("a@example.com; b@example.com;"));
            // For the JAN check digit, digits in odd positions weigh 1 and digits in even
            // positions weigh 3. For 490123456789 that gives 24 + 3 × 34 = 126, and 10 − 6 = 4, so
            // the last digit must be 4 and 0 fails.
            Assert.True(CheckMethod.IsJAN("4901234567894"));
            Assert.False(CheckMethod.IsJAN("4901234567890"));
        }
    }
}
