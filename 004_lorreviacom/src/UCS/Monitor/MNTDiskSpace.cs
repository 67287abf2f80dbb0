/*
 * Records the total and free space of one drive as a monitor record of type DiskSpace with a
 * watcher status. A sample is built either from raw byte counts with an explicit occurrence time
 * or from a System.IO.DriveInfo. In both cases the drive name is normalized by EditDriveName, and
 * every total, minimum and maximum starts at the single reading with a watch count of 1.
 * AppendMonitor adds the totals and counts of later samples and widens the minimum and maximum,
 * and the average getters divide the totals by the count. The BSTRX constructor and SetItem move
 * ten own items in and out of the record.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.Bridge.Common;
using System.IO;

namespace lorrevia.com.UCS.Monitor
{
    public class MNTDiskSpace : MNTBase_WithStatus
    {
        public string DriveName
        {
            get
            {
                return m_DriveName;
            }
        }
        private string m_DriveName;

        public string VolumeLabel
        {
            get
            {
                return m_VolumeLabel;
            }
        }
        private string m_VolumeLabel;

        public long CapacityBytes_Total
        {
            get
            {
                return m_CapacityBytes_Total;
            }
        }
        /// <summary>
        /// Sum of capacity readings over all merged samples; divide by m_WatchCount for a mean.
        /// </summary>
        private long m_CapacityBytes_Total;

        public long CapacityBytes_Average
        {
            get
            {
                // Integer division truncates, so a total of 2001 bytes over 2 watches averages
                // 1000.
                return m_CapacityBytes_Total / m_WatchCount;
            }
        }

        public long CapacityBytes_Min
        {
            get
            {
                return m_CapacityBytes_Min;
            }
        }
        private long m_CapacityBytes_Min;

        public long CapacityBytes_Max
        {
            get
            {
                return m_CapacityBytes_Max;
            }
        }
        private long m_CapacityBytes_Max;

        public long FreeSpaceBytes_Total
        {
            get
            {
                return m_FreeSpaceBytes_Total;
            }
        }
        private long m_FreeSpaceBytes_Total;

        public long FreeSpaceBytes_Average
        {
            get
            {
                return m_FreeSpaceBytes_Total / m_WatchCount;
            }
        }

        public float FreeSpacePercent_Average
        {
            get
            {
                // Multiplies by 100 before dividing so whole-byte averages give a fractional
                // percent; for example 250 free of 1000 gives 25.0. A zero capacity average gives
                // NaN or infinity from the double division.
                return (float)((double)(FreeSpaceBytes_Average * 100) / CapacityBytes_Average);
            }
        }

        public long FreeSpaceBytes_Min
        {
            get
            {
                return m_FreeSpaceBytes_Min;
            }
        }
        private long m_FreeSpaceBytes_Min;

        public long FreeSpaceBytes_Max
        {
            get
            {
                return m_FreeSpaceBytes_Max;
            }
        }
        private long m_FreeSpaceBytes_Max;

        public int WatchCount
        {
            get
            {
                return m_WatchCount;
            }
        }
        /// <summary>
        /// Number of samples merged into this record; every constructor either starts it at 1 or
        /// reads it from the record.
        /// </summary>
        private int m_WatchCount;

        /// <summary>
        /// The argument must be an MNTDiskSpace or the cast throws InvalidCastException. Its own
        /// watch count is added rather than 1, so an already merged record keeps its weight: 2
        /// watches merged into 3 give 5, and the totals divided by 5 are the mean of all readings.
        /// </summary>
        public override void AppendMonitor(MNTBase inMNTBase)
        {
            MNTDiskSpace inMNTDiskSpace = (MNTDiskSpace)inMNTBase;

            // The merged record takes the incoming sample's OccurredTime.
            OccurredTime = inMNTDiskSpace.OccurredTime;

            m_WatchCount += inMNTDiskSpace.WatchCount;

            m_CapacityBytes_Total += inMNTDiskSpace.CapacityBytes_Total;
            if(m_CapacityBytes_Min > inMNTDiskSpace.CapacityBytes_Min)
            {
                m_CapacityBytes_Min = inMNTDiskSpace.CapacityBytes_Min;
            }
            if (m_CapacityBytes_Max < inMNTDiskSpace.CapacityBytes_Max)
            {
                m_CapacityBytes_Max = inMNTDiskSpace.CapacityBytes_Max;
            }

            m_FreeSpaceBytes_Total += inMNTDiskSpace.m_FreeSpaceBytes_Total;
            if (m_FreeSpaceBytes_Min > inMNTDiskSpace.FreeSpaceBytes_Min)
            {
                m_FreeSpaceBytes_Min = inMNTDiskSpace.FreeSpaceBytes_Min;
            }
            if (m_FreeSpaceBytes_Max < inMNTDiskSpace.FreeSpaceBytes_Max)
            {
                m_FreeSpaceBytes_Max = inMNTDiskSpace.FreeSpaceBytes_Max;
            }
        }

        /// <summary>
        /// Owner ID, owner code and node ID are left null when not given.
        /// </summary>
        public MNTDiskSpace(WatcherTypeCode inWatcherType,
            string inDriveName,
            string inVolumeLabel,
            long inCapacityBytes,
            long inFreeSpaceBytes,
            UTCDateTime inOccurredTime)
            : this(inWatcherType,
                  null,
                  null,
                  null,
                inDriveName,
                inVolumeLabel,
                inCapacityBytes,
                inFreeSpaceBytes,
                inOccurredTime)
        {
        }

        public MNTDiskSpace(WatcherTypeCode inWatcherType,
            string inOwnerID,
            string inOwnerCD,
            string inNodeID,
            string inDriveName,
            string inVolumeLabel,
            long inCapacityBytes,
            long inFreeSpaceBytes,
            UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.DiskSpace,
                  inWatcherType,
                NewestVersionBaseItemCount + 10,
                inOwnerID,
                inOwnerCD,
                inNodeID,
                inOccurredTime)
        {
            // Min, max and total all start at the one reading, so later merges compare against a
            // real value rather than zero.
            m_DriveName = EditDriveName(inDriveName);
            m_VolumeLabel = inVolumeLabel;
            m_CapacityBytes_Total = inCapacityBytes;
            m_CapacityBytes_Min = inCapacityBytes;
            m_CapacityBytes_Max = inCapacityBytes;
            m_FreeSpaceBytes_Total = inFreeSpaceBytes;
            m_FreeSpaceBytes_Min = inFreeSpaceBytes;
            m_FreeSpaceBytes_Max = inFreeSpaceBytes;
            m_WatchCount = 1;
        }

        public MNTDiskSpace(WatcherTypeCode inWatcherType,
            DriveInfo inDriveInfo)
            : this(inWatcherType,
                  null,
                  null,
                  null,
                  inDriveInfo)
        {
        }

        /// <summary>
        /// No occurred time is passed to the base here, unlike the raw-value constructor.
        /// </summary>
        public MNTDiskSpace(WatcherTypeCode inWatcherType,
            string inOwnerID,
            string inOwnerCD,
            string inNodeID,
            DriveInfo inDriveInfo)
            : base(MonitorRecTypeCode.DiskSpace,
                  inWatcherType,
                NewestVersionBaseItemCount + 10,
                inOwnerID,
                inOwnerCD,
                inNodeID,
                null)
        {
            // DriveInfo throws IOException from these reads when the drive is not ready, so no
            // record is built for such a drive. TotalFreeSpace counts all free space, ignoring any
            // per-user quota.
            m_DriveName = EditDriveName(inDriveInfo.Name);
            m_VolumeLabel = inDriveInfo.VolumeLabel;
            m_CapacityBytes_Total = inDriveInfo.TotalSize;
            m_CapacityBytes_Min = inDriveInfo.TotalSize;
            m_CapacityBytes_Max = inDriveInfo.TotalSize;
            m_FreeSpaceBytes_Total = inDriveInfo.TotalFreeSpace;
            m_FreeSpaceBytes_Min = inDriveInfo.TotalFreeSpace;
            m_FreeSpaceBytes_Max = inDriveInfo.TotalFreeSpace;
            m_WatchCount = 1;
        }

        /// <summary>
        /// Strips one trailing backslash and upper-cases the rest, so c:\ becomes C: and C: stays
        /// C:; a null name throws.
        /// </summary>
        public static string EditDriveName(string inDriveName)
        {
            if (inDriveName.EndsWith("\\"))
            {
                return inDriveName.Substring(0, inDriveName.Length - 1).ToUpper();
            }

            return inDriveName.ToUpper();
        }

        public MNTDiskSpace(BSTRX inBSTRX) : base(inBSTRX)
        {
            m_DriveName = BSTRX[BaseItemCount];
            m_VolumeLabel = BSTRX[BaseItemCount + 1];
            m_CapacityBytes_Total = long.Parse(BSTRX[BaseItemCount + 2]);
            m_FreeSpaceBytes_Total = long.Parse(BSTRX[BaseItemCount + 3]);
            // A record with fewer than nine own items has only the totals, which are treated as a
            // single reading: min and max equal the total and the watch count is 1.
            if (inBSTRX.Items.Length < BaseItemCount + 9)
            {
                m_CapacityBytes_Min = m_CapacityBytes_Total;
                m_CapacityBytes_Max = m_CapacityBytes_Total;
                m_FreeSpaceBytes_Min = m_FreeSpaceBytes_Total;
                m_FreeSpaceBytes_Max = m_FreeSpaceBytes_Total;
                m_WatchCount = 1;
            }
            else
            {
                m_CapacityBytes_Min = long.Parse(BSTRX[BaseItemCount + 4]);
                m_CapacityBytes_Max = long.Parse(BSTRX[BaseItemCount + 5]);
                m_FreeSpaceBytes_Min = long.Parse(BSTRX[BaseItemCount + 6]);
                m_FreeSpaceBytes_Max = long.Parse(BSTRX[BaseItemCount + 7]);
                m_WatchCount = int.Parse(BSTRX[BaseItemCount + 8]);
            }
            // A record without a tenth own item gets status Unknown.
            if (inBSTRX.Items.Length < BaseItemCount + 10)
            {
                WatcherStatus = WatcherStatusCode.Unknown;
            }
            else
            {
                WatcherStatus = (WatcherStatusCode)int.Parse(inBSTRX[(BaseItemCount + 9)]);
            }
        }

        public override void SetItem()
        {
            BSTRX[BaseItemCount] = m_DriveName;
            BSTRX[(BaseItemCount + 1)] = m_VolumeLabel;
            BSTRX[(BaseItemCount + 2)] = m_CapacityBytes_Total.ToString();
            BSTRX[(BaseItemCount + 3)] = m_FreeSpaceBytes_Total.ToString();
            // Missing items are appended in the order offsets 4 to 8 are read, so a record that
            // ended after offset 3 grows to nine own items.
            if (BSTRX.Items.Length < BaseItemCount + 9)
            {
                BSTRX.ItemList.Add(m_CapacityBytes_Min.ToString());
                BSTRX.ItemList.Add(m_CapacityBytes_Max.ToString());
                BSTRX.ItemList.Add(m_FreeSpaceBytes_Min.ToString());
                BSTRX.ItemList.Add(m_FreeSpaceBytes_Max.ToString());
                BSTRX.ItemList.Add(m_WatchCount.ToString());
            }
            else
            {
                BSTRX[(BaseItemCount + 4)] = m_CapacityBytes_Min.ToString();
                BSTRX[(BaseItemCount + 5)] = m_CapacityBytes_Max.ToString();
                BSTRX[(BaseItemCount + 6)] = m_FreeSpaceBytes_Min.ToString();
                BSTRX[(BaseItemCount + 7)] = m_FreeSpaceBytes_Max.ToString();
                BSTRX[(BaseItemCount + 8)] = m_WatchCount.ToString();
            }
            // The status goes last, at offset 9, and is appended when absent.
            if (BSTRX.Items.Length < BaseItemCount + 10)
            {
                BSTRX.ItemList.Add(((int)WatcherStatus).ToString());
            }
            else
            {
                BSTRX[(BaseItemCount + 9)] = ((int)WatcherStatus).ToString();
            }
        }

        public override string MessageCD_A
        {
            get { return "0050-010-A"; }
        }

        public override string MessageCD_B
        {
            get { return "0050-010-B"; }
        }

        public override string MessageCD_C
        {
            get { throw new System.NotSupportedException(); }
        }

        public override string MessageCD_D
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// The placeholders use the averages, not the extremes; the volume label is shown in
        /// parentheses only when non-empty, as in C:(DATA).
        /// </summary>
        public override AlterString[] GetAlterStrings()
        {
            AlterString[] outAlterStrings = new AlterString[5];
            if (VolumeLabel.Length == 0)
            {
                outAlterStrings[0] = new AlterString("%DriveName%", DriveName);
            }
            else
            {
                outAlterStrings[0] = new AlterString("%DriveName%", DriveName + "(" + VolumeLabel + ")");
            }
            // Each size appears twice: once grouped with separators, such as 1,234,567 under a
            // culture that uses commas, and once through FileControl.EditFileSize.
            outAlterStrings[1] = new AlterString("%TotalDiskSize%", CapacityBytes_Average.ToString("#,##0"));
            outAlterStrings[2] = new AlterString("%TotalDiskSizeEdit%", FileControl.EditFileSize(CapacityBytes_Average));
            outAlterStrings[3] = new AlterString("%FreeDiskSize%", FreeSpaceBytes_Average.ToString("#,##0"));
            outAlterStrings[4] = new AlterString("%FreeDiskSizeEdit%", FileControl.EditFileSize(FreeSpaceBytes_Average));

            return outAlterStrings;
        }

        public override void CleanupData()
        {
            base.CleanupData();
            m_DriveName = ConvertMethod.CleanupString(m_DriveName);
            m_VolumeLabel = ConvertMethod.CleanupString(m_VolumeLabel);
        }
    }
}
