/*
 * Wraps a statistics-report row for network input/output traffic and merges it into running totals
 * kept per network adapter. A row comes from an MNTNetwork monitor object tagged with
 * StatisticsMonitorTypeCode.Network, or from a SqlDataReader. In the reader case the monitor ID
 * list is one item of StatisticsData split by BSTRX. AppendMonitor skips samples whose watch time
 * is under a minute. AppendSum, called by the base class, updates the total with the same NICName,
 * or inserts a new total when none exists.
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
    /// ネットワークのInputOutput流量情報の、統計レポート共通情報テーブル ラップクラス
    /// </summary>
    #endregion Support XML Comment
    public class TBLStatisticsMonitor_Network
        :
        TBLStatisticsMonitor
    {
        #region Support XML Comment
        /// <summary>
        /// ネットワークInputOutput流量監視情報テーブルのラップクラスファイル
        /// </summary>
        #endregion Support XML Comment
        public MNTNetwork MNTNetwork { get; private set; }
        #region Support XML Comment
        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        /// <param name="inMNTNetwork">ネットワーク流量の監視対象</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_Network(MNTNetwork inMNTNetwork)
            :
            base(StatisticsMonitorTypeCode.Network, inMNTNetwork)
        {
            // Keeps the typed monitor object, read by AppendMonitor for WatchMinutes and by
            // AppendSum for NICName. It stays null on rows built by the reader constructor.
            MNTNetwork = inMNTNetwork;
            ClearMonitorIDList();
        }
        #region Support XML Comment
        /// <summary>
        /// 暗黙的ラッピング用コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SqlDataReaderオブジェクト</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_Network(SqlDataReader inSqlReader)
            :
            base(inSqlReader)
        {
            /// <summary>統計文字列情報のBSTRXスクラムブルオブジェクト</summary>
            BSTRX tStatisticsStrXStrX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            // Exactly one item is used as item 0. Otherwise, including when there are zero items,
            // position 10 is given to SetMonitorIDList.
            if (tStatisticsStrXStrX.Items.Length == 1)
            {
                SetMonitorIDList(tStatisticsStrXStrX[0]);
            }
            else
            {
                SetMonitorIDList(tStatisticsStrXStrX[10]);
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
            // A WatchMinutes of 0 or less returns false without calling the base, so such a sample
            // is not recorded.
            if (MNTNetwork.WatchMinutes < 1)
            {
                return false;
            }
            // From one watched minute upward, recording is left to the base AppendMonitor and its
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
            // ネットワーク
            foreach (TBLStatisticsSum_Network tTBLStatisticsSum_NetworkX in inTBLStatisticsSums)
            {
                // Totals are keyed by NICName. The foreach casts every element to
                // TBLStatisticsSum_Network, so the array may hold only that type.
                if (tTBLStatisticsSum_NetworkX.NICName == MNTNetwork.NICName)
                {
                    // The first matching adapter's total takes this row through Add, and is then
                    // written with Update. The return keeps any further matches untouched.
                    tTBLStatisticsSum_NetworkX.Add(this);
                    tTBLStatisticsSum_NetworkX.Update(inUCSDBTransactionOwner);

                    return;
                }
            }
            // No total matched, or the array was empty, so a new total is created from this row
            // and inserted under the same transaction owner.
            TBLStatisticsSum_Network tTBLStatisticsSum_Network = new TBLStatisticsSum_Network(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            tTBLStatisticsSum_Network.Insert(inUCSDBTransactionOwner);
        }
    } // End of TBLStatisticsMonitor_Network ラップクラス
} // End of namespace lorrevia.com.UCS.Central
