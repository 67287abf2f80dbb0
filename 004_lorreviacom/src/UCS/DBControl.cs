using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS
{
	namespace Central
	{
		/// <summary>
		/// DBコントロールＳＱＬコマンド管理クラス
		/// </summary>
		public class DBControl
		{


			#region === インタフェース

			/// <summary>
			/// DB → ストリング取得（Null厳禁）
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>ストリング型</returns>
			public static string GetDBString(object inField)
			{
				// Each Get method passes the raw field value through to DBSQLControl unchanged;
				// null and DBNull handling is whatever that class does. This one is meant for
				// columns that are never null.
				return DBSQLControl.GetDBString(inField);
			}

			/// <summary>
			/// DB → ストリング取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <param name="inDefaultValue">Null時デフォルト値</param>
			/// <returns>ストリング型</returns>
			public static string GetDBString_Null(object inField, string inDefaultValue)
			{
				// The default is returned when the field holds no value, so nullable columns
				// should be read through this method and not GetDBString.
				return DBSQLControl.GetDBString_Null(inField, inDefaultValue);
			}

			/// <summary>
			/// DB → バイナリ取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>バイト列</returns>
			public static byte[] GetDBBinary(object inField)
			{
				return DBSQLControl.GetDBBinary(inField);
			}

			/// <summary>
			/// ＤＢ → 拡張記号付きで取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>ストリング≪swith≫</returns>
			public static string GetDBBase64Extension(object inField)
			{
				// Returns the Base64 extension string form of the field rather than raw bytes;
				// pair it with SetDBBase64Extension when writing.
				return DBSQLControl.GetDBBase64ExtensionString(inField);
			}

			/// <summary>
			/// ＤＢ → ブール値取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>ブール値</returns>
			public static bool GetDBBool(object inField)
			{
				// The boolean is read through the string-based conversion, matching the form
				// SetDBBool writes.
				return DBSQLControl.GetDBBoolString(inField);
			}

			/// <summary>
			/// ＤＢ → ｉｎｔ型取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>int型</returns>
			public static int GetDBInt(object inField)
			{
				return DBSQLControl.GetDBInt(inField);
			}

			/// <summary>
			/// ＤＢ → Int型取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <param name="inDefaultValue">デフォルト値</param>
			/// <returns>Int型</returns>
			public static int GetDBInt_Null(object inField, int inDefaultValue)
			{
				return DBSQLControl.GetDBInt_Null(inField, inDefaultValue);
			}

			/// <summary>
			/// ＤＢ → ｌｏｎｇ型取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>long型</returns>
			public static long GetDBLong(object inField)
			{
				return DBSQLControl.GetDBLong(inField);
			}

			/// <summary>
			/// ＤＢ → Decimal型型取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>Decimal型型</returns>
			public static decimal GetDBDecimal(object inField)
			{
				return DBSQLControl.GetDBDecimal(inField);
			}

			/// <summary>
			/// ＤＢ → ｕｉｎｔ型取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>uint型</returns>
			public static uint GetDBUint(object inField)
			{
				return DBSQLControl.GetDBUint(inField);
			}

			/// <summary>
			/// ＤＢ → ｕｌｏｎｇ型取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>ulong型</returns>
			public static ulong GetDBUlong(object inField)
			{
				return DBSQLControl.GetDBUlong(inField);
			}

			/// <summary>
			/// ＤＢ → ｆｌｏａｔ型取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>float型(Ｓｉｎｇｌｅ)</returns>
			public static float GetDBSingle(object inField)
			{
				return DBSQLControl.GetDBSingle(inField);
			}

			/// <summary>
			/// ＤＢ → ｄｏｕｂｌｅ型取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>double型</returns>
			public static double GetDBDouble(object inField)
			{
				return DBSQLControl.GetDBDouble(inField);
			}

			/// <summary>
			/// ＤＢ → ＵＴＣＤａｔｅＴｉｍｅ型取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>UTCDateTime型</returns>
			public static UTCDateTime GetDBUTCDateTime(object inField)
			{
				return DBSQLControl.GetDBUTCDateTime(inField);
			}

			/// <summary>
			/// ＤＢ → ＵＴＣＤａｔｅＴｉｍｅ型取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <returns>UTCDateTime型(Null使用 or 0000/01/01 00:00:00 UTC)</returns>
			public static UTCDateTime GetDBUTCDateTime_Null(object inField)
			{
				// With no default given, a null field comes back as the zero date the summary
				// names, not as null.
				return DBSQLControl.GetDBUTCDateTime_Null(inField);
			}

			/// <summary>
			/// ＤＢ → ＵＴＣＤａｔｅＴｉｍｅ型取得
			/// </summary>
			/// <param name="inField">DBフィールド値</param>
			/// <param name="inDefaultString">Ｎｕｌｌ時デフォルト値（引数指定例→ 0000/01/01 00:00:00 UTC ）</param>
			/// <returns>UTCDateTime型</returns>
			public static UTCDateTime GetDBUTCDateTime_Null(object inField, string inDefaultString)
			{
				// The default is supplied as a date string in the format of the example in the
				// summary, not as a UTCDateTime.
				return DBSQLControl.GetDBUTCDateTime_Null(inField, inDefaultString);
			}

			/// <summary>
			/// ストリング → ＤＢ設定用
			/// </summary>
			/// <remarks>エスケープシーケンス有り</remarks>
			/// <param name="inString">ストリング型</param>
			/// <returns>DB取得用ストリング</returns>
			public static string SetDBString(string inString)
			{
				// The result is escaped for embedding in SQL text, so it must not be escaped again
				// by the caller.
				return DBTableSQLBase.SetDBString(inString);
			}

			/// <summary>
			/// Null and empty strings both become the DB null form, so an empty string cannot be
			/// stored through this method and is read back as null.
			/// </summary>
			public static string SetDBString_Null(string inString)
			{
				if( string.IsNullOrEmpty(inString) )
				{
					return( DBTableSQLBase.SetDBString_Null(null) );
				}
				return DBTableSQLBase.SetDBString(inString);
			}

			/// <summary>
			/// Base64拡張表記 → ＤＢ設定用
			/// </summary>
			/// <remarks>エスケープシーケンス無し</remarks>
			/// <param name="inString">Base64拡張表記</param>
			/// <returns>DB取得用BINARY型文字列</returns>
			public static string SetDBBase64Extension(string inString)
			{
				// No escaping is applied here; the value is expected to be Base64 extension
				// notation only.
				return DBTableSQLBase.SetDBBase64ExtensionString(inString);
			}

			/// <summary>
			/// Ｂａｓｅ６４ソート有り拡張 → ＤＢ設定用
			/// </summary>
			/// <remarks>エスケープシーケンス無し</remarks>
			/// <param name="inString">ソート有り拡張 Base64文字列</param>
			/// <returns>DB取得用BINARY型文字列</returns>
			public static string SetDBBase64ExtensionSortString(string inString)
			{
				// As above, but for the sorted Base64 extension form; the value must already be in
				// that form.
				return DBTableSQLBase.SetDBBase64ExtensionSortString(inString);
			}

			/// <summary>
			/// バイナリ → ＤＢ設定用
			/// </summary>
			/// <param name="inBinary">バイナリ</param>
			/// <returns>DB取得用</returns>
			public static string SetDBBinary(byte[] inBinary)
			{
				// Each Set method returns SQL literal text for the value, produced by
				// DBTableSQLBase.
				return DBTableSQLBase.SetDBBinary(inBinary);
			}

			/// <summary>
			/// ブール値 → ＤＢ設定用
			/// </summary>
			/// <param name="inBool">ブール値</param>
			/// <returns>DB取得用</returns>
			public static string SetDBBool(bool inBool)
			{
				return DBTableSQLBase.SetDBBoolString(inBool);
			}

			/// <summary>
			/// ｉｎｔ型 → ＤＢ設定用
			/// </summary>
			/// <param name="inInt">ｉｎｔ型</param>
			/// <returns>DB取得用</returns>
			public static string SetDBInt(int inInt)
			{
				return DBTableSQLBase.SetDBInt(inInt);
			}

			/// <summary>
			/// ｌｏｎｇ型 → ＤＢ設定用
			/// </summary>
			/// <param name="inLong">ｌｏｎｇ型</param>
			/// <returns>DB取得用</returns>
			public static string SetDBLong(long inLong)
			{
				return DBTableSQLBase.SetDBLong(inLong);
			}

			/// <summary>
			/// Ｄｅｃｉｍａｌ型 → ＤＢ設定用
			/// </summary>
			/// <param name="inDecimal">ｄｅｃｉｍａｌ型</param>
			/// <returns>DB取得用</returns>
			public static string SetDBDecimal(decimal inDecimal)
			{
				return DBTableSQLBase.SetDBDecimal(inDecimal);
			}

			/// <summary>
			/// ｕｉｎｔ型 → ＤＢ設定用
			/// </summary>
			/// <param name="inUint">ｕｉｎｔ型</param>
			/// <returns>DB取得用</returns>
			public static string SetDBUint(uint inUint)
			{
				return DBTableSQLBase.SetDBUint(inUint);
			}

			/// <summary>
			/// ｕｌｏｎｇ型 → ＤＢ設定用
			/// </summary>
			/// <param name="inUlong">ｕｌｏｎｇ型</param>
			/// <returns>DB取得用</returns>
			public static string SetDBUlong(ulong inUlong)
			{
				return DBTableSQLBase.SetDBUlong(inUlong);
			}

			/// <summary>
			/// ｆｌｏａｔ型 → ＤＢ設定用
			/// </summary>
			/// <param name="inSingle">ｆｌｏａｔ型</param>
			/// <returns>DB取得用</returns>
			public static string SetDBSingle(float inSingle)
			{
				return DBTableSQLBase.SetDBSingle(inSingle);
			}

			/// <summary>
			/// ｄｏｕｂｌｅ型 → ＤＢ設定用
			/// </summary>
			/// <param name="inDouble">ｄｏｕｂｌｅ型</param>
			/// <returns>DB取得用</returns>
			public static string SetDBDouble(double inDouble)
			{
				return DBTableSQLBase.SetDBDouble(inDouble);
			}

			/// <summary>
			/// ＵＴＣＤａｔｅＴｉｍｅ型 → ＤＢ設定用
			/// </summary>
			/// <param name="inUTCDateTime">ＵＴＣｔｉｍｅ型</param>
			/// <returns>ＵＴＣｔｉｍｅ型ＤＢヘ設定</returns>
			public static string SetDBUTCDateTime(UTCDateTime inUTCDateTime)
			{
				return DBTableSQLBase.SetDBUTCDateTime(inUTCDateTime);
			}

			/// <summary>
			/// ＵＴＣＤａｔｅＴｉｍｅ型 → ＤＢ設定用
			/// </summary>
			/// <param name="inUTCDateTime">ＵＴＣｔｉｍｅ型(Null使用 or 0000/01/01 00:00:00 UTC)</param>
			/// <returns>ＵＴＣｔｉｍｅ型ＤＢヘ設定</returns>
			public static string SetDBUTCDateTime_Null(UTCDateTime inUTCDateTime)
			{
				// Pass the zero date the summary names to have the column written as null.
				return DBTableSQLBase.SetDBUTCDateTime_Null(inUTCDateTime);
			}

			/// <summary>
			///前方一致と後方一致でのＬＩＫＥ文字列エスケープ(返し値にエスケープ処理発行)
			/// </summary>
			/// <param name="inValue">引き数文字列</param>
			/// <returns>前方一致と後方一致でのＬＩＫＥ文字列エスケープ処理後文字列(返し値にエスケープ処理発行)</returns>
			public static string LikeSQL_DOS(string inValue)
			{
				// Escapes the LIKE wildcard characters so the value matches literally, for both
				// prefix and suffix matching, and also adds the escape clause to the result.
				return DBTableSQLBase.LikeSQL_DOS(inValue);
			}
			#endregion
		}
	}
}
