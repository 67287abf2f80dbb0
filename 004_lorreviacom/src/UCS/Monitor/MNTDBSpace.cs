/*
 * Holds one database size sample as a monitor record of type DBSpace: the database name with its
 * display spelling, and the maximum, allocated and used byte counts. Every byte count passes
 * through forOverflow when built from values, when parsed from BSTRX items and again in the public
 * getters, so negative inputs are read as unsigned 32-bit amounts. Percentages and free space are
 * derived from MaximumBytes and UsedBytes on each read. GetAlterStrings renders the three sizes
 * both as grouped numbers and through FileControl.EditFileSize.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    public class MNTDBSpace : MNTBase
    {
        public string DBName
        {
            get
            {
                return m_DBName;
            }
        }
        private string m_DBName;

        /// <summary>
        /// Maps a negative value to its low 32 bits read as unsigned and leaves zero or positive
        /// values alone; for example -1 becomes 4294967295 and -2 becomes 4294967294.
        /// </summary>
        private long forOverflow(long inLong)
        {
            if (inLong < 0L)
            {
                return inLong & 0xffffffff;
            }

            return inLong;
        }

        public long MaximumBytes
        {
            get
            {
                return forOverflow(m_MaximumBytes);
            }
        }
        private long m_MaximumBytes;

        public long AllocateBytes
        {
            get
            {
                return forOverflow(m_AllocateBytes);
            }
        }
        private long m_AllocateBytes;

        public long UsedBytes
        {
            get
            {
                return forOverflow(m_UsedBytes);
            }
        }
        private long m_UsedBytes;

        public float UsedPercent
        {
            get
            {
                // Ratio of used to maximum bytes: 750 of 1000 gives 75. Float division by a zero
                // maximum yields NaN or infinity instead of throwing.
                return ((float)UsedBytes / (float)MaximumBytes) * 100;
            }
        }

        public long FreeSpaceBytes
        {
            get
            {
                // AllocateBytes plays no part here; with maximum 1000 and used 750 the free space
                // is 250.
                return MaximumBytes - UsedBytes;
            }
        }

        public float FreeSpacePercent
        {
            get
            {
                return ((float)FreeSpaceBytes / (float)MaximumBytes) * 100;
            }
        }

        public string DBNameForDisplay
        {
            get
            {
                return m_DBNameForDisplay;
            }
        }
        private string m_DBNameForDisplay;

        /// <summary>
        /// The item count is the base count plus the five own items SetItem writes; owner values
        /// come from INIAgentENV and the occurred time is null.
        /// </summary>
        public MNTDBSpace(WatcherTypeCode inWatcherType,
            string inNodeID,
            string inDBName,
            long inMaximumBytes,
            long inAllocateBytes,
            long inUsedBytes)
            : base(MonitorRecTypeCode.DBSpace,
                inWatcherType,
                NewestVersionBaseItemCount + 5,
                INIAgentENV.OwnerID,
                INIAgentENV.OwnerCD,
                inNodeID,
                null)
        {
            // ToLower throws on a null name; the unaltered name goes to the display field.
            m_DBName = inDBName.ToLower();
            m_MaximumBytes = forOverflow(inMaximumBytes);
            m_AllocateBytes = forOverflow(inAllocateBytes);
            m_UsedBytes = forOverflow(inUsedBytes);
            m_DBNameForDisplay = inDBName;
        }

        public MNTDBSpace(BSTRX inBSTRX) : base(inBSTRX)
        {
            m_DBName = BSTRX[BaseItemCount];
            m_MaximumBytes = forOverflow(long.Parse(BSTRX[BaseItemCount + 1]));
            m_AllocateBytes = forOverflow(long.Parse(BSTRX[BaseItemCount + 2]));
            m_UsedBytes = forOverflow(long.Parse(BSTRX[BaseItemCount + 3]));
            // A record with only four own items has no display name, so the lower-cased name is
            // used for display.
            if (BSTRX.Items.Length < BaseItemCount + 5)
            {
                m_DBNameForDisplay = m_DBName;
            }
            else
                m_DBNameForDisplay = BSTRX[BaseItemCount + 4];
        }
        public override void SetItem()
        {
            BSTRX[BaseItemCount] = m_DBName;
            BSTRX[BaseItemCount + 1] = m_MaximumBytes.ToString();
            BSTRX[BaseItemCount + 2] = m_AllocateBytes.ToString();
            BSTRX[BaseItemCount + 3] = m_UsedBytes.ToString();
            // A short record gets the display name appended as its fifth own item instead of
            // overwritten in place, matching offset 4 read by the BSTRX constructor.
            if (BSTRX.Items.Length < BaseItemCount + 5)
            {
                BSTRX.ItemList.Add(m_DBNameForDisplay);
            }
            else
                BSTRX[BaseItemCount + 4] = m_DBNameForDisplay;
        }

        public override string MessageCD_A
        {
            get { return "0120-010-A"; }
        }

        public override string MessageCD_B
        {
            get { return "0120-010-B"; }
        }

        public override string MessageCD_C
        {
            get { throw new System.NotSupportedException(); }
        }

        public override string MessageCD_D
        {
            get { throw new System.NotSupportedException(); }
        }

        public override AlterString[] GetAlterStrings()
        {
            return new AlterString[]
            {
                new AlterString("%DBName%", DBNameForDisplay),
                new AlterString("%MaximumDBSize%", MaximumBytes.ToString("#,##0")),
                new AlterString("%MaximumDBSizeEdit%", FileControl.EditFileSize(MaximumBytes)),
                new AlterString("%AllocateDBSize%", AllocateBytes.ToString("#,##0")),
                new AlterString("%AllocateDBSizeEdit%", FileControl.EditFileSize(AllocateBytes)),
                new AlterString("%UsedDBSize%", UsedBytes.ToString("#,##0")),
                new AlterString("%UsedDBSizeEdit%", FileControl.EditFileSize(UsedBytes))
            };
        }

        public override void CleanupData()
        {
            base.CleanupData();
            m_DBName = ConvertMethod.CleanupString(m_DBName);
            m_DBNameForDisplay = ConvertMethod.CleanupString(m_DBNameForDisplay);
        }
    }
}
