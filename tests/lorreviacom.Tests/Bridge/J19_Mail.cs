/*
 * Sends real mail with SendMail to a Python SMTP receiver and inspects the stored raw messages.
 * The fixture starts the receiver and reads its port from its first output line. All tests share
 * one receiver folder, so each test waits for its own message by a fresh GUID mark. The checks
 * cover address headers, encoded-word subjects, the text part in two encodings, the attachment's
 * type and name, and errors raised by Send.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using lorrevia.com.Bridge.Mail;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>
    /// SMTP receiver on a free 127.0.0.1 port: stubs/smtp (Python's smtpd), which stores each
    /// message it receives as an .eml file in a folder.
    /// </summary>
    public sealed class J19_SmtpServer : IDisposable
    {
        private readonly Process m_Process;
        public string Folder { get; private set; }
        public int Port { get; private set; }

        public J19_SmtpServer()
        {
            Folder = BridgeRoot.NewFolder("smtp");
            // The script is given the folder to write .eml files into. Standard output is
            // redirected so that the port can be read from it.
            m_Process = Process.Start(new ProcessStartInfo("python3", "\"" + BridgeRoot.FindUp("stubs/smtp/smtp_to_folder.py") + "\" \"" + Folder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The first line the script prints has the port as its second space-separated word.
            // ReadLine blocks until that line arrives.
            Port = int.Parse(m_Process.StandardOutput.ReadLine().Split(' ')[1]);
        }

        /// <summary>The stored message whose text holds inMark, once it has arrived.</summary>
        public string WaitMessage(string inMark)
        {
            // The loop makes up to 100 scans 100 ms apart, about ten seconds in all, before giving
            // up. Each scan reads every stored message, and the mark tells this test's message
            // apart from earlier mail.
            for (int i = 0; i < 100; i++)
            {
                foreach (string file in Directory.GetFiles(Folder, "*.eml"))
                {
                    string text = File.ReadAllText(file);
                    if (text.Contains(inMark)) return text;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("no message with " + inMark);
        }

        public void Dispose()
        {
            // A receiver that has already exited is only disposed, because Kill on an exited
            // process throws.
            if (!m_Process.HasExited) m_Process.Kill();
            m_Process.Dispose();
        }
    }

    /// <summary>J19: SMTPMessage + SendMail to the SMTP receiver.</summary>
    public class J19_Mail : IClassFixture<J19_SmtpServer>
    {
        private readonly J19_SmtpServer m_Server;

        public J19_Mail(J19_SmtpServer inServer)
        {
            m_Server = inServer;
        }

        [Theory]
        [InlineData(MailEncoding.UTF_8, "charset=utf-8")]
        [InlineData(MailEncoding.ISO_2022_JP, "charset=iso-2022-jp")]
        public void J19_SendMail(MailEncoding inEncoding, string inCharset)
        {
            string mark = Guid.NewGuid().ToString("N");
            string attachment = Path.Combine(BridgeRoot.NewFolder("mail"), "報告書.pdf");
            File.WriteAllText(attachment, "%PDF-1.4 " + mark);
            using (SendMail mail = new SendMail(SendMail.SendTypeCode.SMTP, "127.0.0.1", m_Server.Port))
            {
                mail.From = "bridge@example.com";
                // The semicolon-separated list comes out in the To header joined by a comma and a
                // space.
                mail.TosString = "to1@example.com; to-" + mark + "@example.com";
                mail.Subject = "監視通知 " + mark;
                mail.Body = "本文です。" + Environment.NewLine + mark;
                mail.Body_MailEncoding = inEncoding;
                mail.AttachmentFiles.Add(attachment);
                mail.Send();
            }
            string message = m_Server.WaitMessage(mark);
            Assert.Contains("From: bridge@example.com", message);
            Assert.Contains("To: to1@example.com, to-" + mark + "@example.com", message);
            // the subject arrives as UTF-8 B-encoded words of at most 36 bytes (12 such characters), then 42
            Assert.Contains("Subject: =?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes("監視通知 " + mark.Substring(0, 23))) + "?=", message.Replace("\n ", " "));
            Assert.Contains(inCharset, message);
            // the text part: base64 UTF-8, or quoted-printable ISO-2022-JP
            string part = message.Substring(message.IndexOf("content-type: text/plain"));
            bool base64 = part.Substring(0, part.IndexOf("\n\n")).Contains("base64");
            part = part.Substring(part.IndexOf("\n\n") + 2);
            part = part.Substring(0, part.IndexOf("\n--"));
            // Base64 parts decode as UTF-8. Otherwise the text is turned back into bytes, one per
            // character, with code page 28591 and decoded as ISO-2022-JP, code page 50220.
            string body = base64 ? Encoding.UTF8.GetString(Convert.FromBase64String(part)) : Encoding.GetEncoding(50220).GetString(Encoding.GetEncoding(28591).GetBytes(part));
            // The body may begin with a byte order mark and may use CRLF or LF line ends.
            Assert.Matches("^\uFEFF?本文です。\r?\n" + mark, body);
            Assert.Contains("content-type: application/pdf\n", message);   // the type chosen from the extension
            Assert.Contains("=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes("報告書.pdf")) + "?=", message);
        }

        [Fact]
        public void J19_SubjectOutsideBMP()
        {
            string mark = Guid.NewGuid().ToString("N");
            using (SendMail mail = new SendMail(SendMail.SendTypeCode.SMTP, "127.0.0.1", m_Server.Port))
            {
                mail.From = "bridge@example.com";
                mail.TosString = "to-" + mark + "@example.com";
                mail.Subject = "\U0001F600 " + mark;
                mail.Send();
            }
            string message = m_Server.WaitMessage(mark);
            // The subject is unfolded, and the bytes of every B-encoded word are joined before
            // decoding. The check passes only if the four-byte emoji and the mark survive the
            // split into words intact.
            string subject = Regex.Match(message.Replace("\n ", " "), "^Subject: ([^\r\n]*)", RegexOptions.Multiline).Groups[1].Value;
            byte[] bytes = Regex.Matches(subject, @"=\?utf-8\?B\?([^?]*)\?=").Cast<Match>().SelectMany(m => Convert.FromBase64String(m.Groups[1].Value)).ToArray();
            Assert.Equal("\U0001F600 " + mark, Encoding.UTF8.GetString(bytes));
        }

        [Fact]
        public void J19_MissingAttachmentAndAuthChecks()
        {
            using (SendMail mail = new SendMail(SendMail.SendTypeCode.SMTP, "127.0.0.1", m_Server.Port))
            {
                mail.From = "bridge@example.com";
                mail.TosString = "to@example.com";
                mail.AttachmentFiles.Add("/nonexistent/file.pdf");
                // Send checks that each attachment file exists and throws a UserException when one
                // does not.
                Assert.Contains("Attachment File Not Found", Assert.Throws<lorrevia.com.Bridge.Common.UserException>(() => mail.Send()).Message);
            }
            using (SendMail mail = new SendMail(SendMail.SendTypeCode.SMTP_AUTH, "127.0.0.1"))
            {
                // Without an explicit port, SMTP_AUTH uses 587, and Send refuses to run without a
                // user name.
                Assert.Equal(587, mail.MailPort);
                mail.From = "bridge@example.com";
                Assert.Contains("UserName is null", Assert.Throws<lorrevia.com.Bridge.Common.UserException>(() => mail.Send()).Message);
            }
        }
    }
}
