/*
 * Wraps one virtual-memory monitor result as a statistics-monitor record and folds it into a
 * statistics sum table. One constructor builds the record from an MNTVirtualMemory and clears its
 * monitor ID list. The other rebuilds the record from a database row by parsing the stored
 * statistics data. AppendSum inserts a new virtual-memory sum row when no existing sums are passed
 * in. Otherwise it adds this record to the first sum and updates that row.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// MNTVirtualMemoryの集計データクラス
    /// </summary>
    public class TBLStatisticsMonitor_VirtualMemory : TBLStatisticsMonitor
    {
        public MNTVirtualMemory MNTVirtualMemory { get; private set; }
        
        /// <summary>
        /// MNTVirtualMemoryをTBLStatisticsMonitor_VirtualMemoryに変換する
        /// </summary>
        /// <param name="inMNTVirtualMemory"></param>
        public TBLStatisticsMonitor_VirtualMemory(MNTVirtualMemory inMNTVirtualMemory):
            base(StatisticsMonitorTypeCode.VirtualMemory, inMNTVirtualMemory)
        {
            this.MNTVirtualMemory = inMNTVirtualMemory;
            ClearMonitorIDList();
        }

        /// <summary>
        /// DBからTBLStatisticsMonitor_VirtualMemoryを取得する
        /// </summary>
        public TBLStatisticsMonitor_VirtualMemory(SqlDataReader inSqlReader):
            base(inSqlReader)
        {
            BSTRX bsx = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);
            // A payload with a single item keeps the monitor ID list in that item. Longer payloads
            // keep it in item 5.
            if (bsx.Items.Length == 1)
            {
                SetMonitorIDList(bsx[0]);
                return;
            }
            SetMonitorIDList(bsx[5]);
        }

        /// <summary>
        /// 監視結果のメモを監視結果テーブルにAppendする
        /// InsertかUpdateか監視結果テーブルで判断され実行される。
        /// </summary>
        public override bool AppendMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            //AppendMonitorしてはならない時は抜ける。
            if (MNTVirtualMemory.WatchMinutes < 1)
                return false;

            return base.AppendMonitor(inUCSDBTransactionOwner);
        }

        /// <summary>
        /// 集計テーブルにデータを反映する
        /// </summary>
        protected override void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner, StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsSum[] inTBLStatisticsSums, int inStatisticsTimeZoneMinutes)
        {
            if (inTBLStatisticsSums.Length == 0)
            {
                //Insert
                TBLStatisticsSum_VirtualMemory TBLMon = new TBLStatisticsSum_VirtualMemory(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
                TBLMon.Insert(inUCSDBTransactionOwner);
            }
            else
            {
                // Only the first element is used. The cast throws InvalidCastException if the
                // caller passes a sum of another monitor type.
                TBLStatisticsSum_VirtualMemory TBLMon = (TBLStatisticsSum_VirtualMemory)inTBLStatisticsSums[0];
                // Add merges this record into the totals loaded from the database. Update then
                // writes them back, using that row's update count in its WHERE clause.
                TBLMon.Add(this);

                //Update
                TBLMon.Update(inUCSDBTransactionOwner);
            }
        }
    }
}
