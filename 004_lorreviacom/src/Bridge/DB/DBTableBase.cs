namespace lorrevia.com.Bridge.DB
{
	/// <summary>
	/// Base of a table row. The row class registers the callbacks that build its INSERT, UPDATE and
	/// DELETE text, clear its fields and put back its counters after a failed write.
	/// </summary>
	public abstract class DBTableBase
	{
		/// <summary>Builds one row object from the current reader row.</summary>
		public delegate DBTableBase NewObjectDelegate( DBReaderBase inReader );
		/// <summary>Returns the SQL text of one write.</summary>
		public delegate string DBCallBackDelegate();
		public delegate void ClearCallBackDelegate();
		public delegate void RecoverCallBackDelegate();

		private DBCallBackDelegate m_InsertInterface;
		private DBCallBackDelegate m_UpdateInterface;
		private DBCallBackDelegate m_DeleteInterface;
		private ClearCallBackDelegate m_ClearInterface;
		private RecoverCallBackDelegate m_RecoverInterface;

		protected DBTableBase() { }
		protected DBTableBase( DBReaderBase inReader ) { }

		protected void SetInterface( DBCallBackDelegate inInsertInterface, DBCallBackDelegate inUpdateInterface, DBCallBackDelegate inDeleteInterface, ClearCallBackDelegate inClearInterface, RecoverCallBackDelegate inRecoverInterface ){
			m_InsertInterface = inInsertInterface;
			m_UpdateInterface = inUpdateInterface;
			m_DeleteInterface = inDeleteInterface;
			m_ClearInterface = inClearInterface;
			m_RecoverInterface = inRecoverInterface;
		}

		protected DBCallBackDelegate InsertInterface{ get{ return m_InsertInterface; } }
		protected DBCallBackDelegate UpdateInterface{ get{ return m_UpdateInterface; } }
		protected DBCallBackDelegate DeleteInterface{ get{ return m_DeleteInterface; } }
		protected ClearCallBackDelegate ClearInterface{ get{ return m_ClearInterface; } }
		protected RecoverCallBackDelegate RecoverInterface{ get{ return m_RecoverInterface; } }

		protected abstract void Clear();
		public abstract int Insert( DBConnectionBase inConnection );
		public abstract int Insert( DBConnectionBase inConnection, int inCommandTimeout );
		public abstract int Update( DBConnectionBase inConnection );
		public abstract int Update( DBConnectionBase inConnection, int inCommandTimeout );
		public abstract int Delete( DBConnectionBase inConnection );
		public abstract int Delete( DBConnectionBase inConnection, int inCommandTimeout );
	}
}
