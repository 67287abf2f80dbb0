/*
 * Holds disk-space usage statistics for one drive over a period as a TBLStatisticsSum row. The
 * first constructor converts a TBLStatisticsMonitor_DiskSpace sample's byte counts into used
 * percentages through the three GetUsePercent helpers. Add merges later samples through those same
 * helpers. The SqlDataReader constructor and GetStatisticsData move the five fields to and from
 * StatisticsData in one shared slot order. GetJxx401, GetJxx405 and DecodeInstanceSortKey handle
 * the grouping key and the per-drive instance key.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    ///  <para>
    ///  StatisticsSumTypeCode.DiskSpaceUsage_Now    1時間に 1件
    ///  StatisticsSumTypeCode.DiskSpaceUsage_Hour   1日に 24件
    ///  StatisticsSumTypeCode.DiskSpaceUsage_Day    1月に 31件
    ///  StatisticsSumTypeCode.DiskSpaceUsage_Month  1年に 12件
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
    public class TBLStatisticsSum_DiskSpace : TBLStatisticsSum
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
        private string m_DriveName;
        /// <summary>
        /// Number of observations merged so far. It is the divisor that turns m_TotalUsedPercent
        /// into AverageUsedPercent.
        /// </summary>
        private int m_WatchCount;
        /// <summary>
        /// Range of used percentages derived from the samples' byte extremes. It only widens as
        /// samples are added.
        /// </summary>
        private float m_MinimumUsedPercent;
        private float m_MaximumUsedPercent;
        /// <summary>
        /// Sum of used percent weighted by each sample's WatchCount, as built by
        /// GetUsePercent_Total.
        /// </summary>
        private double m_TotalUsedPercent;

        // ##################################################################################################################################
        //!
        //!			プロパティ
        //! 
        public string DriveName
        {
            get { return m_DriveName; }
        }
        public int WatchCount
        {
            get { return m_WatchCount; }
        }
        public float MinimumUsedPercent
        {
            get { return m_MinimumUsedPercent; }
        }
        public float MaximumUsedPercent
        {
            get { return m_MaximumUsedPercent; }
        }
        public double AverageUsedPercent
        {
            get
            {
                // Because each sample's total is already multiplied by its count, this division
                // gives a count-weighted mean. Example: 600 from 10 observations plus 300 from 5
                // gives 900 / 15 = 60.
                return m_TotalUsedPercent / m_WatchCount;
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
        /// <param name="inTBLStatisticsMonitor_DiskSpace"></param>
        public TBLStatisticsSum_DiskSpace(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_DiskSpace inTBLStatisticsMonitor_DiskSpace, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, (TBLStatisticsMonitor)inTBLStatisticsMonitor_DiskSpace, inStatisticsTimeZoneMinutes)
        {
            m_DriveName = inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace.DriveName;
            m_WatchCount = inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace.WatchCount;
            // Total, minimum and maximum are each derived independently from the same sample, so
            // their order here does not matter.
            m_TotalUsedPercent = GetUsePercent_Total(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);
            m_MinimumUsedPercent = GetUsePercent_Min(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);
            m_MaximumUsedPercent = GetUsePercent_Max(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);
        }
        /// <summary>
        /// Used percent at average capacity and free space, multiplied by the watch count so that
        /// sums across samples stay weighted. Example: capacity 500, free 200, count 10 gives 300 *
        /// 100.0 * 10 / 500 = 600. The 100.0 literal makes the arithmetic double.
        /// </summary>
        private double GetUsePercent_Total(MNTDiskSpace inMNTDiskSpace)
        {
            return (inMNTDiskSpace.CapacityBytes_Average - inMNTDiskSpace.FreeSpaceBytes_Average) * 100.0 * inMNTDiskSpace.WatchCount / inMNTDiskSpace.CapacityBytes_Average;
        }
        /// <summary>
        /// The lowest usage comes from the largest free space, measured against the largest
        /// capacity. Example: capacity 500 and free 250 gives 50.
        /// </summary>
        private float GetUsePercent_Min(MNTDiskSpace inMNTDiskSpace)
        {
            return (float)((inMNTDiskSpace.CapacityBytes_Max - inMNTDiskSpace.FreeSpaceBytes_Max) * 100.0 / inMNTDiskSpace.CapacityBytes_Max);
        }
        /// <summary>
        /// The highest usage comes from the smallest free space, measured against the smallest
        /// capacity. Example: capacity 400 and free 100 gives 75.
        /// </summary>
        private float GetUsePercent_Max(MNTDiskSpace inMNTDiskSpace)
        {
            return (float)((inMNTDiskSpace.CapacityBytes_Min - inMNTDiskSpace.FreeSpaceBytes_Min) * 100.0 / inMNTDiskSpace.CapacityBytes_Min);
        }
        /// <summary>
        /// Merges one sample. Count and weighted total are summed, and the sample's derived min and
        /// max widen the stored range only when they lie outside it.
        /// </summary>
        public void Add(TBLStatisticsMonitor_DiskSpace inTBLStatisticsMonitor_DiskSpace)
        {
            m_WatchCount += inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace.WatchCount;
            m_TotalUsedPercent += GetUsePercent_Total(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);
            // m_MinimumUsedPercent
            float min = GetUsePercent_Min(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);
            if (m_MinimumUsedPercent > min)
                m_MinimumUsedPercent = min;
            // m_MaximumUsedPercent
            float max = GetUsePercent_Max(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);
            if (m_MaximumUsedPercent < max)
                m_MaximumUsedPercent = max;
        }

        /// <summary>
        /// コンストラクタ（データベースから読み出し）
        /// </summary>
        /// <param name="inJxxConst"></param>
        /// <param name="inSqlReader"></param>
        public TBLStatisticsSum_DiskSpace(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Slots 0 to 4 hold drive name, watch count, minimum, maximum and weighted total,
            // matching what GetStatisticsData writes.
            BSTRX bstrx = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            m_DriveName = bstrx[0];
            // int.Parse fails if slot 1 is not a whole number, so the count must always be written
            // as an integer.
            m_WatchCount = int.Parse(bstrx[1]);
            m_MinimumUsedPercent = float.Parse(bstrx[2]);
            m_MaximumUsedPercent = float.Parse(bstrx[3]);
            m_TotalUsedPercent = double.Parse(bstrx[4]);
        }

        protected override void GetStatisticsData()
        {
            // Serialises the five fields into fixed BSTRX slots and stores the encoded text in
            // StatisticsData. Any change here must be mirrored in the reading constructor.
            BSTRX bstrx = new BSTRX(5);
            bstrx[0] = DriveName;
            bstrx[1] = m_WatchCount.ToString();
            bstrx[2] = m_MinimumUsedPercent.ToString();
            bstrx[3] = m_MaximumUsedPercent.ToString();
            bstrx[4] = m_TotalUsedPercent.ToString();
            StatisticsData = bstrx.Base64Extension;
        }

        /// <summary>
        /// スキーマ要素を大まかに区分するための主キー
        /// Jxx401 = MonitorStatus.SortKey2;
        /// </summary>
        public override int GetJxx401()
        {
            // Uses the grouping key of TBLMonitorStatus_DiskSpace.
            return TBLMonitorStatus_DiskSpace.SortKey2;
        }

        /// <summary>
        /// インスタンスを区分するためのキー
        /// </summary>
        public override string GetJxx405()
        {
            // The instance key is derived from the drive name only.
            return TBLMonitorStatus_DiskSpace.GetKeyHex(DriveName);
        }
        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, 
            out string outDriveName)
        {
            // Hex-decodes the Jxx405 instance key back into the drive name.
            outDriveName = ConvertMethod.HexString2String(inJxx405);
        }
        
    }
}
