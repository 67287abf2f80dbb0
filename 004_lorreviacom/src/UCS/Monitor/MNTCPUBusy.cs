/*
 * Holds one CPU busy-percentage measurement for a named CPU and can merge later measurements into
 * it. It keeps a time-weighted total, the minimum, the maximum and the watched milliseconds, so
 * the average can be recovered as total divided by milliseconds. A record is built from a live
 * reading, where the span comes from the start and occurred times or is fixed at one millisecond,
 * or from a BSTRX item array in either a short three-item layout or the full seven-item layout.
 * SetItem writes the seven items back at offsets from base.BaseItemCount, in the order the BSTRX
 * constructor reads them, and AppendMonitor folds another record of this type into this one.
 */
using System;
using System.Threading;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// Extends MNTBase_WithStatus, whose WatcherStatus is stored as the seventh item after the base
    /// items, which is why the constructors ask for NewestVersionBaseItemCount + 7 items.
    /// </summary>
    public class MNTCPUBusy : MNTBase_WithStatus
    {
//======================================================================
//	Classメンバ
//======================================================================
	    String m_CPUName;
	    /// <summary>
	    /// Sum of busy percent multiplied by the milliseconds it covered, not a percent itself; 50%
	    /// held for 1000 ms contributes 50000.
	    /// </summary>
	    Double m_BusyPercent_Total;
	    /// <summary>
	    /// Lowest single reading across this record and every record appended to it.
	    /// </summary>
	    float m_BusyPercent_Min;
	    /// <summary>
	    /// Highest single reading across this record and every record appended to it.
	    /// </summary>
	    float m_BusyPercent_Max;
	    /// <summary>
	    /// Total milliseconds covered by this record and all appended ones; the divisor for
	    /// BusyPercent_Average.
	    /// </summary>
	    double m_WatchMilliSeconds;

        /// <summary>
        /// Set by each constructor and left alone by AppendMonitor, so after merging it still marks
        /// the start of the first record.
        /// </summary>
        public override UTCDateTime WatchStartTime { get; protected set; }
        public String CPUName { get { return this.m_CPUName; } }
	    public Double BusyPercent_Total { get { return this.m_BusyPercent_Total; } }
	    /// <summary>
	    /// Recovers the time-weighted mean, e.g. a total of 110000 over 4000 ms returns 27.5; a
	    /// zero span, possible when the first constructor gets equal start and occurred times,
	    /// returns 0 instead of dividing.
	    /// </summary>
	    public float BusyPercent_Average { get { if (this.m_WatchMilliSeconds == 0) { return 0; } return (float)(this.m_BusyPercent_Total / this.m_WatchMilliSeconds); } }
	    public float BusyPercent_Min { get { return this.m_BusyPercent_Min; } }
	    public float BusyPercent_Max { get { return this.m_BusyPercent_Max; } }
	    public double WatchMilliSeconds { get { return this.m_WatchMilliSeconds; } }



//======================================================================
//	abstractメソッドの実装（デフォルトifメソッド実装）
//======================================================================
	    public override void AppendMonitor(MNTBase inMNTBase)
        {
            // The cast throws InvalidCastException for a record of another type, and CPUName is
            // not compared, so readings of different CPUs would be mixed if passed in.
            MNTCPUBusy _MNTCPUBusy = (MNTCPUBusy)inMNTBase;
            // The merged record takes the appended record's occurrence time while WatchStartTime
            // stays put, so start to occurred spans the whole merged period.
            this.OccurredTime = _MNTCPUBusy.OccurredTime;
            // Summing both spans and weighted totals keeps the average exact: 50% over 1000 ms
            // merged with 20% over 3000 ms gives 110000 / 4000 = 27.5%, not the plain mean of 35%.
            this.m_WatchMilliSeconds += _MNTCPUBusy.WatchMilliSeconds;
		    this.m_BusyPercent_Total += _MNTCPUBusy.BusyPercent_Total;
		    // Extremes only widen, comparing each record's own minimum and maximum, so they stay
		    // the lowest and highest single readings.
		    if ( this.m_BusyPercent_Min > _MNTCPUBusy.BusyPercent_Min )
		    {
		        this.m_BusyPercent_Min = _MNTCPUBusy.BusyPercent_Min;
            }
		    if ( this.m_BusyPercent_Max < _MNTCPUBusy.BusyPercent_Max )
		    {
		        this.m_BusyPercent_Max = _MNTCPUBusy.BusyPercent_Max;
            }
	    }

        //======================================================================
        //	コンストラクタ
        //======================================================================
        public MNTCPUBusy(
                WatcherTypeCode inWatcherType,
                UTCDateTime inWatchStartTime,
                String inCPUName,
                float inBusyPercent,
                UTCDateTime inOccurredTime)
            : base(
                MonitorRecTypeCode.CPUBusy,
                inWatcherType,
                MNTBase.NewestVersionBaseItemCount + 7,
                null,
                null,
                null,
                inOccurredTime)
        {
            // This overload sends null owner ID, owner code and node ID to the base; the span is
            // occurred minus start time, zero when both are equal and negative if start is later.
            System.TimeSpan _TimeSpan = inOccurredTime.DateTime - inWatchStartTime.DateTime;
            this.m_WatchMilliSeconds = _TimeSpan.TotalMilliseconds;
            this.WatchStartTime = inWatchStartTime;
            this.m_CPUName = inCPUName;
            // Stores the reading weighted by its span, e.g. 40% over 2000 ms becomes 80000, so
            // AppendMonitor can add totals directly.
            this.m_BusyPercent_Total = inBusyPercent * this.m_WatchMilliSeconds;
            // A single reading is both its own minimum and maximum.
            this.m_BusyPercent_Min = inBusyPercent;
            this.m_BusyPercent_Max = inBusyPercent;
        }


        //======================================================================
        //	コンストラクタ
        //======================================================================
	    public MNTCPUBusy(
                WatcherTypeCode inWatcherType,
                    String inOwnerID,
			        String inOwnerCD,
			        String inNodeID,
			        String inCPUName,
			        float inBusyPercent,
                    UTCDateTime inOccurredTime)
            : base(
			        MonitorRecTypeCode.CPUBusy,
                    inWatcherType,
			        MNTBase.NewestVersionBaseItemCount + 7,
			        inOwnerID,
			        inOwnerCD,
			        inNodeID,
			        inOccurredTime)
        {
            // With no start time given, a one-millisecond span ending at the occurred time is
            // assumed, so the total equals the percent itself, e.g. 35% gives 35.
            this.m_WatchMilliSeconds = 1;
            // Start is placed one millisecond before the occurred time, consistent with the fixed
            // span above.
            this.WatchStartTime = new UTCDateTime(inOccurredTime.DateTime.AddMilliseconds(-1));
            this.m_CPUName = inCPUName;
            this.m_BusyPercent_Total = inBusyPercent * this.m_WatchMilliSeconds;
            this.m_BusyPercent_Min = inBusyPercent;
            this.m_BusyPercent_Max = inBusyPercent;
	    }

        //======================================================================
        //	コンストラクタ
        //======================================================================
        public MNTCPUBusy(BSTRX inBSTRX)
            : base(inBSTRX)
        {
		    // Items of this class start at base.BaseItemCount: offset 0 is the start time and
		    // offset 1 the CPU name.
		    this.WatchStartTime = new UTCDateTime(inBSTRX[base.BaseItemCount]);
		    this.m_CPUName = inBSTRX[base.BaseItemCount + 1];

		    // Offset 2 holds the weighted total in the full layout but a plain percent in the
		    // short layout handled below.
		    this.m_BusyPercent_Total = double.Parse(inBSTRX[base.BaseItemCount + 2]);

            // Fewer than six extra items means the short layout: start time, name and one percent
            // value, with no minimum, maximum or span.
            if (inBSTRX.Items.Length < base.BaseItemCount + 6)
		    {
                // With only one stored percent, it serves as both extremes.
                this.m_BusyPercent_Min = (float)this.m_BusyPercent_Total;
                this.m_BusyPercent_Max = (float)this.m_BusyPercent_Total;
			    // The span is rebuilt from the base occurred time and the start time read at
			    // offset 0.
			    TimeSpan _TimeSpan = base.OccurredTime.DateTime - this.WatchStartTime.DateTime;
                this.m_WatchMilliSeconds = _TimeSpan.TotalMilliseconds;
                // Spans below one millisecond, including zero and negative ones, are raised to 1
                // so the total keeps the stored percent and the average never divides by zero.
                if (this.m_WatchMilliSeconds < 1)
                {
                    this.m_WatchMilliSeconds = 1;
                }
			    // Turns the plain percent into the weighted form the rest of the class uses: 40
			    // over 2000 ms becomes 80000, whose average reads back as 40.
			    this.m_BusyPercent_Total *= this.m_WatchMilliSeconds;
            }
            else
		    {
		        // Full layout: offsets 3, 4 and 5 hold minimum, maximum and span in milliseconds,
		        // in the order SetItem writes them.
		        this.m_BusyPercent_Min = float.Parse(inBSTRX[base.BaseItemCount + 3]);
                this.m_BusyPercent_Max = float.Parse(inBSTRX[base.BaseItemCount + 4]);
		        this.m_WatchMilliSeconds = double.Parse(inBSTRX[base.BaseItemCount + 5]);
            }

            // The watcher status is the seventh extra item; a record without it gets
            // WatcherStatusCode.Unknown.
            if (inBSTRX.Items.Length < base.BaseItemCount + 7)
            {
                this.WatcherStatus = WatcherStatusCode.Unknown;
            }
            else
            {
                // The stored integer is cast without a range check, so any number becomes a
                // WatcherStatusCode value.
                this.WatcherStatus = (WatcherStatusCode)(int.Parse(inBSTRX[base.BaseItemCount + 6]));
            }
        }


        //======================================================================
        //	検索条件等をマシン認識できるかたちにして、渡されたBSTRXにセットする
        //======================================================================
	    public override void SetItem()
        {
            this.BSTRX[base.BaseItemCount] = this.WatchStartTime.SaveDateTimeWithMillisec;

            this.BSTRX[base.BaseItemCount + 1] = this.m_CPUName;

            // Offset 2 always receives the weighted total, never the plain percent, so a written
            // record must carry the span at offset 5 for the average to be recovered.
            this.BSTRX[base.BaseItemCount + 2] = this.m_BusyPercent_Total.ToString();
		    // When the item array does not reach the minimum, maximum and span slots, those three
		    // values are added to the item list in that order instead of assigned by index, to sit
		    // where the BSTRX constructor reads them at offsets 3, 4 and 5.
		    if ( this.BSTRX.Items.Length < base.BaseItemCount + 6 )
		    {
			    this.BSTRX.ItemList.Add( this.m_BusyPercent_Min.ToString() );
			    this.BSTRX.ItemList.Add( this.m_BusyPercent_Max.ToString() );
			    this.BSTRX.ItemList.Add( this.m_WatchMilliSeconds.ToString() );
		    }
            else
            {
                this.BSTRX[base.BaseItemCount + 3] = this.m_BusyPercent_Min.ToString();
                this.BSTRX[base.BaseItemCount + 4] = this.m_BusyPercent_Max.ToString();
                this.BSTRX[base.BaseItemCount + 5] = this.m_WatchMilliSeconds.ToString();
            }

            // The status slot is handled the same way, appended when absent and overwritten at
            // offset 6 when present, stored as the enum's integer.
            if (this.BSTRX.Items.Length < base.BaseItemCount + 7)
            {
                this.BSTRX.ItemList.Add(((int)(this.WatcherStatus)).ToString());
            }
            else
            {
                this.BSTRX[base.BaseItemCount + 6] = ((int)(this.WatcherStatus)).ToString();
            }
	    }




        //======================================================================
        // アラート判定結果、正常時のメッセージを編集
        //======================================================================
	    public override string MessageCD_A
	    {
            // Returns a fixed code; the four message properties of this class differ only in their
            // last letter.
            get
            {
                return "0070-010-A";
            }
	    }

        //======================================================================
        // アラート判定結果、警告時のメッセージを編集
        //======================================================================
        public override string MessageCD_B
	    {
            get
            {
                return "0070-010-B";
            }
	    }

        //======================================================================
        // アラート判定結果、エラー時のメッセージを編集
        //======================================================================
        public override string MessageCD_C
	    {
            get
            {
                return "0070-010-C";
            }
	    }

        //======================================================================
        // アラート判定結果、不明時のメッセージを編集
        //======================================================================
        public override string MessageCD_D
	    {
            get
            {
                return "0070-010-D";
            }
	    }


        //======================================================================
        // 変数置き換え文字列のリストを返す
        //======================================================================
        public override AlterString[] GetAlterStrings()
	    {
            // Supplies the placeholder pairs for message editing; %CPUBusyPercent% is the
            // time-weighted average in format ##0.0, so 27.5 prints as 27.5 and 0.04 as 0.0.
            return new AlterString[]{ new AlterString("%CPUName%", this.m_CPUName),
                                      new AlterString("%CPUBusyPercent%", this.BusyPercent_Average.ToString("##0.0")) };
	    }


        //======================================================================
	    // 保存に不向きな文字列を清掃する
        //======================================================================
        public override void CleanupData()
        {
            // Base cleanup runs first, then the CPU name, the only free-text field this class
            // adds.
            base.CleanupData();
            this.m_CPUName = ConvertMethod.CleanupString(this.m_CPUName);
        }

    }
}
