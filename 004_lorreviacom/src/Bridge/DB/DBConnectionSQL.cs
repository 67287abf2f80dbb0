/*
 * Opens and holds one SQL Server connection and runs at most one read-committed transaction on it.
 * The connection string comes from GetDBConnectString, whose Data Source is resolved from the
 * INIDBEnvironments server entries and includes a failover partner. The constructor opens the
 * connection at once and registers Release, which rolls back an unfinished transaction and then
 * closes the connection. Static helpers map login names to passwords.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.DB
{
	public class DBConnectionSQL: DBConnectionBase
	{
		/// <summary>
		/// Configured users from a new INICommonDB are checked first, then the two owner prefixes.
		/// outDefaultPassword ends true only when GetDefaultPassword produced the result.
		/// </summary>
		public static string GetSQLPassword( string inLogin, out bool outDefaultPassword ){
			INICommonDB aCommonINI = new INICommonDB();
			outDefaultPassword = false;
			if( inLogin == aCommonINI.BRGDB_User ) return aCommonINI.BRGDB_Password;
			if( inLogin == aCommonINI.UCSCommonDB_User ) return aCommonINI.UCSCommonDB_Password;
			if( inLogin == aCommonINI.BCLDB_User ) return aCommonINI.BCLDB_Password;

			if( inLogin.StartsWith( "UCSUserSharedOwner_" ) ) return GetUCSPassword( inLogin, "UCSUserSharedOwner_".Length, out outDefaultPassword );

			if( inLogin.StartsWith( "UCSUserOwner_" ) ) return GetUCSPassword( inLogin, "UCSUserOwner_".Length, out outDefaultPassword );

			outDefaultPassword = true;
			return GetDefaultPassword( inLogin );
		}
		/// <summary>
		/// A login longer than the prefix gets the fixed literal plus the text after the prefix, so
		/// the shorter prefix followed by 42 yields the literal followed by 42. A login that is
		/// only the prefix falls back to the default password.
		/// </summary>
		private static string GetUCSPassword( string inLogin, int inPrefixLength, out bool outDefaultPassword ){
			if( inLogin.Length > inPrefixLength ){
				outDefaultPassword = false;
				return "PASSWORD_PREFIX_"+inLogin.Substring(inPrefixLength);
			}
			outDefaultPassword = true;
			return GetDefaultPassword( inLogin );
		}
		private static string GetDefaultPassword( string inLogin ){
			// Logins of 3 or more characters take their first 3 characters; shorter ones are used as they are.
			if( inLogin.Length >= 3 ){
				return inLogin.Substring(0,3)+"PASSWORD_SUFFIX";
			}
			return inLogin;
		}

		/// <summary>
		/// GetCommand runs every statement through this hook. Here the SQL is returned unchanged,
		/// and an override can rewrite table names.
		/// </summary>
		public virtual string ConvertTableName( string inSQL ){ return inSQL; }

		private const string c_DB_Port = "1433";

		private string m_APPName;
		private string m_DB_FQDN;
		private string m_DB_Port;
		private string m_DB_DBName;
		private string m_DB_UserCD;
		private string m_DB_Password;
		private int m_ConnectionTimeoutSeconds;
		private int m_MaxPoolSize;
		private SqlConnection m_Connection;
		private SqlTransaction m_Transaction;
		private static int? s_DefaultConnectionTimeoutSeconds;

		public DBConnectionSQL( string inAPPName, string inDB_FQDN, string inDB_DBName, string inDB_UserCD, string inDB_Password ) : this( inAPPName, inDB_FQDN, c_DB_Port, inDB_DBName, INICommonDB_AccessInfo.INICommonDB.ConnectionTimeoutSeconds, INICommonDB_AccessInfo.INICommonDB.MaxPoolSize, inDB_UserCD, inDB_Password ) { }

		/// <summary>
		/// The fields are stored before DBConnectString is read because the string is built from
		/// them. If creating or opening the connection throws, the connection is disposed and the
		/// exception is rethrown.
		/// </summary>
		public DBConnectionSQL( string inAPPName, string inDB_FQDN, string inDB_Port, string inDB_DBName, int inConnectionTimeoutSeconds, int inMaxPoolSize, string inDB_UserCD, string inDB_Password ) : base() {
			try{
				AddRelease( new ReleaseMethod( Release ) );
				m_APPName = inAPPName;
				m_DB_FQDN = inDB_FQDN;
				m_DB_Port = inDB_Port;
				m_DB_DBName = inDB_DBName;
				m_ConnectionTimeoutSeconds = inConnectionTimeoutSeconds;
				m_DB_UserCD = inDB_UserCD;
				m_DB_Password = inDB_Password;
				m_MaxPoolSize = inMaxPoolSize;

				m_Connection = new SqlConnection( DBConnectString );
				m_Connection.Open();
			} catch {
				if( m_Connection != null ){
					m_Connection.Dispose();
					m_Connection = null;
				}
				throw;
			}
		}

		/// <summary>
		/// Rebuilt on each read, which refreshes INIDBEnvironments every time.
		/// </summary>
		public string DBConnectString{ get{ return GetDBConnectString( m_APPName, m_DB_FQDN, m_DB_Port, m_DB_DBName, m_ConnectionTimeoutSeconds, m_MaxPoolSize, m_DB_UserCD, m_DB_Password ); } }
		public SqlConnection Connection{ get{ return m_Connection; } }
		public SqlTransaction Transaction{ get{ return m_Transaction; } }

		public string APPName{ get{ return m_APPName; } }
		public string DB_FQDN{ get{ return m_DB_FQDN; } }

		/// <summary>
		/// With no matching server entry, the unlowered inKey becomes the host. For example,
		/// database Sales with no entry and key DBHOST gives key dbhost, finds no server, and
		/// returns DBHOST,1433 for port 1433.
		/// </summary>
		public static string GetConnectServer(string inDBName, string inKey, string inPortString){
			INIDBEnvironments.Refresh();
			string aKey = GetServerKey( inDBName, inKey );
			foreach( INIDBEnvironments_Server aIDE in INIDBEnvironments.Servers  ){
				if( aIDE.ServerKey == aKey ){
					return aIDE.GetDBConnectSource( inPortString );
				}
			}
			return INIDBEnvironments_Server.GetConnectionSource( inKey, inPortString );
		}
		/// <summary>
		/// The first database entry equal to the lowercased name decides the key; otherwise the
		/// lowercased inKey is used.
		/// </summary>
		private static string GetServerKey( string inDBName, string inKey ){
			string aDBName = inDBName.ToLower();
			foreach( INIDBEnvironments_Database aIDED in INIDBEnvironments.Databases ){
				if( aIDED.DBName == aDBName ){
					return aIDED.ServerKey;
				}
			}
			return inKey.ToLower();
		}
		public static string GetDBConnectString( string inAppName, string inFQDN, string inPort, string inDBName, int inConnectionTimeoutSeconds, int inMaxPoolSize, string inUserCD, string inUserPassword ){
			string aFormat = "Application Name={0};Data Source={1};Database={2};Persist Security Info=true;Connection Timeout={3};User ID={4};Password={5};Max Pool Size={6}";
			return string.Format( aFormat, inAppName, GetConnectServerWithFailoverPartner( inDBName, inFQDN, inPort ), inDBName, inConnectionTimeoutSeconds.ToString(), inUserCD, inUserPassword, inMaxPoolSize.ToString() );
		}
		public static string GetConnectServerWithFailoverPartner(string inDBName, string inKey, string inPortString){
			INIDBEnvironments.Refresh();
			string aKey = GetServerKey( inDBName, inKey );
			foreach( INIDBEnvironments_Server aIDE in INIDBEnvironments.Servers  ){
				if( aIDE.ServerKey == aKey ){
					return aIDE.GetDBConnectSourceWithFailoverPartner( inPortString );
				}
			}
			return INIDBEnvironments_Server.GetConnectionSource( inKey, inPortString );
		}

		public string DB_Port{ get{ return m_DB_Port; } }
		public string DB_DBName{ get{ return m_DB_DBName; } }

		private static int DefaultConnectionTimeoutSeconds2{ 
			get{ if( s_DefaultConnectionTimeoutSeconds == null ) s_DefaultConnectionTimeoutSeconds = INICommonDB_AccessInfo.INICommonDB.ConnectionTimeoutSeconds; return (int)s_DefaultConnectionTimeoutSeconds; } 
		}
		public int ConnectionTimeoutSeconds{ get{ return m_ConnectionTimeoutSeconds; } }

		public string DB_UserCD{ get{ return m_DB_UserCD; } }
		public string DB_Password{ get{ return m_DB_Password; } }

		/// <summary>
		/// While InTransaction is true, GetCommand attaches m_Transaction to each command it
		/// builds.
		/// </summary>
		public override void BeginTransaction(){
			InTransaction = true;
			m_Transaction = m_Connection.BeginTransaction( IsolationLevel.ReadCommitted );
		}
		/// <summary>
		/// The flag is set even when no transaction is open, and that stops Release from rolling
		/// back.
		/// </summary>
		public override void CommitTransaction(){
			IsCommitedTransaction = true;
			if( InTransaction ){
				m_Transaction.Commit();
				InTransaction = false;
			}
		}
		/// <summary>
		/// SqlTransaction raises InvalidOperationException when the transaction has already
		/// finished or the connection is broken. That exception is ignored so that InTransaction is
		/// still cleared; any other exception leaves it set.
		/// </summary>
		public override void RollbackTransaction(){
			IsRollBackedTransaction = true;
			if( InTransaction ){
				try{
					m_Transaction.Rollback();
				} catch ( System.InvalidOperationException ) {
				} catch {
					throw;
				}
				InTransaction = false;
			}
		}

		/// <summary>
		/// Runs through the release list set up in the constructor. Both fields are nulled, so a
		/// second call does nothing.
		/// </summary>
		private void Release(){
			if( m_Transaction != null ){
				if( !IsCommitedTransaction && !IsRollBackedTransaction ) RollbackTransaction();
				try{
					m_Transaction.Dispose();
				} catch ( System.InvalidOperationException ) {
				} catch {
					throw;
				}
				m_Transaction = null;
			}
			if( m_Connection == null ) return;
			m_Connection.Close();
			m_Connection.Dispose();
			m_Connection = null;
		}
	}
}
