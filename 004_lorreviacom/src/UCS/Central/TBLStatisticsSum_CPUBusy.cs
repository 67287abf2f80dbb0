/*
 * Keeps one CPU's busy statistics for a period as a TBLStatisticsSum row. The first constructor
 * seeds the figures from a single TBLStatisticsMonitor_CPUBusy sample, and Add folds further
 * samples into them. The SqlDataReader constructor rebuilds the same figures from the stored
 * StatisticsData text. GetStatisticsData writes them back in the slot order that constructor
 * reads, so the two must change together. GetJxx401 and GetJxx405 supply the grouping and per-CPU
 * instance keys, and DecodeInstanceSortKey turns the instance key back into a CPU name.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    ///  <para>
    ///  StatisticsSumTypeCode.CpuBusy_Now    1時間に 1件
    ///  StatisticsSumTypeCode.CpuBusy_Hour   1日に 24件
    ///  StatisticsSumTypeCode.CpuBusy_Day    1月に 31件
    ///  StatisticsSumTypeCode.CpuBusy_Month  1年に 12件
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
    public class TBLStatisticsSum_CPUBusy : TBLStatisticsSum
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

        // プロパティと違ってアクセスが集中する処理で使うので、high-pointと呼ぶことにする。
        private string m_CPUName;
        /// <summary>
        /// Summed watch time in milliseconds over all folded samples. It is the divisor of
        /// AverageBusyPercent, so it must grow in the same Add call that grows m_TotalBusyPercent.
        /// </summary>
        private double m_WatchTimeMilliSeconds;
        /// <summary>
        /// Extremes start at the first sample's values. Add only lowers the minimum and only raises
        /// the maximum, and nothing in this class resets them.
        /// </summary>
        private float m_MinimumBusyPercent;
        private float m_MaximumBusyPercent;
        /// <summary>
        /// Running sum of the samples' BusyPercent_Total values, held as double so that repeated
        /// Add calls keep precision.
        /// </summary>
        private double m_TotalBusyPercent;

        // ##################################################################################################################################
        //!
        //!			プロパティ
        //! 
        public string CPUName
        {
            get { return m_CPUName; }
        }
        public double WatchTimeMilliSeconds
        {
            get { return m_WatchTimeMilliSeconds; }
        }
        public float MinimumBusyPercent
        {
            get { return m_MinimumBusyPercent; }
        }
        public float MaximumBusyPercent
        {
            get { return m_MaximumBusyPercent; }
        }
        public double AverageBusyPercent
        {
            get
            {
                // A sum with no watch time reports 0 rather than dividing by zero, which for
                // doubles would give NaN or infinity.
                if (m_WatchTimeMilliSeconds == 0.0) return 0.0;
                // Example: a seed sample of 60000 ms with total 3000000, then Add of 60000 ms with
                // total 1800000, gives 4800000 / 120000 = 40.
                return m_TotalBusyPercent / m_WatchTimeMilliSeconds;
            }
        }

        // ##################################################################################################################################
        //!
        //!			public Methods
        //! 	
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inStatisticsSumType"></param>
        /// <param name="inTBLStatisticsMonitor_CPUBusy"></param>
        /// <param name="inStatisticsTimeZoneMinutes"></param>
        public TBLStatisticsSum_CPUBusy(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_CPUBusy inTBLStatisticsMonitor_CPUBusy, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, (TBLStatisticsMonitor)inTBLStatisticsMonitor_CPUBusy, inStatisticsTimeZoneMinutes)
        {
            // The CPU name comes from the seeding sample only; later Add calls never read or
            // change it.
            m_CPUName = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.CPUName;
            m_WatchTimeMilliSeconds = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.WatchMilliSeconds;
            m_MinimumBusyPercent = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Min;
            m_MaximumBusyPercent = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Max;
            m_TotalBusyPercent = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Total;
        }

        /// <summary>
        /// Folds one more sample into this sum by adding its watch time and total and widening the
        /// min/max range. For example, a minimum of 12 becomes 8 for a sample minimum of 8, and
        /// stays 12 for 15.
        /// </summary>
        public void Add(TBLStatisticsMonitor_CPUBusy inTBLStatisticsMonitor_CPUBusy)
        {
            m_WatchTimeMilliSeconds += inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.WatchMilliSeconds;
            // m_MinimumBusyPercent
            if (m_MinimumBusyPercent > inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Min)
                m_MinimumBusyPercent = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Min;
            // m_MaximumBusyPercent
            if (m_MaximumBusyPercent < inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Max)
                m_MaximumBusyPercent = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Max;
            m_TotalBusyPercent += inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Total;
        }

        /// <summary>
        /// コンストラクタ（データベースから読み出し）
        /// </summary>
        /// <param name="inJxxConst"></param>
        /// <param name="inSqlReader"></param>
        public TBLStatisticsSum_CPUBusy(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // StatisticsData is an inherited member that is read after the base constructor has
            // run. Slots 0 to 4 hold name, watch milliseconds, minimum, maximum and total, in the
            // order GetStatisticsData writes them.
            BSTRX bstrx = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            m_CPUName = bstrx[0];
            // Parse and ToString both follow the current culture, so reading back relies on the
            // culture in effect when the text was written.
            m_WatchTimeMilliSeconds = double.Parse(bstrx[1]);
            m_MinimumBusyPercent = float.Parse(bstrx[2]);
            m_MaximumBusyPercent = float.Parse(bstrx[3]);
            m_TotalBusyPercent = double.Parse(bstrx[4]);
        }

        protected override void GetStatisticsData()
        {
            // Packs the five fields in fixed slot order and stores the Base64Extension text in
            // StatisticsData. A new field needs a larger size here and a matching index in the
            // reading constructor.
            BSTRX bstrx = new BSTRX(5);
            bstrx[0] = m_CPUName;
            bstrx[1] = m_WatchTimeMilliSeconds.ToString();
            bstrx[2] = m_MinimumBusyPercent.ToString();
            bstrx[3] = m_MaximumBusyPercent.ToString();
            bstrx[4] = m_TotalBusyPercent.ToString();
            StatisticsData = bstrx.Base64Extension;
        }

        /// <summary>
        /// スキーマ要素を大まかに区分するための主キー
        /// Jxx401 = MonitorStatus.SortKey2;
        /// </summary>
        public override int GetJxx401()
        {
            // The grouping key is taken from TBLMonitorStatus_CPUBusy, so these sums carry the
            // same Jxx401 as that status type.
            return TBLMonitorStatus_CPUBusy.SortKey2;
        }

        /// <summary>
        /// インスタンスを区分するためのキー
        /// </summary>
        public override string GetJxx405()
        {
            // The instance key is built from CPUName alone, so rows for the same CPU name share
            // one instance key.
            return TBLMonitorStatus_CPUBusy.GetKeyHex(CPUName);
        }
        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, 
            out string outCPUName)
        {
            // Recovers the CPU name from the instance key with the decoder that belongs to the
            // GetKeyHex call used in GetJxx405.
            outCPUName = TBLMonitorStatus_CPUBusy.DecodeKeyHex(inJxx405);
        }
    }
}
