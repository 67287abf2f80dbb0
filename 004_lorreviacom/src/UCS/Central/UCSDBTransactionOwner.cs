/*
 * Begins a ReadCommitted transaction on an owner-database connection and caches the connection's
 * current owner row, owner code and shared-database flag. ChangeOwner retargets both this cache
 * and the connection to another owner. The switch is allowed only when both owners are on a shared
 * owner database with the same database FQDN.
 */
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    public class UCSDBTransactionOwner : UCSDBTransactionBase
    {
        private UCSDBConnectOwner m_UCSDBConnectOwner;
        private TBLOwner m_TBLOwner;
        private string m_OwnerCD;
        private bool m_IsSharedOwnerDB;

        /// <summary>
        /// All checks run before any state changes, so a rejected switch throws DBUserException and
        /// leaves this object and the connection unchanged. m_IsSharedOwnerDB needs no update
        /// because both owners must already be shared.
        /// </summary>
        public void ChangeOwner(TBLOwner inNewTBLOwner)
        {
            if (!m_IsSharedOwnerDB || !inNewTBLOwner.IsSharedOwnerDB)
            {
                throw new DBUserException("Not Shared DB/UCSDBTransactionOwner.ChangeTBLOwner");
            }
            if (m_TBLOwner==null)
            {
                throw new DBUserException("Not Shared DB/UCSDBConnectOwner.ChangeTBLOwner");
            }
            if (inNewTBLOwner.OwnerDB_FQDN!=m_TBLOwner.OwnerDB_FQDN)
            {
                throw new DBUserException("DB FQDN Not Equal/UCSDBTransactionOwner.ChangeTBLOwner");
            }
            m_TBLOwner = inNewTBLOwner;
            m_OwnerCD = inNewTBLOwner.OwnerCD;
            m_UCSDBConnectOwner.ChangeOwner(inNewTBLOwner);
        }

        public UCSDBConnectOwner UCSDBConnectOwner { get { return m_UCSDBConnectOwner; } }
        public TBLOwner TBLOwner { get { return m_TBLOwner; } }
        public string OwnerCD { get { return m_OwnerCD; } }
        public bool IsSharedOwnerDB { get { return m_IsSharedOwnerDB; } }

        public UCSDBTransactionOwner(UCSDBConnectOwner inUCSDBConnectOwner)
            : base(inUCSDBConnectOwner.SQLConnection, System.Data.IsolationLevel.ReadCommitted)
        {
            m_UCSDBConnectOwner = inUCSDBConnectOwner;
            m_TBLOwner = m_UCSDBConnectOwner.TBLOwner;
            m_OwnerCD = m_TBLOwner.OwnerCD;
            m_IsSharedOwnerDB = m_TBLOwner.IsSharedOwnerDB;
        }
    }
}
