/*
 * Accumulates DB space samples (maximum, allocated and used bytes per database) into one
 * statistics summary and serializes it. The first constructor seeds every minimum, maximum and
 * total from one TBLStatisticsMonitor_DBSpace sample with a watch count of 1; Add merges later
 * samples, keeping extremes and summing totals. Averages, free space and percentages are derived
 * on read from totals divided by the watch count. GetStatisticsData writes the ten fields as a
 * Base64Extension BSTRX, and the restore constructor reads them back in the same index order.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// マンションコントローラ用・DBサーバ情報統計テーブルの操作クラス
    /// </summary>
    public class TBLStatisticsSum_DBSpace : TBLStatisticsSum
    {
        private string m_DBName;
        private long m_MaximumBytes;
        private int m_WatchCount;
        private long m_MinimumAllocateBytes;
        private long m_MaximumAllocateBytes;
        /// <summary>
        /// Running sum of every sample's allocated bytes, divided by m_WatchCount for the average
        /// getters.
        /// </summary>
        private long m_TotalAllocateBytes;
        private long m_MinimumUsedBytes;
        private long m_MaximumUsedBytes;
        private long m_TotalUsedBytes;
        private string m_DBNameForDisplay;

        /// <summary>
        /// DB名
        /// </summary>
        public string DBName
        {
            get { return this.m_DBName; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inStatisticsSumType">統計種類</param>
        /// <param name="inTBLStatisticsMonitor_DBSpace">DBサーバ情報統計監視テーブル</param>
        /// <param name="inStatisticsTimeZoneMinutes">統計対象時間帯</param>
        public TBLStatisticsSum_DBSpace(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_DBSpace inTBLStatisticsMonitor_DBSpace, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, inTBLStatisticsMonitor_DBSpace, inStatisticsTimeZoneMinutes)
        {
            this.m_DBName = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.DBName;
            this.m_MaximumBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.MaximumBytes;
            // Starts at 1 because the constructor already counts the seeding sample in every
            // total.
            this.m_WatchCount = 1;
            this.m_MinimumAllocateBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;
            this.m_MaximumAllocateBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;
            this.m_TotalAllocateBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;
            this.m_MinimumUsedBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
            this.m_MaximumUsedBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
            this.m_TotalUsedBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
            this.m_DBNameForDisplay = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.DBNameForDisplay;
        }

        /// <summary>
        /// long対象値がマイナスならUInt32?に変換する。
        /// </summary>
        /// <param name="inLong"></param>
        /// <returns></returns>
        private long forOverflow(long inLong)
        {
            // Non-negative values pass through; a negative value keeps only its low 32 bits as an
            // unsigned number, e.g. -1 becomes 4294967295 and -4294967296 becomes 0. Every byte
            // getter applies this.
            if (0 <= inLong)
            { return inLong; }
            return (inLong & 0x00000000ffffffff);
        }

        /// <summary>
        /// DBMSの最大バイト数
        /// </summary>
        public long MaximumBytes
        {
            get { return this.forOverflow(this.m_MaximumBytes); }
        }

        /// <summary>
        /// DBMSの最大KB
        /// </summary>
        public long MaximumKB
        {
            // Every KB getter converts the corrected byte value through
            // FileControl.GetFileUnitSize and then casts the result to long.
            get { return (long)FileControl.GetFileUnitSize(this.MaximumBytes, FileControl.SizeUnit.KB); }
        }

        /// <summary>
        /// 平均対象回数
        /// </summary>
        public int WatchCount
        {
            get { return this.m_WatchCount; }
        }

        /// <summary>
        /// 最小実割当バイト数
        /// </summary>
        public long MinimumAllocateBytes
        {
            get { return this.forOverflow(this.m_MinimumAllocateBytes); }
        }

        /// <summary>
        /// 最小実割当KB
        /// </summary>
        public long MinimumAllocateKB
        {
            get { return (long)FileControl.GetFileUnitSize(this.MinimumAllocateBytes, FileControl.SizeUnit.KB); }
        }

        /// <summary>
        /// 最大実割当バイト数
        /// </summary>
        public long MaximumAllocateBytes
        {
            get { return this.forOverflow(this.m_MaximumAllocateBytes); }
        }

        /// <summary>
        /// 最大実割当KB
        /// </summary>
        public long MaximumAllocateKB
        {
            get { return (long)FileControl.GetFileUnitSize(this.MaximumAllocateBytes, FileControl.SizeUnit.KB); }
        }

        /// <summary>
        /// 平均実割当バイト数
        /// </summary>
        public long AverageAllocateBytes
        {
            // Integer division: a total of 1000 bytes over 3 watches gives 333.
            get { return (this.forOverflow(this.m_TotalAllocateBytes) / this.m_WatchCount); }
        }

        /// <summary>
        /// 平均実割当KB
        /// </summary>
        public long AverageAllocateKB
        {
            get { return (long)FileControl.GetFileUnitSize(this.AverageAllocateBytes, FileControl.SizeUnit.KB); }
        }

        /// <summary>
        /// 最小実使用バイト数
        /// </summary>
        public long MinimumUsedBytes
        {
            get { return this.forOverflow(this.m_MinimumUsedBytes); }
        }

        /// <summary>
        /// 最小実使用KB
        /// </summary>
        public long MinimumUsedKB
        {
            get { return (long)FileControl.GetFileUnitSize(this.MinimumUsedBytes, FileControl.SizeUnit.KB); }
        }

        /// <summary>
        /// 最大実使用バイト数
        /// </summary>
        public long MaximumUsedBytes
        {
            get { return this.forOverflow(this.m_MaximumUsedBytes); }
        }

        /// <summary>
        /// 最大実使用KB
        /// </summary>
        public long MaximumUsedKB
        {
            get { return (long)FileControl.GetFileUnitSize(this.MaximumUsedBytes, FileControl.SizeUnit.KB); }
        }

        /// <summary>
        /// 平均実使用バイト数
        /// </summary>
        public long AverageUsedBytes
        {
            get { return (this.forOverflow(this.m_TotalUsedBytes) / this.m_WatchCount); }
        }

        /// <summary>
        /// 平均実使用KB
        /// </summary>
        public long AverageUsedKB
        {
            get { return (long)FileControl.GetFileUnitSize(this.AverageUsedBytes, FileControl.SizeUnit.KB); }
        }

        /// <summary>
        /// 平均使用率
        /// </summary>
        public double AverageUsedPercent
        {
            get
            {
                // Clamps to 100 when the average exceeds the maximum; otherwise the arithmetic
                // stays in long and converts only at the end, so the result is a whole percent,
                // e.g. average 333 of maximum 1000 gives 33300 / 1000 = 33.
                if (this.MaximumBytes < this.AverageUsedBytes)
                { return 100; }
                return (this.AverageUsedBytes * 100 / this.MaximumBytes);
            }
        }

        /// <summary>
        /// 平均空きバイト数
        /// </summary>
        public long AverageFreeSpaceBytes
        {
            get
            {
                // Free space floors at 0 when average use exceeds the maximum; otherwise maximum
                // 1000 and average 333 give 667.
                if (this.MaximumBytes < this.AverageUsedBytes)
                { return 0; }
                return (this.MaximumBytes - this.AverageUsedBytes);
            }
        }

        /// <summary>
        /// 平均空きKB
        /// </summary>
        public long AverageFreeSpaceKB
        {
            get { return (long)FileControl.GetFileUnitSize(this.AverageFreeSpaceBytes, FileControl.SizeUnit.KB); }
        }

        /// <summary>
        /// 平均空き率
        /// </summary>
        public double AverageFreeSpacePercent
        {
            get
            {
                // Same whole-percent long arithmetic: 667 free of 1000 gives 66.
                if (this.MaximumBytes < this.AverageFreeSpaceBytes)
                { return 0; }
                return (this.AverageFreeSpaceBytes * 100 / this.MaximumBytes);
            }
        }

        /// <summary>
        /// 表示用DB名
        /// </summary>
        public string DBNameForDisplay
        {
            get { return this.m_DBNameForDisplay; }
        }

        /// <summary>
        /// 該当データに対象DBサーバ情報情報を合計
        /// </summary>
        /// <param name="inTBLStatisticsMonitor_DBSpace">DBサーバ情報統計監視テーブル</param>
        public void Add(TBLStatisticsMonitor_DBSpace inTBLStatisticsMonitor_DBSpace)
        {
            // Display name and maximum are replaced by the latest sample's values, not aggregated.
            this.m_DBNameForDisplay = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.DBNameForDisplay;
            this.m_MaximumBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.MaximumBytes;
            this.m_WatchCount++;
            // The held minimum is compared through its property, i.e. after forOverflow, against
            // the sample's raw value, and the raw value is what gets stored.
            if (this.MinimumAllocateBytes > inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes)
            {
                this.m_MinimumAllocateBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;
            }
            if (this.MaximumAllocateBytes < inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes)
            {
                this.m_MaximumAllocateBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;
            }
            // Totals grow with each sample; the average getters divide them by the incremented
            // watch count.
            this.m_TotalAllocateBytes += inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;

            if (this.MinimumUsedBytes > inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes)
            {
                this.m_MinimumUsedBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
            }
            if (this.MaximumUsedBytes < inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes)
            {
                this.m_MaximumUsedBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
            }
            this.m_TotalUsedBytes += inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
        }

        #region ContentsDataからの復元処理

        /// <summary>
        /// ContentsDataからの復元コンストラクタ
        /// </summary>
        /// <param name="inJxxConst">分類定数</param>
        /// <param name="inSqlReader">SQLReader</param>
        public TBLStatisticsSum_DBSpace(JxxConst inJxxConst, System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Indices must match GetStatisticsData; long.Parse and int.Parse throw on a missing or
            // non-numeric item, while index 9 is optional.
            BSTRX bWork = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);
            this.m_DBName = bWork[0];
            this.m_MaximumBytes = long.Parse(bWork[1]);
            this.m_WatchCount = int.Parse(bWork[2]);
            this.m_MinimumAllocateBytes = long.Parse(bWork[3]);
            this.m_MaximumAllocateBytes = long.Parse(bWork[4]);
            this.m_TotalAllocateBytes = long.Parse(bWork[5]);
            this.m_MinimumUsedBytes = long.Parse(bWork[6]);
            this.m_MaximumUsedBytes = long.Parse(bWork[7]);
            this.m_TotalUsedBytes = long.Parse(bWork[8]);
            // With only nine items, the display name falls back to the DB name.
            if (bWork.Items.Length > 9)
            {
                this.m_DBNameForDisplay = bWork[9];
            }
            else
            {
                this.m_DBNameForDisplay = this.m_DBName;
            }
        }

        /// <summary>
        /// ContentsDataの基データ
        /// </summary>
        protected override void GetStatisticsData()
        {
            // Exactly ten items, in the index order the restore constructor expects; the raw
            // fields are written, not the forOverflow-corrected values.
            BSTRX bWork = new BSTRX(10);
            bWork[0] = this.m_DBName;
            bWork[1] = this.m_MaximumBytes.ToString();
            bWork[2] = this.m_WatchCount.ToString();
            bWork[3] = this.m_MinimumAllocateBytes.ToString();
            bWork[4] = this.m_MaximumAllocateBytes.ToString();
            bWork[5] = this.m_TotalAllocateBytes.ToString();
            bWork[6] = this.m_MinimumUsedBytes.ToString();
            bWork[7] = this.m_MaximumUsedBytes.ToString();
            bWork[8] = this.m_TotalUsedBytes.ToString();
            bWork[9] = this.m_DBNameForDisplay;
            this.StatisticsData = bWork.Base64Extension;
        }

        /// <summary>
        /// SortKey(旧監視用)
        /// 現用系
        /// 主に分類情報用
        /// </summary>
        /// <returns></returns>
        public override int GetJxx401()
        {
            return TBLMonitorStatus_DBSpace.SortKey2;
        }

        /// <summary>
        /// SortKey2
        /// 
        /// ユニーク用
        /// ・表示用DB名
        /// </summary>
        /// <returns></returns>
        public override string GetJxx404()
        {
            // Display name in the hex form of ConvertMethod.String2HexString, which
            // DecodeInstanceSortKey reverses.
            return (ConvertMethod.String2HexString(this.DBNameForDisplay));
        }

        /// <summary>
        /// Info
        /// 
        /// ユニーク用
        /// ・DB名
        /// </summary>
        /// <returns></returns>
        public override string GetJxx405()
        {
            return (ConvertMethod.String2HexString(this.DBName));
        }

        /// <summary>
        /// 表示用 ・DB別集計情報
        /// </summary>
        /// <param name="inJxx404"></param>
        /// <param name="inJxx405"></param>
        /// <param name="outDBNameForDisplay">表示用DB名</param>
        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outDBNameForDisplay)
        {
            // Recovers the display name by reversing the hex encoding done in GetJxx404.
            outDBNameForDisplay = ConvertMethod.HexString2String(inJxx404);
        }

        #endregion
    }
}
