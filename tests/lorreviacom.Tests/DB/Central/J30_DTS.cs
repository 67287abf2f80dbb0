/*
 * Exercises the data-transfer tables end to end against the shared SQL Server stub. A dataset, a
 * user link and three uploads are written in one committed transaction, then read back singly, as
 * a page and under a row lock. A second transaction completes the first upload and records a
 * download of it, and the final reads check both statuses. Every call goes through one
 * UCSDBConnectOwner opened for the owner that OwnerDB.Get returns from the fixture.
 */
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using Xunit;

namespace lorreviacom.Tests.DB
{
    [Collection("SqlServer")]
    public class J30_DTS
    {
        private readonly TBLOwner m_Owner;
        public J30_DTS(SqlServerFixture inDB) { m_Owner = OwnerDB.Get(inDB); }

        [Fact]
        public void J30_Dataset_LinkUser_Uploads_Paged_Download()
        {
            using (UCSDBConnectOwner con = new UCSDBConnectOwner("J30", m_Owner))
            {
                TBLDTSDataset set = new TBLDTSDataset { DatasetCD = "DS1", DatasetName = "logs", AllowUpload = true, DataMaximumGeneration = 3, S3BucketName = "bucket" };
                // Upload i gets FileLength i × 100, so f1, f2 and f3 carry 100, 200 and 300; the
                // page check below relies on these lengths.
                TBLDTSUpload[] ups = Enumerable.Range(1, 3).Select(i => new TBLDTSUpload { FileName = "f" + i + ".zip", FileLength = i * 100, UserID = "U1" }).ToArray();
                using (UCSDBTransactionOwner tr = new UCSDBTransactionOwner(con))
                {
                    set.Insert(tr);
                    new TBLDTSLinkUser { DatasetID = set.DatasetID, UserID = "U1", AllowUpload = true, AllowDownload = true, UserCD = "user1" }.Insert(tr);
                    // DatasetID is only known once set.Insert has run, so each upload takes it
                    // inside the loop just before its own insert.
                    foreach (TBLDTSUpload up in ups) { up.DatasetID = set.DatasetID; up.Insert(tr); }
                    tr.Commit();
                }
                Assert.Equal("bucket", TBLDTSDataset.GetTBLDTSDataset(con, set.DatasetID).S3BucketName);
                Assert.True(TBLDTSLinkUser.GetTBLDTSLinkUser(con, set.DatasetID, "U1").AllowDownload);

                string select = "Select * From E02T Order By E02110";      // E02T holds this dataset alone: the page select takes no parameters
                // The page starts at row 2 and holds up to 2 rows; with rows ordered by E02110
                // that is f2 and f3, lengths 200 and 300.
                Assert.Equal(new long[] { 200, 300 }, TBLDTSUpload.GetTBLDTSUploadPage(select, 2, 2, con).Select(u => u.FileLength));

                using (UCSDBTransactionOwner tr = new UCSDBTransactionOwner(con))
                {
                    TBLDTSUpload done = TBLDTSUpload.GetTBLDTSUploadWithLock(tr, ups[0].UploadID);
                    // A freshly inserted upload reads back as Uploading even though the test never
                    // set a status.
                    Assert.Equal(DTSUploadStatusCode.Uploading, done.DTSUploadStatus);
                    done.DTSUploadStatus = DTSUploadStatusCode.Complete;
                    done.UploadEndTime = UTCDateTime.NowDateTime;
                    done.Update(tr);
                    new TBLDTSDownload { DatasetID = set.DatasetID, UploadID = done.UploadID, UserID = "U1", DownloadLength = 100 }.Insert(tr);
                    tr.Commit();
                }
                Assert.Equal(DTSUploadStatusCode.Complete, TBLDTSUpload.GetTBLDTSUpload(con, ups[0].UploadID).DTSUploadStatus);
                Assert.Equal("f1.zip", TBLDTSUpload.GetTBLDTSUpload(con, ups[0].UploadID).FileName);
                // The download's key is found by matching E03002 to the upload's ID; Single fails
                // unless exactly one such row exists.
                TBLDTSDownload down = TBLDTSDownload.GetTBLDTSDownload(con, CentralDB.Keys(con, "Select E03000 From E03T Where E03002 = @id", ups[0].UploadID).Single());
                // The new download row likewise reads back as Downloading without a status being
                // set.
                Assert.Equal(DTSDownloadStatusCode.Downloading, down.DTSDownloadStatus);
            }
        }
    }
}
