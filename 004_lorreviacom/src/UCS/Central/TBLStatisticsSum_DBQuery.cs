/*
 * Accumulates SQL response-time statistics for one database and query: success and failure counts,
 * minimum, maximum and total milliseconds, plus display names. The first sample arrives through
 * the sample constructor and later ones through Add; a negative ResponseTimeMilliSeconds counts as
 * a failure and adds no time. GetStatisticsData packs the fields into the base's StatisticsData as
 * a nine-item BSTRX, and the SqlDataReader constructor unpacks the same layout, also accepting
 * older data that lacks the two display names. The Jxx overrides give the base a sort key and hex
 * instance keys built from the names.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DBインスタンス稼働監視Table用集計クラス
    /// </summary>
    public class TBLStatisticsSum_DBQuery : TBLStatisticsSum
    {
        /// <summary>
        /// データベース名プロパティ
        /// </summary>
        private string m_DBName;
        /// <summary>
        /// クエリコードプロパティ
        /// </summary>
        private string m_QueryCD;
        /// <summary>
        /// 成功数プロパティ
        /// </summary>
        private int m_SuccessCount;
        /// <summary>
        /// 失敗数プロパティ
        /// </summary>
        private int m_FailCount;
        /// <summary>
        /// 最小応答時間プロパティ
        /// </summary>
        private long m_MinimumResponseTimeMilliSeconds;
        /// <summary>
        /// 最大応答時間プロパティ
        /// </summary>
        private long m_MaximumResponseTimeMilliSeconds;
        /// <summary>
        /// 総応答時間プロパティ
        /// </summary>
        private long m_TotalResponseTimeMilliSeconds;
        /// <summary>
        /// 表示用データベース名プロパティ
        /// </summary>
        private string m_DBNameForDisplay;
        /// <summary>
        /// 表示用クエリコードプロパティ
        /// </summary>
        private string m_QueryCDForDisplay;
        /// <summary>
        /// データベース名プロパティ
        /// </summary>
        public string DBName { get { return m_DBName; } }
        /// <summary>
        /// クエリコードプロパティ
        /// </summary>
        public string QueryCD { get { return m_QueryCD; } }
        /// <summary>
        /// 成功数プロパティ
        /// </summary>
        public int SuccessCount { get { return m_SuccessCount; } }
        /// <summary>
        /// 失敗数プロパティ
        /// </summary>
        public int FailCount { get { return m_FailCount; } }
        /// <summary>
        /// 最小応答時間プロパティ
        /// </summary>
        public long MinimumResponseTimeMilliSeconds { get { return m_MinimumResponseTimeMilliSeconds; } }
        /// <summary>
        /// 最大応答時間プロパティ
        /// </summary>
        public long MaximumResponseTimeMilliSeconds { get { return m_MaximumResponseTimeMilliSeconds; } }
        /// <summary>
        /// 平均応答時間プロパティ
        /// </summary>
        public long AverageResponseTimeMilliSeconds
        {
            get
            {
                // Integer average over successes only: failures are excluded, and zero successes
                // returns 0 instead of dividing by zero. Example: samples 120, -1 and 80 leave a
                // total of 200 over two successes, so the result is 100; a total of 201 would also
                // give 100 after truncation.
                if (m_SuccessCount == 0)
                    return 0;
                else
                    return m_TotalResponseTimeMilliSeconds / m_SuccessCount;
            }
        }
        /// <summary>
        /// 表示用データベース名プロパティ
        /// </summary>
        public string DBNameForDisplay { get { return m_DBNameForDisplay; } }
        /// <summary>
        /// 表示用クエリコードプロパティ
        /// </summary>
        public string QueryCDForDisplay { get { return m_QueryCDForDisplay; } }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inStatisticsSumType">集計単位</param>
        /// <param name="inTBLStatisticsMonitor_DBQuery">DBインスタンス稼働監視TableのSQL監視検出データ</param>
        /// <param name="inStatisticsTimeZoneMinutes">タイムゾーン分(ＵＴＣより)</param>
        public TBLStatisticsSum_DBQuery(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_DBQuery inTBLStatisticsMonitor_DBQuery, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, inTBLStatisticsMonitor_DBQuery, inStatisticsTimeZoneMinutes)
        {
            m_DBName = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.DBName;
            m_QueryCD = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.QueryCD;
            // A negative response time marks a failed query, so the first sample counts as one
            // failure, and min, max and total start at 0 as placeholders.
            if (inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds < 0)
            {
                m_SuccessCount = 0;
                m_FailCount = 1;
                m_MinimumResponseTimeMilliSeconds = 0;
                m_MaximumResponseTimeMilliSeconds = 0;
                m_TotalResponseTimeMilliSeconds = 0;
            }
            else
            {
                // A successful first sample seeds min, max and total with its own time.
                m_SuccessCount = 1;
                m_FailCount = 0;
                m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                m_TotalResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
            }
            m_DBNameForDisplay = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.DBNameForDisplay;
            m_QueryCDForDisplay = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.QueryCDForDisplay;
        }
        /// <summary>
        /// 集計データ集計メソッド
        /// </summary>
        /// <param name="inTBLStatisticsMonitor_DBQuery">DBインスタンス稼働監視TableのSQL監視検出データ</param>
        public void Add(TBLStatisticsMonitor_DBQuery inTBLStatisticsMonitor_DBQuery)
        {
            // Display names always follow the latest sample added, while DBName and QueryCD keep
            // the first sample's values.
            m_DBNameForDisplay = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.DBNameForDisplay;
            m_QueryCDForDisplay = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.QueryCDForDisplay;
            if (inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds < 0)
            {
                // A failure only raises the failure count and leaves the times unchanged.
                m_FailCount++;
            }
            else
            {
                // If every earlier sample failed, min and max still hold the 0 placeholders, so
                // the first success seeds them instead of being compared; without this, the
                // minimum would stay 0.
                if (m_SuccessCount == 0)
                {
                    m_SuccessCount = 1;
                    m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                    m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                    m_TotalResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                }
                else
                {
                    // Trace for 120, -1, 80: the constructor gives 1 success with min, max and
                    // total 120; -1 raises failures to 1; 80 gives 2 successes, total 200, min 80
                    // and max 120.
                    m_SuccessCount++;
                    m_TotalResponseTimeMilliSeconds += inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                    if (m_MinimumResponseTimeMilliSeconds > inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds)
                        m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                    if (m_MaximumResponseTimeMilliSeconds < inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds)
                        m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                }
            }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inJxxConst">定数クラス</param>
        /// <param name="inSqlReader">SQL実行の読み込みクラス</param>
        public TBLStatisticsSum_DBQuery(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Reads back the layout written by GetStatisticsData; items 0 to 6 are required and
            // parsed with int.Parse or long.Parse, which throw on non-numeric text.
            BSTRX bStrX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            m_DBName = bStrX[0];
            m_QueryCD = bStrX[1];
            m_SuccessCount = int.Parse(bStrX[2]);
            m_FailCount = int.Parse(bStrX[3]);
            m_MinimumResponseTimeMilliSeconds = long.Parse(bStrX[4]);
            m_MaximumResponseTimeMilliSeconds = long.Parse(bStrX[5]);
            m_TotalResponseTimeMilliSeconds = long.Parse(bStrX[6]);
            // Data with fewer than nine items has no display names, so the raw names are used for
            // display.
            if (bStrX.Items.Length < 9)
            {
                m_DBNameForDisplay = m_DBName;
                m_QueryCDForDisplay = m_QueryCD;
            }
            else
            {
                m_DBNameForDisplay = bStrX[7];
                m_QueryCDForDisplay = bStrX[8];
            }
        }
        /// <summary>
        /// 集計データ取得メソッド
        /// </summary>
        protected override void GetStatisticsData()
        {
            // Always writes all nine items, so data saved here takes the display-name branch when
            // read back.
            BSTRX bStrX = new BSTRX(9);
            bStrX[0] = m_DBName;
            bStrX[1] = m_QueryCD;
            bStrX[2] = m_SuccessCount.ToString();
            bStrX[3] = m_FailCount.ToString();
            bStrX[4] = m_MinimumResponseTimeMilliSeconds.ToString();
            bStrX[5] = m_MaximumResponseTimeMilliSeconds.ToString();
            bStrX[6] = m_TotalResponseTimeMilliSeconds.ToString();
            bStrX[7] = m_DBNameForDisplay;
            bStrX[8] = m_QueryCDForDisplay;
            StatisticsData = bStrX.Base64Extension;
        }
        /// <summary>
        /// ソートキー１取得メソッド
        /// </summary>
        /// <returns>ソートキー</returns>
        public override int GetJxx401()
        {
            // Returns the shared value TBLMonitorStatus_DBQuery.SortKey2.
            return TBLMonitorStatus_DBQuery.SortKey2;
        }
        /// <summary>
        /// (ソート用)インスタンスキー取得メソッド
        /// </summary>
        /// <returns>(ソート用)インスタンスキー</returns>
        public override string GetJxx404()
        {
            // This key uses the display names, while GetJxx405 uses the raw names; both go through
            // TBLMonitorStatus_DBQuery.GetKeyHex.
            return TBLMonitorStatus_DBQuery.GetKeyHex(DBNameForDisplay, QueryCDForDisplay);
        }
        /// <summary>
        /// (表示パス用)インスタンスキー取得メソッド
        /// </summary>
        /// <returns>(表示パス用)インスタンスキー</returns>
        public override string GetJxx405()
        {
            return TBLMonitorStatus_DBQuery.GetKeyHex(DBName, QueryCD);
        }
        /// <summary>
        /// ＳＱＬ監視集約検索用インスタンスキーデコードメソッド
        /// </summary>
        /// <param name="inJxx404">(検索用)DBインスタンス稼働監視ステータスキービュー</param>
        /// <param name="inJxx405">(表示用)DBインスタンス稼働監視ステータスキービュー</param>
        /// <param name="outDBNameForDisplay">DBインスタンス稼働監視TBLのデータベース名</param>
        /// <param name="outQueryCDForDisplay">DBインスタンス稼働監視TBLのクエリコード</param>
        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outDBNameForDisplay, out string outQueryCDForDisplay)
        {
            // The display names are taken from inJxx404: the first key split out by HexString2Keys
            // is used as the database name and the second as the query code, matching the argument
            // order given to GetKeyHex in GetJxx404.
            string[] decodeKeys = TBLMonitorStatus.HexString2Keys(inJxx404);
            outDBNameForDisplay = decodeKeys[0];
            outQueryCDForDisplay = decodeKeys[1];
        }
    }
}
