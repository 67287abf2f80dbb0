using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
	/// <summary>
	/// One database entry: a lower-cased database name and the lower-cased key of its server,
	/// kept as a two-field CSV line.
	/// </summary>
	public class INIDBEnvironments_Database
	{
		private string m_DBName;
		public string DBName{ get{ return m_DBName; } }

		private string m_ServerKey;
		public string ServerKey{ get{ return m_ServerKey; } }

		public INIDBEnvironments_Database( string inCSVString ){
			CSV aCSV = new CSV( inCSVString, CSV.StringStyle.Plain );
			if( aCSV.Items.Length != 2 ) throw new DBUserException( "Invalid CSV Item Number:"+inCSVString );
			m_DBName = aCSV[0].ToLower();
			m_ServerKey = aCSV[1].ToLower();
		}
	}
}
