using System;

namespace lorrevia.com.UCS
{
	namespace Central
	{
		/// <summary>
		/// 日付毎カウント(１月の日数分)
		/// </summary>
		public class DailyCount
		{
			/// <summary>
			/// 年
			/// </summary>
			public int YYYY { get; private set; }

			/// <summary>
			/// 月
			/// </summary>
			public int MM { get; private set; }

			/// <summary>
			/// カウント種別
			/// </summary>
			public CounterTypeCode CounterType { get; private set; }

			/// <summary>
			/// カウント値
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public int[] Counts { get; set; }

			/// <summary>
			/// トータルカウント
			/// </summary>
			/// <remarks>月のトータル</remarks>
			public int TotalCount
			{
				get
				{
					// The total is computed once and cached; writes made later into the Counts
					// array, or a new array assigned to Counts, are not reflected in it.
					if( m_TotalCount == null )
					{
						int w_TotalCount = 0;
						// Throws if Counts has been set to null before the first read of
						// TotalCount.
						foreach( int w_Count in Counts )
						{
							// The sum is unchecked int arithmetic, so a very large month total can
							// wrap to a negative value.
							w_TotalCount += w_Count;
						}
						m_TotalCount = w_TotalCount;
					}
					return( (int)m_TotalCount );
				}
			}
			private int? m_TotalCount = null;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="inYYYY">年</param>
			/// <param name="inMM">月</param>
			/// <param name="inCounterType">カウント種別</param>
			public DailyCount(int inYYYY, int inMM, CounterTypeCode inCounterType)
			{
				YYYY = inYYYY;
				MM = inMM;
				CounterType = inCounterType;
				// The array holds one slot per day, index 0 being the first of the month; for
				// example February 2024 gives 29 slots. DaysInMonth throws if the month is outside
				// 1 to 12 or the year outside 1 to 9999.
				Counts = new int[DateTime.DaysInMonth(YYYY, MM)];
				// New int arrays already start at zero, so this loop only restates that starting
				// state.
				for( int i = 0; i < Counts.Length; i++ )
				{
					Counts[i] = 0;
				}
			}
		}

		/// <summary>
		/// 日付毎カウントセット(１月の日数分×使用種別)
		/// </summary>
		public class DailyCounts
		{
			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="inYYYY">年</param>
			/// <param name="inMM">月</param>
			public DailyCounts(int inYYYY, int inMM)
			{
				// Every counter type gets its own DailyCount for the same year and month, so all
				// of them have the same number of day slots and can be indexed by the same day.
				Resource = new DailyCount(inYYYY, inMM, CounterTypeCode.Resource);
				Process_Service = new DailyCount(inYYYY, inMM, CounterTypeCode.Process_Service);
				Log = new DailyCount(inYYYY, inMM, CounterTypeCode.Log);
				SendCommand = new DailyCount(inYYYY, inMM, CounterTypeCode.SendCommand);
				Custom0 = new DailyCount(inYYYY, inMM, CounterTypeCode.Custom0);
				Custom1 = new DailyCount(inYYYY, inMM, CounterTypeCode.Custom1);
				EndpointWatch = new DailyCount(inYYYY, inMM, CounterTypeCode.EndpointWatch);
				APIWatch = new DailyCount(inYYYY, inMM, CounterTypeCode.APIWatch);
				Notification = new DailyCount(inYYYY, inMM, CounterTypeCode.Notification);
				SendMail = new DailyCount(inYYYY, inMM, CounterTypeCode.SendMail);
				WebHook = new DailyCount(inYYYY, inMM, CounterTypeCode.WebHook);
				CallPhone_Japan = new DailyCount(inYYYY, inMM, CounterTypeCode.CallPhone_Japan);
				CallPhone_Other = new DailyCount(inYYYY, inMM, CounterTypeCode.CallPhone_Other);
				CallPhone_Request_Automatic = new DailyCount(inYYYY, inMM, CounterTypeCode.CallPhone_Request_Automatic);
				CallPhone_Request_Manual = new DailyCount(inYYYY, inMM, CounterTypeCode.CallPhone_Request_Manual);
				CallPhone_Request_NumberCheck = new DailyCount(inYYYY, inMM, CounterTypeCode.CallPhone_Request_NumberCheck);
				AccessAPI = new DailyCount(inYYYY, inMM, CounterTypeCode.AccessAPI);
			}

			/// <summary>
			/// リソース管理利用
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount Resource { get; private set; }

			/// <summary>
			/// 処理起動利用
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount Process_Service { get; private set; }

			/// <summary>
			/// ログ格納
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount Log { get; private set; }

			/// <summary>
			/// コマンド送信
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount SendCommand { get; private set; }

			/// <summary>
			/// グループ０
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount Custom0 { get; private set; }

			/// <summary>
			/// グループ１
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount Custom1 { get; private set; }

			/// <summary>
			/// EndpointWatch
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount EndpointWatch { get; private set; }

			/// <summary>
			/// APIWatch
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount APIWatch { get; private set; }

			/// <summary>
			/// 通知
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount Notification { get; private set; }

			/// <summary>
			/// メール送信
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount SendMail { get; private set; }

			/// <summary>
			/// WebHook送信
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount WebHook { get; private set; }

			/// <summary>
			/// 電話コール国内
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount CallPhone_Japan { get; private set; }

			/// <summary>
			/// 電話コール国外
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount CallPhone_Other { get; private set; }

			/// <summary>
			/// 電話認識自動リクエスト
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount CallPhone_Request_Automatic { get; private set; }

			/// <summary>
			/// 電話認識手動リクエスト
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount CallPhone_Request_Manual { get; private set; }

			/// <summary>
			/// 電話認識番号チェック
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount CallPhone_Request_NumberCheck { get; private set; }

			/// <summary>
			/// Centralパブリック API アクセス回数
			/// </summary>
			/// <remarks>月の日カウント数</remarks>
			public DailyCount AccessAPI { get; private set; }
		}
	}
}
