/*
 * Tracks physical-memory usage percentages over a period as a TBLStatisticsSum row. The first
 * constructor converts a TBLStatisticsMonitor_PhysicalMemory sample's capacity and free bytes into
 * percentages through three helpers, and Add merges later samples with the same helpers. The
 * SqlDataReader constructor and GetStatisticsData exchange the four fields with StatisticsData in
 * one slot order. The fields carry no name, and the file defines no instance-key methods.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    ///  <para>
    ///  StatisticsSumTypeCode.PhysicalMemoryUsage_Now    1時間に 1件
    ///  StatisticsSumTypeCode.PhysicalMemoryUsage_Hour   1日に 24件
    ///  StatisticsSumTypeCode.PhysicalMemoryUsage_Day    1月に 31件
    ///  StatisticsSumTypeCode.PhysicalMemoryUsage_Month  1年に 12件
    ///  </para>
    ///  以下4つのキーがある。プロパティはラストアクセス日時のみ。
    ///  プロパティはアクセス頻度の高いスキーマ要素をprivateメンバとは別に保持する。
    ///  更新するときは、privateメンバの更新とプロパティの更新を行うこと。
    ///  <para>
    ///  Jxx402=UniqueId		          テーブルを一意に特定するキー
    ///  Jxx403=StatisticsSortKey     StatisticsSortKeyの順にソートするとデータ収集の古い順になる（最終的に、Jxx3007:LastAccessDateTieになる）
    ///  Jxx404=CreatedInstanceUniqueId ClassInstanceから見てどのインスタンスのstatisticsかを特定するキー
    ///  Jxx405=CreateInstanceSortKey   CreatedInstanceUniqueIdでGroup byしたものはこれでソートされる
    ///  </para>
    ///  <para>
    ///  StatisticsSortKey = Jxx305=StatisticsSumType.GetHashCode.ToString("X8") + Jxx405
    ///  +
    ///  Jxx402=yyyyMMdd + Util.HashKeyZero(UCSProtocolEcho.ReceiveWatchStartTime.ElapsedMilliSeconds)
    ///  </para>
    /// </summary>
    public class TBLStatisticsSum_PhysicalMemory : TBLStatisticsSum
    {
        // ##################################################################################################################################
        //!
        //!			メンバ変数
        //! 
        // プロパティと違ってアクセスが集中する処理で使うので、high-pointと呼ぶことにする。	
        // そして、high-pointであることは、準備（プロパティ＆アクセサ作成）に20倍の時間を要する程の価値がある。
        // また、high-pointは１つのスキーマ要素に対して複数存在することになり、プロパティの作成が重複することになるので、
        // かならず、プロパティを作成して置くこと。
        // また、更新が必要な場合は、privateメンバを更新し、かつ、プロパティも更新がする処理を加えること。

        private double m_WatchMinutes;
        /// <summary>
        /// Usage range derived from the free-byte extremes. It starts at the seed sample's values
        /// and only widens.
        /// </summary>
        private float m_MinimumUsedPercent;
        private float m_MaximumUsedPercent;
        /// <summary>
        /// Sum of used percent multiplied by each sample's watch minutes, as produced by
        /// GetUsePercent_Total.
        /// </summary>
        private double m_TotalUsedPercent;

        // ##################################################################################################################################
        //!
        //!			プロパティ
        //! 
        public double WatchMinutes { get { return m_WatchMinutes; } }
        public float MinimumUsedPercent { get { return m_MinimumUsedPercent; } }
        public float MaximumUsedPercent { get { return m_MaximumUsedPercent; } }
        /// <summary>
        /// The total is minute-weighted, so this gives a time-weighted mean. Example: 375 over 5
        /// minutes plus 250 over 5 minutes gives 625 / 10 = 62.5.
        /// </summary>
        public double AverageUsedPercent { get { return m_TotalUsedPercent / m_WatchMinutes; } }

        // ##################################################################################################################################
        //!
        //!			public Methods
        //! 	
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inStatisticsSumType"></param>
        /// <param name="inTBLStatisticsMonitor_PhysicalMemory"></param>
        public TBLStatisticsSum_PhysicalMemory(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_PhysicalMemory inTBLStatisticsMonitor_PhysicalMemory, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, (TBLStatisticsMonitor)inTBLStatisticsMonitor_PhysicalMemory, inStatisticsTimeZoneMinutes)
        {
            // Watch minutes are set before the helpers run, but each helper reads the sample
            // directly, so the order does not matter.
            m_WatchMinutes = inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory.WatchMinutes;
            m_TotalUsedPercent = GetUsePercent_Total(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);
            m_MinimumUsedPercent = GetUsePercent_Min(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);
            m_MaximumUsedPercent = GetUsePercent_Max(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);
        }
        /// <summary>
        /// Used percent at average free space, weighted by the sample's minutes. Example: capacity
        /// 8000, free 2000, 5 minutes gives 6000 * 100.0 * 5 / 8000 = 375.
        /// </summary>
        private double GetUsePercent_Total(MNTPhysicalMemory inMNTPysicalMemory)
        {
            return (inMNTPysicalMemory.CapacityBytes - inMNTPysicalMemory.FreeSpaceBytes_Average) * 100.0 * inMNTPysicalMemory.WatchMinutes / inMNTPysicalMemory.CapacityBytes;
        }
        /// <summary>
        /// The lowest usage comes from the largest free space. Example: capacity 8000 and free 4000
        /// gives 50.
        /// </summary>
        private float GetUsePercent_Min(MNTPhysicalMemory inMNTPysicalMemory)
        {
            return (float)((inMNTPysicalMemory.CapacityBytes - inMNTPysicalMemory.FreeSpaceBytes_Max) * 100.0 / inMNTPysicalMemory.CapacityBytes);
        }
        /// <summary>
        /// The highest usage comes from the smallest free space. Example: capacity 8000 and free
        /// 1000 gives 87.5.
        /// </summary>
        private float GetUsePercent_Max(MNTPhysicalMemory inMNTPysicalMemory)
        {
            return (float)((inMNTPysicalMemory.CapacityBytes - inMNTPysicalMemory.FreeSpaceBytes_Min) * 100.0 / inMNTPysicalMemory.CapacityBytes);
        }
        /// <summary>
        /// Merges one sample: minutes and weighted total are summed, and the derived min and max
        /// replace the stored ones only when they extend the range.
        /// </summary>
        public void Add(TBLStatisticsMonitor_PhysicalMemory inTBLStatisticsMonitor_PhysicalMemory)
        {
            m_WatchMinutes += inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory.WatchMinutes;
            m_TotalUsedPercent += GetUsePercent_Total(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);
            // m_MinimumUsedPercent
            float min = GetUsePercent_Min(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);
            if (m_MinimumUsedPercent > min)
                m_MinimumUsedPercent = min;
            // m_MaximumUsedPercent
            float max = GetUsePercent_Max(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);
            if (m_MaximumUsedPercent < max)
                m_MaximumUsedPercent = max;
        }

        /// <summary>
        /// コンストラクタ（データベースから読み出し）
        /// </summary>
        /// <param name="inJxxConst"></param>
        /// <param name="inSqlReader"></param>
        public TBLStatisticsSum_PhysicalMemory(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Slots 0 to 3 hold minutes, minimum, maximum and weighted total; there is no name
            // slot, unlike the other sums.
            BSTRX bstrx = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            m_WatchMinutes = double.Parse(bstrx[0]);
            m_MinimumUsedPercent = float.Parse(bstrx[1]);
            m_MaximumUsedPercent = float.Parse(bstrx[2]);
            m_TotalUsedPercent = double.Parse(bstrx[3]);
        }

        protected override void GetStatisticsData()
        {
            // Four slots are written in the order the reading constructor expects, then encoded
            // into StatisticsData.
            BSTRX bstrx = new BSTRX(4);
            bstrx[0] = m_WatchMinutes.ToString();
            bstrx[1] = m_MinimumUsedPercent.ToString();
            bstrx[2] = m_MaximumUsedPercent.ToString();
            bstrx[3] = m_TotalUsedPercent.ToString();
            StatisticsData = bstrx.Base64Extension;
        }

        /// <summary>
        /// スキーマ要素を大まかに区分するための主キー
        /// Jxx401 = MonitorStatus.SortKey2
        /// </summary>
        public override int GetJxx401()
        {
            // Shares the grouping key of TBLMonitorStatus_PhysicalMemory.
            return TBLMonitorStatus_PhysicalMemory.SortKey2;
        }
    }
}
