/*
 * Opens SQL connections to the store database with the server, name, timeouts, pool size and
 * credentials taken from INIStoreCentral. The first use of INIStoreCentral loads the central INI
 * file.
 */
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
	///<summary>ストアDBへの接続です</summary>
	public class StoreDBConnect : DBConnectionSQL
	{
		/// <summary>コンストラクタ</summary>
		public StoreDBConnect(string inAPPName) : base(
			inAPPName,
			INIStoreCentral.StoreDBFQDN, 
			INIStoreCentral.StoreDBPort.ToString(),
			INIStoreCentral.StoreDBName, 
			INIStoreCentral.ConnectionTimeoutSeconds, 
			INIStoreCentral.MaxPoolSize,
			INIStoreCentral.StoreDBUser, 
			INIStoreCentral.StoreDBPassword)
		{
			// The base constructor receives only the connection timeout, so the command timeout is
			// applied afterwards from its own setting.
			CommandTimeout = INIStoreCentral.CommandTimeoutSeconds; 
		}
		/// <summary>コンストラクタです。</summary>
		public StoreDBConnect(string inAPPName, string inDBFQDN, int inDBPort) : base(
			inAPPName,
			inDBFQDN, 
			inDBPort.ToString(),
			INIStoreCentral.StoreDBName, 
			INIStoreCentral.ConnectionTimeoutSeconds, 
			INIStoreCentral.MaxPoolSize,
			INIStoreCentral.StoreDBUser, 
			INIStoreCentral.StoreDBPassword)
		{
			// This overload differs only in server and port; the database name, credentials and
			// timeouts still come from INIStoreCentral.
			CommandTimeout = INIStoreCentral.CommandTimeoutSeconds; 
		}
	}
}
