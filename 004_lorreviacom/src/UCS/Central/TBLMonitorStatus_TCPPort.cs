/*
 * A TBLMonitorStatus subclass for TCP port checks. It unpacks the base's MonitorKey and
 * MonitorData strings into a display endpoint, a TCPPortInfo target, success and failure counts,
 * and minimum, maximum and average response times in milliseconds. Both constructors parse first
 * with SetMonitorKeyAndData, then register GetMonitorKeyAndData through SetCallBack, which packs
 * one key item and six data items back with BSTRX in Base64Extension form. The display endpoint
 * also supplies the Key3 sort value.
 */
using System.Data.SqlClient;

using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// ステータスのサブクラス[TCPPort]
	/// </summary>
	public class TBLMonitorStatus_TCPPort : TBLMonitorStatus
	{
#region 固有プロパティ

		/// <summary>
		/// 表示用Endpoint
		/// </summary>
		private string m_ForDisplayEndpoint;
		/// <summary>
		/// The only item stored in MonitorKey.
		/// </summary>
		public string ForDisplayEndpoint
		{
			get { return m_ForDisplayEndpoint; }
			set { m_ForDisplayEndpoint = value; }
		}

		/// <summary>
		/// 対象[Endpoint]
		/// </summary>
		public TCPPortInfo TCPPortInfo{get; private set;}

		/// <summary>
		/// 成功数
		/// </summary>
		private int m_SuccessCount;
		public int SuccessCount
		{
			get { return m_SuccessCount; }
			set { m_SuccessCount = value; }
		}

		/// <summary>
		/// エラー検出数
		/// </summary>
		private int m_FailureCount;
		/// <summary>
		/// The public name FailCount is backed by m_FailureCount, which is data item 2.
		/// </summary>
		public int FailCount
		{
			get { return m_FailureCount; }
			set { m_FailureCount = value; }
		}

		/// <summary>
		/// 最小応答時間[ミリ秒]
		/// </summary>
		private long m_MinimumResponseTimeMilliSeconds;
		public long MinimumResponseTimeMilliSeconds
		{
			get { return m_MinimumResponseTimeMilliSeconds; }
			set { m_MinimumResponseTimeMilliSeconds = value; }
		}

		/// <summary>
		/// 最大応答時間[ミリ秒]
		/// </summary>
		private long m_MaximumResponseTimeMilliSeconds;
		public long MaximumResponseTimeMilliSeconds
		{
			get { return m_MaximumResponseTimeMilliSeconds; }
			set { m_MaximumResponseTimeMilliSeconds = value; }
		}

		/// <summary>
		/// 平均応答時間[ミリ秒]
		/// </summary>
		private long m_AverageResponseTimeMilliSeconds;
		public long AverageResponseTimeMilliSeconds
		{
			get { return m_AverageResponseTimeMilliSeconds; }
			set { m_AverageResponseTimeMilliSeconds = value; }
		}
	#endregion
#region コンストラクタ/デストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inNodeID"></param>
		/// <param name="inNodeInstanceID"></param>
		public TBLMonitorStatus_TCPPort(string inNodeID, string inNodeInstanceID) : base(inNodeID,inNodeInstanceID, MonitorTypeCode.TCPPort)
		{
			// Fields are set before the packing callback is registered.
			SetMonitorKeyAndData();
			SetCallBack(new CallBackMethod( GetMonitorKeyAndData));
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inSqlReader"></param>
		public TBLMonitorStatus_TCPPort(SqlDataReader inSqlReader) : base(inSqlReader)
		{
			SetMonitorKeyAndData();
			SetCallBack(new CallBackMethod( GetMonitorKeyAndData));
		}

		/// <summary>
		/// MonitorKeyからデータ部分を解釈
		/// </summary>
		private void SetMonitorKeyAndData()
		{
			// Only MonitorKey is tested. An empty key resets every field and gives a default
			// TCPPortInfo. A non-empty key means MonitorData is parsed too, so the two are
			// expected to be filled together.
			if(MonitorKey.Length == 0)
			{
				m_ForDisplayEndpoint = string.Empty;
				TCPPortInfo = new TCPPortInfo();
				m_SuccessCount = 0;
				m_FailureCount = 0;
				m_MinimumResponseTimeMilliSeconds = 0;
				m_MaximumResponseTimeMilliSeconds = 0;
				m_AverageResponseTimeMilliSeconds = 0;
			}
			else
			{
				BSTRX lxKey = new BSTRX(MonitorKey,BSTRX.StringStyle.Base64Extension);

				m_ForDisplayEndpoint = lxKey[0];

				// Items are read by fixed position 0 to 5, in the order GetMonitorKeyAndData
				// writes them. Counts and times go through int.Parse and long.Parse, so a
				// non-numeric item makes the constructor throw.
				BSTRX lxData = new BSTRX(MonitorData,BSTRX.StringStyle.Base64Extension);
				//[0]
				TCPPortInfo = new TCPPortInfo(lxData[0]);
				//[1]
				m_SuccessCount = int.Parse(lxData[1]);
				//[2]
				m_FailureCount = int.Parse(lxData[2]);
				//[3]
				m_MinimumResponseTimeMilliSeconds = long.Parse(lxData[3]);
				//[4]
				m_MaximumResponseTimeMilliSeconds = long.Parse(lxData[4]);
				//[5]
				m_AverageResponseTimeMilliSeconds = long.Parse(lxData[5]);
			}
		}

		/// <summary>
		/// MonitorKey/MonitorDataを取得
		/// </summary>
		private void GetMonitorKeyAndData()
		{
			// MonitorKeyの設定
			BSTRX lxKey = new BSTRX(1);
			lxKey[0] = m_ForDisplayEndpoint;
			MonitorKey =  lxKey.Base64Extension;
			
			// MonitorDataの設定
			BSTRX lxData = new BSTRX(6);
			// TCPPortInfo is stored as its EncodeString and rebuilt by the TCPPortInfo string
			// constructor on read. Both constructor branches assign it, so it is set by the time
			// this runs.
			lxData[0] = TCPPortInfo.EncodeString;
			lxData[1] = m_SuccessCount.ToString();
			lxData[2] = m_FailureCount.ToString();
			lxData[3] = m_MinimumResponseTimeMilliSeconds.ToString();
			lxData[4] = m_MaximumResponseTimeMilliSeconds.ToString();
			lxData[5] = m_AverageResponseTimeMilliSeconds.ToString();
			MonitorData = lxData.Base64Extension;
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
			// Fixed Key2 for every TCP port status. The custom subclass uses 5000.
			get{return 3200;}
		}

		/// <summary>
		/// Key3値を取得
		/// </summary>
		/// <returns></returns>
		protected override string GetSortKey3()
		{
			// Key3 is the display endpoint turned into a hex string by
			// ConvertMethod.String2HexString.
			return ConvertMethod.String2HexString(ForDisplayEndpoint);
		}
#endregion
	}
}
