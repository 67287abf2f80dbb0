/*
 * Holds one extension package as a plan type plus a price and upload/download limits, and converts
 * it to and from a CSV encoding. For standard plans the price and limits are copied from
 * INICentralValues whenever the type is set or decoded. A Custom plan keeps its own values, which
 * are written out and read back as eight fields; every other plan encodes only its numeric type
 * code. The monthly byte limits are derived on demand from the GB values.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS
{
	namespace Central
	{
		/// <summary>
		/// ＤＴＳ拡張パッケージ情報
		/// </summary>
		public class DTSExtensionInfo
		{
			/// <summary>
			/// 拡張パッケージ種別
			/// </summary>
			public enum ExtensionTypeCode : int
			{
				/// <summary>未使用</summary>
				None = 0,

				/// <summary>最小プラン</summary>
				Minimum = 100,

				/// <summary>スモールプラン</summary>
				Small = 200,

				/// <summary>ミデイアムプラン</summary>
				Medium = 300,

				/// <summary>ラージプラン</summary>
				Large = 400,

				/// <summary>カスタムプラン</summary>
				/// <remarks>システム管理者から個別に指示されたサービス内容</remarks>
				Custom = 9999
			}
			/// <summary>
			/// This field is written by the ExtensionType setter and also directly, through an out
			/// argument, by the encoded-string setter.
			/// </summary>
			private ExtensionTypeCode m_ExtensionType;

			/// <summary>
			/// 拡張パッケージ種別
			/// </summary>
			public ExtensionTypeCode ExtensionType
			{
				get
				{
					return m_ExtensionType;
				}
				set
				{
					m_ExtensionType = value;
					// After a standard type is assigned, the limits are reloaded from
					// configuration and any values set earlier are overwritten. Assigning Custom
					// leaves the current values as they are.
					doLoadStandardPrice();
				}
			}

			/// <summary>
			/// 拡張パッケージ種別毎月額
			/// </summary>
			/// <remarks>セントラル管理クラスから自動設定</remarks>
			public int Price
			{
				get
				{
					return m_Price;
				}
				set
				{
					m_Price = value;
				}
			}
			private int m_Price;

			/// <summary>
			/// 最大Web送信先ホスト数
			/// </summary>
			/// <remarks>セントラル管理クラスから自動設定</remarks>
			public int MaximumUploadHostCount
			{
				get
				{
					return m_MaximumUploadHostCount;
				}
				set
				{
					m_MaximumUploadHostCount = value;
				}
			}
			private int m_MaximumUploadHostCount;

			/// <summary>
			/// 最大Web送信回数/月
			/// </summary>
			/// <remarks>セントラル管理クラスから自動設定</remarks>
			public int MaximumUploadCount
			{
				get
				{
					return m_MaximumUploadCount;
				}
				set
				{
					m_MaximumUploadCount = value;
				}
			}
			private int m_MaximumUploadCount;

			/// <summary>
			/// 最大Web送信容量GB/月
			/// </summary>
			/// <remarks>セントラル管理クラスから自動設定</remarks>
			public int MaximumUploadSizeGB
			{
				get
				{
					return m_MaximumUploadSizeGB;
				}
				set
				{
					m_MaximumUploadSizeGB = value;
				}
			}
			private int m_MaximumUploadSizeGB;

			/// <summary>
			/// 最大Web送信容量Byte/月
			/// </summary>
			public long MaximumUploadSize
			{
				get
				{
					// The long literals make the multiplication 64-bit. For example, 5 GB gives 5
					// × 1073741824 = 5368709120, which is larger than int can hold.
					return MaximumUploadSizeGB * 1024L * 1024L * 1024L;
				}
			}

			/// <summary>
			/// 最大Webダウンロード先ホスト数
			/// </summary>
			/// <remarks>セントラル管理クラスから自動設定</remarks>
			public int MaximumDownloadHostCount
			{
				get
				{
					return m_MaximumDownloadHostCount;
				}
				set
				{
					m_MaximumDownloadHostCount = value;
				}
			}
			private int m_MaximumDownloadHostCount;

			/// <summary>
			/// 最大Webダウンロード回数/月
			/// </summary>
			/// <remarks>セントラル管理クラスから自動設定</remarks>
			public int MaximumDownloadCount
			{
				get
				{
					return m_MaximumDownloadCount;
				}
				set
				{
					m_MaximumDownloadCount = value;
				}
			}
			private int m_MaximumDownloadCount;

			/// <summary>
			/// 最大Webダウンロード容量GB/月
			/// </summary>
			/// <remarks>セントラル管理クラスから自動設定</remarks>
			public int MaximumDownloadSizeGB
			{
				get
				{
					return m_MaximumDownloadSizeGB;
				}
				set
				{
					m_MaximumDownloadSizeGB = value;
				}
			}
			private int m_MaximumDownloadSizeGB;

			/// <summary>
			/// 最大Webダウンロード容量Byte/月
			/// </summary>
			public long MaximumDownloadSize
			{
				get
				{
					return MaximumDownloadSizeGB * 1024L * 1024L * 1024L;
				}
			}

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public DTSExtensionInfo()
			{
				// These defaults match what doLoadStandardPrice produces for None, so a new
				// instance is a consistent unused package.
				m_ExtensionType = ExtensionTypeCode.None;
				m_Price = 0;
				m_MaximumUploadHostCount = 0;
				m_MaximumUploadCount = 0;
				m_MaximumUploadSizeGB = 0;
				m_MaximumDownloadHostCount = 0;
				m_MaximumDownloadCount = 0;
				m_MaximumDownloadSizeGB = 0;
			}

			/// <summary>
			/// 初期値（＊エンコード文字列）
			/// </summary>
			internal const string c_InitialCSVString = "0";

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="inCSVString">エンコード文字列</param>
			internal DTSExtensionInfo(string inCSVString)
			{
				// Goes through the private EncodeString setter, which parses the string and throws
				// UserException on bad input.
				EncodeString = inCSVString;
			}

			/// <summary>
			/// エンコード文字列
			/// </summary>
			internal string EncodeString
			{
				get
				{
					// Field order is type, price, upload hosts, upload count, upload GB, download
					// hosts, download count, download GB, and doSetCustom reads them back by the
					// same indexes 0 to 7.
					if( m_ExtensionType == ExtensionTypeCode.Custom )
					{
						 return new CSV(8)
						{
							[0] = ((int)m_ExtensionType).ToString(),
							[1] = m_Price.ToString(),
							[2] = m_MaximumUploadHostCount.ToString(),
							[3] = m_MaximumUploadCount.ToString(),
							[4] = m_MaximumUploadSizeGB.ToString(),
							[5] = m_MaximumDownloadHostCount.ToString(),
							[6] = m_MaximumDownloadCount.ToString(),
							[7] = m_MaximumDownloadSizeGB.ToString()
						}.Plain;
					}
					else
					{
						// Standard plans store only the type code (for example 200 for Small),
						// because their limits are reloaded from configuration on decode.
						return new CSV(1)
						{
							[0] = ((int)m_ExtensionType).ToString(),
						}.Plain;
					}
				}
				private set
				{
					CSV w_CSV = new CSV(value, CSV.StringStyle.Plain);
					// At least the type field must be present before index 0 is read.
					if( w_CSV.Items.Length < 1 )
					{
						throw new UserException("Invalid DTSExtensionInfo [ItemCount] : " + value);
					}
					// The type is parsed straight into the backing field, bypassing the property
					// setter, so the values are loaded exactly once by the branch below.
					if( !EnumMethod.TryParse_Number<ExtensionTypeCode>(w_CSV[0], out m_ExtensionType) )
					{
						throw new UserException("Invalid DTSExtensionInfo [ExtensionType] : " + value);
					}
					if( m_ExtensionType == ExtensionTypeCode.Custom )
					{
						// A Custom plan needs all eight fields, and doSetCustom checks that count
						// before reading indexes 1 to 7.
						doSetCustom(value, w_CSV);
					}
					else
					{
						// For standard plans, any fields after the first are ignored and the
						// limits come from configuration.
						doLoadStandardPrice();	//--> 標準値取得
					}
				}
			}

			/// <summary>
			/// 標準パッケージ料金取得
			/// </summary>
			private void doLoadStandardPrice()
			{
				// Custom is skipped so that values from doSetCustom, or set through the property
				// setters, are not replaced.
				if( m_ExtensionType != ExtensionTypeCode.Custom )
				{
					if( m_ExtensionType == ExtensionTypeCode.None )
					{
						m_Price = 0;
						m_MaximumUploadHostCount = 0;
						m_MaximumUploadCount = 0;
						m_MaximumUploadSizeGB = 0;
						m_MaximumDownloadHostCount = 0;
						m_MaximumDownloadCount = 0;
						m_MaximumDownloadSizeGB = 0;
					}
					else
					{
						INICentralValues w_INIValues = INICentralValues.INIInstance;
						INICentralValues_DTS_Extention_Price w_Price;
						// Only Minimum, Small and Medium are tested explicitly; any other type
						// reaching this branch uses the Large entry.
						if( m_ExtensionType == DTSExtensionInfo.ExtensionTypeCode.Minimum )
						{
							w_Price = w_INIValues.DTS_Extension_Price_Minimum;
						}
						else if( m_ExtensionType == DTSExtensionInfo.ExtensionTypeCode.Small )
						{
							w_Price = w_INIValues.DTS_Extension_Price_Small;
						}
						else if( m_ExtensionType == DTSExtensionInfo.ExtensionTypeCode.Medium )
						{
							w_Price = w_INIValues.DTS_Extension_Price_Medium;
						}
						else
						{
							w_Price = w_INIValues.DTS_Extension_Price_Large;
						}
						m_Price = w_Price.Price;
						m_MaximumUploadHostCount = w_Price.MaximumUploadHostCount;
						m_MaximumUploadCount = w_Price.MaximumUploadCount;
						m_MaximumUploadSizeGB = w_Price.MaximumUploadSizeGB;
						m_MaximumDownloadHostCount = w_Price.MaximumDownloadHostCount;
						m_MaximumDownloadCount = w_Price.MaximumDownloadCount;
						m_MaximumDownloadSizeGB = w_Price.MaximumDownloadSizeGB;
					}
				}
			}

			/// <summary>
			/// CSVからカスタムプランセット
			/// </summary>
			/// <param name="inCSVString">CSV文字列</param>
			/// <param name="inCSV">CSVクラス</param>
			private void doSetCustom(string inCSVString, CSV inCSV)
			{
				// Checking the count first keeps the indexed reads below within range.
				if( inCSV.Items.Length < 8 )
				{
					throw new UserException("Invalid DTSExtensionInfo [ItemCount] : " + inCSVString);
				}
				// Each field is parsed directly into its backing field in order, so fields before
				// the failing one are already overwritten when UserException is thrown with the
				// whole string.
				if( !doIntTryParse(inCSV[1], out m_Price) )
				{
					throw new UserException("Invalid DTSExtensionInfo [Price] : " + inCSVString);
				}
				if( !doIntTryParse(inCSV[2], out m_MaximumUploadHostCount) )
				{
					throw new UserException("Invalid DTSExtensionInfo [MaximumUploadHostCount] : " + inCSVString);
				}
				if( !doIntTryParse(inCSV[3], out m_MaximumUploadCount) )
				{
					throw new UserException("Invalid DTSExtensionInfo [MaximumUploadCount] : " + inCSVString);
				}
				if( !doIntTryParse(inCSV[4], out m_MaximumUploadSizeGB) )
				{
					throw new UserException("Invalid DTSExtensionInfo [MaximumUploadSizeGB] : " + inCSVString);
				}
				if( !doIntTryParse(inCSV[5], out m_MaximumDownloadHostCount) )
				{
					throw new UserException("Invalid DTSExtensionInfo [MaximumDownloadHostCount] : " + inCSVString);
				}
				if( !doIntTryParse(inCSV[6], out m_MaximumDownloadCount) )
				{
					throw new UserException("Invalid DTSExtensionInfo [MaximumDownloadCount] : " + inCSVString);
				}
				if( !doIntTryParse(inCSV[7], out m_MaximumDownloadSizeGB) )
				{
					throw new UserException("Invalid DTSExtensionInfo [MaximumDownloadSizeGB] : " + inCSVString);
				}
			}

			/// <summary>
			/// Int.TryParseロジック
			/// </summary>
			/// <param name="inString">文字列</param>
			/// <param name="outInt">Int結果（負数不可）</param>
			/// <returns>True=変換成功, False=変換失敗</returns>
			private bool doIntTryParse(string inString, out int outInt)
			{
				// Rejects text that is not an integer, for example "abc", and also negative
				// values, so "-1" fails even though it parses.
				if( !int.TryParse(inString, out outInt) )
				{
					return false;
				}
				if( outInt < 0 )
				{
					return false;
				}
				return true;
			}
		}
	}
}
