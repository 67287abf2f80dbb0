/*
 * Covers the daily counter rows and the per-node activity, price and payment rows. The first test
 * inserts two day counters and updates one. It then reads the month both as a list led by its
 * total and as daily arrays. The second test sets two hours of watching activity for a node and
 * reads hourly counts per activity type. It then stores a price junction and a July 2024 payment
 * built from that node and price, and reads both back.
 */
using System;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using Xunit;

namespace lorreviacom.Tests.DB
{
    [Collection("SqlServer")]
    public class J32_Counters
    {
        private readonly TBLOwner m_Owner;
        public J32_Counters(SqlServerFixture inDB) { m_Owner = OwnerDB.Get(inDB); }

        /// <summary>Day rows keyed by parameters (sp_executesql); the month read with numbers finds the same rows.</summary>
        [Fact]
        public void J32_Counter_DailyCounts_MonthTotal()
        {
            using (UCSDBConnectOwner con = new UCSDBConnectOwner("J32", m_Owner))
            {
                new TBLCounter("2024", "07", "03") { ResourceDataCount = 5, SendMailCount = 1 }.Insert(con);
                new TBLCounter("2024", "07", "04") { ResourceDataCount = 7 }.Insert(con);
                TBLCounter day = TBLCounter.GetTBLCounter(con, "2024", "07", "03");
                Assert.Equal(5, day.ResourceDataCount);
                day.ResourceDataCount = 6;
                day.Update(con);
                // The first element is the month's total, 6 + 7 = 13, counted after the update
                // from 5 to 6; the two day rows follow, day 3 then day 4.
                Assert.Equal(new[] { 13, 6, 7 }, TBLCounter.GetTBLCounters_WithTotal("2024", "07", con).Select(c => c.ResourceDataCount));
                DailyCounts counts = TBLCounter.GetDailyCounts(2024, 7, con);
                // Counts is indexed by day minus one, so days 1 and 2, which have no row, show 0,
                // and index 2 holds day 3's 6.
                Assert.Equal(new[] { 0, 0, 6, 7 }, counts.Resource.Counts.Take(4));
                Assert.Equal(13, counts.Resource.TotalCount);
                // SendMail is totalled separately; only day 3 set it, to 1.
                Assert.Equal(1, counts.SendMail.TotalCount);
            }
        }

        [Fact]
        public void J32_CustomActiveHours_PriceJunction_Payment()
        {
            TBLNode node = new TBLNode { NodeCD = "NODE32" };
            using (UCSDBConnectOwner con = new UCSDBConnectOwner("J32", m_Owner))
            {
                TBLCustomActive active = new TBLCustomActive(node.NodeID, "", new UTCDateTime(new DateTime(2024, 7, 3, 10, 0, 0)), CustomActiveTypeCode.Watching, "k1", "", "", "", "", "order", "keys");
                // The indexer takes a day and an hour: here day 3 at 10:00 and at 11:00.
                active[3, 10] = true;
                active[3, 11] = true;
                active.Insert(con);
                HourlyCount hours = TBLCustomActive.GetHourlyWatchCount(node, 2024, 7, CustomActiveTypeCode.Watching, con);
                Assert.Equal(2, hours.TotalCount);
                // Hourly slots are numbered (day − 1) × 24 + hour, so day 3 at 11:00 is 2 × 24 +
                // 11 = 59.
                Assert.Equal(1, hours.Counts[2 * 24 + 11]);
                // Counts are kept per activity type, so the same month read for Processing finds
                // nothing.
                Assert.Equal(0, TBLCustomActive.GetHourlyWatchCount(node, 2024, 7, CustomActiveTypeCode.Processing, con).TotalCount);

                TBLNodePriceJunction price = new TBLNodePriceJunction { NodeID = node.NodeID, EndpointWatchMaxNumber = 3, ServiceStartTime = new UTCDateTime(new DateTime(2024, 1, 1)), ServiceEndTime = UTCDateTime.MaxDateTime };
                price.Insert(con);
                Assert.Equal(3, TBLNodePriceJunction.GetTBLNodePriceJunction(con, price.NodePriceJunctionID).EndpointWatchMaxNumber);
                // Sets the month that MinimumTimeInMonth, used in the last check, refers to; it is
                // called before the payment is built from the price.
                TBLNodePayment.SetTimeInMonth(202407);
                // 744 hours is a full July, 31 × 24.
                TBLNodePayment pay = new TBLNodePayment(202407, node, price) { AgentHours = 744 };
                pay.Insert(con);
                TBLNodePayment read = TBLNodePayment.GetTBLNodePayment(con, pay.NodePaymentID);
                // NodeCD and EndpointWatchMaxNumber come back from the node and price the payment
                // was built from.
                Assert.Equal(new object[] { 202407, 744, 3, "NODE32" }, new object[] { read.UseMonth, read.AgentHours, read.EndpointWatchMaxNumber, read.NodeCD });
                Assert.Equal(TBLNodePayment.MinimumTimeInMonth.SaveDateTimeWithMillisec, read.ServiceStartTime.SaveDateTimeWithMillisec);   // clipped to the month
            }
        }
    }
}
