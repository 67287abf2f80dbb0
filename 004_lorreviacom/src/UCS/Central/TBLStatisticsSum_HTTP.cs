/*
 * Aggregates HTTP check results for one endpoint over a period as a TBLStatisticsSum row. The
 * first constructor copies a TBLStatisticsMonitor_Http sample's counts and response times. Add
 * merges further samples, taking timing figures only from samples that had successes. The
 * SqlDataReader constructor and GetStatisticsData exchange the six fields with StatisticsData in
 * one fixed slot order. GetJxx405 hex-encodes the display endpoint as the instance key, and
 * DecodeInstanceSortKey reverses it.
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
    public class TBLStatisticsSum_Http : TBLStatisticsSum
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

        private string m_ForDisplayEndpoint;
        /// <summary>
        /// Success and failure counts are summed across samples. Only the success count governs the
        /// timing figures.
        /// </summary>
        private int m_SuccessCount;
        private int m_FailCount;
        /// <summary>
        /// Response-time range across samples that reported at least one success.
        /// </summary>
        private long m_MinimumResponseTimeMilliSeconds;
        private long m_MaximumResponseTimeMilliSeconds;
        /// <summary>
        /// Sum of the samples' TotalAverageResponseTimeMilliSeconds values;
        /// AverageResponseTimeMilliSeconds divides it by m_SuccessCount.
        /// </summary>
        private long m_TotalAverageResponseTimeMilliSeconds;

        // ##################################################################################################################################
        //!
        //!			プロパティ
        //! 
        public string ForDisplayEndpoint
        {
            get { return m_ForDisplayEndpoint; }
        }
        public int SuccessCount
        {
            get { return m_SuccessCount; }
        }
        public int FailCount
        {
            get { return m_FailCount; }
        }
        public long MinimumResponseTimeMilliSeconds
        {
            get { return m_MinimumResponseTimeMilliSeconds; }
        }
        public long MaximumResponseTimeMilliSeconds
        {
            get { return m_MaximumResponseTimeMilliSeconds; }
        }
        public long AverageResponseTimeMilliSeconds
        {
            get
            {
                // With no successes there is no timing to average, so the property reports 0.
                if (m_SuccessCount == 0) return 0;
                // This is integer division on long values, so the fraction is truncated. Example:
                // 250 / 3 = 83.
                return m_TotalAverageResponseTimeMilliSeconds / m_SuccessCount;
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
        /// <param name="inTBLStatisticsMonitor_Http"></param>
        public TBLStatisticsSum_Http(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_Http inTBLStatisticsMonitor_Http, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, (TBLStatisticsMonitor)inTBLStatisticsMonitor_Http, inStatisticsTimeZoneMinutes)
        {
            // The constructor copies the timing fields even when the sample's SuccessCount is 0.
            // The first successful sample in Add then overwrites them.
            m_ForDisplayEndpoint = inTBLStatisticsMonitor_Http.MNTHttp.ForDisplayEndpoint;
            m_SuccessCount = inTBLStatisticsMonitor_Http.MNTHttp.SuccessCount;
            m_FailCount = inTBLStatisticsMonitor_Http.MNTHttp.FailCount;
            m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MinimumResponseTimeMilliSeconds;
            m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MaximumResponseTimeMilliSeconds;
            m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.TotalAverageResponseTimeMilliSeconds;
        }

        public void Add(TBLStatisticsMonitor_Http inTBLStatisticsMonitor_Http)
        {
            // Unlike the other fields, the endpoint text is replaced on every Add, so the sum
            // shows the most recently added sample's ForDisplayEndpoint.
            m_ForDisplayEndpoint = inTBLStatisticsMonitor_Http.MNTHttp.ForDisplayEndpoint;
            // Samples without successes add only to the counters below and leave all timing
            // figures untouched.
            if (inTBLStatisticsMonitor_Http.MNTHttp.SuccessCount != 0)
            {
                // While no success has been counted yet, the stored timings came from zero-success
                // data. They are replaced outright rather than compared or summed.
                if (m_SuccessCount == 0)
                {
                    m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MinimumResponseTimeMilliSeconds;
                    m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MaximumResponseTimeMilliSeconds;
                    m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.TotalAverageResponseTimeMilliSeconds;
                }
                else
                {
                    // Once successes exist, the range only widens. For example, a stored min of
                    // 120 becomes 90 for a sample min of 90.
                    if (m_MinimumResponseTimeMilliSeconds > inTBLStatisticsMonitor_Http.MNTHttp.MinimumResponseTimeMilliSeconds)
                        m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MinimumResponseTimeMilliSeconds;
                    if (m_MaximumResponseTimeMilliSeconds < inTBLStatisticsMonitor_Http.MNTHttp.MaximumResponseTimeMilliSeconds)
                        m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MaximumResponseTimeMilliSeconds;
                    // Totals accumulate only after the first success, so the average reflects
                    // successful samples only.
                    m_TotalAverageResponseTimeMilliSeconds += inTBLStatisticsMonitor_Http.MNTHttp.TotalAverageResponseTimeMilliSeconds;
                }
            }
            // Counts are added after the timing block because the first-success test above must
            // see the count before this sample is included.
            m_SuccessCount += inTBLStatisticsMonitor_Http.MNTHttp.SuccessCount;
            m_FailCount += inTBLStatisticsMonitor_Http.MNTHttp.FailCount;
        }

        /// <summary>
        /// コンストラクタ（データベースから読み出し）
        /// </summary>
        /// <param name="inJxxConst"></param>
        /// <param name="inSqlReader"></param>
        public TBLStatisticsSum_Http(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Slots 0 to 5 hold endpoint, success count, fail count, minimum, maximum and total,
            // in the order GetStatisticsData writes them.
            BSTRX bstrx = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            m_ForDisplayEndpoint = bstrx[0];
            m_SuccessCount = int.Parse(bstrx[1]);
            m_FailCount = int.Parse(bstrx[2]);
            // Timing values are parsed as long, so the stored text must be whole milliseconds.
            m_MinimumResponseTimeMilliSeconds = long.Parse(bstrx[3]);
            m_MaximumResponseTimeMilliSeconds = long.Parse(bstrx[4]);
            m_TotalAverageResponseTimeMilliSeconds = long.Parse(bstrx[5]);
        }

        protected override void GetStatisticsData()
        {
            // Six slots, one per field, are encoded into StatisticsData. Size and order must match
            // the reading constructor.
            BSTRX bstrx = new BSTRX(6);
            bstrx[0] = m_ForDisplayEndpoint;
            bstrx[1] = m_SuccessCount.ToString();
            bstrx[2] = m_FailCount.ToString();
            bstrx[3] = m_MinimumResponseTimeMilliSeconds.ToString();
            bstrx[4] = m_MaximumResponseTimeMilliSeconds.ToString();
            bstrx[5] = m_TotalAverageResponseTimeMilliSeconds.ToString();
            StatisticsData = bstrx.Base64Extension;
        }

        /// <summary>
        /// スキーマ要素を大まかに区分するための主キー
        /// </summary>
        public override int GetJxx401()
        {
            //	Jxx401 = MonitorStatus.SortKey2
            return TBLMonitorStatus_Http.SortKey2;
        }

        /// <summary>
        /// インスタンスを区分するためのキー
        /// </summary>
        public override string GetJxx405()
        {
            // The instance key is the hex form of the endpoint text, so identical endpoint strings
            // share one instance key.
            return ConvertMethod.String2HexString(ForDisplayEndpoint);
        }
        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, 
            out string outForDisplayEndpoint)
        {
            // Restores the endpoint text from the hex instance key produced by GetJxx405.
            outForDisplayEndpoint = ConvertMethod.HexString2String(inJxx405);
        }
        
    }
}
