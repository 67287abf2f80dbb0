/*
 * Tracks free virtual memory over a watch period as a time-weighted total, so records can be
 * merged and still give a correct average. Each new record weights its free bytes by the minutes
 * since the watch start. AppendMonitor adds another record's minutes and total, and widens the
 * min, max and capacity. The averages are derived from the total divided by the minutes. The BSTRX
 * constructor and SetItem handle three stored layouts: with the watcher status slot, without it,
 * and with only capacity and one free-space value.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// 仮想メモリの情報
    /// </summary>
    public class MNTVirtualMemory : MNTBase_WithStatus
    {
        /// <summary>
        /// メモリの容量(byte)
        /// </summary>
        private long m_CapacityBytes;
        public long CapacityBytes
        {
            get
            {
                return m_CapacityBytes;
            }
        }

        /// <summary>
        /// メモリの空き容量の合計(byte * minuites)
        /// </summary>
        private double m_FreeSpaceBytes_Total;
        public double FreeSpaceBytes_Total
        {
            get
            {
                return m_FreeSpaceBytes_Total;
            }
        }
        public long FreeSpaceBytes_Average
        {
            get
            {
                // With no watched minutes the average would be a division by zero, so 0 is
                // returned instead. Otherwise the long cast drops the fraction: a total of 22,000
                // over 8 minutes gives 2,750.
                if (m_WatchMinutes == 0)
                {
                    return 0;
                }
                return (long)(m_FreeSpaceBytes_Total / m_WatchMinutes);
            }
        }
        public float FreeSpacePercent_Average
        {
            get
            {
                // The percentage is average free bytes times 100 over capacity. For example, 2,750
                // free out of 10,000 gives 27.5. The multiplication is done in long before
                // converting to double. A capacity of 0 makes the double division give infinity or
                // NaN rather than throw.
                return (float)(((double)(this.FreeSpaceBytes_Average * 100) / this.CapacityBytes));
            }
        }

        /// <summary>
        /// メモリ空き容量の最低(byte)
        /// </summary>
        private long m_FreeSpaceBytes_Min;
        public long FreeSpaceBytes_Min
        {
            get
            {
                return m_FreeSpaceBytes_Min;
            }
        }

        /// <summary>
        /// メモリ空き容量の最大(byte)
        /// </summary>
        private long m_FreeSpaceBytes_Max;
        public long FreeSpaceBytes_Max
        {
            get
            {
                return m_FreeSpaceBytes_Max;
            }
        }

        /// <summary>
        /// 監視分数
        /// </summary>
        private double m_WatchMinutes;
        public double WatchMinutes
        {
            get
            {
                return m_WatchMinutes;
            }
        }

        /// <summary>
        /// 監視開始時間
        /// </summary>
        public override UTCDateTime WatchStartTime { get; protected set; }

        /// <summary>
        /// 監視情報を更新する。
        /// </summary>
        /// <param name="inMNTBase">更新する監視情報</param>
        public override void AppendMonitor(MNTBase inMNTBase)
        {
            // The argument must be an MNTVirtualMemory, or the cast throws InvalidCastException.
            // The merged record takes the later OccurredTime but keeps its own WatchStartTime.
            MNTVirtualMemory mntvm = (MNTVirtualMemory)inMNTBase;
            this.OccurredTime = mntvm.OccurredTime;
            // Minutes and totals are added so the average stays time-weighted. For example, 5
            // minutes at 2,000 (total 10,000) plus 3 minutes at 4,000 (total 12,000) gives 22,000
            // over 8 minutes, an average of 2,750.
            m_WatchMinutes += mntvm.WatchMinutes;
            m_FreeSpaceBytes_Total += mntvm.FreeSpaceBytes_Total;
            if (m_FreeSpaceBytes_Min > mntvm.FreeSpaceBytes_Min)
            {
                m_FreeSpaceBytes_Min = mntvm.FreeSpaceBytes_Min;
            }
            if (m_FreeSpaceBytes_Max < mntvm.FreeSpaceBytes_Max)
            {
                m_FreeSpaceBytes_Max = mntvm.FreeSpaceBytes_Max;
            }
            // The capacity keeps the larger of the two values, in the same way the max is widened
            // above.
            if (m_CapacityBytes < mntvm.CapacityBytes)
            {
                m_CapacityBytes = mntvm.CapacityBytes;
            }
         }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視種別</param>
        /// <param name="inWatchStartTime">監視開始時間</param>
        /// <param name="inCapacityBytes">メモリの容量</param>
        /// <param name="inFreeSpaceBytes">メモリ空き容量</param>
        /// <param name="inOccurredTime">監視した時間</param>
        public MNTVirtualMemory(WatcherTypeCode inWatcherType, UTCDateTime inWatchStartTime, long inCapacityBytes, long inFreeSpaceBytes, UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.VirtualMemory, inWatcherType, NewestVersionBaseItemCount + 7, null, null, null, inOccurredTime)
        {
            // The watch length is the time from the watch start to this observation. For example,
            // a start at 10:00 and an observation at 10:05 gives 5 minutes. A start later than
            // OccurredTime gives negative minutes.
            TimeSpan ts = inOccurredTime.DateTime - inWatchStartTime.DateTime;
            m_WatchMinutes = ts.TotalMinutes;
            this.WatchStartTime = inWatchStartTime;
            m_CapacityBytes = inCapacityBytes;
            // The single reading counts for the whole interval. With 2,000 free bytes over 5
            // minutes the total is 10,000, so the average comes back as 2,000, and min and max
            // both start at 2,000.
            m_FreeSpaceBytes_Total = inFreeSpaceBytes * m_WatchMinutes;
            m_FreeSpaceBytes_Min = inFreeSpaceBytes;
            m_FreeSpaceBytes_Max = inFreeSpaceBytes;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>BSTRXから生成する。</remarks>
        /// <param name="inBSTRX">BSTRX</param>
        public MNTVirtualMemory(BSTRX inBSTRX)
            : base(inBSTRX)
        {
            m_CapacityBytes = long.Parse(inBSTRX[BaseItemCount]);
            m_FreeSpaceBytes_Total = double.Parse(inBSTRX[BaseItemCount + 1]);

            // The item count selects the layout. BaseItemCount + 7 includes the watcher status.
            // BaseItemCount + 6 has no status slot, so the status becomes Unknown. Any other count
            // falls to the short layout below.
            if (inBSTRX.Items.Length == BaseItemCount + 7)
            {
                // 正規項目数時
                m_FreeSpaceBytes_Min = long.Parse(inBSTRX[BaseItemCount + 2]);
                m_FreeSpaceBytes_Max = long.Parse(inBSTRX[BaseItemCount + 3]);
                m_WatchMinutes = double.Parse(inBSTRX[BaseItemCount + 4]);
                this.WatchStartTime = new UTCDateTime(inBSTRX[BaseItemCount + 5]);
                this.WatcherStatus = (WatcherStatusCode)int.Parse(inBSTRX[BaseItemCount + 6]);
            }
            else if (inBSTRX.Items.Length == BaseItemCount + 6)
            {
                // 監視状態無し時
                m_FreeSpaceBytes_Min = long.Parse(inBSTRX[BaseItemCount + 2]);
                m_FreeSpaceBytes_Max = long.Parse(inBSTRX[BaseItemCount + 3]);
                m_WatchMinutes = double.Parse(inBSTRX[BaseItemCount + 4]);
                this.WatchStartTime = new UTCDateTime(inBSTRX[BaseItemCount + 5]);
                this.WatcherStatus = WatcherStatusCode.Unknown;
            }
            else 
            {
                // 監視間隔設定無し時
                m_FreeSpaceBytes_Min = (long)m_FreeSpaceBytes_Total;
                // The short layout has only one free-space value. Using it for min and max, with 1
                // minute and a start one minute before OccurredTime, makes the derived average
                // equal that value.
                m_FreeSpaceBytes_Max = (long)m_FreeSpaceBytes_Total;
                m_WatchMinutes = 1;
                this.WatchStartTime = new UTCDateTime(this.OccurredTime.DateTime.AddMinutes(-1));
                this.WatcherStatus = WatcherStatusCode.Unknown;
            }
        }

        /// <summary>
        /// VirtualMemoryのItem部をBSTRXにセットする。
        /// </summary>
        public override void SetItem()
        {
            // Capacity and total are always written to their slots. In the 7-item layout, every
            // field including the status is overwritten. In the 6-item layout, the same fields are
            // written without the status. Any other count appends min, max, minutes and start
            // time, which turns the record into the 6-item layout with no status slot.
            this.BSTRX[BaseItemCount] = m_CapacityBytes.ToString();
            this.BSTRX[BaseItemCount + 1] = m_FreeSpaceBytes_Total.ToString();

            if (this.BSTRX.Items.Length == BaseItemCount + 7)
            {
                // 正規項目数の場合
                this.BSTRX[BaseItemCount + 2] = m_FreeSpaceBytes_Min.ToString();
                this.BSTRX[BaseItemCount + 3] = m_FreeSpaceBytes_Max.ToString();
                this.BSTRX[BaseItemCount + 4] = m_WatchMinutes.ToString();
                this.BSTRX[BaseItemCount + 5] = this.WatchStartTime.SaveDateTimeWithMillisec;
                this.BSTRX[BaseItemCount + 6] = ((int)this.WatcherStatus).ToString();
            }
            else if (this.BSTRX.Items.Length == BaseItemCount + 6)
            {
                // 旧項目数の場合
                this.BSTRX[BaseItemCount + 2] = m_FreeSpaceBytes_Min.ToString();
                this.BSTRX[BaseItemCount + 3] = m_FreeSpaceBytes_Max.ToString();
                this.BSTRX[BaseItemCount + 4] = m_WatchMinutes.ToString();
                this.BSTRX[BaseItemCount + 5] = this.WatchStartTime.SaveDateTimeWithMillisec;
            }
            else
            {
                // 項目数不足
                this.BSTRX.ItemList.Add(m_FreeSpaceBytes_Min.ToString());
                this.BSTRX.ItemList.Add(m_FreeSpaceBytes_Max.ToString());
                this.BSTRX.ItemList.Add(m_WatchMinutes.ToString());
                this.BSTRX.ItemList.Add(this.WatchStartTime.SaveDateTimeWithMillisec);
            }
        }

        /// <summary>
        /// メッセージコードREC2
        /// </summary>
        public override string MessageCD_A
        {
            get
            {
                return "0090-010-A";
            }
        }

        /// <summary>
        /// メッセージコードREC3(低優先度)
        /// </summary>
        public override string MessageCD_B
        {
            get
            {
                return "0090-010-B";
            }
        }

        /// <summary>
        /// メッセージコードREC3(中優先度)
        /// </summary>
        public override string MessageCD_C
        {
            get
            {
                return "0090-010-C";
            }
        }

        /// <summary>
        /// メッセージコードREC3(高優先度)
        /// </summary>
        public override string MessageCD_D
        {
            get
            {
                return "0090-010-D";
            }
        }

        /// <summary>
        /// メール通知件名の書き換え文字列を取得する
        /// </summary>
        /// <returns>メール通知件名の書き換え文字列</returns>
        public override AlterString[] GetAlterStrings()
        {
            // Capacity and average free bytes are each given twice: as digits with group
            // separators, and as the text from FileControl.EditFileSize.
            return new AlterString[] {
                new AlterString("%TotalMemorySize%", m_CapacityBytes.ToString("#,##0")),
                new AlterString("%TotalMemorySizeEdit%", FileControl.EditFileSize(m_CapacityBytes)),
				new AlterString("%FreeMemorySize%", this.FreeSpaceBytes_Average.ToString("#,##0")),
				new AlterString("%FreeMemorySizeEdit%",FileControl.EditFileSize(this.FreeSpaceBytes_Average)) 
            };
        }
    }
}
