using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
	/// <summary>
	/// Connection defaults of one database, taken from INICommonDB. The settings classes of each
	/// database (INIStoreCentral, INIBCLDB, INICentralENV_AccessInfo) fall back to these values.
	/// </summary>
	public class INICommonDB_AccessInfo : DisposeBase
	{
		public enum DatabaseIDCode{
			UCSCommon = 100,
			SmallStore = 200,
			BCL = 300,
		}

		private static INICommonDB s_INICommonDB;
		/// <summary>
		/// Shared settings, read on first use.
		/// </summary>
		public static INICommonDB INICommonDB{
			get{
				if( s_INICommonDB == null ) s_INICommonDB = new INICommonDB();
				return s_INICommonDB;
			}
		}

		public INICommonDB_AccessInfo( DatabaseIDCode inDatabaseID ) : base() {
			INICommonDB aINICommonDB = new INICommonDB();
			ConnectionTimeoutSeconds = aINICommonDB.ConnectionTimeoutSeconds;
			CommandTimeoutSeconds = aINICommonDB.CommandTimeoutSeconds;
			CreateDBTimeoutSeconds = aINICommonDB.CreateDBTimeoutSeconds;
			MaxPoolSize = aINICommonDB.MaxPoolSize;
			FQDN = aINICommonDB.GetFQDN( inDatabaseID );
			Port = aINICommonDB.GetPort( inDatabaseID );
			DBName = aINICommonDB.GetDBName( inDatabaseID );
			DBUser = aINICommonDB.GetDBUser( inDatabaseID );
			DBPassword = aINICommonDB.GetDBPassword( inDatabaseID );
		}

		public int ConnectionTimeoutSeconds{ get; private set; }
		public int CommandTimeoutSeconds{ get; private set; }
		public int CreateDBTimeoutSeconds{ get; private set; }
		public int MaxPoolSize{ get; private set; }
		public string FQDN{ get; private set; }
		public int Port{ get; private set; }
		public string DBName{ get; private set; }
		public string DBUser{ get; private set; }
		public string DBPassword{ get; private set; }
	}
}
