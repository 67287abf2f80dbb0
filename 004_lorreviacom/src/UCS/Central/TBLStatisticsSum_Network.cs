/*
 * Summarises one network interface's receive and send rates over a period as a TBLStatisticsSum
 * row. The first constructor seeds each direction's minimum and maximum from a
 * TBLStatisticsMonitor_Network sample's single rate, and seeds the totals from its rate totals.
 * Add then widens the ranges and sums the totals and watch minutes. The SqlDataReader constructor
 * and GetStatisticsData move the eight fields through StatisticsData in a shared slot order.
 * GetJxx401 returns a fixed number, while GetJxx405 and DecodeInstanceSortKey hex-encode and
 * decode the interface name.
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
    public class TBLStatisticsSum_Network : TBLStatisticsSum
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

        private string m_NICName;
        /// <summary>
        /// Summed watch minutes. It is the divisor for both average rates.
        /// </summary>
        private double m_WatchMinutes;
        /// <summary>
        /// Receive-rate range, built from each sample's single ReceivedBytesPerSec value rather
        /// than from any per-sample min/max.
        /// </summary>
        private float m_MinimumReceiveBytesPerSec;
        private float m_MaximumReceiveBytesPerSec;
        /// <summary>
        /// Sum of the samples' TotalReceivedBytesPerSec; the average divides it by m_WatchMinutes.
        /// </summary>
        private double m_TotalReceiveBytesPerSec;
        /// <summary>
        /// Send-rate fields mirror the receive ones, with the same seeding and merge rules.
        /// </summary>
        private float m_MinimumSentBytesPerSec;
        private float m_MaximumSentBytesPerSec;
        private double m_TotalSentBytesPerSec;

        // ##################################################################################################################################
        //!
        //!			プロパティ
        //! 
        public string NICName { get { return m_NICName; } }
        public double WatchMinutes { get { return m_WatchMinutes; } }
        public float MinimumReceiveBytesPerSec { get { return m_MinimumReceiveBytesPerSec; } }
        public float MaximumReceiveBytesPerSec { get { return m_MaximumReceiveBytesPerSec; } }
        public double TotalReceiveBytesPerSec { get { return m_TotalReceiveBytesPerSec; } }
        public double AverageReceiveBytesPerSec
        {
            get
            {
                // Zero watch minutes reports an average of 0 and avoids dividing by zero.
                if (m_WatchMinutes == 0.0) return 0.0;
                // Example: totals 6000 and 3000 over 5 and 5 minutes give 9000 / 10 = 900.
                return m_TotalReceiveBytesPerSec / m_WatchMinutes;
            }
        }
        public float MinimumSentBytesPerSec { get { return m_MinimumSentBytesPerSec; } }
        public float MaximumSentBytesPerSec { get { return m_MaximumSentBytesPerSec; } }
        public double TotalSentBytesPerSec { get { return m_TotalSentBytesPerSec; } }
        public double AverageSentBytesPerSec
        {
            get
            {
                // Uses the same zero-minutes guard and the same divisor as the receive average.
                if (m_WatchMinutes == 0.0) return 0.0;
                return m_TotalSentBytesPerSec / m_WatchMinutes;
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
        /// <param name="inTBLStatisticsMonitor_Network"></param>
        public TBLStatisticsSum_Network(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_Network inTBLStatisticsMonitor_Network, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, (TBLStatisticsMonitor)inTBLStatisticsMonitor_Network, inStatisticsTimeZoneMinutes)
        {
            m_NICName = inTBLStatisticsMonitor_Network.MNTNetwork.NICName;
            m_WatchMinutes = inTBLStatisticsMonitor_Network.MNTNetwork.WatchMinutes;
            // A single rate value seeds both ends of the range, so right after construction
            // minimum equals maximum.
            m_MinimumReceiveBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec;
            m_MaximumReceiveBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec;
            m_TotalReceiveBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.TotalReceivedBytesPerSec;
            m_MinimumSentBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec;
            m_MaximumSentBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec;
            m_TotalSentBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.TotalSentBytesPerSec;
        }

        public void Add(TBLStatisticsMonitor_Network inTBLStatisticsMonitor_Network)
        {
            // Merges one sample: minutes and totals are summed, and each direction's range is
            // widened by the sample's single rate. For example, a receive range of 100..400
            // becomes 100..500 for a rate of 500.
            m_WatchMinutes += inTBLStatisticsMonitor_Network.MNTNetwork.WatchMinutes;
            // m_MinimumReceiveBytesPerSec
            if (m_MinimumReceiveBytesPerSec > inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec)
                m_MinimumReceiveBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec;
            // m_MaximumReceiveBytesPerSec
            if (m_MaximumReceiveBytesPerSec < inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec)
                m_MaximumReceiveBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec;
            // The receive total is added independently of the range checks, so every sample
            // contributes to it.
            m_TotalReceiveBytesPerSec += inTBLStatisticsMonitor_Network.MNTNetwork.TotalReceivedBytesPerSec;
            // m_MinimumSentBytesPerSec
            if (m_MinimumSentBytesPerSec > inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec)
                m_MinimumSentBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec;
            // m_MaximumSentBytesPerSec
            if (m_MaximumSentBytesPerSec < inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec)
                m_MaximumSentBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec;
            // The send total likewise always accumulates, whatever the sample's rate.
            m_TotalSentBytesPerSec += inTBLStatisticsMonitor_Network.MNTNetwork.TotalSentBytesPerSec;
        }

        public TBLStatisticsSum_Network(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Slot 0 is the NIC name, slots 1 to 4 are minutes and receive min/max/total, and
            // slots 5 to 7 are send min/max/total.
            BSTRX bstrx = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            m_NICName = bstrx[0];
            // Parsing follows the current culture, as the writing side's ToString does.
            m_WatchMinutes = double.Parse(bstrx[1]);
            m_MinimumReceiveBytesPerSec = float.Parse(bstrx[2]);
            m_MaximumReceiveBytesPerSec = float.Parse(bstrx[3]);
            m_TotalReceiveBytesPerSec = double.Parse(bstrx[4]);
            m_MinimumSentBytesPerSec = float.Parse(bstrx[5]);
            m_MaximumSentBytesPerSec = float.Parse(bstrx[6]);
            m_TotalSentBytesPerSec = double.Parse(bstrx[7]);
        }

        protected override void GetStatisticsData()
        {
            // Writes all eight fields in the same slot layout the reading constructor uses, then
            // stores the encoded text in StatisticsData.
            BSTRX bstrx = new BSTRX(8);
            bstrx[0] = m_NICName;
            bstrx[1] = m_WatchMinutes.ToString();
            bstrx[2] = m_MinimumReceiveBytesPerSec.ToString();
            bstrx[3] = m_MaximumReceiveBytesPerSec.ToString();
            bstrx[4] = m_TotalReceiveBytesPerSec.ToString();
            bstrx[5] = m_MinimumSentBytesPerSec.ToString();
            bstrx[6] = m_MaximumSentBytesPerSec.ToString();
            bstrx[7] = m_TotalSentBytesPerSec.ToString();
            StatisticsData = bstrx.Base64Extension;
        }

        /// <summary>
        /// スキーマ要素を大まかに区分するための主キー
        /// </summary>
        public override int GetJxx401()
        {
            // A fixed grouping key that does not come from a monitor status type, as it does for
            // the other statistics sums.
            return 3900; // Network;
        }

        /// <summary>
        /// インスタンスを区分するためのキー
        /// </summary>
        public override string GetJxx405()
        {
            // The instance key is the hex form of NICName, one key per interface name.
            return ConvertMethod.String2HexString(NICName);
        }
        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, 
            out string outNICName)
        {
            // Reverses GetJxx405 by hex-decoding the instance key into the interface name.
            outNICName = ConvertMethod.HexString2String(inJxx405);
        }
    }
}
