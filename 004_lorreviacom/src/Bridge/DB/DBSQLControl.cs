/*
 * Turns raw database field values into trimmed strings, booleans, numbers, binary data and
 * UTCDateTime values, each built on GetDBString's ToString().Trim(). The _Null variants treat an
 * empty result as missing and return the caller's default instead of parsing; the other methods
 * parse directly and throw on empty or malformed text. DBReaderBase declares the same conversions
 * as abstract methods keyed by field name.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB{

	public class DBSQLControl{

		public const string DBNULL = "NULL";

		//*****************************************************************************
		//* SQLエラー防止用の文字列操作
		//*****************************************************************************
		public static string GetDBString(object inField){
			
			// A null field throws NullReferenceException; DBNull.Value converts to an empty
			// string, which the _Null variants then map to their default.
			return inField.ToString().Trim();
		}//GetDBString()
		
		public static string GetDBString_Null(object inField, string inDefaultValue){

			string		tSql = GetDBString(inField);

			if(tSql.Length == 0){
				return inDefaultValue;
			}
			else{
				return tSql;
			}
		}//GetDBString_Null()
		
		public static byte[] GetDBBinary(object inField){
			
			// A direct cast: any field that is not a byte array, DBNull.Value included, throws
			// InvalidCastException.
			return (byte[])inField;
		}//GetDBBinary()

		public static string GetDBBase64ExtensionString(object inField){

			string 	inEncodeString = GetDBString(inField);

			// Empty text goes straight to Base64Extension2String; the _Null variant returns a
			// default instead.
			return ConvertMethod.Base64Extension2String(inEncodeString);
		}//GetDBBase64String()
		
		public static string GetDBBase64ExtensionString_Null(object inField, string inDefaultValue){
			
			string		inEncodeString = GetDBString(inField);
			
			if(inEncodeString.Length == 0){
				return inDefaultValue;
			}
			else{
				return ConvertMethod.Base64Extension2String(inEncodeString);
			}
		}//GetDBBase64String_Null()

		public static bool GetDBBoolString(object inField){
			
			// Only the exact text "0" is false; anything else, including "", "false" or "00", is
			// true.
			if(GetDBString(inField) == "0"){
				return false;
			}
			else{
				return true;
			}
		}//GetDBBoolString
		
		public static bool GetDBBoolString_Null(object inField, bool inDefaultValue){

			string		tSql = GetDBString(inField);

			// Checked before the "0" test, so an empty field yields the default rather than true.
			if(tSql.Length == 0){
				return inDefaultValue;
			}
			
			if(tSql == "0"){
				return false;
			}
			else{
				return true;
			}
		}//GetDBBoolString_Null()

		public static int GetDBInt(object inField){
			
			// int.Parse uses the current culture; empty text throws FormatException, and a value
			// outside the int range such as "3000000000" throws OverflowException.
			return int.Parse(GetDBString(inField));
		}//GetDBInt()
		
		public static int GetDBInt_Null(object inField, int inDefaultValue){

			string		tSql = GetDBString(inField);

			if(tSql.Length == 0){
				return inDefaultValue;
			}
			else{
				return int.Parse(tSql);
			}
		}//GetDBInt_Null()

		public static long GetDBLong(object inField){
			
			return long.Parse(GetDBString(inField));
		}//GetDBLong()

		public static decimal GetDBDecimal(object inField){
			
			return decimal.Parse(GetDBString(inField));
		}//GetDBDecimal()

		public static uint GetDBUint(object inField){
			
			// uint.Parse rejects negative text such as "-1" with OverflowException.
			return uint.Parse(GetDBString(inField));
		}//GetDBUint()

		public static ulong GetDBUlong(object inField){
			
			return ulong.Parse(GetDBString(inField));
		}//GetDBUlong()

		public static float GetDBSingle(object inField){
			
			return float.Parse(GetDBString(inField));
		}//GetDBSingle()

		public static double GetDBDouble(object inField){
			
			return double.Parse(GetDBString(inField));
		}//GetDBDouble()
		
		public static UTCDateTime GetDBUTCDateTime(object inField){

			return new UTCDateTime(GetDBString(inField));
		}//GetDBUTCDateTime()
		
		public static UTCDateTime GetDBUTCDateTime_Null(object inField){
			
			string		tSql = GetDBString(inField);
			
			if(tSql.Length == 0){
				// An empty field maps to UTCDateTime.InitialDateTime instead of throwing.
				return UTCDateTime.InitialDateTime;
			}
			else{
				return new UTCDateTime(tSql);
			}
		}//GetDBUTCDateTime_Null()

		public static UTCDateTime GetDBUTCDateTime_Null(object inField, string inDefaultString){
			
			string		tSql = GetDBString(inField);
			
			if(tSql.Length == 0){
				// The default string goes through the same UTCDateTime constructor as a real
				// value, so it has to be in a form that constructor accepts.
				return new UTCDateTime(inDefaultString);
			}
			else{
				return new UTCDateTime(tSql);
			}
		}//GetDBUTCDateTime_Null()
	}//DBSQLControl()

	/// <summary>
	/// Declares DBSQLControl's conversions again, but each one takes a field name instead of a
	/// field value.
	/// </summary>
	public abstract class DBReaderBase{
				
		public abstract string GetDBString(string inFieldName);
		
		public abstract string GetDBString_Null(string inFieldName, string inDefaultValue);

		public abstract string GetDBBase64ExtensionString(string inFieldName);
		
		public abstract string GetDBBase64ExtensionString_Null(string inFieldName, string inDefaultValue);

		public abstract bool GetDBBoolString(string inFieldName);

		public abstract bool GetDBBoolString_Null(string inFieldName, bool inDefaultValue);

		public abstract int GetDBInt(string inFieldName);

		public abstract long GetDBLong(string inFieldName);

		public abstract decimal GetDBDecimal(string inFieldName);

		public abstract uint GetDBUint(string inFieldName);

		public abstract ulong GetDBUlong(string inFieldName);

		public abstract float GetDBSingle(string inFieldName);

		public abstract double GetDBDouble(string inFieldName);

		public abstract UTCDateTime GetDBUTCDateTime(string inFieldName);
				
		public abstract UTCDateTime GetDBUTCDateTime_Null(string inFieldName);

		public abstract UTCDateTime GetDBUTCDateTime_Null(string inFieldName, string inDefaultValue);

		public abstract byte[] GetDBBinary(string inFieldName);
	}//DBReaderBase
}//lorrevia.com.Bridge.DB
