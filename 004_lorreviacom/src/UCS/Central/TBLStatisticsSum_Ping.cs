/*
 * Accumulates ping results for one endpoint into a single statistics row. The first constructor
 * seeds every figure from one monitor sample, and Add folds later samples into it.
 * GetStatisticsData packs the six figures into StatisticsData as a Base64Extension string, and the
 * second constructor unpacks the same six positions from a stored row, so both layouts must stay
 * in the same order. Response time is kept as a running total over successful pings and is only
 * divided out when the average is read.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    public class TBLStatisticsSum_Ping : TBLStatisticsSum
    {
        private string m_ForDisplayEndpoint;

        private int m_SuccessCount;

        private int m_FailCount;

        private long m_MinimumResponseTimeMilliSeconds;

        private long m_MaximumResponseTimeMilliSeconds;

        /// <summary>
        /// Holds a sum of the per-sample totals, not an average; AverageResponseTimeMilliSeconds
        /// divides it by m_SuccessCount.
        /// </summary>
        private long m_TotalAverageResponseTimeMilliSeconds;

        public string ForDisplayEndpoint => m_ForDisplayEndpoint;

        public int SuccessCount => m_SuccessCount;

        public int FailCount => m_FailCount;

        public long MinimumResponseTimeMilliSeconds => m_MinimumResponseTimeMilliSeconds;

        public long MaximumResponseTimeMilliSeconds => m_MaximumResponseTimeMilliSeconds;

        public long AverageResponseTimeMilliSeconds
        {
            get
            {
                // Returns 0 with no successes instead of dividing by zero; otherwise integer
                // division truncates, so 903 over 5 successes reads as 180.
                if (m_SuccessCount == 0)
                {
                    return 0L;
                }
                return m_TotalAverageResponseTimeMilliSeconds / m_SuccessCount;
            }
        }

        /// <summary>
        /// Copies min, max and total from the sample even when it has no successes; Add discards
        /// those values at the first successful sample.
        /// </summary>
        public TBLStatisticsSum_Ping(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_Ping inTBLStatisticsMonitor_Ping, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, inTBLStatisticsMonitor_Ping, inStatisticsTimeZoneMinutes)
        {
            m_ForDisplayEndpoint = inTBLStatisticsMonitor_Ping.MNTPing.ForDisplayEndpoint;
            m_SuccessCount = inTBLStatisticsMonitor_Ping.MNTPing.SuccessCount;
            m_FailCount = inTBLStatisticsMonitor_Ping.MNTPing.FailCount;
            m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MinimumResponseTimeMilliSeconds;
            m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MaximumResponseTimeMilliSeconds;
            m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.TotalAverageResponseTimeMilliSeconds;
        }

        public void Add(TBLStatisticsMonitor_Ping inTBLStatisticsMonitor_Ping)
        {
            // Overwritten on every sample, so the most recent endpoint text wins.
            m_ForDisplayEndpoint = inTBLStatisticsMonitor_Ping.MNTPing.ForDisplayEndpoint;
            // A sample with no successes carries no response times, so only its counts are added
            // below.
            if (inTBLStatisticsMonitor_Ping.MNTPing.SuccessCount != 0)
            {
                // Nothing successful is accumulated yet, so the stored min, max and total are not
                // real measurements and are replaced rather than compared.
                if (m_SuccessCount == 0)
                {
                    m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MinimumResponseTimeMilliSeconds;
                    m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MaximumResponseTimeMilliSeconds;
                    m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.TotalAverageResponseTimeMilliSeconds;
                }
                else
                {
                    // Example: stored min 100, max 200, total 300 over 2 successes, plus a sample
                    // with min 80, max 250, total 600 over 3, gives min 80, max 250, total 900
                    // over 5, average 180.
                    if (m_MinimumResponseTimeMilliSeconds > inTBLStatisticsMonitor_Ping.MNTPing.MinimumResponseTimeMilliSeconds)
                    {
                        m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MinimumResponseTimeMilliSeconds;
                    }
                    if (m_MaximumResponseTimeMilliSeconds < inTBLStatisticsMonitor_Ping.MNTPing.MaximumResponseTimeMilliSeconds)
                    {
                        m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MaximumResponseTimeMilliSeconds;
                    }
                    m_TotalAverageResponseTimeMilliSeconds += inTBLStatisticsMonitor_Ping.MNTPing.TotalAverageResponseTimeMilliSeconds;
                }
            }
            // Counts are added after the branch because the branch tests m_SuccessCount from
            // before this sample.
            m_SuccessCount += inTBLStatisticsMonitor_Ping.MNTPing.SuccessCount;
            m_FailCount += inTBLStatisticsMonitor_Ping.MNTPing.FailCount;
        }

        public TBLStatisticsSum_Ping(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Positions 0 to 5 follow the order GetStatisticsData writes; a non-numeric entry
            // makes Parse throw.
            BSTRX bSTRX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            m_ForDisplayEndpoint = bSTRX[0];
            m_SuccessCount = int.Parse(bSTRX[1]);
            m_FailCount = int.Parse(bSTRX[2]);
            m_MinimumResponseTimeMilliSeconds = long.Parse(bSTRX[3]);
            m_MaximumResponseTimeMilliSeconds = long.Parse(bSTRX[4]);
            m_TotalAverageResponseTimeMilliSeconds = long.Parse(bSTRX[5]);
        }

        protected override void GetStatisticsData()
        {
            BSTRX bSTRX = new BSTRX(6);
            bSTRX[0] = m_ForDisplayEndpoint;
            bSTRX[1] = m_SuccessCount.ToString();
            bSTRX[2] = m_FailCount.ToString();
            bSTRX[3] = m_MinimumResponseTimeMilliSeconds.ToString();
            bSTRX[4] = m_MaximumResponseTimeMilliSeconds.ToString();
            bSTRX[5] = m_TotalAverageResponseTimeMilliSeconds.ToString();
            StatisticsData = bSTRX.Base64Extension;
        }

        public override int GetJxx401()
        {
            return TBLMonitorStatus_Ping.SortKey2;
        }

        public override string GetJxx405()
        {
            // Hex-encodes the endpoint; DecodeInstanceSortKey reverses this.
            return ConvertMethod.String2HexString(ForDisplayEndpoint);
        }

        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outForDisplayEndpoint)
        {
            // Recovers the endpoint text from a value produced by GetJxx405.
            outForDisplayEndpoint = ConvertMethod.HexString2String(inJxx405);
        }
    }
}
