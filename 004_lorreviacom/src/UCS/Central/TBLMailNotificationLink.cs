namespace lorrevia.com.UCS.Central
{
	using lorrevia.com.Bridge.Common ;
	using lorrevia.com.Bridge.DB ;
	using System ;
	using System.Collections.Generic ;

	/// <summary>
	/// テーブル 通知先 の Class クラスです。
	/// </summary>
	public class TBLMailNotificationLink : TBLBaseOwner
	{
		// 要求SQLの定義
		private const String c_UniqueSelect = "Select * From C12T Where C12000 = {0}" ;
		/// <summary>
		/// UPDLOCK holds an update lock on the matched row until the caller's transaction ends, so
		/// only the transaction overloads use this query; a concurrent locker waits instead of
		/// reading a row that is about to change.
		/// </summary>
		private const String c_UniqueSelectLock = "Select * From C12T with (UPDLOCK) Where C12000 = {0}" ;

		/// <summary>
		/// テーブル 通知先 を取得します
		/// </summary>
		/// <param name="inSelect">Select 文</param>
		/// <param name="inUCSDBConnectOwner">Connection</param>
		/// <returns>取得された TBLMailNotificationLink 配列。対象レコードがない場合は配列長０</returns>
		public static TBLMailNotificationLink[] GetTBLMailNotificationLinks
			( String inSelect , UCSDBConnectOwner inUCSDBConnectOwner )
		{
			// The command is not disposed here; the reader is closed when doGet finishes, but the
			// command object is left to the caller's connection owner.
			return doGetTBLMailNotificationLinks( GetSQLCommand( inSelect , inUCSDBConnectOwner ) ) ;
		}

		/// <summary>
		/// テーブル 通知先 を取得します
		/// </summary>
		/// <param name="inSelect">Select 文</param>
		/// <param name="inUCSDBConnectOwner">Database Connection</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		/// <returns>取得された TBLMailNotificationLink 配列。対象レコードがない場合は配列長０</returns>
		public static TBLMailNotificationLink[] GetTBLMailNotificationLinks
			( String inSelect , UCSDBConnectOwner inUCSDBConnectOwner , int inCommandTimeout )
		{
			return doGetTBLMailNotificationLinks( GetSQLCommand( inSelect , inUCSDBConnectOwner , inCommandTimeout ) ) ;
		}

		/// <summary>
		/// テーブル 通知先 を取得します
		/// </summary>
		/// <param name="inSelect">Select 文</param>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <returns>取得された TBLMailNotificationLink 配列。対象レコードがない場合は配列長０</returns>
		public static TBLMailNotificationLink[] GetTBLMailNotificationLinks
			( String inSelect , UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			return doGetTBLMailNotificationLinks( GetSQLCommand( inSelect , inUCSDBTransactionOwner ) ) ;
		}

		/// <summary>
		/// テーブル 通知先 を取得します
		/// </summary>
		/// <param name="inSelect">Select 文</param>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		/// <returns>取得された TBLMailNotificationLink 配列。対象レコードがない場合は配列長０</returns>
		public static TBLMailNotificationLink[] GetTBLMailNotificationLinks
			( String inSelect , UCSDBTransactionOwner inUCSDBTransactionOwner , int inCommandTimeout )
		{
			return doGetTBLMailNotificationLinks( GetSQLCommand( inSelect , inUCSDBTransactionOwner , inCommandTimeout ) ) ;
		}

		// テーブル 通知先 を取得します
		private static TBLMailNotificationLink[] doGetTBLMailNotificationLinks
			( System.Data.SqlClient.SqlCommand incmd )
		{
			// Collects every row the caller's Select returns, in the order the server sends them;
			// no rows gives an empty array, never null.
			List< TBLMailNotificationLink > rtn = new List<TBLMailNotificationLink>() ;
			using ( System.Data.SqlClient.SqlDataReader dr = incmd.ExecuteReader() )
			{
				while ( dr.Read() )
				{
					// Each row must carry all the C12T columns read in SetRecord, so the caller's
					// Select has to return them or the constructor throws.
					TBLMailNotificationLink TBLRecord = new TBLMailNotificationLink( dr ) ;
					rtn.Add( TBLRecord ) ;
				}
			}
			return( rtn.ToArray() ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを取得します
		/// </summary>
		/// <param name="inUCSDBConnectOwner">Database Connection</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <returns>TBLMailNotificationLink クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationLink GetTBLMailNotificationLink
			( UCSDBConnectOwner inUCSDBConnectOwner , String inPrimaryKey )
		{
			// The key is passed through SetDBString before being formatted into the query text, so
			// the key is never placed raw in the SQL.
			return doGetTBLMailNotificationLink( GetSQLCommand( String.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBConnectOwner ) ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを取得します
		/// </summary>
		/// <param name="inUCSDBConnectOwner">Database Connection</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		/// <returns>TBLMailNotificationLink クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationLink GetTBLMailNotificationLink
			( UCSDBConnectOwner inUCSDBConnectOwner , String inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLMailNotificationLink( GetSQLCommand( String.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBConnectOwner , inCommandTimeout ) ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを取得します
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <returns>TBLMailNotificationLink クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationLink GetTBLMailNotificationLink
			( UCSDBTransactionOwner inUCSDBTransactionOwner , String inPrimaryKey )
		{
			return doGetTBLMailNotificationLink( GetSQLCommand( String.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner ) ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを取得します
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		/// <returns>TBLMailNotificationLink クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationLink GetTBLMailNotificationLink
			( UCSDBTransactionOwner inUCSDBTransactionOwner , String inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLMailNotificationLink( GetSQLCommand( String.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner , inCommandTimeout ) ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを Lock して取得します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <returns>TBLMailNotificationLink クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationLink GetTBLMailNotificationLinkWithLock
			( UCSDBTransactionOwner inUCSDBTransactionOwner , String inPrimaryKey )
		{
			// Call this inside the transaction that will later Update or Delete the row, so the
			// lock covers the whole read-modify-write.
			return doGetTBLMailNotificationLink( GetSQLCommand( String.Format( c_UniqueSelectLock , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner ) ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを Lock して取得します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		/// <returns>TBLMailNotificationLink クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationLink GetTBLMailNotificationLinkWithLock
			( UCSDBTransactionOwner inUCSDBTransactionOwner , String inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLMailNotificationLink( GetSQLCommand( String.Format( c_UniqueSelectLock , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner , inCommandTimeout ) ) ;
		}

		// テーブル 通知先 のレコードを取得します
		private static TBLMailNotificationLink doGetTBLMailNotificationLink
			( System.Data.SqlClient.SqlCommand incmd )
		{
			using ( System.Data.SqlClient.SqlDataReader dr = incmd.ExecuteReader() )
			{
				// No matching key gives null rather than an exception; callers must check for
				// null.
				if ( ! dr.HasRows )
				{
					return( null );
				}
				if ( ! dr.Read() )
				{
					return( null ) ;
				}

				// Only the first row is read; C12000 is matched as a unique key, so a second row
				// is not expected.
				TBLMailNotificationLink TBLRecord = new TBLMailNotificationLink( dr ) ;
				return( TBLRecord ) ;
			}
		}

		/// <summary>
		/// テーブル 通知先 にレコードを挿入します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		public void Insert
			( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			Insert( inUCSDBTransactionOwner , CommandTimeout ) ;
		}

		/// <summary>
		/// テーブル 通知先 にレコードを挿入します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		public void Insert
			( UCSDBTransactionOwner inUCSDBTransactionOwner , int inCommandTimeout )
		{
			using ( System.Data.SqlClient.SqlCommand cmd = GetSQLCommand( InsertSQL() , inUCSDBTransactionOwner , inCommandTimeout ) )
			{
				int cnt ;
				// Exactly one row must be inserted; any other count is treated as failure and
				// raised to the caller, who owns the transaction.
				cnt = cmd.ExecuteNonQuery() ;
				if ( cnt != 1 )
				{
					throw( new SQLNonQueryException( "Insert Error : UpCount=" + cnt.ToString() ) ) ;
				}
			}
			return ;
		}

		// InsertSQL を作成します
		private String InsertSQL()
		{
			// The stamp is taken while the SQL is built, so CreateTime and UpdateTime change on
			// the object even if the insert then fails.
			CreateTime = UTCDateTime.NowDateTime ;
			// UpdateTime is set to the same instant as CreateTime, so a new row starts with both
			// times equal and UpdateCount as it was (0 for a new object).
			this.UpdateTime.DateTime = this.CreateTime.DateTime ;
			return( "insert into C12T (C12000,C12001,C12002,C12101,C12901,C12902,C12903) values (" +
					DBTableSQLBase.SetDBString( MailNotificationLinkID ) + "," + 
					DBTableSQLBase.SetDBString( MailNotificationID ) + "," + 
					DBTableSQLBase.SetDBString( UserID ) + "," + 
					DBTableSQLBase.SetDBInt( (int)MailDestination ) + "," + 
					DBTableSQLBase.SetDBUTCDateTime( CreateTime ) + "," + 
					DBTableSQLBase.SetDBUTCDateTime( UpdateTime ) + "," + 
					DBTableSQLBase.SetDBInt( UpdateCount ) + ")" ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを更新します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		public void Update
			( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Uses the count held by this object as the expected value, so the update only
			// succeeds if nobody changed the row since it was read.
			Update( inUCSDBTransactionOwner , UpdateCount , CommandTimeout ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを更新します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">Update Count</param>
		public void Update
			( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount )
		{
			Update( inUCSDBTransactionOwner , inUpCount , CommandTimeout ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを更新します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">Update Count</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		public void Update
			( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount , int inCommandTimeout )
		{
			// The count and time are saved before UpdateSQL bumps them, so a failed update can
			// restore the object to match the row still in the table.
			int svUpCount = UpdateCount ;
			UTCDateTime svUpdateTime = new UTCDateTime( UpdateTime.DateTime ) ;
			try
			{
				using ( System.Data.SqlClient.SqlCommand cmd = GetSQLCommand( UpdateSQL( inUpCount ) , inUCSDBTransactionOwner , inCommandTimeout ) )
				{
					int cnt ;
					cnt = cmd.ExecuteNonQuery() ;
					// Zero rows means the key is gone or C12903 no longer equals inUpCount, i.e.
					// another writer got there first; the object is rolled back before throwing.
					if ( cnt != 1 )
					{
						UpdateCount = svUpCount ;
						UpdateTime = svUpdateTime ;
						throw( new SQLNonQueryException( "Update Error : UpCount=" + cnt.ToString() ) ) ;
					}
				}
			}
			catch
			{
				// Any exception, including the one thrown just above, restores the saved count and
				// time so a retry uses the old expected count.
				UpdateCount = svUpCount ;
				UpdateTime = svUpdateTime ;
				throw ;
			}
			return ;
		}

		// UpdateSQL を作成します
		private String UpdateSQL( int inUpCount )
		{
			// The counter is raised before the SQL is built: e.g. with inUpCount 5 the row is
			// written with C12903=6 only where it still holds 5.
			UpdateCount += 1 ;
			UpdateTime = UTCDateTime.NowDateTime ;
			return( "UPDATE C12T SET " +
					"C12001=" + DBTableSQLBase.SetDBString( MailNotificationID ) + "," + 
					"C12002=" + DBTableSQLBase.SetDBString( UserID ) + "," + 
					"C12101=" + DBTableSQLBase.SetDBInt( (int)MailDestination ) + "," + 
					"C12901=" + DBTableSQLBase.SetDBUTCDateTime( CreateTime ) + "," + 
					"C12902=" + DBTableSQLBase.SetDBUTCDateTime( UpdateTime ) + "," + 
					"C12903=" + DBTableSQLBase.SetDBInt( UpdateCount ) + 
					" WHERE C12000 = " + DBTableSQLBase.SetDBString( MailNotificationLinkID ) + 
					" and   C12903 = " + DBTableSQLBase.SetDBInt( inUpCount ) ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを削除します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		public void Delete
			( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Deletes only if the stored count still equals this object's count, so a row changed
			// by someone else is not removed.
			Delete( inUCSDBTransactionOwner , UpdateCount ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを削除します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">Update Count</param>
		public void Delete
			( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount )
		{
			Delete( inUCSDBTransactionOwner , inUpCount , CommandTimeout ) ;
		}

		/// <summary>
		/// テーブル 通知先 のレコードを削除します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">Update Count</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		public void Delete
			( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount , int inCommandTimeout )
		{
			using ( System.Data.SqlClient.SqlCommand cmd = GetSQLCommand( "Delete from C12T " + 
					"WHERE C12000 = " + DBTableSQLBase.SetDBString( MailNotificationLinkID ) + 
					" and C12903 = " + DBTableSQLBase.SetDBInt( inUpCount ) , inUCSDBTransactionOwner , inCommandTimeout ) )
			{
				int cnt ;
				cnt = cmd.ExecuteNonQuery() ;
				// Zero rows means the row was already deleted or its count moved on; this is
				// raised rather than ignored.
				if ( cnt != 1 )
				{
					throw( new SQLNonQueryException( "Delete Error : UpCount=" + cnt.ToString() ) ) ;
				}
			}
			return ;
		}

		/// <summary>
		/// MailNotificationLinkID
		/// </summary>
		public String MailNotificationLinkID{ get ; private set ; }

		/// <summary>
		/// MailNotificationID
		/// </summary>
		public String MailNotificationID{ get ; set ; }

		/// <summary>
		/// UserID
		/// </summary>
		public String UserID{ get ; set ; }

		/// <summary>
		/// MailDestination
		/// </summary>
		public MailDestinationCode MailDestination { get ; set ; }

		/// <summary>
		/// CreateTime
		/// </summary>
		public UTCDateTime CreateTime{ get ; private set ; }

		/// <summary>
		/// UpdateTime
		/// </summary>
		public UTCDateTime UpdateTime{ get ; private set ; }

		/// <summary>
		/// UpdateCount
		/// </summary>
		public int UpdateCount{ get ; private set ; }

		/// <summary>
		/// デフォルトコンストラクタです。
		/// </summary>
		public TBLMailNotificationLink()
		{
			ClearRecord() ;
		}

		/// <summary>
		/// レコードを渡します。
		/// </summary>
		/// <param name="inSqlReader">取得されたレコード</param>
		public TBLMailNotificationLink( System.Data.SqlClient.SqlDataReader inSqlReader )
		{
			SetRecord( inSqlReader ) ;
		}

		// レコードをクリアします
		private void ClearRecord()
		{
			// A fresh object gets a new ID at once, so Insert can be called without setting a key;
			// the ID cannot be set from outside afterwards.
			MailNotificationLinkID = GUID.GetGUID() ;
			MailNotificationID = String.Empty ;
			UserID = String.Empty ;
			MailDestination = MailDestinationCode.To ;
			CreateTime = UTCDateTime.InitialDateTime ;
			UpdateTime = UTCDateTime.InitialDateTime ;
			UpdateCount = 0 ;
		}

		// レコードをセットします
		private void SetRecord( System.Data.SqlClient.SqlDataReader inSqlReader )
		{
			MailNotificationLinkID = DBSQLControl.GetDBString( inSqlReader[ "C12000" ] ) ;
			MailNotificationID = DBSQLControl.GetDBString( inSqlReader[ "C12001" ] ) ;
			UserID = DBSQLControl.GetDBString( inSqlReader[ "C12002" ] ) ;
			// C12101 is read as text and parsed to an int, so a non-numeric or null value in that
			// column throws here.
			MailDestination = (MailDestinationCode)int.Parse( DBSQLControl.GetDBString( inSqlReader[ "C12101" ] ) ) ;
			CreateTime = DBSQLControl.GetDBUTCDateTime( inSqlReader[ "C12901" ] ) ;
			UpdateTime = DBSQLControl.GetDBUTCDateTime( inSqlReader[ "C12902" ] ) ;
			UpdateCount = DBSQLControl.GetDBInt( inSqlReader[ "C12903" ] ) ;
		}
	}
}
