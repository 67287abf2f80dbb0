/*
 * Exercises the Bridge file helpers on files in fresh folders under the test root. It covers
 * line-based text files with a running count, binary reads from an offset, and length-prefixed
 * record writers that must give the same bytes in a file and in memory. It also covers path
 * checks, chunked copying with progress and cancel, size formatting, and folder cleanup by age and
 * name pattern. Each test makes its own folder with BridgeRoot.NewFolder so that files from other
 * tests do not interfere.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using lorrevia.com.Bridge.Common;
using Xunit;
using BinaryReader = lorrevia.com.Bridge.Common.BinaryReader;
using BinaryWriter = lorrevia.com.Bridge.Common.BinaryWriter;
using TextReader = lorrevia.com.Bridge.Common.TextReader;
using TextWriter = lorrevia.com.Bridge.Common.TextWriter;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>J16: TextWriter/TextReader, BinaryWriter/BinaryReader, VBBinaryWriter(_Memory), FileControl, FolderCleaner.</summary>
    public class J16_Files
    {
        [Fact]
        public void J16_TextFiles()
        {
            string path = Path.Combine(BridgeRoot.NewFolder("text"), "a.txt");
            // The first writer creates the file with two lines, the second of them empty. The
            // second writer appends one more, and its Count of 1 shows that Count counts only that
            // writer's lines.
            using (TextWriter writer = new TextWriter(path, Encoding.UTF8)) { writer.Write("一行目"); writer.Write(""); }
            using (TextWriter writer = new TextWriter(path, FileShare.Read, FileMode.Append, Encoding.UTF8)) { writer.Write("third"); Assert.Equal(1, writer.Count); }
            Assert.Throws<UserException>(() => new TextWriter(path, FileMode.Append, Encoding.UTF8));   // Append needs sharing

            List<string> lines = new List<string>();
            // Read returns true for each line and false at the end, after which Line throws. Count
            // is the number of lines read, so the empty line counts too.
            using (TextReader reader = new TextReader(path, Encoding.UTF8))
            {
                while (reader.Read()) lines.Add(reader.Line);
                Assert.True(reader.EOF);
                Assert.Equal(3, reader.Count);
                Assert.Throws<UserException>(() => reader.Line);
            }
            Assert.Equal(new[] { "一行目", "", "third" }, lines);
        }

        [Fact]
        public void J16_BinaryAndVBBinary()
        {
            string folder = BridgeRoot.NewFolder("binary");
            string path = Path.Combine(folder, "b.bin");
            using (BinaryWriter writer = new BinaryWriter(path, FileShare.None, FileMode.Create)) { writer.Write(new byte[] { 1, 2, 3, 4, 5 }); }
            // The reader starts at offset 1, so the first Read(3) gives bytes 2, 3, 4. The next
            // call gets only the single byte left and still returns true, and the third returns
            // false with EOF set. A length of 0 is rejected with an exception.
            using (BinaryReader reader = new BinaryReader(path, 1L))
            {
                Assert.True(reader.Read(3));
                Assert.Equal(new byte[] { 2, 3, 4 }, reader.Binary);
                Assert.True(reader.Read(3));
                Assert.Equal(new byte[] { 5 }, reader.Binary);
                Assert.False(reader.Read(3));
                Assert.True(reader.EOF);
                Assert.Throws<UserException>(() => reader.Read(0));
            }

            // each record: its length as a big-endian int, then the bytes (strings as UTF-8)
            string vbPath = Path.Combine(folder, "vb.bin");
            VBBinaryWriter_Memory memory = new VBBinaryWriter_Memory();
            using (VBBinaryWriter file = new VBBinaryWriter(vbPath, FileShare.None, FileMode.Create))
            {
                // Both writers get the same calls, so the file output and the in-memory output can
                // be compared with the same expected bytes.
                foreach (VBBinaryWriterBase writer in new VBBinaryWriterBase[] { file, memory })
                {
                    writer.Write("é");
                    writer.Write(new byte[] { 9 });
                }
            }
            // é is the two UTF-8 bytes C3 A9, so its record is the length 0,0,0,2 followed by
            // those bytes. The byte-array record is the length 1 followed by 9.
            byte[] expected = { 0, 0, 0, 2, 0xC3, 0xA9, 0, 0, 0, 1, 9 };
            Assert.Equal(expected, memory.Binary);
            Assert.Equal(expected, File.ReadAllBytes(vbPath));
        }

        [Fact]
        public void J16_FileControl()
        {
            string folder = BridgeRoot.NewFolder("filecontrol");
            string from = Path.Combine(folder, "from.dat");
            File.WriteAllBytes(from, Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray());
            // An existing file and a not-yet-existing file in an existing folder are both OK. A
            // folder path is the wrong kind of object, and a file under a missing folder reports
            // the missing parent.
            Assert.Equal(CheckPathResultCode.OK, FileControl.CheckFilePath(from));
            Assert.Equal(CheckPathResultCode.OK, FileControl.CheckFilePath(Path.Combine(folder, "new.dat")));
            Assert.Equal(CheckPathResultCode.InvalidObject, FileControl.CheckFilePath(folder));
            Assert.Equal(CheckPathResultCode.ParentNotFound, FileControl.CheckFilePath(Path.Combine(folder, "no", "x.dat")));

            string to = Path.Combine(folder, "to.dat");
            List<long> progress = new List<long>();
            // With the size argument 1, progress is reported every 1024 bytes, so 3000 bytes give
            // 1024, 2048 and the final 3000.
            Assert.True(FileControl.CopyFile(from, to, 1, (current, max) => { progress.Add(current); return true; }, false));
            Assert.Equal(new long[] { 1024, 2048, 3000 }, progress);
            Assert.True(FileControl.CompareFile(from, to));
            // Copying onto the existing target with the short overload throws.
            Assert.Throws<UserException>(() => FileControl.CopyFile(from, to));
            // a cancelled copy leaves no partial file
            Assert.False(FileControl.CopyFile(from, to, 1, (current, max) => false, true));
            Assert.False(File.Exists(to));
            Assert.True(FileControl.MoveFile(from, to));
            Assert.False(File.Exists(from));

            // 1536 / 1024 = 1.5, printed with two decimals and the unit. On the next line, -2 MB
            // minus one byte with Floor prints -2.00 MB, so the extra byte is dropped rather than
            // the value going down to -2.01.
            Assert.Equal("1.50 KB", FileControl.EditFileSize(1536));
            Assert.Equal("-2.00 MB", FileControl.EditFileSize(-2 * FileControl.c_UnitMB - 1, FileControl.SizeUnit.MB, FileControl.EditMathTypeCode.Floor));
        }

        [Fact]
        public void J16_FolderCleaner()
        {
            string folder = BridgeRoot.NewFolder("cleaner");
            Directory.CreateDirectory(Path.Combine(folder, "empty"));
            Directory.CreateDirectory(Path.Combine(folder, "full"));
            File.WriteAllText(Path.Combine(folder, "full", "old.log"), "x");
            File.WriteAllText(Path.Combine(folder, "old.log"), "x");
            File.WriteAllText(Path.Combine(folder, "keep.txt"), "x");
            File.WriteAllText(Path.Combine(folder, "new.log"), "x");
            // new.log is dated two hours ahead, past the one-hour border, so it is kept although
            // its name matches. keep.txt is kept because the pattern does not match it.
            File.SetLastWriteTimeUtc(Path.Combine(folder, "new.log"), DateTime.UtcNow.AddHours(2));

            FolderCleaner cleaner = new FolderCleaner();
            cleaner.RegularExpression = @"\.log$";
            cleaner.WatchSubFolder = true;
            cleaner.RemoveSubFolder = true;
            // border one hour ahead: written (and created) before it counts as old
            cleaner.Cleanup(TimeSpan.FromHours(1), folder);
            // The two deleted files are old.log in the folder and old.log inside full. The two
            // removed folders are empty and full.
            Assert.Equal(2, cleaner.DeleteFileCount);
            Assert.Equal(new[] { "keep.txt", "new.log" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            // subfolders first: "full" is emptied and removed in the same pass
            Assert.Empty(Directory.GetDirectories(folder));
            Assert.Equal(2, cleaner.DeleteFolderCount);
        }
    }
}
