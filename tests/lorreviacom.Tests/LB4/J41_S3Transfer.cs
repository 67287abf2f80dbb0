/*
 * Checks the piece transfer and message transport against the S3 server fixture. The first test
 * uploads a seeded random file with DataUpload and downloads it with DataDownload, giving both the
 * same owner, IDs and base key. It then reads one stored piece directly with S3Client to check its
 * size header and how Piece.Decode responds to a good key, a wrong key and a short buffer. The
 * second test writes a text through MessageTransport and reads it back.
 */
using System;
using System.IO;
using System.Text;
using lorrevia.com.AWS.Common;
using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Common;
using lorreviacom.Tests.AWS;
using Xunit;

namespace lorreviacom.Tests.LB4
{
    /// <summary>J41: DataUpload → DataDownload and MessageTransport through LB4S3Control / S3Client against the S3 server.</summary>
    [Collection("S3")]
    public class J41_S3Transfer
    {
        private readonly S3ServerFixture m_S3;
        public J41_S3Transfer(S3ServerFixture inS3) { m_S3 = inS3; }

        [Fact]
        public void J41_UploadDownload_Pieces()
        {
            string folder = Path.Combine(Path.GetTempPath(), "j41-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The size is 1,048,576 + 4,321 bytes, so the file splits into one full 1 MiB
                // piece and a 4,321-byte remainder, giving the two pieces asserted below.
                byte[] data = new byte[1024 * 1024 + 4321];
                // A fixed seed makes the content the same on every run.
                new Random(41).NextBytes(data);
                string src = Path.Combine(folder, "src.bin"), dst = Path.Combine(folder, "dst.bin");
                File.WriteAllBytes(src, data);
                string owner = Code_OwnerCD.GetID("OWNER1"), id1 = GUID.GetGUID(), id2 = GUID.GetGUID(), baseKey = GUID.GetGUID();

                using (var cancel = new CancelControllerSimple())
                {
                    using (var up = new DataUpload(cancel, m_S3.AccessKey, m_S3.SecretAccessKey, S3ServerFixture.Region, S3ServerFixture.Bucket))
                    {
                        up.Ready(owner, "OWNER1", id1, id2, 16, 1, baseKey, data.Length, new FileInfo(src));
                        Assert.Equal(2, up.PieceCount);
                        up.Transport();
                    }
                    using (var down = new DataDownload(cancel, m_S3.AccessKey, m_S3.SecretAccessKey, S3ServerFixture.Region, S3ServerFixture.Bucket))
                    {
                        // Download gets the same owner, IDs and base key as the upload and differs
                        // only in the target file, so it addresses the same stored pieces.
                        down.Ready(owner, "OWNER1", id1, id2, 16, 1, baseKey, data.Length, new FileInfo(dst));
                        down.Transport();
                    }
                }
                // The rebuilt file must match the source byte for byte.
                Assert.Equal(data, File.ReadAllBytes(dst));

                // the stored piece is [BE size][MD5][CryptoP1 data] under /ID2_ID1_OwnerID_000001
                string name = "/" + id2 + "_" + id1 + "_" + owner + "_000001";
                using (var client = new S3Client(m_S3.AccessKey, m_S3.SecretAccessKey, S3ServerFixture.Region, false, 10000))
                {
                    byte[] stored = client.Get(S3ServerFixture.Bucket, name).Content;
                    // The first four bytes hold the piece size in big-endian order. This piece
                    // reads 4321, the short tail of the file.
                    Assert.Equal(4321, ConvertMethod.BigEndianBytes2Int(new[] { stored[0], stored[1], stored[2], stored[3] }));
                    // Decoding with the right base key yields 5,354,897 − 5,350,576 = 4,321 bytes
                    // of data.
                    Assert.Equal(data.Length - 1024 * 1024, Piece.Decode(name, baseKey, stored).Length);
                    // A newly generated base key must not decode the piece.
                    Assert.Throws<TransportException>(() => Piece.Decode(name, GUID.GetGUID(), stored));
                    // A 20-byte buffer is also refused with TransportException rather than
                    // returning data.
                    Assert.Throws<TransportException>(() => Piece.Decode(name, baseKey, new byte[20]));
                }
            }
            finally { Directory.Delete(folder, true); }
        }

        [Fact]
        public void J41_MessageTransport_WriteRead()
        {
            // Insert with a count of 7 repeats the text seven times, mixing non-ASCII and ASCII
            // characters.
            string message = new StringBuilder().Insert(0, "メッセージ transport ", 7).ToString();
            var transport = new MessageTransport(m_S3.AccessKey, m_S3.SecretAccessKey, S3ServerFixture.Region, S3ServerFixture.Bucket, 32768, 40);
            string stored = transport.Write(Code_OwnerCD.GetID("OWNER1"), "OWNER1", GUID.GetGUID(), message);
            Assert.Equal(64, stored.Length);
            // Read uses the OwnerID and TaskInstanceID that this same transport instance exposes
            // after the write.
            Assert.Equal(message, transport.Read(transport.OwnerID, "OWNER1", transport.TaskInstanceID, stored));
            // nothing stored under another message ID: reading stops at the first 404
            Assert.Equal("", transport.Read(transport.OwnerID, "OWNER1", transport.TaskInstanceID, GUID.GetGUID() + GUID.GetGUID()));
        }
    }
}
