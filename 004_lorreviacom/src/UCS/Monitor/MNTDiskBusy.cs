/*
 * Tracks how busy one drive was over a watch period, as a monitor record of type DiskBusy with a
 * watcher status. Each sample stores its percentage multiplied by the milliseconds it covers.
 * AppendMonitor merges samples by adding durations and weighted totals while keeping the lowest
 * and highest percentages, and BusyPercent_Average divides the totals back into a time-weighted
 * mean. The BSTRX constructor and SetItem move seven own items in and out of the record, filling
 * defaults for records with fewer items.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

using System;

namespace lorrevia.com.UCS.Monitor
{
    public class MNTDiskBusy : MNTBase_WithStatus
    {
        public string DriveName
        {
            get
            {
                return m_DriveName;
            }
        }
        private string m_DriveName;

        public double BusyPercent_Total
        {
            get
            {
                return m_BusyPercent_Total;
            }
        }
        /// <summary>
        /// Sum of percentage times milliseconds across merged samples, not a percentage itself.
        /// </summary>
        private double m_BusyPercent_Total;

        public float BusyPercent_Average
        {
            get
            {
                // A zero-length watch has nothing to average over, so 0 is reported instead of
                // dividing.
                if (m_WatchMilliSeconds == 0)
                {
                    return 0;
                }
                // Example: 40 percent for 1000 ms merged with 60 percent for 3000 ms gives 220000
                // over 4000 ms, an average of 55.
                return (float)(m_BusyPercent_Total / m_WatchMilliSeconds);
            }
        }

        public float BusyPercent_Min
        {
            get
            {
                return m_BusyPercent_Min;
            }
        }
        private float m_BusyPercent_Min;

        public float BusyPercent_Max
        {
            get
            {
                return m_BusyPercent_Max;
            }
        }
        private float m_BusyPercent_Max;

        public override UTCDateTime WatchStartTime
        {
            get; protected set;
        }

        public double WatchMilliSeconds
        {
            get
            {
                return m_WatchMilliSeconds;
            }
        }
        private double m_WatchMilliSeconds;

        /// <summary>
        /// The argument must be an MNTDiskBusy or the cast throws InvalidCastException. The merged
        /// record keeps its own WatchStartTime and takes the incoming OccurredTime, so its period
        /// spans both samples.
        /// </summary>
        public override void AppendMonitor(MNTBase inMNTBase)
        {
            MNTDiskBusy inMNTDiskBusy = (MNTDiskBusy)inMNTBase;

            OccurredTime = inMNTDiskBusy.OccurredTime;

            m_WatchMilliSeconds += inMNTDiskBusy.WatchMilliSeconds;
            m_BusyPercent_Total += inMNTDiskBusy.BusyPercent_Total;
            if (m_BusyPercent_Min > inMNTDiskBusy.BusyPercent_Min)
            {
                m_BusyPercent_Min = inMNTDiskBusy.BusyPercent_Min;
            }
            if (m_BusyPercent_Max < inMNTDiskBusy.BusyPercent_Max)
            {
                m_BusyPercent_Max = inMNTDiskBusy.BusyPercent_Max;
            }
        }

        public MNTDiskBusy(WatcherTypeCode inWatcherType,
            UTCDateTime inWatchStartTime,
            string inDriveName,
            float inBusyPercent,
            UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.DiskBusy,
                inWatcherType,
                NewestVersionBaseItemCount + 7,
                null,
                null,
                null,
                inOccurredTime)
        {
            // The watch duration is the span from the watch start to the occurrence, and the
            // percentage is weighted by it; if both times are equal the weight is 0 and the
            // average reports 0.
            TimeSpan span = inOccurredTime.DateTime - inWatchStartTime.DateTime;
            m_WatchMilliSeconds = span.TotalMilliseconds;
            WatchStartTime = inWatchStartTime;
            m_DriveName = inDriveName;
            m_BusyPercent_Total = inBusyPercent * m_WatchMilliSeconds;
            m_BusyPercent_Min = inBusyPercent;
            m_BusyPercent_Max = inBusyPercent;
        }
        
        public MNTDiskBusy(BSTRX inBSTRX) : base(inBSTRX)
        {
            WatchStartTime = new UTCDateTime(inBSTRX[BaseItemCount]);
            m_DriveName = inBSTRX[BaseItemCount + 1];
            m_BusyPercent_Total = double.Parse(inBSTRX[BaseItemCount + 2]);
            // Without items for min, max and duration, the stored total is read as one plain
            // percentage. It becomes both min and max, the duration is rebuilt from the two times,
            // and the total is reweighted so that the average returns it unchanged.
            if (inBSTRX.Items.Length < BaseItemCount + 6)
            {
                // 旧バージョン互換
                m_BusyPercent_Min = (float)m_BusyPercent_Total;
                m_BusyPercent_Max = (float)m_BusyPercent_Total;
                TimeSpan ts = OccurredTime.DateTime - WatchStartTime.DateTime;
                m_WatchMilliSeconds = ts.TotalMilliseconds;
                // A zero or negative span is raised to 1 ms so the reweighted total keeps its
                // value; for example 30 percent over 500 ms gives 15000, which the average divides
                // back to 30.
                if (m_WatchMilliSeconds < 1)
                {
                    m_WatchMilliSeconds = 1;
                }

                m_BusyPercent_Total = m_BusyPercent_Total * m_WatchMilliSeconds;
            }
            else
            {
                m_BusyPercent_Min = float.Parse(inBSTRX[BaseItemCount + 3]);
                m_BusyPercent_Max = float.Parse(inBSTRX[BaseItemCount + 4]);
                m_WatchMilliSeconds = double.Parse(inBSTRX[BaseItemCount + 5]);
            }
            // Without a seventh own item the status is set to Unknown.
            if (inBSTRX.Items.Length < BaseItemCount + 7)
            {
                WatcherStatus = WatcherStatusCode.Unknown;
            }
            else
            {
                WatcherStatus = (WatcherStatusCode)int.Parse(inBSTRX[(BaseItemCount + 6)]);
            }
        }

        public override void SetItem()
        {
            BSTRX[BaseItemCount] = WatchStartTime.SaveDateTimeWithMillisec;
            BSTRX[(BaseItemCount + 1)] = m_DriveName;
            BSTRX[(BaseItemCount + 2)] = m_BusyPercent_Total.ToString();
            // Missing items are appended in the order the BSTRX constructor reads offsets 3 to 5;
            // the status then follows at offset 6.
            if (BSTRX.Items.Length < BaseItemCount + 6)
            {
                BSTRX.ItemList.Add(m_BusyPercent_Min.ToString());
                BSTRX.ItemList.Add(m_BusyPercent_Max.ToString());
                BSTRX.ItemList.Add(m_WatchMilliSeconds.ToString());
            }
            else
            {
                BSTRX[(BaseItemCount + 3)] = m_BusyPercent_Min.ToString();
                BSTRX[(BaseItemCount + 4)] = m_BusyPercent_Max.ToString();
                BSTRX[(BaseItemCount + 5)] = m_WatchMilliSeconds.ToString();
            }
            if (BSTRX.Items.Length < BaseItemCount + 7)
            {
                BSTRX.ItemList.Add(((int)WatcherStatus).ToString());
            }
            else
            {
                BSTRX[(BaseItemCount + 6)] = ((int)WatcherStatus).ToString();
            }
        }

        public override string MessageCD_A
        {
            get { return "0060-010-A"; }
        }

        public override string MessageCD_B
        {
            get { return "0060-010-B"; }
        }

        public override string MessageCD_C
        {
            get { return "0060-010-C"; }
        }

        public override string MessageCD_D
        {
            get { return "0060-010-D"; }
        }

        public override AlterString[] GetAlterStrings()
        {
            return new AlterString[]
            {
                new AlterString("%DriveName%", m_DriveName),
                new AlterString("%DiskBusyPercent%", BusyPercent_Average.ToString("##0.0"))
            };
        }

        public override void CleanupData()
        {
            base.CleanupData();
            m_DriveName = ConvertMethod.CleanupString(m_DriveName);
        }
    }
}
