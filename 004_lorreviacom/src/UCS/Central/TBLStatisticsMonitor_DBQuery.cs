/*
 * Wraps a DB query monitoring sample (MNTDBQuery) as a statistics-monitor record and folds it into
 * per-query summaries. The first constructor builds a record from a live sample under type
 * DBQuery. The second restores one from a database row, taking its monitor ID list from the stored
 * StatisticsData. AppendSum adds the sample to a matching TBLStatisticsSum_DBQuery and updates it,
 * or inserts a new summary.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// マンションコントローラ用・クエリプロセス情報統計監視テーブルの操作クラス
    /// </summary>
    public class TBLStatisticsMonitor_DBQuery : TBLStatisticsMonitor
    {
        /// <summary>
        /// マンションコントローラ用・DBクエリ監視データ
        /// </summary>
        public MNTDBQuery MNTDBQuery { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inMNTDBQuery">MNTDBQuery</param>
        public TBLStatisticsMonitor_DBQuery(MNTDBQuery inMNTDBQuery)
            : base(StatisticsMonitorTypeCode.DBQuery, inMNTDBQuery)
        {
            this.MNTDBQuery = inMNTDBQuery;
            this.ClearMonitorIDList();
        }

        /// <summary>
        /// ConntentsDataからの復元コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SQLReader</param>
        public TBLStatisticsMonitor_DBQuery(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            BSTRX bWork = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);
            // A single-item payload holds only the monitor ID list; otherwise the list sits at
            // index 9. MNTDBQuery is not set by this constructor.
            if (bWork.Items.Length == 1)
            {
                this.SetMonitorIDList(bWork[0]);
            }
            else
            {
                this.SetMonitorIDList(bWork[9]);
            }
        }

        /// <summary>
        /// 該当集計情報に合計処理を行います
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">DBTransaction共有情報</param>
        /// <param name="inStatisticsSumType">集計種類コード</param>
        /// <param name="inTBLStatisticsSums">合計対象の集計情報</param>
        /// <param name="inStatisticsTimeZoneMinutes">統計対象の時間帯</param>
        protected override void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner, StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsSum [] inTBLStatisticsSums, int inStatisticsTimeZoneMinutes)
        {
            // The foreach casts each element to TBLStatisticsSum_DBQuery, so the array must hold
            // only that type; the first summary matching both DB name and query code absorbs this
            // sample, and the method returns.
            foreach (TBLStatisticsSum_DBQuery tbl_temp in inTBLStatisticsSums)
            {
                if (tbl_temp.DBName == this.MNTDBQuery.DBName && tbl_temp.QueryCD == this.MNTDBQuery.QueryCD)
                {
                    tbl_temp.Add(this);
                    tbl_temp.Update(inUCSDBTransactionOwner);
                    return;
                }
            }
            // With no match, a new summary seeded from this sample is inserted in the same
            // transaction.
            TBLStatisticsSum_DBQuery tbl_temp1 = new TBLStatisticsSum_DBQuery(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            tbl_temp1.Insert(inUCSDBTransactionOwner);
        }
    }
}
