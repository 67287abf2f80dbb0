/*
 * Wraps a statistics-report row for network ping response monitoring and merges it into running
 * totals kept per endpoint. A row is built from an MNTPing monitor object tagged with
 * StatisticsMonitorTypeCode.Ping, or read back through a SqlDataReader. Loaded rows take their
 * monitor ID list from one item of StatisticsData split by BSTRX. AppendMonitor refuses samples
 * with no ping attempts at all. AppendSum, called by the base class, updates the total whose
 * ForDisplayEndpoint matches, or inserts a new total when none does.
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
    /// ネットワークの応答速度の、統計レポート共通情報テーブル ラップクラス
    /// </summary>
    #endregion Support XML Comment
    public class TBLStatisticsMonitor_Ping
        :
        TBLStatisticsMonitor
    {
        #region Support XML Comment
        /// <summary>
        /// ネットワークの応答速度監視情報テーブルのラップクラスファイル
        /// </summary>
        #endregion Support XML Comment
        public MNTPing MNTPing { get; private set; }
        #region Support XML Comment
        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        /// <param name="inMNTPing">ネットワークの応答速度の監視対象</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_Ping(MNTPing inMNTPing)
            :
            base(StatisticsMonitorTypeCode.Ping, inMNTPing)
        {
            // Keeps the typed monitor object, whose counts AppendMonitor checks and whose
            // ForDisplayEndpoint keys the totals in AppendSum. It stays null on reader-built rows.
            MNTPing = inMNTPing;
            ClearMonitorIDList();
        }
        #region Support XML Comment
        /// <summary>
        /// 暗黙的ラッピング用コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SqlDataReaderオブジェクト</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_Ping(SqlDataReader inSqlReader)
            :
            base(inSqlReader)
        {
            /// <summary>統計文字列情報のBSTRXスクラムブルオブジェクト</summary>
            BSTRX tStatisticsStrXStrX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            // One item becomes item 0. Any other count, including zero, sends position 7 to
            // SetMonitorIDList.
            if (tStatisticsStrXStrX.Items.Length == 1)
            {
                SetMonitorIDList(tStatisticsStrXStrX[0]);
            }
            else
            {
                SetMonitorIDList(tStatisticsStrXStrX[7]);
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
            // Both counts must be zero to skip the sample. For example, 0 successes with 3
            // failures still records, because failures alone count as data.
            if (MNTPing.SuccessCount == 0
                &&
                MNTPing.FailCount == 0)
            {
                return false;
            }
            // With at least one success or failure, the base AppendMonitor records the sample and
            // its result is returned.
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
            // ＰＩＮＧ
            TBLStatisticsSum_Ping tTBLStatisticsSum_Ping;
            // The foreach casts each element to TBLStatisticsSum_Ping, so the array must hold only
            // that type. An empty array goes directly to the insert.
            foreach (TBLStatisticsSum_Ping tTBLStatisticsSumX in inTBLStatisticsSums)
            {
                // Totals are kept per ForDisplayEndpoint. The first equal value gets Add then
                // Update, and the return leaves any later duplicates alone.
                if (tTBLStatisticsSumX.ForDisplayEndpoint == MNTPing.ForDisplayEndpoint)
                {
                    tTBLStatisticsSumX.Add(this);
                    tTBLStatisticsSumX.Update(inUCSDBTransactionOwner);

                    return;
                }
            }
            // No endpoint matched, so a new total built from this row, sum type and time-zone
            // offset is inserted under the same transaction owner.
            tTBLStatisticsSum_Ping = new TBLStatisticsSum_Ping(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            tTBLStatisticsSum_Ping.Insert(inUCSDBTransactionOwner);
        }
    } // End of TBLStatisticsMonitor_Ping ラップクラス
} // End of namespace lorrevia.com.UCS.Central
