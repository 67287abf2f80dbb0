using Microsoft.Win32;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// レジストリ読込クラス
	/// </summary>
	public class RegReader: RegBase
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inRegType">キー種別</param>
		public RegReader(RegTypeCode inRegType)
			:
			base(inRegType)
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inRegType">キー種別</param>
		/// <param name="inSystemCD">システムCD</param>
		public RegReader(RegTypeCode inRegType, string inSystemCD)
			:
			base(inRegType, inSystemCD)
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inRegType">キー種別</param>
		/// <param name="inSystemCD">システムCD</param>
		/// <param name="inModuleCD">モジュールCD</param>
		public RegReader(RegTypeCode inRegType, string inSystemCD, string inModuleCD)
			:
			base(inRegType, inSystemCD, inModuleCD)
		{
		}

		/// <summary>
		/// 文字列を取得する
		/// </summary>
		/// <param name="inKey">キー</param>
		/// <param name="inDefault">既定値</param>
		/// <returns></returns>
		public string GetString(string inKey, string inDefault)
		{
			if (RegistryKey == null)
			{
				return inDefault;
			}

			// A missing value defaults to empty, so a missing key and an empty value both return
			// inDefault. Non-string values are read through ToString, so a DWORD 5 is read as "5".
			string iValue = RegistryKey.GetValue(inKey, string.Empty).ToString();
			if (iValue.Length == 0)
			{
				return inDefault;
			}
			else
			{
				return iValue;
			}
		}

		/// <summary>
		/// Base64文字列を取得して先頭、末尾の拡張文字を削除して返す
		/// </summary>
		/// <param name="inKey"></param>
		/// <param name="inDefault"></param>
		/// <returns></returns>
		public string GetBase64ExtensionString(string inKey, string inDefault)
		{
			if (RegistryKey == null)
			{
				return inDefault;
			}

			string iValue = RegistryKey.GetValue(inKey, string.Empty).ToString();
			if (iValue.Length == 0)
			{
				return inDefault;
			}
			else
			{
				// Only a non-empty raw value is decoded. An empty one returns inDefault without
				// decoding.
				return ConvertMethod.Base64Extension2String(iValue);
			}
		}

		/// <summary>
		/// 数値を取得する
		/// </summary>
		/// <param name="inKey">キー</param>
		/// <param name="inDefault">既定値</param>
		/// <returns></returns>
		public int GetInt(string inKey, int inDefault)
		{
			if (RegistryKey == null)
			{
				return inDefault;
			}

			string iValue = RegistryKey.GetValue(inKey, string.Empty).ToString();
			if (iValue.Length == 0)
			{
				return inDefault;
			}
			else
			{
				// Parse throws on text that is not a number or is out of range. For example, "abc"
				// and "3000000000" both fail, and only a missing or empty value returns the
				// default.
				return int.Parse(iValue);
			}
		}

		/// <summary>
		/// 数値を取得する
		/// </summary>
		/// <param name="inKey">キー</param>
		/// <param name="inDefault">既定値</param>
		/// <returns></returns>
		public long GetLong(string inKey, long inDefault)
		{
			if (RegistryKey == null)
			{
				return inDefault;
			}

			string iValue = RegistryKey.GetValue(inKey, string.Empty).ToString();
			if (iValue.Length == 0)
			{
				return inDefault;
			}
			else
			{
				return long.Parse(iValue);
			}
		}

		/// <summary>
		/// 数値を取得する
		/// </summary>
		/// <param name="inKey">キー</param>
		/// <param name="inDefault">既定値</param>
		/// <returns></returns>
		public decimal GetDecimal(string inKey, decimal inDefault)
		{
			if (RegistryKey == null)
			{
				return inDefault;
			}

			string iValue = RegistryKey.GetValue(inKey, string.Empty).ToString();
			if (iValue.Length == 0)
			{
				return inDefault;
			}
			else
			{
				// Decimal.Parse uses the current culture, so the decimal separator depends on the
				// machine's locale settings.
				return decimal.Parse(iValue);
			}
		}

		/// <summary>
		/// 数値を取得する
		/// </summary>
		/// <param name="inKey">キー</param>
		/// <param name="inDefault">既定値</param>
		/// <returns></returns>
		public uint GetUint(string inKey, uint inDefault)
		{
			if (RegistryKey == null)
			{
				return inDefault;
			}

			string iValue = RegistryKey.GetValue(inKey, string.Empty).ToString();
			if (iValue.Length == 0)
			{
				return inDefault;
			}
			else
			{
				// A negative value such as "-1" throws here. A DWORD stored through ToString
				// appears as a signed number, so large unsigned DWORD values fail.
				return uint.Parse(iValue);
			}
		}

		/// <summary>
		/// 数値を取得する
		/// </summary>
		/// <param name="inKey">キー</param>
		/// <param name="inDefault">既定値</param>
		/// <returns></returns>
		public ulong GetUlong(string inKey, ulong inDefault)
		{
			if (RegistryKey == null)
			{
				return inDefault;
			}

			string iValue = RegistryKey.GetValue(inKey, string.Empty).ToString();
			if (iValue.Length == 0)
			{
				return inDefault;
			}
			else
			{
				return ulong.Parse(iValue);
			}
		}

		/// <summary>
		/// 数値を取得する
		/// </summary>
		/// <param name="inKey">キー</param>
		/// <param name="inDefault">既定値</param>
		/// <returns></returns>
		public float GetSingle(string inKey, float inDefault)
		{
			if (RegistryKey == null)
			{
				return inDefault;
			}

			string iValue = RegistryKey.GetValue(inKey, string.Empty).ToString();
			if (iValue.Length == 0)
			{
				return inDefault;
			}
			else
			{
				return float.Parse(iValue);
			}
		}

		/// <summary>
		/// 数値を取得する
		/// </summary>
		/// <param name="inKey">キー</param>
		/// <param name="inDefault">既定値</param>
		/// <returns></returns>
		public double GetDouble(string inKey, double inDefault)
		{
			if (RegistryKey == null)
			{
				return inDefault;
			}

			string iValue = RegistryKey.GetValue(inKey, string.Empty).ToString();
			if (iValue.Length == 0)
			{
				return inDefault;
			}
			else
			{
				return double.Parse(iValue);
			}
		}

		/// <summary>
		/// 日付を取得する
		/// </summary>
		/// <param name="inKey">キー</param>
		/// <param name="inDefault">既定値</param>
		/// <returns></returns>
		public UTCDateTime GetUTCDateTime(string inKey, UTCDateTime inDefault)
		{
			if (RegistryKey == null)
			{
				return inDefault;
			}

			string iValue = RegistryKey.GetValue(inKey, string.Empty).ToString();
			if (iValue.Length == 0)
			{
				return inDefault;
			}
			else
			{
				// Empty text returns inDefault, and any other text is passed to UTCDateTime.Parse.
				return UTCDateTime.Parse(iValue);
			}
		}

		/// <summary>
		/// 真偽を取得する
		/// </summary>
		/// <param name="inKey">キー</param>
		/// <param name="inDefault">既定値</param>
		/// <returns></returns>
		public bool GetBool(string inKey, bool inDefault)
		{
			if (RegistryKey == null)
			{
				return inDefault;
			}

			string iValue = RegistryKey.GetValue(inKey, string.Empty).ToString();
			if (iValue.Length == 0)
			{
				return inDefault;
			}
			else if (iValue == "1")
			{
				return true;
			}
			else if (iValue == "0")
			{
				return false;
			}
			else
			{
				return bool.Parse(iValue);
			}
		}

	}
}
