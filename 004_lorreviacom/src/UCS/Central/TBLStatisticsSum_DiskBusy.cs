/*
 * Accumulates busy-time statistics for one disk drive over a period, stored as a TBLStatisticsSum
 * row. A TBLStatisticsMonitor_DiskBusy sample seeds the sum through the first constructor, and Add
 * merges more samples into it. The SqlDataReader constructor and GetStatisticsData convert the
 * five fields to and from the StatisticsData text using matching slot positions. GetJxx401 and
 * GetJxx405 give the status-level grouping key and the per-drive instance key, and
 * DecodeInstanceSortKey maps an instance key back to a drive name.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    ///  <para>
    ///  StatisticsSumTypeCode.MonitorStatus_Resource_Now    1時間に 1件
    ///  StatisticsSumTypeCode.MonitorStatus_Resource_Hour   1日に 24件
    ///  StatisticsSumTypeCode.MonitorStatus_Resource_Day    1月に 31件
    ///  StatisticsSumTypeCode.MonitorStatus_Resource_Month  1年に 12件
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
    public class TBLStatisticsSum_DiskBusy : TBLStatisticsSum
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
        /// Total watched milliseconds across merged samples. It is the denominator of
        /// AverageBusyPercent and grows on every Add.
        /// </summary>
        private double m_WatchTimeMilliSeconds;
        /// <summary>
        /// Narrowest and widest busy percentages seen. Each starts at the seed sample's value and
        /// only moves outward.
        /// </summary>
        private float m_MinimumBusyPercent;
        private float m_MaximumBusyPercent;
        /// <summary>
        /// Sum of each sample's BusyPercent_Total; divided by the watch time it yields the average.
        /// </summary>
        private double m_TotalBusyPercent;

        // ##################################################################################################################################
        //!
        //!			プロパティ
        //! 
        public string DriveName
        {
            get { return m_DriveName; }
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
                // With zero watch time the average is reported as 0, so no division by zero is
                // attempted.
                if (m_WatchTimeMilliSeconds == 0.0) return 0.0;
                // Example: totals 2000000 and 1000000 over 40000 ms and 20000 ms give 3000000 /
                // 60000 = 50.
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
        /// <param name="inTBLStatisticsMonitor_DiskBusy"></param>
        public TBLStatisticsSum_DiskBusy(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_DiskBusy inTBLStatisticsMonitor_DiskBusy, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, (TBLStatisticsMonitor)inTBLStatisticsMonitor_DiskBusy, inStatisticsTimeZoneMinutes)
        {
            // The drive name is fixed by the seeding sample; Add never touches it.
            m_DriveName = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.DriveName;
            m_WatchTimeMilliSeconds = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.WatchMilliSeconds;
            m_MinimumBusyPercent = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Min;
            m_MaximumBusyPercent = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Max;
            m_TotalBusyPercent = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Total;
        }

        /// <summary>
        /// Merges one sample: watch time and total are summed, and the range is widened. For
        /// example, a stored max of 70 becomes 85 for a sample max of 85, and stays 70 for 60.
        /// </summary>
        public void Add(TBLStatisticsMonitor_DiskBusy inTBLStatisticsMonitor_DiskBusy)
        {
            m_WatchTimeMilliSeconds += inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.WatchMilliSeconds;
            // m_MinimumBusyPercent
            if (m_MinimumBusyPercent > inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Min)
                m_MinimumBusyPercent = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Min;
            // m_MaximumBusyPercent
            if (m_MaximumBusyPercent < inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Max)
                m_MaximumBusyPercent = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Max;
            m_TotalBusyPercent += inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Total;
        }

        /// <summary>
        /// コンストラクタ（データベースから読み出し）
        /// </summary>
        /// <param name="inJxxConst"></param>
        /// <param name="inSqlReader"></param>
        public TBLStatisticsSum_DiskBusy(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Rebuilds the fields from StatisticsData once the base constructor has run. Slot 0 is
            // the drive name and slots 1 to 4 are the numbers, in the order GetStatisticsData
            // writes them.
            BSTRX bstrx = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            m_DriveName = bstrx[0];
            // Number parsing follows the current culture, as ToString does when writing, so the
            // same culture must be in effect on both sides.
            m_WatchTimeMilliSeconds = double.Parse(bstrx[1]);
            m_MinimumBusyPercent = float.Parse(bstrx[2]);
            m_MaximumBusyPercent = float.Parse(bstrx[3]);
            m_TotalBusyPercent = double.Parse(bstrx[4]);
        }

        protected override void GetStatisticsData()
        {
            // Writes the five fields into fixed slots and stores the encoded Base64Extension text
            // in StatisticsData. Slot count and order must stay in step with the reading
            // constructor.
            BSTRX bstrx = new BSTRX(5);
            bstrx[0] = DriveName;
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
            // The grouping key is shared with TBLMonitorStatus_DiskBusy.
            return TBLMonitorStatus_DiskBusy.SortKey2;
        }

        /// <summary>
        /// インスタンスを区分するためのキー
        /// </summary>
        public override string GetJxx405()
        {
            // The instance key depends only on DriveName, so rows for the same drive share an
            // instance key.
            return TBLMonitorStatus_DiskBusy.GetKeyHex(DriveName);
        }
        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, 
            out string outDriveName)
        {
            // The drive name is recovered by hex-decoding the Jxx405 instance key.
            outDriveName = ConvertMethod.HexString2String(inJxx405);
        }
        
    }
}
