/*
 * A TBLMonitorStatus subclass for custom monitor entries that keeps its fields packed in the
 * base's MonitorKey and MonitorData strings. Each constructor unpacks those strings into typed
 * properties with SetMonitorKeyAndData, then hands GetMonitorKeyAndData to SetCallBack. That
 * method packs the properties back: five key parts into MonitorKey and six data items into
 * MonitorData, both through BSTRX in Base64Extension form. Sort and display keys are hex strings
 * built from the unpacked parts.
 */
using System;
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using GraphTypeCode = lorrevia.com.UCS.Monitor.MNTCustom1.GraphTypeCode;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// ステータスのサブクラス[Custom]
	/// </summary>
	public class TBLMonitorStatus_Custom : TBLMonitorStatus
	{
#region プロパティ

		/// <summary>
		/// Parts 0 to 4 of MonitorKey, in this order.
		/// </summary>
		public string	CustomKey1		{get;set;}
		public string	CustomKey2		{get;set;}
		public string	CustomKey3		{get;set;}
		public string	CustomKey4		{get;set;}
		public string	CustomKey5	    {get;set;}
		//---
		public string 	CustomOrderName {get;set;}
		public string 	CustomKeyString {get;set;}
		public string 	CustomValueString {get;set;}
		/// <summary>
		/// Item 3 of MonitorData, written with SaveDateTimeWithMillisec and read back through the
		/// UTCDateTime string constructor.
		/// </summary>
		public UTCDateTime LimitOverTime	{get; set;}
		public float 	CustomValue 	{get;set;}
		public GraphTypeCode	GraphType   {get;set;}

#endregion
#region コンストラクタ/デストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inNodeID"></param>
		/// <param name="inNodeInstanceID"></param>
		public TBLMonitorStatus_Custom(string inNodeID, string inNodeInstanceID) : base(inNodeID,inNodeInstanceID, MonitorTypeCode.Custom)
		{
			// The properties are filled before the callback that reads them is registered.
			SetMonitorKeyAndData();
			SetCallBack(new CallBackMethod( GetMonitorKeyAndData));
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inSqlReader"></param>
		public TBLMonitorStatus_Custom(SqlDataReader inSqlReader) : base(inSqlReader)
		{
			SetMonitorKeyAndData();
			SetCallBack(new CallBackMethod( GetMonitorKeyAndData));
		}

		/// <summary>
		/// MonitorKeyからデータ部分を解釈
		/// </summary>
		private void SetMonitorKeyAndData()
		{
			// An empty MonitorKey gives five empty key parts.
			if(MonitorKey.Length == 0)
			{
				CustomKey1 	= string.Empty;
				CustomKey2	= string.Empty;
				CustomKey3	= string.Empty;
				CustomKey4	= string.Empty;
				CustomKey5	= string.Empty;
			}
			else
			{
				BSTRX lx = new BSTRX(MonitorKey,BSTRX.StringStyle.Base64Extension);
				CustomKey1 	= lx[0];
				CustomKey2	= lx[1];
				CustomKey3	= lx[2];
				CustomKey4	= lx[3];
				CustomKey5	= lx[4];
			}

			// An empty MonitorData sets all six data properties to defaults and skips parsing.
			if(MonitorData.Length == 0)
			{
				CustomOrderName		= string.Empty;
				CustomKeyString		= string.Empty;
				CustomValueString	= string.Empty;
				LimitOverTime		= UTCDateTime.InitialDateTime;
				CustomValue			= 0.0F;
				GraphType			= GraphTypeCode.Plain;
				return;
			}
			BSTRX lx1 = new BSTRX(MonitorData,BSTRX.StringStyle.Base64Extension);
			CustomOrderName		= lx1[0];
			CustomKeyString		= lx1[1];
			CustomValueString	= lx1[2];
			LimitOverTime		= new UTCDateTime(lx1[3]);
			// Data holding only the first four items gets CustomValue 0 and GraphType Plain. With
			// more than four items, both item 4 and item 5 are parsed.
			if(lx1.Items.Length > 4)
			{
				CustomValue	= 	System.Single.Parse(lx1[4]);
				GraphType	=	(GraphTypeCode)int.Parse(lx1[5]);
			}
			else
			{
				CustomValue = 0.0F;
				GraphType	= GraphTypeCode.Plain;
			}
		}

		/// <summary>
		/// MonitorKey/MonitorDataを取得
		/// </summary>
		private void GetMonitorKeyAndData()
		{
			// Always writes five key parts and six data items, so data written here takes the
			// longer branch of SetMonitorKeyAndData when read back.
			BSTRX lx1 = new BSTRX(5);
			lx1[0] = CustomKey1;
			lx1[1] = CustomKey2;
			lx1[2] = CustomKey3;
			lx1[3] = CustomKey4;
			lx1[4] = CustomKey5;
			
			MonitorKey =  lx1.Base64Extension;
			
			BSTRX lx2 = new BSTRX(6);
			lx2[0] = CustomOrderName;
			lx2[1] = CustomKeyString;
			lx2[2] = CustomValueString;
			lx2[3] = LimitOverTime.SaveDateTimeWithMillisec;
			// The float is written with ToString and the enum as its int value, matching
			// Single.Parse and int.Parse on the read side.
			lx2[4] = CustomValue.ToString();
			lx2[5] = ((int)GraphType).ToString();
			MonitorData = lx2.Base64Extension;
		}
#endregion
#region 静的処理
		/// <summary>
		/// Key2値を取得
		/// </summary>
		/// <returns></returns>
		protected override int GetSortKey2()
		{
			return SortKey2;
		}
		/// <summary>
		/// Key2値を取得
		/// </summary>
		public static int SortKey2
		{
			// Fixed Key2 for every custom status. The TCPPort subclass uses 3200.
			get{return 5000;}
		}
		/// <summary>
		/// Key3値を取得
		/// </summary>
		/// <returns></returns>
		protected override string GetSortKey3()
		{
			// Key3 is built from the order name and key string, not from the five key parts.
			return TBLMonitorStatus.Keys2HexString(new string[]{CustomOrderName,CustomKeyString});
		}

#endregion
#region ソート用取得

		/// <summary>
		/// Key3値を64listに表示する場合用
		/// </summary>
		/// <returns></returns>
		public override string GetJxx403()
		{
			// Display value built from the first three key parts. The static overload below gives
			// the same string from raw parts without an instance.
			return GetJxx403(CustomKey1, CustomKey2, CustomKey3);
		}
		/// <summary>
		///  Key3値を64listに表示する場合用
		/// </summary>
		/// <returns></returns>
		public static string GetJxx403(string inCustomKey1,string inCustomKey2,string inCustomKey3)
		{
			return TBLMonitorStatus.Keys2HexString(new string[]{inCustomKey1,inCustomKey2,inCustomKey3});
		}
		/// <summary>
		/// Key5値を64listに表示する場合用
		/// </summary>
		/// <returns></returns>
		public override string GetJxx405()
		{
			// Display value built from key parts 4 and 5, with a matching static overload.
			return GetJxx405(CustomKey4, CustomKey5);
		}
		/// <summary>
		/// Key5値を64listに表示する場合用
		/// </summary>
		/// <returns></returns>
		public static string GetJxx405(string inCustomKey4,string inCustomKey5)
		{
			return TBLMonitorStatus.Keys2HexString(new string[]{inCustomKey4, inCustomKey5});
		}

#endregion
	}
}
