/*
 * Thin extension wrappers that forward unchanged arguments to the static DBTableSQLBase writers
 * and DBSQLControl readers, so both call styles give the same SQL text and values.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
	/// <summary>
	/// Extension forms of the DBTableSQLBase writers and DBSQLControl readers, so a value can be
	/// written as inValue.SetDBString() and a field read as inReader["X"].GetDBString().
	/// </summary>
	public static class DBSQLExtension
	{
		public static string SetDBString( this string inString ){ return DBTableSQLBase.SetDBString( inString ); }
		public static string SetDBInt( this int inInt ){ return DBTableSQLBase.SetDBInt( inInt ); }
		public static string SetDBBoolString( this bool inBool ){ return DBTableSQLBase.SetDBBoolString( inBool ); }
		public static string SetDBBoolString_Null( this bool inBool ){ return DBTableSQLBase.SetDBBoolString_Null( inBool ); }
		public static string SetDBUTCDateTime( this UTCDateTime inUTCDateTime ){ return DBTableSQLBase.SetDBUTCDateTime( inUTCDateTime ); }

		/// <summary>
		/// The readers extend object, so once this namespace is imported they appear on every
		/// value, not only on reader fields. An int or bool used as the receiver is boxed first.
		/// </summary>
		public static string GetDBString( this object inField ){ return DBSQLControl.GetDBString( inField ); }
		public static int GetDBInt( this object inField ){ return DBSQLControl.GetDBInt( inField ); }
		public static bool GetDBBoolString( this object inField ){ return DBSQLControl.GetDBBoolString( inField ); }
		public static bool GetDBBoolString_Null( this object inField, bool inDefaultValue ){ return DBSQLControl.GetDBBoolString_Null( inField, inDefaultValue ); }
		public static UTCDateTime GetDBUTCDateTime( this object inField ){ return DBSQLControl.GetDBUTCDateTime( inField ); }
	}
}
