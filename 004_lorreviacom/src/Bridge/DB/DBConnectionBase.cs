using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
	/// <summary>
	/// Base of a database connection: the transaction state flags and the command timeout that the
	/// table classes pass to every command. Release methods registered by subclasses run on Dispose.
	/// </summary>
	public abstract class DBConnectionBase : DisposeBase
	{
		private const int c_DefaultCommandTimeoutSeconds = 30;

		private bool m_InTransaction;
		private bool m_IsCommitedTransaction;
		private bool m_IsRollBackedTransaction;
		private int m_CommandTimeout;

		protected DBConnectionBase() : base() {
			m_InTransaction = false;
			m_IsCommitedTransaction = false;
			m_IsRollBackedTransaction = false;
			m_CommandTimeout = c_DefaultCommandTimeoutSeconds;
		}

		/// <summary>
		/// True between BeginTransaction and the end of the transaction.
		/// </summary>
		public bool InTransaction{
			get{ return m_InTransaction; }
			protected set{ m_InTransaction = value; }
		}
		public bool IsCommitedTransaction{
			get{ return m_IsCommitedTransaction; }
			protected set{ m_IsCommitedTransaction = value; }
		}
		public bool IsRollBackedTransaction{
			get{ return m_IsRollBackedTransaction; }
			protected set{ m_IsRollBackedTransaction = value; }
		}
		/// <summary>
		/// Seconds given to each command that does not name its own timeout.
		/// </summary>
		public int CommandTimeout{
			get{ return m_CommandTimeout; }
			set{ m_CommandTimeout = value; }
		}

		public abstract void BeginTransaction();
		public abstract void CommitTransaction();
		public abstract void RollbackTransaction();
	}
}
