/*
 * Wraps a statistics-report row for disk-busy monitoring and folds it into running totals kept per
 * drive. A row is built either from an MNTDiskBusy monitor object, tagged with
 * StatisticsMonitorTypeCode.DiskBusy, or read back through a SqlDataReader. In the reader case the
 * monitor ID list comes from one item of StatisticsData split by BSTRX. AppendMonitor refuses to
 * record a sample with no watched time. AppendSum, an override called by the base class, updates
 * the total whose DriveName matches, or inserts a new total when none matches.
 */
#region Add User Reference
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS;
using lorrevia.com.UCS.Monitor;
#endregion Add User Reference
#region Support XML Comment
/// <summary>
/// アプリケーション：ユーザーインターフェイス共通オブジェクト　VBNet 4.0 for .NET Framework 4.0　以上
/// プロジェクト　　　：Bridge](ブリッジ)
/// システム　　　　　：一般業務汎用
/// サブシステム　　　：統計レポート共通
/// バージョン　　　　：2.0.0
/// メソッド説明　　　：
/// 統計レポート共通情報テーブルのラップクラスファイル
/// <para>
/// スタティックフィールド
///  　なし
/// スタティックメソッド
///  　なし
/// </para>
/// </summary>
#endregion Support XML Comment
namespace lorrevia.com.UCS.Central
{
    #region Support XML Comment
    /// <summary>
    /// ディスク稼働率の、統計レポート共通情報テーブル ラップクラス
    /// </summary>
    #endregion Support XML Comment
    public class TBLStatisticsMonitor_DiskBusy
        :
        TBLStatisticsMonitor
    {
        #region Support XML Comment
        /// <summary>
        /// ディスク稼働監視情報テーブルのラップクラスファイル
        /// </summary>
        #endregion Support XML Comment
        public MNTDiskBusy MNTDiskBusy { get; private set; }
        #region Support XML Comment
        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        /// <param name="inMNTDiskBusy">ディスク稼働の監視対象</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_DiskBusy(MNTDiskBusy inMNTDiskBusy)
            :
            base(StatisticsMonitorTypeCode.DiskBusy, inMNTDiskBusy)
        {
            // Keeps the typed monitor object, which AppendMonitor checks for WatchMilliSeconds and
            // AppendSum reads for DriveName. Rows loaded through the reader constructor leave it
            // null.
            MNTDiskBusy = inMNTDiskBusy;
            ClearMonitorIDList();
        }
        #region Support XML Comment
        /// <summary>
        /// 暗黙的ラッピング用コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SqlDataReaderオブジェクト</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_DiskBusy(SqlDataReader inSqlReader)
            :
            base(inSqlReader)
        {
            /// <summary>統計文字列情報のBSTRXスクラムブルオブジェクト</summary>
            BSTRX tStatisticsStrXStrX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            // One item is used directly as item 0. With any other count, including zero, position
            // 6 is passed to SetMonitorIDList.
            if (tStatisticsStrXStrX.Items.Length == 1)
            {
                SetMonitorIDList(tStatisticsStrXStrX[0]);
            }
            else
            {
                SetMonitorIDList(tStatisticsStrXStrX[6]);
            }
        }
        #region Support XML Comment
        /// <summary>
        /// 監視情報を記録
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">統計／ＤＢオブジェクト</param>
        #endregion Support XML Comment
        public override bool AppendMonitor
        (
            UCSDBTransactionOwner inUCSDBTransactionOwner
        )
        {
            // A watch time below one millisecond, such as 0 or a negative value, returns false. In
            // that case the base AppendMonitor is skipped and nothing is recorded for this sample.
            if (MNTDiskBusy.WatchMilliSeconds < 1)
            {
                return false;
            }
            // For a watch time of one millisecond or more, the result is whatever the base
            // implementation returns.
            return base.AppendMonitor(inUCSDBTransactionOwner);
        }
        #region Support XML Comment
        /// <summary>
        /// 統計情報の累計への加算
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">統計／ＤＢオブジェクト</param>
        /// <param name="inStatisticsSumType">統計集計タイプコード</param>
        /// <param name="inTBLStatisticsSums">本レコードの監視情報オブジェクトを対象にした、統計情報累計レコードのリスト</param>
        /// <param name="inStatisticsTimeZoneMinutes">統計情報累計開始日時のＵＴＣ日時からの、時差（分）</param>
        #endregion Support XML Comment
        protected override void AppendSum
        (
            UCSDBTransactionOwner inUCSDBTransactionOwner,
            StatisticsSumTypeCode inStatisticsSumType,
            TBLStatisticsSum[] inTBLStatisticsSums,
            int inStatisticsTimeZoneMinutes
        )
        {
            /// <summary>テーブルオブジェクト</summary>
            TBLStatisticsSum_DiskBusy tTBLStatisticsSum_DiskBusy;
            // Each element is cast to TBLStatisticsSum_DiskBusy, so a mixed array would fail the
            // cast. An empty array goes straight to the insert.
            foreach (TBLStatisticsSum_DiskBusy tTBLStatisticsSumX in inTBLStatisticsSums)
            {
                if (tTBLStatisticsSumX.DriveName == MNTDiskBusy.DriveName)
                {
                    // The first total with the same DriveName absorbs this row and is updated, and
                    // later duplicates are ignored because of the return.
                    tTBLStatisticsSumX.Add(this);
                    tTBLStatisticsSumX.Update(inUCSDBTransactionOwner);

                    return;
                }
            }
            // Reached only when no total matched, so each drive gets its own new total, inserted
            // through the caller's transaction owner.
            tTBLStatisticsSum_DiskBusy = new TBLStatisticsSum_DiskBusy(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            tTBLStatisticsSum_DiskBusy.Insert(inUCSDBTransactionOwner);
        }
    } // End of TBLStatisticsMonitor_DiskBusy
} // End of namespace lorrevia.com.UCS.Central
