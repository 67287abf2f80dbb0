/*
 * Accumulates TCP port check results for one endpoint into a single statistics row. It keeps
 * success and failure counts, the lowest and highest response times, and a response-time total
 * from which the average is derived. A row starts from one monitor sample through the first
 * constructor and grows through Add. GetStatisticsData serialises the six figures into
 * StatisticsData, and the SqlDataReader constructor parses them back by position, so both must
 * keep one field order.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    public class TBLStatisticsSum_TCPPort : TBLStatisticsSum
    {
        private string m_ForDisplayEndpoint;

        private int m_SuccessCount;

        private int m_FailCount;

        private long m_MinimumResponseTimeMilliSeconds;

        private long m_MaximumResponseTimeMilliSeconds;

        /// <summary>
        /// Running sum of each sample's total; the average is this value divided by the success
        /// count.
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
                // Guards the division when no check has succeeded; otherwise the integer result
                // drops any remainder, e.g. 1001 over 4 gives 250.
                if (m_SuccessCount == 0)
                {
                    return 0L;
                }
                return m_TotalAverageResponseTimeMilliSeconds / m_SuccessCount;
            }
        }

        /// <summary>
        /// Seeds min, max and total from this sample even when its success count is zero; Add
        /// replaces them once the first successful sample arrives.
        /// </summary>
        public TBLStatisticsSum_TCPPort(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_TCPPort inTBLStatisticsMonitor_TCPPort, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, inTBLStatisticsMonitor_TCPPort, inStatisticsTimeZoneMinutes)
        {
            m_ForDisplayEndpoint = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.ForDisplayEndpoint;
            m_SuccessCount = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.SuccessCount;
            m_FailCount = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.FailCount;
            m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MinimumResponseTimeMilliSeconds;
            m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MaximumResponseTimeMilliSeconds;
            m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.TotalAverageResponseTimeMilliSeconds;
        }

        public void Add(TBLStatisticsMonitor_TCPPort inTBLStatisticsMonitor_TCPPort)
        {
            // Each sample overwrites the endpoint, so the latest text is kept.
            m_ForDisplayEndpoint = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.ForDisplayEndpoint;
            // Samples without successes contribute no timing data; their success and failure
            // counts are still added after this block.
            if (inTBLStatisticsMonitor_TCPPort.MNTTCPPort.SuccessCount != 0)
            {
                // No successful timings are stored yet, so the sample's figures are taken
                // directly; comparing against unmeasured values could keep a meaningless min or
                // max.
                if (m_SuccessCount == 0)
                {
                    m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MinimumResponseTimeMilliSeconds;
                    m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MaximumResponseTimeMilliSeconds;
                    m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.TotalAverageResponseTimeMilliSeconds;
                }
                else
                {
                    // Example: stored min 40, max 90 and total 130 over 2, plus a sample with min
                    // 55, max 120 and total 165 over 3, gives min 40, max 120, total 295 over 5,
                    // average 59.
                    if (m_MinimumResponseTimeMilliSeconds > inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MinimumResponseTimeMilliSeconds)
                    {
                        m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MinimumResponseTimeMilliSeconds;
                    }
                    if (m_MaximumResponseTimeMilliSeconds < inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MaximumResponseTimeMilliSeconds)
                    {
                        m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MaximumResponseTimeMilliSeconds;
                    }
                    m_TotalAverageResponseTimeMilliSeconds += inTBLStatisticsMonitor_TCPPort.MNTTCPPort.TotalAverageResponseTimeMilliSeconds;
                }
            }
            // Must come after the branch, which depends on the success count before this sample.
            m_SuccessCount += inTBLStatisticsMonitor_TCPPort.MNTTCPPort.SuccessCount;
            m_FailCount += inTBLStatisticsMonitor_TCPPort.MNTTCPPort.FailCount;
        }

        public TBLStatisticsSum_TCPPort(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Reads positions 0 to 5 in GetStatisticsData's order; Parse throws on text that is
            // not a number.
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
            return TBLMonitorStatus_TCPPort.SortKey2;
        }

        public override string GetJxx405()
        {
            // Hex-encodes the endpoint text; DecodeInstanceSortKey converts it back.
            return ConvertMethod.String2HexString(ForDisplayEndpoint);
        }

        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outForDisplayEndpoint)
        {
            // Inverts GetJxx405 to recover the endpoint text.
            outForDisplayEndpoint = ConvertMethod.HexString2String(inJxx405);
        }
    }
}
