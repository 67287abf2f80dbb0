using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
	/// <summary>
	/// Database server map read from BRGDBEnvironments.ini: "Servers" lines "key,principal,mirror"
	/// and "Databases" lines "dbname,serverkey". Databases not listed connect to the host they
	/// name. A missing file gives empty lists.
	/// </summary>
	public class INIDBEnvironments
	{
		private const string c_FileName = "BRGDBEnvironments.ini";
		private const string c_Servers = "Servers";
		private const string c_Databases = "Databases";

		private static INIFile s_INIFile;
		private static INIDBEnvironments_Server[] s_Servers = new INIDBEnvironments_Server[0];
		private static INIDBEnvironments_Database[] s_Databases = new INIDBEnvironments_Database[0];

		public static INIDBEnvironments_Server[] Servers{ get{ return s_Servers; } }
		public static INIDBEnvironments_Database[] Databases{ get{ return s_Databases; } }

		/// <summary>
		/// Reads the file on first call and again whenever it has changed.
		/// </summary>
		public static void Refresh(){
			using( WaitMutex wMutex = new WaitMutex( "lorrevia.com.Bridge.DB.INIDBEnvironments" ) ){
				if( s_INIFile == null ){
					BRGEnvironments aBRGEnvironments = new BRGEnvironments( BRGEnvironments.BridgeSystemCD );
					s_INIFile = new INIFile( aBRGEnvironments.INIFileFolderPath, c_FileName, false, false );
				} else if( !s_INIFile.Refresh() ){
					return;
				}
				List<INIDBEnvironments_Server> aServers = new List<INIDBEnvironments_Server>();
				foreach( string aLine in s_INIFile[ c_Servers ].GetStrings( new string[0] ) ){
					if( aLine.Trim().Length == 0 ) continue;
					aServers.Add( new INIDBEnvironments_Server( aLine ) );
				}
				List<INIDBEnvironments_Database> aDatabases = new List<INIDBEnvironments_Database>();
				foreach( string aLine in s_INIFile[ c_Databases ].GetStrings( new string[0] ) ){
					if( aLine.Trim().Length == 0 ) continue;
					aDatabases.Add( new INIDBEnvironments_Database( aLine ) );
				}
				s_Servers = aServers.ToArray();
				s_Databases = aDatabases.ToArray();
			}
		}
	}
}
