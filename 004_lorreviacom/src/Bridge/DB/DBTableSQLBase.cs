/*
 * Base class for table row classes on SQL Server. Its static helpers run SQL text through
 * DBConnectionSQL and turn the results into objects, dictionaries or affected-row counts, and the
 * SetDB helpers render values as SQL literals for building that text. Every command is created by
 * GetCommand, which applies the connection's ConvertTableName and enlists the open transaction if
 * there is one. Insert, Update and Delete take their SQL from interface delegates held by the base
 * class and require exactly one affected row. Overloads without a timeout use the connection's
 * CommandTimeout.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.DB
{
	public class DBTableSQLBase : DBTableBase
	{
		/// <summary>
		/// The placeholders are the table, the column and an already formatted value, such as one
		/// from SetDBString. The lock variant adds UPDLOCK, so the row read is held with an update
		/// lock until the transaction ends.
		/// </summary>
		protected const string c_UniqueSelect = "Select * From {0} Where {1} = {2}";
		protected const string c_UniqueSelectLock = "Select * From {0} with (UPDLOCK) Where {1} = {2}";
		/// <summary>
		/// Each row is passed to inNewObjectInterface wrapped in a DBReaderSQL while the reader
		/// sits on it. An empty result gives an empty array.
		/// </summary>
		protected static DBTableBase[] GetTBL( string inSelect, DBConnectionBase inConnection, DBTableBase.NewObjectDelegate inNewObjectInterface, int inCommandTimeout ){
			List<DBTableBase> aRet = new List<DBTableBase>();
			using( SqlCommand aComm = GetCommand( inSelect, inConnection, inCommandTimeout ) ){
				using( SqlDataReader anIDBR = aComm.ExecuteReader() ){
					while( anIDBR.Read() ){
						DBTableBase aDBT = inNewObjectInterface( new DBReaderSQL( anIDBR ) );
						aRet.Add( aDBT );
					}
				}
			}
			return aRet.ToArray();
		}
		protected static DBTableBase[] GetTBL( string inSelect, DBConnectionBase inConnection, DBTableBase.NewObjectDelegate inNewObjectInterface ){ return GetTBL( inSelect, inConnection, inNewObjectInterface, inConnection.CommandTimeout); }
		/// <summary>
		/// Pages with a scrollable cursor. The select is embedded verbatim, FETCH ABSOLUTE takes
		/// the 1-based start row, and the loop keeps fetching until the counter reaches the end
		/// value. Example: inRowNumber 11 and inOffset 10 give start 11 and end 21, so rows 11 to
		/// 20 are fetched. An inOffset below 1 sets the start to 0.
		/// </summary>
		protected static DBTableBase[] GetTBL( string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, DBTableBase.NewObjectDelegate inNewObjectInterface, int inCommandTimeout ){
			Int32 aStartRowNumber = inRowNumber;
			Int32 aEndRowNumber = inRowNumber + inOffset;
			if( inOffset < 1 ) aStartRowNumber = 0;
			string aCursor = string.Empty;
			aCursor += "DECLARE @curRow int ";
			aCursor += "DECLARE Select_Cur cursor SCROLL READ_ONLY FOR ";
			aCursor += " {0} ";
			aCursor += "OPEN Select_Cur ";
			aCursor += "SET @curRow = {1} ";
			aCursor += "FETCH ABSOLUTE @curRow FROM Select_Cur ";
			aCursor += "SET @curRow = @curRow+1 ";
			aCursor += "WHILE @curRow < {2} ";
			aCursor += " BEGIN ";
			aCursor += "    FETCH NEXT FROM Select_Cur ";
			aCursor += "    SET @curRow = @curRow + 1 ";
			aCursor += "    IF @@FETCH_STATUS != 0 ";
			aCursor += "     BREAK ";
			aCursor += " END ";
			aCursor += "CLOSE Select_Cur ";
			aCursor += "DEALLOCATE Select_Cur ";

			List<DBTableBase> aRet = new List<DBTableBase>();
			using( SqlCommand aComm = GetCommand( string.Format( aCursor, inSelect, aStartRowNumber, aEndRowNumber ), inConnection, inCommandTimeout ) ){
				using( SqlDataReader anIDBR = aComm.ExecuteReader() ){
					while( anIDBR.Read() ){
						DBTableBase aDBT = inNewObjectInterface( new DBReaderSQL( anIDBR ) );
						aRet.Add( aDBT );
						// Every FETCH returns its own one-row result set, so NextResult moves to
						// the next row's set after each object. The first empty set, from a fetch
						// past the end, ends the loop.
						anIDBR.NextResult();
					}
				}
			}

			return aRet.ToArray();
		}
		protected static DBTableBase[] GetTBL( string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, DBTableBase.NewObjectDelegate inNewObjectInterface ){ return GetTBL( inSelect, inRowNumber, inOffset, inConnection, inNewObjectInterface, inConnection.CommandTimeout ); }

		/// <summary>
		/// Returns one dictionary per row, mapping each column name to GetDBString of that column.
		/// Duplicate column names in the select make Dictionary.Add throw ArgumentException.
		/// </summary>
		protected static Dictionary<string,string>[] ExecuteQuery( string inSelect, DBConnectionBase inConnection, int inCommandTimeout ){
			List<Dictionary<string,string>> iResult = new List<Dictionary<string,string>>();

			using( SqlCommand aComm = GetCommand( inSelect, inConnection, inCommandTimeout ) ){
				using( SqlDataReader anIDBR = aComm.ExecuteReader() ){
					DBReaderSQL aDBRS = new DBReaderSQL( anIDBR );
					while( anIDBR.Read() ){
						Dictionary<string,string> aResultOne = new Dictionary<string,string>();
						for( var i = 0; i < anIDBR.FieldCount; i++ ){
							aResultOne.Add( anIDBR.GetName(i), aDBRS.GetDBString( anIDBR.GetName(i) ) );
						}
						iResult.Add( aResultOne );
					}
				}
			}

			return iResult.ToArray();
		}
		protected static Dictionary<string,string>[] ExecuteQuery( string inSelect, DBConnectionBase inConnection ){ return ExecuteQuery( inSelect, inConnection, inConnection.CommandTimeout ); }
		public static int ExecuteNonQuery( string inSQL, DBConnectionBase inConnection, int inCommandTimeout ){
			using( SqlCommand aComm = GetCommand( inSQL, inConnection, inCommandTimeout ) ){
				return aComm.ExecuteNonQuery();
			}
		}
		public static int ExecuteNonQuery( string inSQL, DBConnectionBase inConnection ){ return ExecuteNonQuery( inSQL, inConnection, inConnection.CommandTimeout ); }

		protected DBTableSQLBase() : base() { }
		protected DBTableSQLBase( DBReaderBase inReader ) : base( inReader ) { }

		protected override void Clear(){
			ClearInterface();
		}
		public override int Insert( DBConnectionBase inConnection ){ return Insert( inConnection, inConnection.CommandTimeout ); }
		/// <summary>
		/// Returns 0 without running anything when no InsertInterface is set. Any count other than
		/// 1, such as 0 or 2, calls RecoverInterface and throws SQLNonQueryException carrying the
		/// count. Update and Delete follow the same rule.
		/// </summary>
		public override int Insert( DBConnectionBase inConnection, int inCommandTimeout ){
			if( InsertInterface == null ) return 0;
			using( SqlCommand aComm = GetCommand( InsertInterface(), inConnection, inCommandTimeout ) ){
				int iRet = aComm.ExecuteNonQuery();
				if( iRet != 1 ){
					RecoverInterface();
					throw new SQLNonQueryException( "Insert Error : UpCount="+iRet.ToString() );
				}
				return iRet;
			}
		}
		public override int Update( DBConnectionBase inConnection ){ return Update( inConnection, inConnection.CommandTimeout ); }
		public override int Update( DBConnectionBase inConnection, int inCommandTimeout ){
			if( UpdateInterface == null ) return 0;
			using( SqlCommand aComm = GetCommand( UpdateInterface(), inConnection, inCommandTimeout ) ){
				int iRet = aComm.ExecuteNonQuery();
				if( iRet != 1 ){
					RecoverInterface();
					throw new SQLNonQueryException( "Update Error : UpCount="+iRet.ToString() );
				}
				return iRet;
			}
		}
		public override int Delete( DBConnectionBase inConnection ){ return Delete( inConnection, inConnection.CommandTimeout ); }
		public override int Delete( DBConnectionBase inConnection, int inCommandTimeout ){
			if( DeleteInterface == null ) return 0;
			using( SqlCommand aComm = GetCommand( DeleteInterface(), inConnection, inCommandTimeout ) ){
				int iRet = aComm.ExecuteNonQuery();
				if( iRet != 1 ){
					RecoverInterface();
					throw new SQLNonQueryException( "Delete Error : UpCount="+iRet.ToString() );
				}
				return iRet;
			}
		}

		public static SqlCommand GetCommand( string inSQL, DBConnectionBase inConnection ){ return GetCommand( inSQL, inConnection, inConnection.CommandTimeout ); }
		/// <summary>
		/// The cast to DBConnectionSQL means any other DBConnectionBase throws
		/// InvalidCastException. The transaction is attached only while InTransaction is true, and
		/// the callers here dispose the returned command with using.
		/// </summary>
		public static SqlCommand GetCommand( string inSQL, DBConnectionBase inConnection, int inCommandTimeout ){
			inSQL = ((DBConnectionSQL)inConnection).ConvertTableName( inSQL );
			DBConnectionSQL aDBC = (DBConnectionSQL)inConnection;
			if( inConnection.InTransaction ){
				return new SqlCommand( inSQL, aDBC.Connection, aDBC.Transaction ){ CommandTimeout = inCommandTimeout };
			}
			return new SqlCommand( inSQL, aDBC.Connection ){ CommandTimeout = inCommandTimeout };
		}
		/// <summary>
		/// Wraps the text in single quotes and doubles any embedded quotes, so it's becomes
		/// 'it''s'. A null string throws, so nullable values go through the _Null variants, which
		/// emit the NULL keyword instead.
		/// </summary>
		public static string SetDBString( string inString ){ return "'" + inString.Replace("'","''")+ "'"; }
		public static string SetDBString_Null( string inString ){
			if( inString == null ) return "NULL";
			return SetDBString( inString );
		}
		public static string SetDBBase64ExtensionString( string inString ){ return SetDBString( ConvertMethod.String2Base64Extension( inString ) ); }
		public static string SetDBBase64ExtensionString_Null( string inString ){
			if( inString == null ) return "NULL";
			return SetDBBase64ExtensionString( inString );
		}
		public static string SetDBBase64ExtensionSortString( string inString ){ return SetDBString( ConvertMethod.String2Base64Extension_UTF8_Sort( inString ) ); }
		public static string SetDBBase64ExtensionSortString_Null( string inString ){
			if( inString == null ) return "NULL";
			return SetDBBase64ExtensionSortString( inString );
		}
		public static string SetDBBase64ExtensionString_UNICODE( string inString ){ return SetDBString( ConvertMethod.String2Base64Extension_UNICODE( inString ) ); }
		public static string SetDBUTCDateTime( UTCDateTime inUTCDateTime ){ return SetDBString( inUTCDateTime.SaveDateTimeWithMillisec ); }
		public static string SetDBUTCDateTime_Null( UTCDateTime inUTCDateTime ){ 
			// A value equal to UTCDateTime.InitialDateTime is written as NULL rather than as a
			// date.
			if( inUTCDateTime.DateTime == UTCDateTime.InitialDateTime.DateTime ) return "NULL";
			return SetDBString( inUTCDateTime.SaveDateTimeWithMillisec );
		}
		/// <summary>
		/// Emits an unquoted 0x-prefixed hexadecimal literal built from Byte2HexString.
		/// </summary>
		public static string SetDBBinary( byte[] inBinary ){ return "0x"+ConvertMethod.Byte2HexString( inBinary ); }
		public static string SetDBBoolString( bool inBool ){ if( inBool ) return "1" ; return "0" ; }
		/// <summary>
		/// Unlike SetDBBoolString, false becomes NULL instead of 0.
		/// </summary>
		public static string SetDBBoolString_Null( bool inBool ){ if( inBool ) return "1" ; else return "NULL"; }
		public static string SetDBInt( int inInt ){ return inInt.ToString(); }
		public static string SetDBLong( long inLong ){ return inLong.ToString(); }
		/// <summary>
		/// These use the invariant culture's ToString, so the decimal separator is always a
		/// period whatever the current culture is.
		/// </summary>
		public static string SetDBDecimal( Decimal inDecimal ){ return inDecimal.ToString( CultureInfo.InvariantCulture ); }
		public static string SetDBUint( UInt32 inUint ){ return inUint.ToString(); }
		public static string SetDBUlong( UInt64 inUlong ){ return inUlong.ToString(); }
		public static string SetDBSingle( Single inSingle ){ return inSingle.ToString( CultureInfo.InvariantCulture ); }
		public static string SetDBDouble( Double inDouble ){ return inDouble.ToString( CultureInfo.InvariantCulture ); }

		/// <summary>
		/// Input without * or ? becomes an equality test. Otherwise the LIKE characters are escaped
		/// before * and ? are mapped, so the mapped % and _ stay wildcards: a_b* becomes like
		/// 'a[_]b%'.
		/// </summary>
		public static string LikeSQL_DOS( string inValue ){
			if( inValue.IndexOf("*") == -1 && inValue.IndexOf("?") == -1 ){
				return "= "+SetDBString( inValue );
			}
			inValue = LikeSQL_Escape( inValue ).Replace('*','%').Replace('?','_');
			return "like "+SetDBString( inValue );
		}
		/// <summary>
		/// [ is escaped first, because doing it after the other replacements would re-escape the
		/// brackets they add and turn [%] into [[]%].
		/// </summary>
		public static string LikeSQL_Escape( string inValue ){
			inValue = inValue.Replace( "[", "[[]" );
			return inValue.Replace( "%", "[%]" ).Replace( "_", "[_]" );
		}
	}
}
