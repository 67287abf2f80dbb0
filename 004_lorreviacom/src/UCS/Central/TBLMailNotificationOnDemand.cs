/*
 * Maps rows of table C13T to TBLMailNotificationOnDemand objects and writes them back with
 * optimistic concurrency. Reads go through two private helpers that build objects from a
 * SqlDataReader: one collects every row, the other takes only the first. Writes put the object's
 * fields into SQL text and require exactly one affected row. The insert writes every column, while
 * update and delete match on the key column C13000 and the counter column C13903. The address,
 * destination code and remarks share one column, which the private Information property packs and
 * unpacks.
 */
namespace lorrevia.com.UCS.Central
{
	using lorrevia.com.Bridge.Common ;
	using lorrevia.com.Bridge.DB ;
	using System ;
	using System.Collections.Generic ;

	/// <summary>
	/// テーブル オンデマンド通知先 の Class クラスです。
	/// </summary>
	public class TBLMailNotificationOnDemand : TBLBaseOwner
	{
		// 要求SQLの定義
		private const String c_UniqueSelect = "Select * From C13T Where C13000 = {0}" ;
		/// <summary>
		/// Same lookup as c_UniqueSelect but with an UPDLOCK hint, so SQL Server holds an update
		/// lock on the matched row until the caller's transaction ends; only the two WithLock
		/// methods use it, and both take a transaction.
		/// </summary>
		private const String c_UniqueSelectLock = "Select * From C13T with (UPDLOCK) Where C13000 = {0}" ;

		/// <summary>
		/// テーブル オンデマンド通知先 を取得します
		/// </summary>
		/// <param name="inSelect">Select 文</param>
		/// <param name="inUCSDBConnectOwner">Connection</param>
		/// <returns>取得された TBLMailNotificationOnDemand 配列。対象レコードがない場合は配列長０</returns>
		public static TBLMailNotificationOnDemand[] GetTBLMailNotificationOnDemands
			( String inSelect , UCSDBConnectOwner inUCSDBConnectOwner )
		{
			// The caller's select text runs as given; each returned row must carry the seven
			// columns SetRecord reads by name, or building the record fails.
			return doGetTBLMailNotificationOnDemands( GetSQLCommand( inSelect , inUCSDBConnectOwner ) ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 を取得します
		/// </summary>
		/// <param name="inSelect">Select 文</param>
		/// <param name="inUCSDBConnectOwner">Database Connection</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		/// <returns>取得された TBLMailNotificationOnDemand 配列。対象レコードがない場合は配列長０</returns>
		public static TBLMailNotificationOnDemand[] GetTBLMailNotificationOnDemands
			( String inSelect , UCSDBConnectOwner inUCSDBConnectOwner , int inCommandTimeout )
		{
			return doGetTBLMailNotificationOnDemands( GetSQLCommand( inSelect , inUCSDBConnectOwner , inCommandTimeout ) ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 を取得します
		/// </summary>
		/// <param name="inSelect">Select 文</param>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <returns>取得された TBLMailNotificationOnDemand 配列。対象レコードがない場合は配列長０</returns>
		public static TBLMailNotificationOnDemand[] GetTBLMailNotificationOnDemands
			( String inSelect , UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			return doGetTBLMailNotificationOnDemands( GetSQLCommand( inSelect , inUCSDBTransactionOwner ) ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 を取得します
		/// </summary>
		/// <param name="inSelect">Select 文</param>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		/// <returns>取得された TBLMailNotificationOnDemand 配列。対象レコードがない場合は配列長０</returns>
		public static TBLMailNotificationOnDemand[] GetTBLMailNotificationOnDemands
			( String inSelect , UCSDBTransactionOwner inUCSDBTransactionOwner , int inCommandTimeout )
		{
			return doGetTBLMailNotificationOnDemands( GetSQLCommand( inSelect , inUCSDBTransactionOwner , inCommandTimeout ) ) ;
		}

		// テーブル オンデマンド通知先 を取得します
		private static TBLMailNotificationOnDemand[] doGetTBLMailNotificationOnDemands
			( System.Data.SqlClient.SqlCommand incmd )
		{
			List< TBLMailNotificationOnDemand > rtn = new List<TBLMailNotificationOnDemand>() ;
			// The reader is disposed when the loop ends, so the array holds detached objects; an
			// empty result yields a zero-length array, never null.
			using ( System.Data.SqlClient.SqlDataReader dr = incmd.ExecuteReader() )
			{
				while ( dr.Read() )
				{
					// Each object is built from the reader's current row, decoding C13101 into
					// address, destination and remarks as it goes.
					TBLMailNotificationOnDemand TBLRecord = new TBLMailNotificationOnDemand( dr ) ;
					rtn.Add( TBLRecord ) ;
				}
			}
			return( rtn.ToArray() ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 を取得して Sort します
		/// </summary>
		/// <param name="inSelect">Select 文</param>
		/// <param name="inUCSDBConnectOwner">Database Connection</param>
		/// <returns>取得された TBLMailNotificationOnDemand 配列。対象レコードがない場合は配列長０</returns>
		public static TBLMailNotificationOnDemand[] GetTBLMailNotificationOnDemands_Sort
			( String inSelect , UCSDBConnectOwner inUCSDBConnectOwner )
		{
			List< TBLMailNotificationOnDemand > rtn = new List<TBLMailNotificationOnDemand>() ;
			// Loads rows the same way as doGetTBLMailNotificationOnDemands, but this sorted
			// variant exists only for a connection, with no transaction or timeout overload.
			using ( System.Data.SqlClient.SqlDataReader dr = GetSQLCommand( inSelect , inUCSDBConnectOwner ).ExecuteReader() )
			{
				while ( dr.Read() )
				{
					TBLMailNotificationOnDemand TBLRecord = new TBLMailNotificationOnDemand( dr ) ;
					rtn.Add( TBLRecord ) ;
				}
			}
			// Sorting happens in memory after the reader closes, so any ORDER BY in inSelect
			// matters only among records Compare ranks equal, and List.Sort does not keep even
			// their order.
			rtn.Sort( Compare ) ;
			return( rtn.ToArray() ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先に関する比較メソッドです。
		/// 宛先種別を比較し、同じ場合はメールアドレスを大文字小文字を区別せずに比較します。
		/// </summary>
		/// <param name="inX">TBLMailNotificationOnDemand</param>
		/// <param name="inY">TBLMailNotificationOnDemand</param>
		/// <returns>X - Y</returns>
		public static int Compare( TBLMailNotificationOnDemand inX , TBLMailNotificationOnDemand inY )
		{
			// Records are grouped by destination code first; only within the same code does the
			// address decide the order.
			if(	inX.MailDestination == inY.MailDestination )
			{
				// The true argument makes the comparison ignore case, so "A@x" and "a@x" compare
				// as 0; a null address sorts before any non-null one.
				return( String.Compare
					( inX.MailAddress , inY.MailAddress , true ) ) ;
			}
			else
			{
				// The difference of the two codes' integer values gives the sign: a code of 1
				// against 3 yields -2, placing inX first.
				return( (int)inX.MailDestination - (int)inY.MailDestination ) ;
			}
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを取得します
		/// </summary>
		/// <param name="inUCSDBConnectOwner">Database Connection</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <returns>TBLMailNotificationOnDemand クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemand
			( UCSDBConnectOwner inUCSDBConnectOwner , String inPrimaryKey )
		{
			// The key is turned into a SQL literal by DBTableSQLBase.SetDBString and placed in the
			// {0} slot of c_UniqueSelect through String.Format.
			return doGetTBLMailNotificationOnDemand( GetSQLCommand( String.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBConnectOwner ) ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを取得します
		/// </summary>
		/// <param name="inUCSDBConnectOwner">Database Connection</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		/// <returns>TBLMailNotificationOnDemand クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemand
			( UCSDBConnectOwner inUCSDBConnectOwner , String inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLMailNotificationOnDemand( GetSQLCommand( String.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBConnectOwner , inCommandTimeout ) ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを取得します
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <returns>TBLMailNotificationOnDemand クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemand
			( UCSDBTransactionOwner inUCSDBTransactionOwner , String inPrimaryKey )
		{
			return doGetTBLMailNotificationOnDemand( GetSQLCommand( String.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner ) ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを取得します
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		/// <returns>TBLMailNotificationOnDemand クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemand
			( UCSDBTransactionOwner inUCSDBTransactionOwner , String inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLMailNotificationOnDemand( GetSQLCommand( String.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner , inCommandTimeout ) ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを Lock して取得します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <returns>TBLMailNotificationOnDemand クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemandWithLock
			( UCSDBTransactionOwner inUCSDBTransactionOwner , String inPrimaryKey )
		{
			// Call inside a transaction before Update or Delete so the row stays locked between
			// this read and the write; the returned UpdateCount is then the value those calls will
			// match.
			return doGetTBLMailNotificationOnDemand( GetSQLCommand( String.Format( c_UniqueSelectLock , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner ) ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを Lock して取得します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inPrimaryKey">Key</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		/// <returns>TBLMailNotificationOnDemand クラスのオブジェクト。対象レコードがない場合は null。</returns>
		public static TBLMailNotificationOnDemand GetTBLMailNotificationOnDemandWithLock
			( UCSDBTransactionOwner inUCSDBTransactionOwner , String inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLMailNotificationOnDemand( GetSQLCommand( String.Format( c_UniqueSelectLock , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner , inCommandTimeout ) ) ;
		}

		// テーブル オンデマンド通知先 のレコードを取得します
		private static TBLMailNotificationOnDemand doGetTBLMailNotificationOnDemand
			( System.Data.SqlClient.SqlCommand incmd )
		{
			using ( System.Data.SqlClient.SqlDataReader dr = incmd.ExecuteReader() )
			{
				// An empty result returns null before Read is tried; the Read check below covers
				// the same case a second time.
				if ( ! dr.HasRows )
				{
					return( null );
				}
				// Only the first row becomes an object; any further rows the query returns are
				// ignored.
				if ( ! dr.Read() )
				{
					return( null ) ;
				}

				TBLMailNotificationOnDemand TBLRecord = new TBLMailNotificationOnDemand( dr ) ;
				return( TBLRecord ) ;
			}
		}

		/// <summary>
		/// テーブル オンデマンド通知先 にレコードを挿入します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		public void Insert
			( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			Insert( inUCSDBTransactionOwner , CommandTimeout ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 にレコードを挿入します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		public void Insert
			( UCSDBTransactionOwner inUCSDBTransactionOwner , int inCommandTimeout )
		{
			// InsertSQL runs before the command is built and stamps CreateTime and UpdateTime on
			// this object, and those stamps stay whatever the insert's outcome.
			using ( System.Data.SqlClient.SqlCommand cmd = GetSQLCommand( InsertSQL() , inUCSDBTransactionOwner , inCommandTimeout ) )
			{
				int cnt ;
				cnt = cmd.ExecuteNonQuery() ;
				// Any count other than one, including zero, becomes an SQLNonQueryException
				// carrying that count.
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
			// The creation time is the moment the SQL text is built, not the moment it executes.
			CreateTime = UTCDateTime.NowDateTime ;
			// Copies the instant into the existing UpdateTime object instead of assigning
			// CreateTime itself, so the two properties stay separate objects holding the same
			// time; UpdateCount is written unchanged, 0 for a new object.
			this.UpdateTime.DateTime = this.CreateTime.DateTime ;
			return( "insert into C13T (C13000,C13001,C13002,C13101,C13901,C13902,C13903) values (" +
					DBTableSQLBase.SetDBString( MailNotificationOnDemandID ) + "," + 
					DBTableSQLBase.SetDBString( MailNotificationID ) + "," + 
					DBTableSQLBase.SetDBBoolString( IsEnable ) + "," + 
					DBTableSQLBase.SetDBString( Information ) + "," + 
					DBTableSQLBase.SetDBUTCDateTime( CreateTime ) + "," + 
					DBTableSQLBase.SetDBUTCDateTime( UpdateTime ) + "," + 
					DBTableSQLBase.SetDBInt( UpdateCount ) + ")" ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを更新します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		public void Update
			( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Passing the object's own UpdateCount means the update succeeds only if the row still
			// has the count this object last read or wrote.
			Update( inUCSDBTransactionOwner , UpdateCount , CommandTimeout ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを更新します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">Update Count</param>
		public void Update
			( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount )
		{
			// With an explicit inUpCount, the WHERE clause matches that value, while the new count
			// written is still this object's UpdateCount plus one.
			Update( inUCSDBTransactionOwner , inUpCount , CommandTimeout ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを更新します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">Update Count</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		public void Update
			( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount , int inCommandTimeout )
		{
			// Saved before UpdateSQL bumps UpdateCount and UpdateTime, so a failed update can put
			// the object back; the time is copied into a separate UTCDateTime.
			int svUpCount = UpdateCount ;
			UTCDateTime svUpdateTime = new UTCDateTime( UpdateTime.DateTime ) ;
			try
			{
				// Trace: with UpdateCount 3 and inUpCount 3, the SQL sets C13903 to 4 where C13903
				// is 3; on success the object keeps 4 and the new time.
				using ( System.Data.SqlClient.SqlCommand cmd = GetSQLCommand( UpdateSQL( inUpCount ) , inUCSDBTransactionOwner , inCommandTimeout ) )
				{
					int cnt ;
					cnt = cmd.ExecuteNonQuery() ;
					// Zero rows means the key is absent or the row's counter differs from
					// inUpCount; in the trace above the object goes back to 3 before the
					// exception.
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
				// Restores the same values for any failure, including exceptions from
				// ExecuteNonQuery; after the row-count branch this repeats the restore, which
				// changes nothing.
				UpdateCount = svUpCount ;
				UpdateTime = svUpdateTime ;
				throw ;
			}
			return ;
		}

		// UpdateSQL を作成します
		private String UpdateSQL( int inUpCount )
		{
			// Incrementing here, inside SQL construction, is why Update must save and restore the
			// counter around the call.
			UpdateCount += 1 ;
			UpdateTime = UTCDateTime.NowDateTime ;
			// Every non-key column is rewritten, including C13901 from this object's CreateTime,
			// so the row ends up holding the in-memory values rather than a merge.
			return( "UPDATE C13T SET " +
					"C13001=" + DBTableSQLBase.SetDBString( MailNotificationID ) + "," + 
					"C13002=" + DBTableSQLBase.SetDBBoolString( IsEnable ) + "," + 
					"C13101=" + DBTableSQLBase.SetDBString( Information ) + "," + 
					"C13901=" + DBTableSQLBase.SetDBUTCDateTime( CreateTime ) + "," + 
					"C13902=" + DBTableSQLBase.SetDBUTCDateTime( UpdateTime ) + "," + 
					"C13903=" + DBTableSQLBase.SetDBInt( UpdateCount ) + 
					" WHERE C13000 = " + DBTableSQLBase.SetDBString( MailNotificationOnDemandID ) + 
					" and   C13903 = " + DBTableSQLBase.SetDBInt( inUpCount ) ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを削除します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		public void Delete
			( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Deletes only if the row still carries this object's UpdateCount; a delete does not
			// change any of the object's own fields.
			Delete( inUCSDBTransactionOwner , UpdateCount ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを削除します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">Update Count</param>
		public void Delete
			( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount )
		{
			Delete( inUCSDBTransactionOwner , inUpCount , CommandTimeout ) ;
		}

		/// <summary>
		/// テーブル オンデマンド通知先 のレコードを削除します。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">Transaction</param>
		/// <param name="inUpCount">Update Count</param>
		/// <param name="inCommandTimeout">Command Timeout(sec.)</param>
		public void Delete
			( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount , int inCommandTimeout )
		{
			// The counter is matched against inUpCount, which the shorter overloads fill from the
			// object's UpdateCount.
			using ( System.Data.SqlClient.SqlCommand cmd = GetSQLCommand( "Delete from C13T " + 
					"WHERE C13000 = " + DBTableSQLBase.SetDBString( MailNotificationOnDemandID ) + 
					" and C13903 = " + DBTableSQLBase.SetDBInt( inUpCount ) , inUCSDBTransactionOwner , inCommandTimeout ) )
			{
				int cnt ;
				cnt = cmd.ExecuteNonQuery() ;
				// A changed or missing row gives zero and throws, so a row already deleted cannot
				// be deleted again without an error.
				if ( cnt != 1 )
				{
					throw( new SQLNonQueryException( "Delete Error : UpCount=" + cnt.ToString() ) ) ;
				}
			}
			return ;
		}

		/// <summary>
		/// MailNotificationOnDemandID
		/// </summary>
		public String MailNotificationOnDemandID{ get ; private set ; }

		/// <summary>
		/// MailNotificationID
		/// </summary>
		public String MailNotificationID{ get ; set ; }

		/// <summary>
		/// IsEnable
		/// </summary>
		public Boolean IsEnable{ get ; set ; }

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

		// private Information
		private String Information
		{
			// Packs three fields into one string for column C13101: index 0 the address, index 1
			// the destination code as decimal text, index 2 the remarks, joined in BSTRX's
			// Base64Extension style.
			get
			{
				BSTRX sInf = new BSTRX( 3 ) ;
				sInf[ 0 ] = MailAddress ;
				sInf[ 1 ] = ((int)MailDestination).ToString() ;
				sInf[ 2 ] = Remarks ;
				return( sInf.Base64Extension ) ;
			}
			set
			{
				// Unpacks in the same index order as the getter; both orders must match or values
				// land in the wrong properties.
				BSTRX sInf = new BSTRX( value , BSTRX.StringStyle.Base64Extension ) ;
				MailAddress = sInf[ 0 ] ;
				// int.Parse throws a FormatException when element 1 is not integer text, so a
				// malformed C13101 value fails the whole record load.
				MailDestination = (OnDemandDestinationCode)int.Parse( sInf[ 1 ] ) ;
				Remarks = sInf[ 2 ] ;
			}
		}

		/// <summary>
		/// MailAddress
		/// </summary>
		public String MailAddress{ get ; set ; }

		/// <summary>
		/// MailDestination
		/// </summary>
		public OnDemandDestinationCode MailDestination{ get ; set ; }

		/// <summary>
		/// Remarks
		/// </summary>
		public String Remarks{ get ; set ; }

		/// <summary>
		/// デフォルトコンストラクタです。
		/// </summary>
		public TBLMailNotificationOnDemand()
		{
			// A new object gets a fresh GUID key and empty values, ready for Insert.
			ClearRecord() ;
		}

		/// <summary>
		/// レコードを渡します。
		/// </summary>
		/// <param name="inSqlReader">取得されたレコード</param>
		public TBLMailNotificationOnDemand( System.Data.SqlClient.SqlDataReader inSqlReader )
		{
			SetRecord( inSqlReader ) ;
		}

		// レコードをクリアします
		private void ClearRecord()
		{
			MailNotificationOnDemandID = GUID.GetGUID() ;
			MailNotificationID = String.Empty ;
			// New entries start enabled, with To as their destination code.
			IsEnable = true ;
			MailAddress = String.Empty ;
			MailDestination = OnDemandDestinationCode.To ;
			Remarks = String.Empty ;
			CreateTime = UTCDateTime.InitialDateTime ;
			UpdateTime = UTCDateTime.InitialDateTime ;
			UpdateCount = 0 ;
		}

		// レコードをセットします
		private void SetRecord( System.Data.SqlClient.SqlDataReader inSqlReader )
		{
			MailNotificationOnDemandID = DBSQLControl.GetDBString( inSqlReader[ "C13000" ] ) ;
			MailNotificationID = DBSQLControl.GetDBString( inSqlReader[ "C13001" ] ) ;
			IsEnable = DBSQLControl.GetDBBoolString( inSqlReader[ "C13002" ] ) ;
			// Assigning Information runs its setter, which fills MailAddress, MailDestination and
			// Remarks; those three have no columns of their own.
			Information = DBSQLControl.GetDBString( inSqlReader[ "C13101" ] ) ;
			CreateTime = DBSQLControl.GetDBUTCDateTime( inSqlReader[ "C13901" ] ) ;
			UpdateTime = DBSQLControl.GetDBUTCDateTime( inSqlReader[ "C13902" ] ) ;
			UpdateCount = DBSQLControl.GetDBInt( inSqlReader[ "C13903" ] ) ;
		}
	}
}
