/*
 * Begins a ReadCommitted transaction on a common-database connection and keeps that connection
 * object for callers working inside the transaction.
 */
using lorrevia.com.UCS;

namespace lorrevia.com.UCS.Central
{
    public class UCSDBTransactionCommon : UCSDBTransactionBase
    {
        private UCSDBConnectCommon m_UCSDBConnectCommon;
        public UCSDBConnectCommon UCSDBConnectCommon { get { return m_UCSDBConnectCommon; } }

        public UCSDBTransactionCommon(UCSDBConnectCommon inUCSDBConnectCommon)
            : base(inUCSDBConnectCommon.SQLConnection, System.Data.IsolationLevel.ReadCommitted)
        {
            m_UCSDBConnectCommon = inUCSDBConnectCommon;
        }
    }
}
