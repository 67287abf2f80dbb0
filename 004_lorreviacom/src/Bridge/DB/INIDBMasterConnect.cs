/*
 * Keeps the master-database connection settings as static values, loaded from
 * BRGDBMasterConnect.ini in the BRGEnvironments folder when the class is first used. Each setter
 * marks its value dirty only when the value actually changes. Save writes only the dirty keys,
 * then saves the file and clears every flag. GetSQLConnectionString turns the current values into
 * a connection string for the master database, using either Windows or SQL authentication.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
	public class INIDBMasterConnect
	{
		/// <summary>
		/// Stored in the file as its integer value.
		/// </summary>
		public enum ConnectionTypeCode{
			Windows_Authentication = 100,
			SQL_Authentication = 200,
		}

		private const string c_FileName = "BRGDBMasterConnect.ini";
		public static string FileName{ get{ return c_FileName; } }

		private static INIFile s_INIFile;
		public static INIFile INIFile{ get{ return s_INIFile; } }

		private const string c_PortNumber = "PortNumber";
		private static int s_PortNumber;
		public static int PortNumber{
			get{ return s_PortNumber; }
			// Assigning the current value leaves the dirty flag unset, so Save does not rewrite
			// the key. The other setters follow the same pattern.
			set{
				if( s_PortNumber != value ){
					s_PortNumber = value;
					s_UpdatedPortNumber = true;
				}
			}
		}
		private static bool s_UpdatedPortNumber;

		private const string c_ConnectionType = "ConnectionType";
		private static ConnectionTypeCode s_ConnectionType;
		public static ConnectionTypeCode ConnectionType{
			get{ return s_ConnectionType; }
			set{
				if( s_ConnectionType != value ){
					s_ConnectionType = value;
					s_UpdatedConnectionType = true;
				}
			}
		}
		private static bool s_UpdatedConnectionType;

		private const string c_SQLUserID = "SQLUserID";
		private static string s_SQLUserID;
		public static string SQLUserID{
			get{ return s_SQLUserID; }
			set{
				if( s_SQLUserID != value ){
					s_SQLUserID = value;
					s_UpdatedSQLUserID = true;
				}
			}
		}
		private static bool s_UpdatedSQLUserID;

		private const string c_SQLUserPassword = "SQLUserPassword";
		private static string s_SQLUserPassword;
		public static string SQLUserPassword{
			get{ return s_SQLUserPassword; }
			set{
				if( s_SQLUserPassword != value ){
					s_SQLUserPassword = value;
					s_UpdatedSQLUserPassword = true;
				}
			}
		}
		private static bool s_UpdatedSQLUserPassword;

		private const string c_ConnectionTimeoutSeconds = "ConnectionTimeoutSeconds";
		private static int s_ConnectionTimeoutSeconds;
		public static int ConnectionTimeoutSeconds{
			get{ return s_ConnectionTimeoutSeconds; }
			set{
				if( s_ConnectionTimeoutSeconds != value ){
					s_ConnectionTimeoutSeconds = value;
					s_UpdatedConnectionTimeoutSeconds = true;
				}
			}
		}
		private static bool s_UpdatedConnectionTimeoutSeconds;

		private const string c_CommandTimeoutSeconds = "CommandTimeoutSeconds";
		private static int s_CommandTimeoutSeconds;
		public static int CommandTimeoutSeconds{
			get{ return s_CommandTimeoutSeconds; }
			set{
				if( s_CommandTimeoutSeconds != value ){
					s_CommandTimeoutSeconds = value;
					s_UpdatedCommandTimeoutSeconds = true;
				}
			}
		}
		private static bool s_UpdatedCommandTimeoutSeconds;

		private const string c_FailoverTimeoutSeconds = "FailoverTimeoutSeconds";
		private static int s_FailoverTimeoutSeconds;
		public static int FailoverTimeoutSeconds{
			get{ return s_FailoverTimeoutSeconds; }
			set{
				if( s_FailoverTimeoutSeconds != value ){
					s_FailoverTimeoutSeconds = value;
					s_UpdatedFailoverTimeoutSeconds = true;
				}
			}
		}
		private static bool s_UpdatedFailoverTimeoutSeconds;

		static INIDBMasterConnect(){
			BRGEnvironments aBRGEnvironments = new BRGEnvironments( BRGEnvironments.BridgeSystemCD );
			s_INIFile = new INIFile( aBRGEnvironments.INIFileFolderPath, c_FileName, false, false );
			doLoad();
		}
		private static void doLoad(){
			// The second argument is the fallback handed to the INI lookup: port 1433, SQL
			// authentication, user sa, an empty password, and timeouts of 30, 60 and 15 seconds.
			s_PortNumber = s_INIFile[ c_PortNumber ].GetIntSingleValue( 1433 );
			// The stored integer is cast as is, and GetSQLConnectionString treats every value
			// other than 100 as SQL authentication.
			s_ConnectionType = (ConnectionTypeCode)s_INIFile[ c_ConnectionType ].GetIntSingleValue( (int)ConnectionTypeCode.SQL_Authentication );
			s_SQLUserID = s_INIFile[ c_SQLUserID ].GetStringSingleValue( "sa" );
			s_SQLUserPassword = s_INIFile[ c_SQLUserPassword ].GetStringSingleValue( string.Empty );
			s_ConnectionTimeoutSeconds = s_INIFile[ c_ConnectionTimeoutSeconds ].GetIntSingleValue( 30 );
			s_CommandTimeoutSeconds = s_INIFile[ c_CommandTimeoutSeconds ].GetIntSingleValue( 60 );
			s_FailoverTimeoutSeconds = s_INIFile[ c_FailoverTimeoutSeconds ].GetIntSingleValue( 15 );
		}
		/// <summary>
		/// Rereads every value from s_INIFile without touching the dirty flags.
		/// </summary>
		public static void Reload(){ doLoad(); }
		/// <summary>
		/// Only keys whose values changed since the last Save are written into s_INIFile before the
		/// whole file is saved under BridgeSystemCD. The flags are cleared after the file save, so
		/// if the save throws they stay set for the next attempt.
		/// </summary>
		public static void Save(){
			if( s_UpdatedPortNumber ) s_INIFile[ c_PortNumber ].SetIntSingleValue( s_PortNumber );
			if( s_UpdatedConnectionType ) s_INIFile[ c_ConnectionType ].SetIntSingleValue( (int)s_ConnectionType );
			if( s_UpdatedSQLUserID ) s_INIFile[ c_SQLUserID ].SetStringSingleValue( s_SQLUserID );
			if( s_UpdatedSQLUserPassword ) s_INIFile[ c_SQLUserPassword ].SetStringSingleValue( s_SQLUserPassword );
			if( s_UpdatedConnectionTimeoutSeconds ) s_INIFile[ c_ConnectionTimeoutSeconds ].SetIntSingleValue( s_ConnectionTimeoutSeconds );
			if( s_UpdatedCommandTimeoutSeconds ) s_INIFile[ c_CommandTimeoutSeconds ].SetIntSingleValue( s_CommandTimeoutSeconds );
			if( s_UpdatedFailoverTimeoutSeconds ) s_INIFile[ c_FailoverTimeoutSeconds ].SetIntSingleValue( s_FailoverTimeoutSeconds );
			s_INIFile.Save( BRGEnvironments.BridgeSystemCD );
			s_UpdatedPortNumber = false;
			s_UpdatedConnectionType = false;
			s_UpdatedSQLUserID = false;
			s_UpdatedSQLUserPassword = false;
			s_UpdatedConnectionTimeoutSeconds = false;
			s_UpdatedCommandTimeoutSeconds = false;
			s_UpdatedFailoverTimeoutSeconds = false;
		}
		/// <summary>
		/// Windows authentication uses Server={1} with no port plus Integrated Security, so the
		/// port, user and password arguments go unused. SQL authentication gives, for app Tool,
		/// host db1 and the defaults, Application Name=Tool;Data
		/// Source=db1,1433;Database=master;Connection Timeout=30 followed by User ID and Password.
		/// </summary>
		public static string GetSQLConnectionString( string inAppName, string inFQDN ){
			string aCSFormat;
			if( s_ConnectionType == ConnectionTypeCode.Windows_Authentication ){
				aCSFormat =  "Application Name={0};Server={1};Database=master;Connection Timeout={5};Integrated Security=SSPI";
			}else{
				aCSFormat =  "Application Name={0};Data Source={1},{2};Database=master;Connection Timeout={5};Persist Security Info=true;User ID={3};Password={4}";
			}
			return string.Format( aCSFormat, inAppName, inFQDN, s_PortNumber.ToString(), s_SQLUserID, s_SQLUserPassword, s_ConnectionTimeoutSeconds.ToString() );
		}
	}
}
