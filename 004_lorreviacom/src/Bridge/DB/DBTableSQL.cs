namespace lorrevia.com.Bridge.DB
{
	/// <summary>
	/// Base of the SQL Server table rows; everything comes from DBTableSQLBase.
	/// </summary>
	public class DBTableSQL : DBTableSQLBase
	{
		protected DBTableSQL() : base() { }
		protected DBTableSQL( DBReaderBase inReader ) : base( inReader ) { }
	}
}
