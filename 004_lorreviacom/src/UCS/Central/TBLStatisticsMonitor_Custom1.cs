/*
 * Records one Custom1 measurement as a statistics monitor row and folds it into matching summary
 * rows. An instance is built either from a live MNTCustom1 sample, starting with an empty
 * monitor-ID list, or from a stored row whose packed StatisticsData holds that list. AppendMonitor
 * drops samples with no watched time. AppendSum updates the first summary whose five custom keys
 * equal the sample's, or inserts a new summary built from this monitor.
 */
using System.Net.Sockets;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    public class TBLStatisticsMonitor_Custom1 : TBLStatisticsMonitor
    {
        #region "========== Implement Accessor ==========" 
 
        public MNTCustom1 MNTCustom1
        {
            get;
            private set;
        }

        #endregion

        public TBLStatisticsMonitor_Custom1(MNTCustom1 inMNTCustom1)
            : base(StatisticsMonitorTypeCode.Custom1, inMNTCustom1)
        {
            MNTCustom1 = inMNTCustom1;

            //監視ＩＤに対応するＩＤ一覧を初期化
            ClearMonitorIDList();
        }

        public TBLStatisticsMonitor_Custom1(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            // When the decoded data holds one item, that item is the ID list; otherwise the list
            // is taken from index 13.
            BSTRX bx = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);
            if (bx.Items.Length == 1)
            {
                //監視ＩＤに対応するＩＤ一覧
                SetMonitorIDList(bx[0]);
            }
            else
            {
                //監視ＩＤに対応するＩＤ一覧
                SetMonitorIDList(bx[13]);
            }
        }

        /// <summary>
        /// 監視ＳＱＬ文を生成
        /// </summary>
        public override bool AppendMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // A watch time of 0 or less returns false without writing anything.
            if (MNTCustom1.WatchMilliSeconds < 1)
            {
                return false;
            }

            return base.AppendMonitor(inUCSDBTransactionOwner);
        }

        /// <summary>
        /// 集計ＳＱＬ文を生成
        /// </summary>
        protected override void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner, StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsSum[] inTBLStatisticsSums, int inStatisticsTimeZoneMinutes)
        {
            // The foreach casts each element, so every element must be a TBLStatisticsSum_Custom1
            // or an InvalidCastException is thrown; with an empty array the code goes straight to
            // the insert.
            foreach (TBLStatisticsSum_Custom1 tblsum_Custom1 in inTBLStatisticsSums)
            {
                if (doCheckKey(tblsum_Custom1))
                {
                    //Statistics Sum Update
                    tblsum_Custom1.Add(this);
                    tblsum_Custom1.Update(inUCSDBTransactionOwner);

                    //Finished
                    return;
                }
            }

            //Statistics Sum Insert
            TBLStatisticsSum_Custom1 tblsum_Insert = new TBLStatisticsSum_Custom1(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            tblsum_Insert.Insert(inUCSDBTransactionOwner);
        }

        /// <summary>
        /// All five keys must be equal under string ==, which compares ordinally and
        /// case-sensitively; two nulls count as equal.
        /// </summary>
        private bool doCheckKey(TBLStatisticsSum_Custom1 inTBLStatisticsSum_Custom1)
        {
            if (inTBLStatisticsSum_Custom1.CustomKey1 != this.MNTCustom1.CustomKey1)
            {
                return false;
            }

            if (inTBLStatisticsSum_Custom1.CustomKey2 != this.MNTCustom1.CustomKey2)
            {
                return false;
            }

            if (inTBLStatisticsSum_Custom1.CustomKey3 != this.MNTCustom1.CustomKey3)
            {
                return false;
            }

            if (inTBLStatisticsSum_Custom1.CustomKey4 != this.MNTCustom1.CustomKey4)
            {
                return false;
            }

            if (inTBLStatisticsSum_Custom1.CustomKey5 != this.MNTCustom1.CustomKey5)
            {
                return false;
            }

            return true;
        }
    }
}
