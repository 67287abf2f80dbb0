/*
 * Packs a list of strings into one string and back, using the length-prefixed layout described in
 * the class summary. That string can also be wrapped in the Base64Extension or HexString text
 * forms through ConvertMethod. Export picks the width of each length prefix from the longest item
 * unless DataLengthSize fixes it, and import reads the header and walks the prefixes. The Plain,
 * Base64Extension and HexString setters replace Items. Parse and TryParse build a new instance;
 * Parse throws UserException on bad input, while TryParse returns false.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// BSTRX	Bridge String with heading Transfer format
	///
	/// 	StringTableを継承し、多重文字列を1つの文字列に変換するクラスです。
	///
	///		StringTableクラスとの差分は、文字列長の桁数を先頭部分に挿入したことです。
	///
	/// 	[BSTRX 形式]
	///			[2桁 文字列長の桁数]
	///			[10桁 個数]
	///			[文字列長] + [文字列]		// 0～
	///
	/// </summary>
	public class BSTRX : StringTable
	{
		#region 定義
		public enum StringStyle
		{
			Base64Extension = 1
		,
			HexString = 2
		,
			Plain = 9
		}
		/// <summary>
		/// 0 means the prefix width is chosen from the data at export; a value from 1 to 10 fixes
		/// the width.
		/// </summary>
		private int m_DataLengthSize = 0;
		#endregion == 定義 ==

		#region コンストラクタ
		public BSTRX()
			: base()
		{
		}

		public BSTRX(int inEntry)
			: base(inEntry)
		{
		}

		public BSTRX(int inEntry, string inInitialize)
			: base(inEntry, inInitialize)
		{
		}

		public BSTRX(string[] inItems)
			: base(inItems)
		{
		}

		public BSTRX(List<string> inList)
			: base(inList)
		{
		}

		/// <summary>
		/// Any style other than Plain or Base64Extension is decoded as HexString.
		/// </summary>
		public BSTRX(string inString, StringStyle inStyle)
		{
			if (inStyle == StringStyle.Plain)
			{
				Plain = inString;
			}
			else if (inStyle == StringStyle.Base64Extension)
			{
				Base64Extension = inString;
			}
			else
			{
				HexString = inString;
			}
		}
		#endregion == コンストラクタ ==

		#region プロパティ
		public int DataLengthSize
		{
			get { return m_DataLengthSize; }
			set
			{
				if (value > 10)
				{
					throw new UserException("Data size is too large.");
				}
				if (value < 0)
				{
					throw new UserException("Data size is too small.");
				}
				m_DataLengthSize = value;
			}
		}

		public string Plain
		{
			get { return ExportString(); }
			set
			{
				string[] wItems = doImportString(value);
				if (wItems == null)
				{
					throw new UserException("Invalid Format as BSTRX.");
				}
				Items = wItems;
			}
		}

		public string Base64Extension
		{
			get { return ConvertMethod.String2Base64Extension(ExportString()); }
			set { Plain = ConvertMethod.Base64Extension2String(value); }
		}

		public string HexString
		{
			get { return ConvertMethod.String2HexString(ExportString()); }
			set { Plain = ConvertMethod.HexString2String(value); }
		}
		#endregion == プロパティ ==

		#region Import/Export (Private)
		/// <summary>
		/// The width is the digit count of the longest item, so the items "ab" and "hello" give
		/// width 1 and the output "01" + "0000000002" + "2ab" + "5hello". An empty list gives
		/// "010000000000". A fixed DataLengthSize narrower than the data needs throws
		/// UserException, and a wider one zero-pads every prefix.
		/// </summary>
		private string ExportString()
		{
			//文字列の最大長を算出
			//文字列長の桁数を最大長に合わせることで、データ量を削減する。
			int wMaxLength = 0;
			foreach (string wItem in ItemList)
			{
				if (wMaxLength < wItem.Length)
				{
					wMaxLength = wItem.Length;
				}
			}
			int wLengthSize = wMaxLength.ToString().Length;
			if (m_DataLengthSize != 0)
			{
				if (wLengthSize > m_DataLengthSize)
				{
					throw new UserException("Data size is too small.");
				}
				wLengthSize = m_DataLengthSize;
			}
			string wFormat = "D" + wLengthSize.ToString();

			StringBuilder wOut = new StringBuilder(1024);
			// 出力先頭に文字列長の桁数と個数を付与しておく。
			wOut.Append(wLengthSize.ToString("D2") + ItemList.Count.ToString("D10"));

			foreach (string wItem in ItemList)
			{
				wOut.Append(wItem.Length.ToString(wFormat) + wItem);
			}

			return wOut.ToString();
		}

		public static BSTRX Parse(string inEncodeString, StringStyle inStringStyle)
		{
			string wString;
			if (inStringStyle == StringStyle.Base64Extension)
			{
				wString = ConvertMethod.Base64Extension2String(inEncodeString);
			}
			else if (inStringStyle == StringStyle.HexString)
			{
				wString = ConvertMethod.HexString2String(inEncodeString);
			}
			else
			{
				wString = inEncodeString;
			}

			string[] wStrings = doImportString(wString);
			if (wStrings == null)
			{
				throw new UserException("Invalid Format as BSTRX.");
			}

			return new BSTRX(wStrings);
		}

		/// <summary>
		/// Empty input yields an empty array. A malformed header, a width of 00, a non-numeric
		/// prefix or an item running past the end yields null. The header pattern allows widths 00
		/// to 19 and is anchored only at the start, so characters after the last item are ignored.
		/// </summary>
		private static string[] doImportString(string inString)
		{
			if (inString.Length == 0)
			{
				return new string[] { };
			}
			if (!CheckMethod.RegularExpression(inString, "^[01][0-9][0-9]{10}"))
			{
				return null;
			}

			int wLengthSize = int.Parse(inString.Substring(0, 2));
			if (wLengthSize == 0)
			{
				return null;
			}
			int wEntries = int.Parse(inString.Substring(2, 10));
			int wNextPosition = 12;
			string[] wStrings = new string[wEntries];
			for (int index = 0; index < wEntries; index++)
			{
				int wEnd = wNextPosition + wLengthSize;
				if (inString.Length < wEnd)
				{
					return null;
				}
				int wLength;
				if (!int.TryParse(inString.Substring(wNextPosition, wLengthSize), out wLength))
				{
					return null;
				}
				wNextPosition = wEnd;
				wEnd = wNextPosition + wLength;
				if (inString.Length < wEnd)
				{
					return null;
				}
				wStrings[index] = inString.Substring(wNextPosition, wLength);
				wNextPosition = wEnd;
			}

			return wStrings;
		}

		/// <summary>
		/// Only FormatException, ArgumentException and OverflowException from decoding become
		/// false; any other exception propagates. A failed import also returns false, with outBSTRX
		/// left null.
		/// </summary>
		public static bool TryParse(string inEncodeString, StringStyle inStringStyle, out BSTRX outBSTRX)
		{
			outBSTRX = null;
			string wString;

			if (inStringStyle == StringStyle.Base64Extension)
			{
				try
				{
					wString = ConvertMethod.Base64Extension2String(inEncodeString);
				}
				catch (FormatException)
				{
					return false;
				}
				catch (ArgumentException)
				{
					return false;
				}
				catch (OverflowException)
				{
					return false;
				}
				catch { throw; }
			}
			else if (inStringStyle == StringStyle.HexString)
			{
				try
				{
					wString = ConvertMethod.HexString2String(inEncodeString);
				}
				catch (FormatException)
				{
					return false;
				}
				catch (ArgumentException)
				{
					return false;
				}
				catch (OverflowException)
				{
					return false;
				}
				catch { throw; }
			}
			else
			{
				wString = inEncodeString;
			}

			string[] wStrings = doImportString(wString);
			if (wStrings == null)
			{
				return false;
			}
			outBSTRX = new BSTRX(wStrings);
			return true;
		}
		#endregion == Import/Export ==
	}
}
