/*
 * Holds a TCP-port error condition whose three settings (condition type, endpoint text and
 * response wait in milliseconds) are packed into the base class's ErrorConditionValue as a
 * three-element BSTRX Base64 string. Each constructor lets the base create or load the record,
 * then unpacks the value into properties. It then registers GetErrorConditionValue as a callback
 * so the base can have the properties packed back. An empty value yields NoCondition, an empty
 * endpoint and 10000 ms.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.UCS.Central
{
	/// <summary>エラー条件判定TCPポート</summary>
	public class TBLErrorCondition_TCPPort : TBLErrorCondition
	{
		/// <summary>エラー条件</summary>
		public enum ConditionTypeCode
		{
			/// <summary>無条件</summary>
			NoCondition = 100,
			/// <summary>表示</summary>
			Display = 200,
			/// <summary>FQDN</summary>
			FQDN = 300,
			/// <summary>ポート番号</summary>
			PortNumber = 310,
		}
		/// <summary>エラー条件：枝番コード定義</summary>
		public ConditionTypeCode ConditionType { get; set; }

		/// <summary>エンドポイント、文書化の目的</summary>
		public String EndpointString { get; set; }
		/// <summary>待ち時間（ミリ秒）</summary>
		public int ResponseMilliSeconds { get; set; }


		/// <summary>コンストラクタ</summary>
		public TBLErrorCondition_TCPPort() : base(ErrorConditionTypeCode.TCPPort) 
		{
			// Properties are unpacked before the callback is registered, so they hold the stored
			// or default values first.
			SetErrorConditionValue();
			SetCallBack(new CallBackMethod(GetErrorConditionValue));
		}
		/// <summary>コンストラクタ</summary>
		/// <param name="inSqlReader">SqlDataReaderクラス</param>
		public TBLErrorCondition_TCPPort(System.Data.SqlClient.SqlDataReader inSqlReader) : base(inSqlReader)
		{
			SetErrorConditionValue();
			SetCallBack(new CallBackMethod(GetErrorConditionValue));
		}
		/// <summary>コンストラクタ</summary>
		/// <param name="inEncodeString">エラー条件（値）のBSTRX＋Base64文字列</param>
		public TBLErrorCondition_TCPPort(string inEncodeString) : base(inEncodeString)
		{
			SetErrorConditionValue();
			SetCallBack(new CallBackMethod(GetErrorConditionValue));
		}
		/// <summary>
		/// エラー条件を解析して、プロパティを設定する。
		/// </summary>
		private void SetErrorConditionValue()
		{
			// An empty value, such as one from a newly created record, selects the defaults
			// instead of parsing.
			if (ErrorConditionValue.Length == 0)
			{
				// 規定値の設定
				this.ConditionType = ConditionTypeCode.NoCondition;	// 無条件
				this.EndpointString = string.Empty;
				this.ResponseMilliSeconds = 10000;					// 10秒
			}
			else
			{
				// 変換、分割
				BSTRX wbs = new BSTRX(ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
				// プロパティの設定
				this.ConditionType = (TBLErrorCondition_TCPPort.ConditionTypeCode)Int32.Parse(wbs[0]);
				this.EndpointString = wbs[1];
				// Int32.Parse throws FormatException if the stored text is not numeric.
				this.ResponseMilliSeconds = Int32.Parse(wbs[2]);
			}
		}
		/// <summary>
		/// プロパティから、BSTRX+Base64でerror_condition_valueを設定する。
		/// </summary>
		private void GetErrorConditionValue()
		{
			BSTRX wbs = new BSTRX(3);
			// The type is stored as its integer, for example PortNumber as "310", and parsed back
			// as an integer by SetErrorConditionValue.
			wbs[0] = ((int)this.ConditionType).ToString();
			wbs[1] = this.EndpointString;
			wbs[2] = this.ResponseMilliSeconds.ToString();
			// This overwrites the base value completely, so it always reflects all three current
			// properties.
			ErrorConditionValue = wbs.Base64Extension;
		}

	}
}
