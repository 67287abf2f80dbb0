/*
 * Tests for monitor records: a process record is saved into its owner's pool queue under the
 * fixture root, read back, and turned into alert text from its message resource. Other tests merge
 * two records with AppendMonitor and read the result back through an encoded BSTRX line,
 * round-trip a notification change, and read lines in older layouts and an unknown type. The
 * remaining tests check monitor file names and a save with no owner. The tests share one
 * UCSFixture for its Root and Sub folders.
 */
using System;
using System.IO;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;
using Xunit;

namespace lorreviacom.Tests.UCS
{
    /// <summary>
    /// Joins the UCS collection, so one UCSFixture instance serves this class and the other classes
    /// in that collection.
    /// </summary>
    [Collection("UCS")]
    public class J34_MonitorRecords
    {
        private readonly UCSFixture m_Fixture;
        public J34_MonitorRecords(UCSFixture inFixture) { m_Fixture = inFixture; }

        [Fact]
        public void J34_SaveToPool_ReadBack_AlertText()
        {
            string owner = "J34OWNER";
            // The owner code is used only by this test, so the Single() below can expect exactly
            // one file in that owner's queue.
            MNTProcess record = new MNTProcess(WatcherTypeCode.UCSWindowsWatcher, "OID", owner, "NODEID", "svchost.exe", 3, "Service Host", null);
            // The file lands in Pool/<owner>/Queue under the fixture root, the folder searched
            // next.
            record.SaveUCSMonitorFile();

            string queue = Path.Combine(m_Fixture.Root, "Pool", owner, "Queue");
            FileInfo file = new DirectoryInfo(queue).GetFiles("*" + MNTBase.c_FileExtension).Single();
            UTCDateTime stamp;
            // Besides the yes/no answer, IsMonitorFile hands back the time stamp parsed from the
            // file name.
            Assert.True(MNTBase.IsMonitorFile(file, out stamp));

            MNTProcess back = (MNTProcess)MNTBase.GetUCSMonitorFile(file.FullName).Single();
            // A freshly saved record reads back with the current layout version,
            // CurrentRecVersion.
            Assert.Equal(new object[] { record.RecID, owner, "NODEID", "svchost.exe", 3, "Service Host", MNTBase.CurrentRecVersion },
                new object[] { back.RecID, back.OwnerCD, back.NodeID, back.ProcessName, back.ProcessCount, back.DisplayProcessName, back.RecVersion });

            // The message for the record's A code is filled in by ReplaceMessage: "WEB01" goes
            // into %NodeCD% and "Trouble" into %Status%, giving "[Trouble] WEB01 Process Service
            // Host count 3".
            MessageResource text = MessageResource.GetMessageResource(back.MessageCD_A);
            MessageConstantObject alert = back.ReplaceMessage(new MessageConstantObject(text.MessageCD, text.Subject, text.Body), "WEB01", "Trouble");
            Assert.Equal("[Trouble] WEB01 Process Service Host count 3", alert.Subject);
            Assert.Contains("Owner: " + owner, alert.Body);
            // The process line starts after a line break, so it follows the body's first line
            // rather than opening it.
            Assert.Contains(Environment.NewLine + "Process: Service Host (svchost.exe)", alert.Body);
        }

        [Fact]
        public void J34_EveryMessageCodeHasItsTexts()
        {
            // Each resource's subject and body must start with the placeholders that
            // ReplaceMessage fills, as in the test above.
            foreach (MessageResource text in MessageResource.MessageResources)
            {
                Assert.StartsWith("[%Status%] %NodeCD% ", text.Subject);
                Assert.StartsWith("Owner: %OwnerCD%", text.Body);
                Assert.DoesNotContain("Not Found", text.Title);
            }
        }

        [Fact]
        public void J34_AppendMonitor_WeightsByWatchTime()
        {
            DateTime t0 = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The first record covers 1 s from t0 at 10 %, and the second covers the next 3 s at
            // 50 %.
            MNTCPUBusy first = new MNTCPUBusy(WatcherTypeCode.UCSWindowsWatcher, new UTCDateTime(t0), "_Total", 10f, new UTCDateTime(t0.AddSeconds(1)));
            MNTCPUBusy second = new MNTCPUBusy(WatcherTypeCode.UCSWindowsWatcher, new UTCDateTime(t0.AddSeconds(1)), "_Total", 50f, new UTCDateTime(t0.AddSeconds(4)));
            first.AppendMonitor(second);

            // read back through the encoded line: 1 s at 10 % and 3 s at 50 % average to 40 %
            BSTRX line = new BSTRX(first.EncodeString, BSTRX.StringStyle.Base64Extension);
            // Reading the merged record back from its encoded string checks that the merged values
            // survive encoding, not only in memory.
            MNTCPUBusy merged = new MNTCPUBusy(line);
            // Min and max are the two inputs, 10 and 50. The watch time is 1000 + 3000 ms, the
            // occurred time is the second record's end (t0 + 4 s), and the start time is the first
            // record's start (t0).
            Assert.Equal(new object[] { 40f, 10f, 50f, 4000d, t0.AddSeconds(4), t0 },
                new object[] { merged.BusyPercent_Average, merged.BusyPercent_Min, merged.BusyPercent_Max, merged.WatchMilliSeconds, merged.OccurredTime.DateTime, merged.WatchStartTime.DateTime });
        }

        [Fact]
        public void J34_ChangeNotification_FollowsLaterFlags()
        {
            // The flags are given in the order of the check below: WriteMessage true, UseMail
            // true, UsePhone false.
            MNTOperation_ChangeNotification change = new MNTOperation_ChangeNotification(WatcherTypeCode.UCSWindowsWatcher, true, true, false);
            Assert.NotNull(change.MNTOperation);
            // The flags are changed after construction, so the encoded line must pick up the later
            // values: false, true, true.
            change.WriteMessage = false;
            change.UsePhone = true;

            BSTRX line = new BSTRX(change.MNTOperation.EncodeString, BSTRX.StringStyle.Base64Extension);
            MNTOperation_ChangeNotification back = new MNTOperation_ChangeNotification(new MNTOperation(line));
            Assert.Equal(new[] { false, true, true }, new[] { back.WriteMessage, back.UseMail, back.UsePhone });
        }

        [Fact]
        public void J34_PhysicalMemory_UsageLayout_AppendMonitor()
        {
            // watcher 01060100 writes used bytes in the six-item layout: total, min, max, minutes, start time
            DateTime t0 = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Builds a record for one minute from the given minute, with a total of 1000 and a
            // free value of 1000 minus the used bytes. The record is then rewritten into the older
            // layout.
            Func<int, long, MNTPhysicalMemory> usage = (inMinute, inUsed) =>
            {
                MNTPhysicalMemory record = new MNTPhysicalMemory(WatcherTypeCode.UCSWindowsWatcher, new UTCDateTime(t0.AddMinutes(inMinute)), 1000, 1000 - inUsed, new UTCDateTime(t0.AddMinutes(inMinute + 1)));
                BSTRX line = new BSTRX(record.EncodeString, BSTRX.StringStyle.Base64Extension);
                // Keeps only the base items and the six layout items, dropping everything after
                // them.
                BSTRX old = new BSTRX(line.Items.Take(record.BaseItemCount + 6).ToArray());
                old[3] = "01060100";
                // Total, min and max all get the used bytes, as that watcher writes them.
                old[record.BaseItemCount + 1] = old[record.BaseItemCount + 2] = old[record.BaseItemCount + 3] = inUsed.ToString();
                return new MNTPhysicalMemory(old);
            };
            MNTPhysicalMemory first = usage(0, 300);
            // Used bytes of 300 and 700, one minute each, merge to 2 minutes with an average of
            // (300 + 700) / 2 = 500, a min of 300 and a max of 700.
            first.AppendMonitor(usage(1, 700));

            MNTPhysicalMemory merged = new MNTPhysicalMemory(new BSTRX(first.EncodeString, BSTRX.StringStyle.Base64Extension));
            Assert.Equal(new object[] { 2d, 500L, 300L, 700L },
                new object[] { merged.WatchMinutes, merged.FreeSpaceBytes_Average, merged.FreeSpaceBytes_Min, merged.FreeSpaceBytes_Max });
        }

        [Fact]
        public void J34_OlderLayoutAndUnknownTypes()
        {
            // a 010000 record: 12 base items, occurred time at item 11, then the process items
            MNTProcess record = new MNTProcess(WatcherTypeCode.UCSWindowsWatcher, "OID", "OWN", "NID", "a.exe", 2, "A", null);
            BSTRX line = new BSTRX(record.EncodeString, BSTRX.StringStyle.Base64Extension);
            // The 010000 line is items 0–10 of the current line, followed by items 15 and 16, an
            // empty item and item 18. Item 4 is then set to the old version code.
            BSTRX old = new BSTRX(line.Items.Take(11).Concat(new[] { line[15], line[16], "", line[18] }).ToArray());
            old[4] = MNTBase.c_RecVersion010000;
            // The file holds one base64-extension line ending in a line break, read through
            // GetUCSMonitorFile like a pool file.
            string path = Path.Combine(m_Fixture.Sub("J34old"), "old" + MNTBase.c_FileExtension);
            File.WriteAllText(path, old.Base64Extension + Environment.NewLine);
            MNTProcess back = (MNTProcess)MNTBase.GetUCSMonitorFile(path).Single();
            // Read back, the display name is the process name "a.exe", not the "A" the record was
            // made with, and NodeInstanceID is empty.
            Assert.Equal(new object[] { 12, "a.exe", 2, "a.exe", "" }, new object[] { back.BaseItemCount, back.ProcessName, back.ProcessCount, back.DisplayProcessName, back.NodeInstanceID });
            Assert.Equal(record.OccurredTime.SaveDateTimeWithMillisec, back.OccurredTime.SaveDateTimeWithMillisec);

            // Item 0 set to an unknown record type makes the read throw UserException.
            old[0] = "99999";
            File.WriteAllText(path, old.Base64Extension + Environment.NewLine);
            Assert.Throws<UserException>(() => MNTBase.GetUCSMonitorFile(path));
        }

        /// <summary>
        /// The name that passes has "UTC", 14 digits of date and time, "_", 32 hex digits and
        /// ".ucsmonitor". The failing names have 13 digits, a non-hex "G", month 13, or another
        /// extension.
        /// </summary>
        [Theory]
        [InlineData("UTC20240101000000_00000000000000000000000000000000.ucsmonitor", true)]
        [InlineData("UTC2024010100000_00000000000000000000000000000000.ucsmonitor", false)]
        [InlineData("UTC20240101000000_0000000000000000000000000000000G.ucsmonitor", false)]
        [InlineData("UTC20241301000000_00000000000000000000000000000000.ucsmonitor", false)]
        [InlineData("UTC20240101000000_00000000000000000000000000000000.ucsmail", false)]
        public void J34_IsMonitorFile(string inName, bool inExpected)
        {
            UTCDateTime stamp;
            // The files are never created, so for the name that passes, the check rests on the
            // name alone.
            Assert.Equal(inExpected, MNTBase.IsMonitorFile(new FileInfo(Path.Combine(m_Fixture.Root, inName)), out stamp));
            // A stamp comes back exactly when the name is accepted.
            Assert.Equal(inExpected, stamp != null);
        }

        [Fact]
        public void J34_NoOwner_IsNotSaved()
        {
            // Empty owner, ID and node values: saving throws UserException instead of writing a
            // file.
            MNTProcess record = new MNTProcess(WatcherTypeCode.UCSWindowsWatcher, "", "", "", "a.exe", 1, "A", null);
            Assert.Throws<UserException>(() => record.SaveUCSMonitorFile());
        }
    }
}
