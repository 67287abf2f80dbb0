/*
 * Adapts one SqlDataReader to the DBReaderBase field getters. Each override looks up the field by
 * column name on the reader's current row and hands the raw value to the DBSQLControl method of
 * the same name. All conversion and default handling therefore lives in DBSQLControl, and this
 * class only picks the column.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
	/// <summary>
	/// Reads the fields of the current row of a SqlDataReader by name through DBSQLControl.
	/// </summary>
	public class DBReaderSQL : DBReaderBase
	{
		/// <summary>
		/// The reader is only read here: nothing in this class advances, closes or disposes it, so
		/// it must already be positioned on a row before any getter is called.
		/// </summary>
		private SqlDataReader m_Reader;

		public DBReaderSQL( SqlDataReader inReader ){ m_Reader = inReader; }

		/// <summary>
		/// The SqlDataReader name indexer throws IndexOutOfRangeException for a column missing from
		/// the result set and returns DBNull.Value for a SQL NULL. The _Null variants pass that
		/// value on together with the caller's default.
		/// </summary>
		public override string GetDBString( string inFieldName ){ return DBSQLControl.GetDBString( m_Reader[ inFieldName ] ); }
		public override string GetDBString_Null( string inFieldName, string inDefaultValue ){ return DBSQLControl.GetDBString_Null( m_Reader[ inFieldName ], inDefaultValue ); }
		public override string GetDBBase64ExtensionString( string inFieldName ){ return DBSQLControl.GetDBBase64ExtensionString( m_Reader[ inFieldName ] ); }
		public override string GetDBBase64ExtensionString_Null( string inFieldName, string inDefaultValue ){ return DBSQLControl.GetDBBase64ExtensionString_Null( m_Reader[ inFieldName ], inDefaultValue ); }
		public override bool GetDBBoolString( string inFieldName ){ return DBSQLControl.GetDBBoolString( m_Reader[ inFieldName ] ); }
		public override bool GetDBBoolString_Null( string inFieldName, bool inDefaultValue ){ return DBSQLControl.GetDBBoolString_Null( m_Reader[ inFieldName ], inDefaultValue ); }
		public override int GetDBInt( string inFieldName ){ return DBSQLControl.GetDBInt( m_Reader[ inFieldName ] ); }
		public override long GetDBLong( string inFieldName ){ return DBSQLControl.GetDBLong( m_Reader[ inFieldName ] ); }
		public override decimal GetDBDecimal( string inFieldName ){ return DBSQLControl.GetDBDecimal( m_Reader[ inFieldName ] ); }
		public override uint GetDBUint( string inFieldName ){ return DBSQLControl.GetDBUint( m_Reader[ inFieldName ] ); }
		public override ulong GetDBUlong( string inFieldName ){ return DBSQLControl.GetDBUlong( m_Reader[ inFieldName ] ); }
		public override float GetDBSingle( string inFieldName ){ return DBSQLControl.GetDBSingle( m_Reader[ inFieldName ] ); }
		public override double GetDBDouble( string inFieldName ){ return DBSQLControl.GetDBDouble( m_Reader[ inFieldName ] ); }
		public override UTCDateTime GetDBUTCDateTime( string inFieldName ){ return DBSQLControl.GetDBUTCDateTime( m_Reader[ inFieldName ] ); }
		/// <summary>
		/// Two overloads: this one passes only the field, and the next also passes a default string
		/// to DBSQLControl.
		/// </summary>
		public override UTCDateTime GetDBUTCDateTime_Null( string inFieldName ){ return DBSQLControl.GetDBUTCDateTime_Null( m_Reader[ inFieldName ] ); }
		public override UTCDateTime GetDBUTCDateTime_Null( string inFieldName, string inDefaultValue ){ return DBSQLControl.GetDBUTCDateTime_Null( m_Reader[ inFieldName ], inDefaultValue ); }
		public override byte[] GetDBBinary( string inFieldName ){ return DBSQLControl.GetDBBinary( m_Reader[ inFieldName ] ); }
	}
}
