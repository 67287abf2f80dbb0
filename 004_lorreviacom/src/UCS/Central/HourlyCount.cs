/*
 * Counts, for one calendar month, how many records had an occurrence in each hour slot. The
 * constructor sizes Counts to days-in-month times 24; for example, a 30-day month gives 720 slots.
 * Each AddRecord call takes a flag array of exactly that length. It increments RecordCount once
 * per call, and increments TotalCount and the matching slot once for each true flag.
 */
using System;

using lorrevia.com.Bridge.Common;			// for UserException

namespace lorrevia.com.UCS.Central
{
	/// <summary>時間帯別の件数</summary>
	public class HourlyCount
	{
		/// <summary>年</summary>
		public int YYYY { get; private set; }
		/// <summary>月</summary>
		public int MM { get; private set; }
		/// <summary>対象とした件数</summary>
		public int RecordCount { get; private set; }
		/// <summary>総計</summary>
		public int TotalCount { get; private set; }
		/// <summary>時間帯別件数</summary>
		public int[] Counts { get; private set; }
		/// <summary>コンストラクタ</summary>
		/// <param name="inYYYY">年</param>
		/// <param name="inMM">月</param>
		public HourlyCount(int inYYYY, int inMM)
		{
			this.YYYY = inYYYY;
			this.MM = inMM;
			this.RecordCount = 0;
			this.TotalCount = 0;
			// 初期化
			Counts = new int[DateTime.DaysInMonth(this.YYYY, this.MM) * 24];
			for (int ix = 0; ix < Counts.Length; ix++) Counts[ix] = 0;
		}
		/// <summary>件数の加算</summary>
		/// <param name="inBitOn">毎時発生したかの配列</param>
		internal void AddRecord(bool[] inBitOn)
		{
			this.RecordCount++;
			// Any other length raises UserException, and by then RecordCount has already been
			// incremented for this call.
			if (Counts.Length != inBitOn.Length) throw new UserException("HourlyCount Bit Length Unmatch");
			for (int ix = 0; ix < inBitOn.Length; ix++)
			{
				if (inBitOn[ix]) { this.TotalCount++; Counts[ix]++; }
			}
		}
	}
}
