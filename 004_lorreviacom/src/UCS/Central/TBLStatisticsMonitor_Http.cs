/*
 * Records one HTTP check result as a statistics monitor row and folds it into per-endpoint summary
 * rows. Instances come either from a live MNTHttp sample, which starts with an empty monitor-ID
 * list, or from a stored row whose packed StatisticsData carries that list. AppendMonitor skips
 * samples that have no successes and no failures. AppendSum updates the first summary with the
 * same ForDisplayEndpoint, or inserts a new one.
 */
using System.Net.Sockets;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    public class TBLStatisticsMonitor_Http : TBLStatisticsMonitor
    {
        #region "========== Implement Accessor ==========" 
 
        public MNTHttp MNTHttp
        {
            get;
            private set;
        }

        #endregion

        public TBLStatisticsMonitor_Http(MNTHttp inMNTHttp)
            : base(StatisticsMonitorTypeCode.Http, inMNTHttp)
        {
            MNTHttp = inMNTHttp;

            //監視ＩＤに対応するＩＤ一覧を初期化
            ClearMonitorIDList();
        }

        public TBLStatisticsMonitor_Http(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            // A single decoded item is the ID list itself; otherwise the list is read from index
            // 7.
            BSTRX bx = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);
            if (bx.Items.Length == 1)
            {
                //監視ＩＤに対応するＩＤ一覧
                SetMonitorIDList(bx[0]);
            }
            else {
                //監視ＩＤに対応するＩＤ一覧
                SetMonitorIDList(bx[7]);
            }
        }

        /// <summary>
        /// 監視ＳＱＬ文を生成
        /// </summary>
        public override bool AppendMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Zero successes and zero failures leave nothing to record, so the method returns
            // false and base.AppendMonitor is not called.
            if ((MNTHttp.SuccessCount == 0) && (MNTHttp.FailCount == 0))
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
            // Each element is cast to TBLStatisticsSum_Http. The first whose endpoint string
            // equals this sample's absorbs the sample, and a new summary is inserted only when
            // none match.
            foreach (TBLStatisticsSum_Http tblsum_Http in inTBLStatisticsSums)
            {
                if (tblsum_Http.ForDisplayEndpoint == this.MNTHttp.ForDisplayEndpoint)
                {
                    //Statistics Sum Update
                    tblsum_Http.Add(this);
                    tblsum_Http.Update(inUCSDBTransactionOwner);

                    //Finished
                    return;
                }
            }

            //Statistics Sum Insert
            TBLStatisticsSum_Http tblsum_Insert = new TBLStatisticsSum_Http(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            tblsum_Insert.Insert(inUCSDBTransactionOwner);
        }
    }
}
