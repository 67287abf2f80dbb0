/*
 * Round-trips queued mail and webhook files through the fixture's temporary UCS root: each test
 * builds a file object, saves it, reads it back through the path-taking constructor, compares the
 * fields and then renames it to a fail file. The mail tests also check the attachment's name and
 * bytes and the size cap in INIUCSMail. That cap is static state, so the test that changes it
 * restores it in finally.
 */
using System;
using System.IO;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using Xunit;

namespace lorreviacom.Tests.UCS
{
    [Collection("UCS")]
    public class J38_UCSQueueFiles
    {
        private readonly UCSFixture m_Fixture;
        public J38_UCSQueueFiles(UCSFixture inFixture) { m_Fixture = inFixture; }

        [Fact]
        public void J38_MailFile_SaveReadRename()
        {
            // 600 KiB whose bytes vary, because i * 7 is truncated to a byte: for example, i = 40
            // gives 280, which becomes 24.
            byte[] data = Enumerable.Range(0, 600 * 1024).Select(i => (byte)(i * 7)).ToArray();
            string attach = Path.Combine(m_Fixture.Sub("J38attach"), "report.bin");
            File.WriteAllBytes(attach, data);

            MailFile mail = new MailFile("J38OWNER", true, "ucs@example.jp", new[] { " a@x.jp; ;b@y.jp", "" }, new string[0], new[] { "c@z.jp" },
                "件名 subject", "line1" + Environment.NewLine + "line2", new[] { attach });
            mail.Save();
            // Saved files land under Root/Mail/<owner code>/<MailID><extension>, so the root comes
            // from the fixture's registry setting.
            Assert.Equal(Path.Combine(m_Fixture.Root, "Mail", "J38OWNER", mail.MailID + MailFile.c_FileExtension), mail.MailFilePath);

            MailFile back = new MailFile(mail.MailFilePath);
            // The true passed at construction comes back as TroubleMail, and UseReplyTos reads
            // back as false.
            Assert.Equal(new object[] { mail.MailID, "ucs@example.jp", "件名 subject", "line1" + Environment.NewLine + "line2", true, false },
                new object[] { back.MailID, back.From, back.Subject, back.Body, back.TroubleMail, back.UseReplyTos });
            Assert.Equal(new[] { "a@x.jp", "b@y.jp" }, back.Tos);
            Assert.Empty(back.CCs);
            Assert.Equal(new[] { "c@z.jp" }, back.BCCs);
            Assert.Equal("report.bin", Path.GetFileName(back.AttachFilePaths.Single()));
            Assert.Equal(data, File.ReadAllBytes(back.AttachFilePaths.Single()));

            // After renaming, only the fail-extension file may exist under the same base name.
            back.Rename2FailFile();
            Assert.True(File.Exists(Path.ChangeExtension(mail.MailFilePath, MailFile.c_FailExtension)));
            Assert.False(File.Exists(mail.MailFilePath));
        }

        [Fact]
        public void J38_MailFile_AttachmentOverMaximum()
        {
            string attach = Path.Combine(m_Fixture.Sub("J38attach"), "big.bin");
            File.WriteAllBytes(attach, new byte[2048]);
            long old = INIUCSMail.AttachFileMaximumSizeKB;
            // A 1 KB cap against a 2048-byte attachment makes Save throw UserException.
            INIUCSMail.AttachFileMaximumSizeKB = 1;
            try
            {
                MailFile mail = new MailFile("", "ucs@example.jp", new[] { "a@x.jp" }, new string[0], new string[0], "s", "b", new[] { attach });
                Assert.Throws<UserException>(() => mail.Save());
            }
            finally
            {
                INIUCSMail.AttachFileMaximumSizeKB = old;
            }
        }

        [Theory]
        [InlineData(WebHookFile.WebHookTypeCode.Kicker, "K_")]
        [InlineData(WebHookFile.WebHookTypeCode.Slack, "S_")]
        [InlineData(WebHookFile.WebHookTypeCode.Teams, "T_")]
        public void J38_WebHookFile_SaveReadRename(WebHookFile.WebHookTypeCode inType, string inPrefix)
        {
            WebHookFile hook = new WebHookFile("OID", "J38OWNER", "Owner", "MNID", "MNCD", "ODID", inType, "https://hook.example.jp/x", "0010-010-A", "subject", "body" + Environment.NewLine + "2", "CID");
            hook.Save();
            Assert.StartsWith(inPrefix, hook.WebHookFileName);
            // Passing the lowercased name shows that the prefix still maps to the same type in
            // lower case.
            Assert.Equal(inType, WebHookFile.GetWebHookTypeFromFileName(hook.WebHookFileName.ToLower()));

            WebHookFile back = new WebHookFile(hook.WebHookFilePath);
            Assert.Equal(new[] { hook.WebHookID, "OID", "J38OWNER", "Owner", "MNID", "MNCD", "ODID", "https://hook.example.jp/x", "0010-010-A", "subject", "body" + Environment.NewLine + "2", "CID" },
                new[] { back.WebHookID, back.OwnerID, back.OwnerCD, back.OwnerName, back.MailNotificationID, back.MailNotificationCD, back.MailNotificationOnDemandID, back.ToAddr, back.MessageCD, back.Subject, back.Body, back.ConsoleID });

            back.Rename2FailFile();
            // The type must survive the rename to a fail file, and WebHookFilePath must point at
            // the renamed file.
            Assert.Equal(inType, WebHookFile.GetWebHookTypeFromFileName(back.WebHookFileName));
            Assert.True(File.Exists(back.WebHookFilePath));
        }
    }
}
