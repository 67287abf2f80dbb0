/*
 * Tests ZIPEncodeControl and ZIPDecodeControl. One test round-trips a folder and a single file
 * through an archive and counts the files extracted. Another checks that entries whose path climbs
 * out of the target folder are refused. xUnit builds a new instance for each test, so every test
 * gets its own temp folder from the constructor, and Dispose removes it.
 */
using System;
using System.IO;
using System.IO.Compression;
using lorrevia.com.LB4.Common;
using Xunit;

namespace lorreviacom.Tests.LB4
{
    /// <summary>J42: ZIPEncodeControl / ZIPDecodeControl.</summary>
    public class J42_ZIP : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "j42-" + Guid.NewGuid().ToString("N"));
        public J42_ZIP() { Directory.CreateDirectory(m_Folder); }
        public void Dispose() { Directory.Delete(m_Folder, true); }

        [Fact]
        public void J42_Folder_RoundTrip()
        {
            string src = Path.Combine(m_Folder, "src");
            // The empty subfolder checks that a directory holding no files still appears after
            // extraction.
            Directory.CreateDirectory(Path.Combine(src, "sub", "empty"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "A");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "BB");
            string zip = Path.Combine(m_Folder, "x.zip"), outFolder = Path.Combine(m_Folder, "out");
            using (var cancel = new CancelControllerSimple())
            {
                using (var enc = new ZIPEncodeControl(cancel, zip))
                {
                    // The folder is stored under its own name, so its files come out under
                    // out/src.
                    enc.ZIP(new DirectoryInfo(src), true);
                    // The same b.txt is added a second time on its own, so it lands at the archive
                    // root as out/b.txt.
                    enc.ZIP(new FileInfo(Path.Combine(src, "sub", "b.txt")));
                }
                var written = new System.Collections.Generic.List<string>();
                using (var dec = new ZIPDecodeControl(cancel, zip, p => written.Add(p), null))
                {
                    // 5 bytes is "A" (1) + "BB" (2) + the second "BB" (2).
                    Assert.Equal(5, dec.GetExtractedFileSize());
                    dec.UnZIP(outFolder);
                }
                Assert.Equal("A", File.ReadAllText(Path.Combine(outFolder, "src", "a.txt")));
                Assert.Equal("BB", File.ReadAllText(Path.Combine(outFolder, "src", "sub", "b.txt")));
                Assert.Equal("BB", File.ReadAllText(Path.Combine(outFolder, "b.txt")));
                Assert.True(Directory.Exists(Path.Combine(outFolder, "src", "sub", "empty")));
                // The callback fires for each of the three files, not for the empty folder.
                Assert.Equal(3, written.Count);
            }
        }

        [Theory]
        [InlineData("../evil.txt")]
        [InlineData("a/../../evil.txt")]
        public void J42_UnZIP_RefusesPathsLeavingFolder(string inEntry)
        {
            string zip = Path.Combine(m_Folder, "bad.zip");
            // The archive is built with System.IO.Compression directly so the entry name goes in
            // unchanged.
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var w = new StreamWriter(archive.CreateEntry(inEntry).Open())) w.Write("x");
            using (var cancel = new CancelControllerSimple())
            using (var dec = new ZIPDecodeControl(cancel, zip))
            {
                Assert.Throws<IOException>(() => dec.UnZIP(Path.Combine(m_Folder, "out")));
            }
            // Nothing may appear in m_Folder, one level above the extraction folder.
            Assert.False(File.Exists(Path.Combine(m_Folder, "evil.txt")));
        }
    }
}
