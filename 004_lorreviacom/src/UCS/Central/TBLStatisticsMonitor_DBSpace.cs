/*
 * Wraps a statistics-report row for database-space monitoring and folds it into running totals
 * kept per database. A row is built either from an MNTDBSpace monitor object, tagged with
 * StatisticsMonitorTypeCode.DBSpace, or read back through a SqlDataReader. In the reader case the
 * monitor ID list comes from one item of StatisticsData split by BSTRX. AppendSum, an override
 * called by the base class, finds the total with the same DBName and updates it, or inserts a new
 * total when none matches.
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
    /// DBスペースの、統計レポート共通情報テーブル ラップクラス
    /// </summary>
    #endregion Support XML Comment
    public class TBLStatisticsMonitor_DBSpace
        :
        TBLStatisticsMonitor
    {
        #region Support XML Comment
        /// <summary>
        /// DBスペース監視情報テーブルのラップクラスファイル
        /// </summary>
        #endregion Support XML Comment
        public MNTDBSpace MNTDBSpace { get; private set; }
        #region Support XML Comment
        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        /// <param name="inMNTDBSpace">DBスペースの監視対象</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_DBSpace(MNTDBSpace inMNTDBSpace)
            :
            base(StatisticsMonitorTypeCode.DBSpace, inMNTDBSpace)
        {
            // Keeps the typed monitor object because AppendSum reads its DBName as the matching
            // key. The reader constructor never sets this property, so it stays null on rows
            // loaded from the database.
            MNTDBSpace = inMNTDBSpace;
            ClearMonitorIDList();
        }
        #region Support XML Comment
        /// <summary>
        /// 暗黙的ラッピング用コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SqlDataReaderオブジェクト</param>
        #endregion Support XML Comment
        public TBLStatisticsMonitor_DBSpace(SqlDataReader inSqlReader)
            :
            base(inSqlReader)
        {
            /// <summary>統計文字列情報のBSTRXスクラムブルオブジェクト</summary>
            BSTRX tStatisticsStrXStrX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            // Exactly one item goes to SetMonitorIDList as item 0. Any other count, including
            // zero, takes position 10 instead.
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
            TBLStatisticsSum_DBSpace tTBLStatisticsSum_DBSpace;
            // The foreach casts each element to TBLStatisticsSum_DBSpace, so the array may hold
            // only that type. An empty array falls straight through to the insert.
            foreach (TBLStatisticsSum_DBSpace tTBLStatisticsSumX in inTBLStatisticsSums)
            {
                if (tTBLStatisticsSumX.DBName == MNTDBSpace.DBName)
                {
                    // Add runs before Update, so Add's changes are in place when the total is
                    // written. The return means only the first total with this DBName is changed.
                    tTBLStatisticsSumX.Add(this);
                    tTBLStatisticsSumX.Update(inUCSDBTransactionOwner);

                    return;
                }
            }
            // No total shares this DBName, so a new one is built from this row, sum type and
            // time-zone offset, then inserted under the same transaction owner.
            tTBLStatisticsSum_DBSpace = new TBLStatisticsSum_DBSpace(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            tTBLStatisticsSum_DBSpace.Insert(inUCSDBTransactionOwner);
        }
    } // End of TBLStatisticsMonitor_DBSpace
} // End of namespace lorrevia.com.UCS.Central
