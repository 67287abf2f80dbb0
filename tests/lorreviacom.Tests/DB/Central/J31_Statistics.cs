/*
 * Checks the statistics for physical memory and for DB space. The first test appends three
 * readings for one fresh node, each in its own transaction that also runs Sum with a +540 minute
 * offset. It then reads back the hourly and daily rows found for that node. The second test builds
 * a DB-space sum straight from one monitor, with no database, and checks the JSON resource values
 * it produces.
 */
using System;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Json;
using lorrevia.com.UCS.Monitor;
using Xunit;

namespace lorreviacom.Tests.DB
{
    [Collection("SqlServer")]
    public class J31_Statistics
    {
        private readonly TBLOwner m_Owner;
        public J31_Statistics(SqlServerFixture inDB) { m_Owner = OwnerDB.Get(inDB); }

        /// <summary>
        /// Memory readings (75 %, 25 %, 50 % used, one minute each) are kept in J01T and summed into
        /// hourly J11T rows (two hours) and one daily J13T row, the buckets in local time (+540 min).
        /// </summary>
        [Fact]
        public void J31_MonitorRows_SumIntoHourlyAndDailyTotals()
        {
            string node = GUID.GetGUID();
            DateTime t = new DateTime(2024, 5, 1, 10, 15, 0, DateTimeKind.Utc);
            using (UCSDBConnectOwner con = new UCSDBConnectOwner("J31", m_Owner))
            {
                // All readings have a total of 1000: free 250 at 10:15 UTC is 75 % used, free 750
                // at 10:25 is 25 %, and free 500 at 11:05 is 50 %. Shifted by 540 minutes they
                // fall at 19:15, 19:25 and 20:05 local, so the first two share one hour.
                foreach (var (free, at) in new[] { (250L, t), (750L, t.AddMinutes(10)), (500L, t.AddMinutes(50)) })
                {
                    var monitor = new TBLStatisticsMonitor_PhysicalMemory(new MNTPhysicalMemory(WatcherTypeCode.UCSWindowsWatcher, m_Owner.OwnerID, m_Owner.OwnerCD, node, 1000, free, new UTCDateTime(at)));
                    using (UCSDBTransactionOwner tr = new UCSDBTransactionOwner(con))
                    {
                        Assert.True(monitor.AppendMonitor(tr));
                        Assert.False(monitor.AppendMonitor(tr));           // the same reading is kept once
                        // Sum runs in the same transaction as the append, so the totals are
                        // committed together with the reading.
                        monitor.Sum(tr, 540);
                        tr.Commit();
                    }
                }
                TBLStatisticsSum[] hours = CentralDB.Keys(con, "Select J11000 From J11T Where J11001 = @id Order By J11101", node).Select(k => TBLStatisticsSum.GetTBLStatisticsSum(StatisticsSumTypeCode.Hour, con, k)).ToArray();
                Assert.Equal(2, hours.Length);
                var first = Assert.IsType<TBLStatisticsSum_PhysicalMemory>(hours[0]);
                // The 19:00 hour holds the first two readings: 2 minutes, minimum 25, maximum 75,
                // and average (75 + 25) / 2 = 50.
                Assert.Equal(new[] { 2.0, 25f, 75f, 50.0 }, new[] { first.WatchMinutes, first.MinimumUsedPercent, first.MaximumUsedPercent, first.AverageUsedPercent });
                // The first ten characters are the local hour as yyyyMMddHH, 19 rather than 10,
                // which shows the offset was applied.
                Assert.Equal("2024050119", first.OccurredTime.SaveDateTimeWithMillisec.Substring(0, 10));
                var day = Assert.IsType<TBLStatisticsSum_PhysicalMemory>(Assert.Single(CentralDB.Keys(con, "Select J13000 From J13T Where J13001 = @id", node).Select(k => TBLStatisticsSum.GetTBLStatisticsSum(StatisticsSumTypeCode.Date, con, k))));
                // The day takes all three readings: 3 minutes and an average of (75 + 25 + 50) / 3
                // = 50.
                Assert.Equal(new[] { 3.0, 50.0 }, new[] { day.WatchMinutes, day.AverageUsedPercent });
            }
        }

        [Fact]
        public void J31_DBSpaceResource_IsUsedPercent()
        {
            var monitor = new TBLStatisticsMonitor_DBSpace(new MNTDBSpace(WatcherTypeCode.UCSWindowsWatcher, GUID.GetGUID(), "DB1", 1000, 500, 250));
            var resources = new System.Collections.Generic.List<JsonResource>();
            JsonResource.AddJsonResource(resources, new TBLStatisticsSum_DBSpace(StatisticsSumTypeCode.Hour, monitor, 540));
            JsonResource r = Assert.Single(resources);
            // A single reading makes minimum, maximum and average the same; 25 is 250 of 1000 as a
            // percent.
            Assert.Equal(new[] { "DB1", "25", "25", "25" }, new[] { r.MonitorKey, r.MonitorValueMinimum, r.MonitorValueMaximum, r.MonitorValueAverage });
        }
    }
}
