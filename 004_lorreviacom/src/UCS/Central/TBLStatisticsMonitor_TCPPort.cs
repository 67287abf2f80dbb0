/*
 * Records one TCP port check as a statistics monitor row and adds it to per-endpoint summary rows.
 * An instance is built either from a live MNTTCPPort sample with an empty monitor-ID list, or from
 * a stored row, where the ID list is always item 0 of the decoded StatisticsData. AppendMonitor
 * skips samples with no successes and no failures. AppendSum updates the first summary with an
 * equal ForDisplayEndpoint, or inserts a new one.
 */
using System.Net.Sockets;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    public class TBLStatisticsMonitor_TCPPort : TBLStatisticsMonitor
    {
        #region "========== Implement Accessor ==========" 
 
        public MNTTCPPort MNTTCPPort
        {
            get;
            private set;
        }

        #endregion

        public TBLStatisticsMonitor_TCPPort(MNTTCPPort inMNTTCPPort)
            : base(StatisticsMonitorTypeCode.TCPPort, inMNTTCPPort)
        {
            MNTTCPPort = inMNTTCPPort;

            //監視ＩＤに対応するＩＤ一覧を初期化
            ClearMonitorIDList();
        }

        public TBLStatisticsMonitor_TCPPort(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            // Unlike the Custom1 and Http monitors, this constructor checks no item count; item 0
            // is always taken as the ID list.
            BSTRX bx = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);
            //監視ＩＤに対応するＩＤ一覧
            SetMonitorIDList(bx[0]);
        }

        /// <summary>
        /// 監視ＳＱＬ文を生成
        /// </summary>
        public override bool AppendMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Returns false without writing when the sample has neither successes nor failures.
            if ((MNTTCPPort.SuccessCount == 0) && (MNTTCPPort.FailCount == 0))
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
            // Elements are cast to TBLStatisticsSum_TCPPort. A match on ForDisplayEndpoint updates
            // that summary and returns; otherwise a new summary is inserted.
            foreach (TBLStatisticsSum_TCPPort tblsum_TCPPort in inTBLStatisticsSums)
            {
                if (tblsum_TCPPort.ForDisplayEndpoint == this.MNTTCPPort.ForDisplayEndpoint)
                {
                    //Statistics Sum Update
                    tblsum_TCPPort.Add(this);
                    tblsum_TCPPort.Update(inUCSDBTransactionOwner);

                    //Finished
                    return;
                }
            }

            //Statistics Sum Insert
            TBLStatisticsSum_TCPPort tblsum_Insert = new TBLStatisticsSum_TCPPort(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            tblsum_Insert.Insert(inUCSDBTransactionOwner);
        }
    }
}
