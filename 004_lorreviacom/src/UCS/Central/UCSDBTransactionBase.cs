/*
 * Wraps a SqlTransaction that is begun on construction and tracks whether it was committed or
 * rolled back. Release is registered with the DisposeBase base class as its release step. It rolls
 * back a transaction that is still open, disposes it and clears the reference.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class UCSDBTransactionBase : DisposeBase
    {
        private bool m_IsCommited;
        private bool m_IsRollbacked;
        private SqlTransaction m_Transaction;

        public UCSDBTransactionBase(SqlConnection inConnection, System.Data.IsolationLevel inIsolationLevel)
        {
            m_IsCommited = false;
            m_IsRollbacked = false;
            m_Transaction = inConnection.BeginTransaction(inIsolationLevel);
            SetRelease();
        }

        public bool IsCommited { get { return m_IsCommited; } }
        public bool IsRollbacked { get { return m_IsRollbacked; } }
        public SqlConnection Connection { get { return m_Transaction.Connection; } }
        public SqlTransaction Transaction { get { return m_Transaction; } }

        public void Commit()
        {
            m_IsCommited = true;
            m_Transaction.Commit();
        }

        /// <summary>
        /// SqlTransaction throws InvalidOperationException when the transaction has already
        /// completed or its connection is no longer usable. That exception is swallowed and the
        /// rolled-back flag is still set; other exceptions propagate.
        /// </summary>
        public void Rollback()
        {
            try
            {
                m_Transaction.Rollback();
            }
            catch (System.InvalidOperationException e)
            { }
            catch
            {
                throw;
            }
            m_IsRollbacked = true;
        }

        private void SetRelease()
        {
            SetRelease(new ReleaseMethod(Release));
        }

        private void Release()
        {
            // A cleared reference means Release has already run, so repeated calls do nothing.
            if (m_Transaction == null)
            {
                return;
            }

            if (!m_IsCommited && !m_IsRollbacked)
            {
                Rollback();
            }

            try
            {
                m_Transaction.Dispose();
            }
            catch (System.InvalidOperationException e)
            { }
            catch
            {
                throw;
            }
            m_Transaction = null;
        }
    }
}
