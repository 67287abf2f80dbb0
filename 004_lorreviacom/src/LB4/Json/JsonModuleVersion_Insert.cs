/*
 * Carries the data for registering a module version as a DataContract object, read from and
 * written to JSON through the JsonBase Deserialize and Serialize helpers. Each DataMember pairs
 * IsRequired, which marks a member that must be present when reading, with EmitDefaultValue, which
 * decides whether a null or default value is still written. StartTime is kept as a nullable number
 * for serializing. StartTime_UTCDateTime converts it to and from a UTCDateTime without storing a
 * second value.
 */
using System;
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Json
{
	/// <summary>
	/// モジュールバージョン登録
	/// </summary>
	[DataContract]
	public class JsonModuleVersion_Insert : JsonBase
	{
		#region JsonインスタンスをC#オブジェクトに展開(静的メソッド)

		/// <summary>
		/// JsonModuleVersion_Insertオブジェクトを取得します
		/// </summary>
		/// <param name="inJsonString">Json文字列</param>
		/// <returns>JsonModuleVersion_Insertオブジェクト</returns>
		public static JsonModuleVersion_Insert GetObject(string inJsonString)
		{
			// Reads through the JsonBase helper. Under DataContract rules, members marked
			// IsRequired must appear in the input.
			return Deserialize<JsonModuleVersion_Insert>(inJsonString);
		}
		/// <summary>
		/// JsonModuleVersion_Insertオブジェクトのjson文字列を取得します
		/// </summary>
		/// <param name="inJsonModuleVersion_Insert">JsonModuleVersion_Insertオブジェクト</param>
		/// <returns>json文字列</returns>
		public static string GetJsonString(JsonModuleVersion_Insert inJsonModuleVersion_Insert)
		{
			return Serialize(inJsonModuleVersion_Insert);
		}

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>

		public JsonModuleVersion_Insert()
		{
		}

		/// <summary>
		/// Json文字列を取得します
		/// </summary>
		/// <returns>Json文字列</returns>
		public override string GetJsonString()
		{
			// Routes the instance call to the static overload, so a caller holding a JsonBase
			// reference still serializes with this type's contract.
			return GetJsonString(this);
		}

		/// <summary>
		/// モジュールバージョンID
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleVersionID
		{
			get;
			set;
		}
		/// <summary>
		/// モジュールエディション日付
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = false)]
		public string ModuleEditionDate
		{
			// EmitDefaultValue is true, so a null date is still written as an explicit null member
			// rather than left out.
			get;
			set;
		}
		/// <summary>
		/// モジュールエディション番号
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public Nullable<int> ModuleEditionNumber
		{
			// Nullable with EmitDefaultValue false: when no edition number is set, the member is
			// left out of the output.
			get;
			set;
		}
		/// <summary>
		/// 開始時刻数値
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = false)]
		public Nullable<long> StartTime
		{
			get;
			set;
		}
		/// <summary>
		/// 開始時刻
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime StartTime_UTCDateTime
		{
			get
			{
				// Converts the stored number with GetUTCDateTime_Null, the variant for a value
				// that may be null. Only the number form is serialized, because this property is
				// ignored.
				return GetUTCDateTime_Null(this.StartTime);
			}
			set
			{
				// Setting the date replaces StartTime with its number form, so the two properties
				// always reflect one stored value.
				this.StartTime = GetTimeNumber_Null(value);
			}
		}
		/// <summary>
		/// モジュール相対パス
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleRelativePath
		{
			get;
			set;
		}
		/// <summary>
		/// 起動時の引数
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string Arguments
		{
			get;
			set;
		}
		/// <summary>
		/// 環境変数リスト
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public JsonVariable[] EnvironmentVariables
		{
			// Key/value pairs stored exactly as given. JsonVariable.CheckVariables is the routine
			// that validates and sorts such an array.
			get;
			set;
		}

		/// <summary>
		/// 標準出力のエンコード
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public JsonConsoleEncodingCode StandardOutputEncoding
		{
			// Enum with EmitDefaultValue true, so a zero-valued member is still written.
			get;
			set;
		}
		/// <summary>
		/// 標準エラー出力のエンコード
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public JsonConsoleEncodingCode StandardErrorOutputEncoding
		{
			get;
			set;
		}
		/// <summary>
		/// 正常判定終了コード
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public int[] AcceptReturnCDs
		{
			// Array of process exit codes. EmitDefaultValue false means a null array is left out
			// rather than written as null.
			get;
			set;
		}

		/// <summary>
		/// 正常完了条件の式
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = false)]
		public string CompleteExpression
		{
			// Expression strings are optional on input but written even when null.
			get;
			set;
		}
		/// <summary>
		/// 異常終了条件の式
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = false)]
		public string AbortExpression
		{
			get;
			set;
		}

		/// <summary>
		/// 標準エラー出力チェック
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool CheckStandardErrorOutput
		{
			// The three bool flags use EmitDefaultValue true, so false is written explicitly
			// instead of being dropped.
			get;
			set;
		}
		/// <summary>
		/// データデコードを省略するか
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool SkipDataDecode
		{
			get;
			set;
		}
		/// <summary>
		/// データエンコードを省略するか
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool SkipDataEncode
		{
			get;
			set;
		}

		/// <summary>
		/// モジュールの説明.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleDescription
		{
			get;
			set;
		}

		/// <summary>
		/// 取得先URL
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleURL
		{
			get;
			set;
		}

		/// <summary>
		/// バージョンの説明.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string VersionDescription
		{
			get;
			set;
		}

		/// <summary>
		/// モジュールファイルサイズ
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public long ModuleLength
		{
			// A long with EmitDefaultValue true, so a size of 0 is written.
			get;
			set;
		}

		/// <summary>
		/// バージョンキー
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string BaseKey
		{
			get;
			set;
		}

		/// <summary>
		/// モジュールファイルブロック数
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public int PieceCount
		{
			// Written even when 0. Neither piece value is checked against ModuleLength in this
			// class.
			get;
			set;
		}
		/// <summary>
		/// モジュールファイルブロックサイズMB
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public int PieceSizeMB
		{
			get;
			set;
		}

	}
}
