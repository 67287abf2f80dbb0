/*
 * Accumulates virtual-memory samples into one statistics row as used percentages. Each sample adds
 * its used percent weighted by its watch minutes to a running total, plus the lowest and highest
 * used percent derived from its free-space extremes. The monitor-based constructor seeds from one
 * sample and Add merges later ones. GetStatisticsData stores the four figures in StatisticsData,
 * and the reader constructor parses them back in the same order.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    public class TBLStatisticsSum_VirtualMemory : TBLStatisticsSum
    {
        private double m_WatchMinutes;

        private float m_MinimumUsedPercent;

        private float m_MaximumUsedPercent;

        /// <summary>
        /// Sum of used percent times watch minutes over all samples, not a percentage itself.
        /// </summary>
        private double m_TotalUsedPercent;

        public double WatchMinutes => m_WatchMinutes;

        public float MinimumUsedPercent => m_MinimumUsedPercent;

        public float MaximumUsedPercent => m_MaximumUsedPercent;

        /// <summary>
        /// Time-weighted average: 75% for 10 minutes and 50% for 10 minutes give totals 750 and
        /// 500, so 1250 / 20 = 62.5.
        /// </summary>
        public double AverageUsedPercent => m_TotalUsedPercent / m_WatchMinutes;

        public TBLStatisticsSum_VirtualMemory(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_VirtualMemory inTBLStatisticsMonitor_VirtualMemory, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, inTBLStatisticsMonitor_VirtualMemory, inStatisticsTimeZoneMinutes)
        {
            m_WatchMinutes = inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory.WatchMinutes;
            m_TotalUsedPercent = GetUsePercent_Total(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);
            m_MinimumUsedPercent = GetUsePercent_Min(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);
            m_MaximumUsedPercent = GetUsePercent_Max(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);
        }

        private double GetUsePercent_Total(MNTVirtualMemory inMNTVirtualMemory)
        {
            // Weights the used percent by watch minutes: capacity 1000, average free 250 and 10
            // minutes give 750 * 100 * 10 / 1000 = 750.
            return (double)(inMNTVirtualMemory.CapacityBytes - inMNTVirtualMemory.FreeSpaceBytes_Average) * 100.0 * inMNTVirtualMemory.WatchMinutes / (double)inMNTVirtualMemory.CapacityBytes;
        }

        private float GetUsePercent_Min(MNTVirtualMemory inMNTVirtualMemory)
        {
            // Lowest usage comes from the largest free space: capacity 1000 with at most 400 free
            // gives 60%.
            return (float)((double)(inMNTVirtualMemory.CapacityBytes - inMNTVirtualMemory.FreeSpaceBytes_Max) * 100.0 / (double)inMNTVirtualMemory.CapacityBytes);
        }

        private float GetUsePercent_Max(MNTVirtualMemory inMNTVirtualMemory)
        {
            // Highest usage comes from the smallest free space seen in the sample.
            return (float)((double)(inMNTVirtualMemory.CapacityBytes - inMNTVirtualMemory.FreeSpaceBytes_Min) * 100.0 / (double)inMNTVirtualMemory.CapacityBytes);
        }

        public void Add(TBLStatisticsMonitor_VirtualMemory inTBLStatisticsMonitor_VirtualMemory)
        {
            // Minutes and weighted totals grow together so their ratio stays the time-weighted
            // average.
            m_WatchMinutes += inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory.WatchMinutes;
            m_TotalUsedPercent += GetUsePercent_Total(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);
            float num = GetUsePercent_Min(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);
            if (m_MinimumUsedPercent > num)
            {
                m_MinimumUsedPercent = num;
            }
            float num2 = GetUsePercent_Max(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);
            if (m_MaximumUsedPercent < num2)
            {
                m_MaximumUsedPercent = num2;
            }
        }

        public TBLStatisticsSum_VirtualMemory(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Positions 0 to 3 must match the order GetStatisticsData writes.
            BSTRX bSTRX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            m_WatchMinutes = double.Parse(bSTRX[0]);
            m_MinimumUsedPercent = float.Parse(bSTRX[1]);
            m_MaximumUsedPercent = float.Parse(bSTRX[2]);
            m_TotalUsedPercent = double.Parse(bSTRX[3]);
        }

        protected override void GetStatisticsData()
        {
            BSTRX bSTRX = new BSTRX(4);
            bSTRX[0] = m_WatchMinutes.ToString();
            bSTRX[1] = m_MinimumUsedPercent.ToString();
            bSTRX[2] = m_MaximumUsedPercent.ToString();
            bSTRX[3] = m_TotalUsedPercent.ToString();
            StatisticsData = bSTRX.Base64Extension;
        }

        public override int GetJxx401()
        {
            return TBLMonitorStatus_VirtualMemory.SortKey2;
        }
    }
}
