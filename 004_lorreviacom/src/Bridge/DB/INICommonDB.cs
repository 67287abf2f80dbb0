using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
	/// <summary>
	/// Settings shared by all database connections, read from BRGCommonDB.ini in the bridge INI
	/// folder: timeouts, pool size, and the logins of the bridge, UCS common and BCL databases.
	/// Each DatabaseIDCode's connection defaults are read by INICommonDB_AccessInfo from the same
	/// file.
	/// </summary>
	public class INICommonDB
	{
		private const string c_FileName = "BRGCommonDB.ini";

		private const string c_ConnectionTimeoutSeconds = "ConnectionTimeoutSeconds";
		private const string c_CommandTimeoutSeconds = "CommandTimeoutSeconds";
		private const string c_CreateDBTimeoutSeconds = "CreateDBTimeoutSeconds";
		private const string c_MaxPoolSize = "MaxPoolSize";
		private const string c_BRGDB_User = "BRGDB_User";
		private const string c_BRGDB_Password = "BRGDB_Password";

		private INIFile m_INIFile;

		public INICommonDB(){
			BRGEnvironments aBRGEnvironments = new BRGEnvironments( BRGEnvironments.BridgeSystemCD );
			m_INIFile = new INIFile( aBRGEnvironments.INIFileFolderPath, c_FileName, false, false );
		}

		public int ConnectionTimeoutSeconds{ get{ return m_INIFile[ c_ConnectionTimeoutSeconds ].GetIntSingleValue( 30 ); } }
		public int CommandTimeoutSeconds{ get{ return m_INIFile[ c_CommandTimeoutSeconds ].GetIntSingleValue( 60 ); } }
		public int CreateDBTimeoutSeconds{ get{ return m_INIFile[ c_CreateDBTimeoutSeconds ].GetIntSingleValue( 600 ); } }
		public int MaxPoolSize{ get{ return m_INIFile[ c_MaxPoolSize ].GetIntSingleValue( 100 ); } }

		public string BRGDB_User{ get{ return m_INIFile[ c_BRGDB_User ].GetStringSingleValue( "BRGDB" ); } }
		public string BRGDB_Password{ get{ return m_INIFile[ c_BRGDB_Password ].GetStringSingleValue( string.Empty ); } }
		public string UCSCommonDB_User{ get{ return GetDBUser( INICommonDB_AccessInfo.DatabaseIDCode.UCSCommon ); } }
		public string UCSCommonDB_Password{ get{ return GetDBPassword( INICommonDB_AccessInfo.DatabaseIDCode.UCSCommon ); } }
		public string BCLDB_User{ get{ return GetDBUser( INICommonDB_AccessInfo.DatabaseIDCode.BCL ); } }
		public string BCLDB_Password{ get{ return GetDBPassword( INICommonDB_AccessInfo.DatabaseIDCode.BCL ); } }

		/// <summary>
		/// Keys of one database are its code followed by _FQDN, _Port, _DBName, _User, _Password
		/// (e.g. BCL_DBName); the defaults are the local server on 1433 and the code as name and login.
		/// </summary>
		public string GetFQDN( INICommonDB_AccessInfo.DatabaseIDCode inDatabaseID ){ return m_INIFile[ inDatabaseID.ToString() + "_FQDN" ].GetStringSingleValue( "127.0.0.1" ); }
		public int GetPort( INICommonDB_AccessInfo.DatabaseIDCode inDatabaseID ){ return m_INIFile[ inDatabaseID.ToString() + "_Port" ].GetIntSingleValue( 1433 ); }
		public string GetDBName( INICommonDB_AccessInfo.DatabaseIDCode inDatabaseID ){ return m_INIFile[ inDatabaseID.ToString() + "_DBName" ].GetStringSingleValue( inDatabaseID.ToString() ); }
		public string GetDBUser( INICommonDB_AccessInfo.DatabaseIDCode inDatabaseID ){ return m_INIFile[ inDatabaseID.ToString() + "_User" ].GetStringSingleValue( inDatabaseID.ToString() ); }
		public string GetDBPassword( INICommonDB_AccessInfo.DatabaseIDCode inDatabaseID ){ return m_INIFile[ inDatabaseID.ToString() + "_Password" ].GetStringSingleValue( string.Empty ); }

		/// <summary>
		/// Connection to the master database of the given server with the master login of
		/// INIDBMasterConnect, used to create a database and its user.
		/// </summary>
		public string GetDBCreateConnectString( string inAppName, string inFQDN, int inPort ){
			return DBConnectionSQL.GetDBConnectString( inAppName, inFQDN, inPort.ToString(), "master", CreateDBTimeoutSeconds, MaxPoolSize, INIDBMasterConnect.SQLUserID, INIDBMasterConnect.SQLUserPassword );
		}
	}
}
