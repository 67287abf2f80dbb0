/*
 * Wraps a statistics-report row for disk free-space monitoring and merges it into running totals
 * kept per drive. A row is built from an MNTDiskSpace monitor object tagged with
 * StatisticsMonitorTypeCode.DiskSpace, or read back through a SqlDataReader. Loaded rows take
 * their monitor ID list from one item of StatisticsData split by BSTRX. AppendSum, an override
 * called by the base class, matches totals by DriveName and updates the first match, or inserts a
 * new total when none matches.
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
    /// ディスク残量の、統計レポート共通情報テーブル ラップクラス
    /// </summary>
    #endregion Support XML Comment
    public class TBLStatisticsMonitor_DiskSpace
        :
        TBLStatisticsMonitor
    {
        #region Support XML Comment
        /// <summary>
        /// ディスク残量監視情報テーブルのラップクラスファイル
        /// </summary>
        #endregion Support XML Comment
        public MNTDiskSpace MNTDiskSpace { get; private set; }
        #region Support XML Comment
        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        /// <param name="inMNTDiskSpace">ディスク残量の監視対象</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_DiskSpace(MNTDiskSpace inMNTDiskSpace)
            :
            base(StatisticsMonitorTypeCode.DiskSpace, inMNTDiskSpace)
        {
            // Stores the typed monitor object, whose DriveName is AppendSum's key. The reader
            // constructor leaves this property null.
            MNTDiskSpace = inMNTDiskSpace;
            ClearMonitorIDList();
        }
        #region Support XML Comment
        /// <summary>
        /// 暗黙的ラッピング用コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SqlDataReaderオブジェクト</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_DiskSpace(SqlDataReader inSqlReader)
            :
            base(inSqlReader)
        {
            /// <summary>統計文字列情報のBSTRXスクラムブルオブジェクト</summary>
            BSTRX tStatisticsStrXStrX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            // A single item is taken as item 0. Every other count, including zero, uses position 8
            // for SetMonitorIDList.
            if (tStatisticsStrXStrX.Items.Length == 1)
            {
                SetMonitorIDList(tStatisticsStrXStrX[0]);
            }
            else
            {
                SetMonitorIDList(tStatisticsStrXStrX[8]);
            }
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
            TBLStatisticsSum_DiskSpace tTBLStatisticsSum_DiskSpace;
            // The foreach casts elements to TBLStatisticsSum_DiskSpace, so the array must contain
            // only that type. When it is empty, no update happens and a new total is inserted.
            foreach (TBLStatisticsSum_DiskSpace tTBLStatisticsSumX in inTBLStatisticsSums)
            {
                if (tTBLStatisticsSumX.DriveName == MNTDiskSpace.DriveName)
                {
                    // Add precedes Update so the written total already includes Add's changes.
                    // Returning stops at the first matching DriveName.
                    tTBLStatisticsSumX.Add(this);
                    tTBLStatisticsSumX.Update(inUCSDBTransactionOwner);

                    return;
                }
            }
            // With no matching drive, a new total seeded from this row, sum type and time-zone
            // minutes is inserted.
            tTBLStatisticsSum_DiskSpace = new TBLStatisticsSum_DiskSpace(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            tTBLStatisticsSum_DiskSpace.Insert(inUCSDBTransactionOwner);
        }
    } // End of TBLStatisticsMonitor_DiskSpace
} // End of namespace lorrevia.com.UCS.Central
