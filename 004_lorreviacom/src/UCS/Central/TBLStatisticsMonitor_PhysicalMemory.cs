/*
 * Wraps a statistics-report row for physical memory usage and folds it into a single running
 * total. A row is built from an MNTPhysicalMemory monitor object tagged with
 * StatisticsMonitorTypeCode.PhysicalMemory, or read through a SqlDataReader. In the reader case
 * the monitor ID list is taken from one item of StatisticsData split by BSTRX. AppendMonitor skips
 * samples covering less than a minute. Unlike the per-device wrappers, AppendSum uses no matching
 * key: it inserts a total when the list is empty, and otherwise adds to the first element.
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
    /// 当該コンピューターの物理メモリの使用率に関する統計レポートのラップクラスファイル
    /// </summary>
    #endregion Support XML Comment
    public class TBLStatisticsMonitor_PhysicalMemory
        :
        TBLStatisticsMonitor
    {
        #region Support XML Comment
        /// <summary>
        /// 物理メモリ監視情報テーブルのラップクラスファイル
        /// </summary>
        #endregion Support XML Comment
        public MNTPhysicalMemory MNTPhysicalMemory { get; private set; }
        #region Support XML Comment
        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        /// <param name="inMNTPhysicalMemory">物理メモリの監視対象</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_PhysicalMemory(MNTPhysicalMemory inMNTPhysicalMemory)
            :
            base(StatisticsMonitorTypeCode.PhysicalMemory, inMNTPhysicalMemory)
        {
            // Keeps the typed monitor object, which AppendMonitor reads for WatchMinutes. Rows
            // built by the reader constructor leave it null.
            MNTPhysicalMemory = inMNTPhysicalMemory;
            ClearMonitorIDList();
        }
        #region Support XML Comment
        /// <summary>
        /// 暗黙的ラッピング用コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SqlDataReaderオブジェクト</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_PhysicalMemory(SqlDataReader inSqlReader)
            :
            base(inSqlReader)
        {
            /// <summary>統計文字列情報のBSTRXスクラムブルオブジェクト</summary>
            BSTRX tStatisticsStrXStrX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            // One item is passed as item 0. Any other item count, including zero, passes position
            // 5 to SetMonitorIDList.
            if (tStatisticsStrXStrX.Items.Length == 1)
            {
                SetMonitorIDList(tStatisticsStrXStrX[0]);
            }
            else
            {
                SetMonitorIDList(tStatisticsStrXStrX[5]);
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
            // WatchMinutes below 1, for example 0, returns false and never reaches the base
            // AppendMonitor.
            if (MNTPhysicalMemory.WatchMinutes < 1)
            {
                return false;
            }
            // For one watched minute or more, the base implementation records the sample and its
            // result is returned.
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
            // 物理メモリー
            if (inTBLStatisticsSums.Length == 0)
            {
                // An empty list means there is no total yet for this monitor, so one is created
                // from this row, sum type and time-zone minutes, then inserted.
                TBLStatisticsSum_PhysicalMemory tTBLStatisticsSum_PhysicalMemory = new TBLStatisticsSum_PhysicalMemory(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
                tTBLStatisticsSum_PhysicalMemory.Insert(inUCSDBTransactionOwner);
            }
            else
            {
                // Only element 0 is used, and any further elements are ignored. The explicit cast
                // throws InvalidCastException if that element is another TBLStatisticsSum type.
                TBLStatisticsSum_PhysicalMemory tTBLStatisticsSum_PhysicalMemory = (TBLStatisticsSum_PhysicalMemory)inTBLStatisticsSums[0];
                // Add runs before Update so the written total already contains this row's
                // contribution as Add applies it.
                tTBLStatisticsSum_PhysicalMemory.Add(this);
                tTBLStatisticsSum_PhysicalMemory.Update(inUCSDBTransactionOwner);
            }
        }
    } // End of TBLStatisticsMonitor_PhysicalMemory ラップクラス
} // End of namespace lorrevia.com.UCS.Central
