/*
 * Builds an HTTP monitoring record that sums up a run of connection attempts: a display endpoint
 * and a use endpoint, success and failure counts, minimum, maximum and average response times in
 * milliseconds, and a message from the monitored target. A record is created either from these
 * values or from a stored BSTRX list. SetItem writes eight slots after BaseItemCount and the BSTRX
 * constructor reads them back in the same order. GetAlterStrings turns the values into template
 * placeholders, with counts and times formatted with digit grouping. MessageCD_A returns one of
 * two codes depending on whether SuccessCount is zero, and CleanupData normalises the text fields
 * before sending.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// MNTHttpクラス：HTTPモニタリング情報を扱います。
    /// このクラスで扱う情報はプロパティ情報と同様です。
    /// </summary>
    public class MNTHttp : MNTBase
    {
        #region 定数・フィールド・プロパティ

        #region プロパティ

        /// <summary>
        /// The display form feeds %ForDisplayEndpoint% in the result messages, and the use form
        /// feeds %ForUseEndpoint%, which the 0010-020-C start message uses.
        /// </summary>
        private string m_ForDisplayEndpoint;          //表示用エンドポイント
        private string m_ForUseEndpoint;              //使用用エンドポイント
        /// <summary>
        /// The two counts are stored as decimal text in slots +2 and +3.
        /// </summary>
        private int m_SuccessCount;                 //成功回数
        private int m_FailureCount;                 //失敗回数
        /// <summary>
        /// The three times are Int64 values and are stored as text in slots +4 to +6.
        /// </summary>
        private Int64 m_MinimumResponseTimeMilliSeconds;     //直近で記録された最低応答時間（ミリ秒）
        private Int64 m_MaximumResponseTimeMilliSeconds;     //直近で記録された最大応答時間（ミリ秒）
        private Int64 m_AverageResponseTimeMilliSeconds;     //直近で記録された平均応答時間（ミリ秒）
        private string m_Message;                     //監視対象からのメッセージ

        /// <summary>
        /// 表示用エンドポイントを取得するプロパティ
        /// </summary>
        public string ForDisplayEndpoint
        {
            get { return m_ForDisplayEndpoint; }
        }

        /// <summary>
        /// 使用用エンドポイントを取得するプロパティ
        /// </summary>
        public string ForUseEndpoint
        {
            get { return m_ForUseEndpoint; }
        }

        /// <summary>
        /// 成功回数を取得するプロパティ
        /// </summary>
        public int SuccessCount
        {
            get { return m_SuccessCount; }
        }

        /// <summary>
        /// 失敗回数を取得するプロパティ
        /// </summary>
        public int FailCount
        {
            get { return m_FailureCount; }
        }

        /// <summary>
        /// 直近で記録された最低応答時間（ミリ秒）を取得するプロパティ
        /// </summary>
        public Int64 MinimumResponseTimeMilliSeconds
        {
            get { return m_MinimumResponseTimeMilliSeconds; }
        }

        /// <summary>
        /// 直近で記録された最大応答時間（ミリ秒）を取得するプロパティ
        /// </summary>
        public Int64 MaximumResponseTimeMilliSeconds
        {
            get { return m_MaximumResponseTimeMilliSeconds; }
        }

        /// <summary>
        /// 直近で記録された平均応答時間（ミリ秒）を取得するプロパティ
        /// </summary>
        public Int64 AverageResponseTimeMilliSeconds
        {
            get { return m_AverageResponseTimeMilliSeconds; }
        }

        /// <summary>
        /// 直近で記録された累計応答時間（ミリ秒）を取得するプロパティ
        /// </summary>
        public Int64 TotalAverageResponseTimeMilliSeconds
        {
            // Derived rather than stored: the average multiplied by the success count, done in
            // Int64. An average of 120 ms over 5 successes gives 600, and zero successes give 0.
            get { return AverageResponseTimeMilliSeconds * SuccessCount; }
        }

        /// <summary>
        /// 監視対象からのメッセージを取得するプロパティ
        /// </summary>
        public string Message
        {
            get { return m_Message; }
        }

        #endregion

        #region メッセージ出力用の定数

        /// <summary>
        /// メッセージCD：0010-020-A
        /// メッセージ内容：【ノード】%ForDisplayEndpoint%に正常に%SuccessCount%回HTTPで接続を行いました。平均応答時間は%AverageResponseTime%ミリ秒、最大応答時間は%MaximumResponseTime%ミリ秒、最小応答時間は%MinimumResponseTime%ミリ秒です。
        /// 備考：なし
        /// </summary>
        public override string MessageCD_A { get { if (SuccessCount == 0) { return "0010-020-A"; } else { return "0010-021-A"; } } }

        /// <summary>
        /// メッセージCD：0010-020-B
        /// メッセージ内容：【ノード】%ForDisplayEndpoint%に%FailCount%回HTTPで接続できませんでした。
        /// 備考：なし
        /// </summary>
        public override string MessageCD_B { get { return "0010-020-B"; } }

        /// <summary>
        /// メッセージCD：0010-020-C
        /// メッセージ内容：【ノード】HTTP（%ForUseEndpoint%）に対する常時監視を開始します。
        /// 備考：なし
        /// </summary>
        public override string MessageCD_C { get { return "0010-020-C"; } }

        /// <summary>
        /// メッセージCD：0010-020-D
        /// メッセージ内容：【ノード】%ForDisplayEndpoint%に%FailCount%回HTTPで接続できませんでした。%HttpMessage%
        /// 備考：なし
        /// </summary>
        public override string MessageCD_D { get { return "0010-020-D"; } }

        #endregion

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">ウォッチャー種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナー種別</param>
        /// <param name="inNodeID">ノードID</param>
        /// <param name="inForDisplayEndpoint">表示用エンドポイント</param>
        /// <param name="inForUseEndpoint">使用用エンドポイント</param>
        /// <param name="inSuccessCount">成功回数</param>
        /// <param name="inFailCount">失敗回数</param>
        /// <param name="inMinimumResponseTimeMilliSeconds">直近で記録された最低応答時間（ミリ秒）</param>
        /// <param name="inMaximumResponseTimeMilliSeconds">直近で記録された最大応答時間（ミリ秒）</param>
        /// <param name="inAverageResponseTimeMilliSeconds">直近で記録された平均応答時間（ミリ秒）</param>
        /// <param name="inMessage">監視対象からのメッセージ</param>
        public MNTHttp(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID,
            string inForDisplayEndpoint, string inForUseEndpoint, int inSuccessCount, int inFailCount,
            Int64 inMinimumResponseTimeMilliSeconds, Int64 inMaximumResponseTimeMilliSeconds, Int64 inAverageResponseTimeMilliSeconds,
            string inMessage)
            : base(MonitorRecTypeCode.Http, inWatcherType, NewestVersionBaseItemCount + 8, inOwnerID, inOwnerCD, inNodeID, null)
        {
            // The base receives NewestVersionBaseItemCount + 8 and a null occurrence time, while
            // the owner, owner type and node pass through unchanged.
            m_ForDisplayEndpoint = inForDisplayEndpoint;
            m_ForUseEndpoint = inForUseEndpoint;
            m_SuccessCount = inSuccessCount;
            m_FailureCount = inFailCount;
            m_MinimumResponseTimeMilliSeconds = inMinimumResponseTimeMilliSeconds;
            m_MaximumResponseTimeMilliSeconds = inMaximumResponseTimeMilliSeconds;
            m_AverageResponseTimeMilliSeconds = inAverageResponseTimeMilliSeconds;
            m_Message = inMessage;
        }

        /// <summary>
        /// コンストラクタ
        /// 渡されたBSTRXインスタンスから、MNTHttpインスタンスを生成します。
        /// </summary>
        /// <param name="inBSTRX">額縁構造</param>
        public MNTHttp(BSTRX inBSTRX) :
            base(inBSTRX)
        {
            // There is no length check here, unlike the event-log record, so all eight slots are
            // expected; Int32.Parse and Int64.Parse throw FormatException on text that is not a
            // number.
            m_ForDisplayEndpoint = BSTRX[BaseItemCount];
            m_ForUseEndpoint = BSTRX[BaseItemCount + 1];
            m_SuccessCount = Int32.Parse(BSTRX[BaseItemCount + 2]);
            m_FailureCount = Int32.Parse(BSTRX[BaseItemCount + 3]);
            m_MinimumResponseTimeMilliSeconds = Int64.Parse(BSTRX[BaseItemCount + 4]);
            m_MaximumResponseTimeMilliSeconds = Int64.Parse(BSTRX[BaseItemCount + 5]);
            m_AverageResponseTimeMilliSeconds = Int64.Parse(BSTRX[BaseItemCount + 6]);
            m_Message = BSTRX[BaseItemCount + 7];
        }

        #endregion

        #region メソッド

        /// <summary>
        /// saveXMLにおいて保存する情報の位置付けを行うメソッド
        /// </summary>
        public override void SetItem()
        {
            // Assigns each slot directly at the same offsets the BSTRX constructor reads.
            BSTRX[BaseItemCount] = m_ForDisplayEndpoint;
            BSTRX[BaseItemCount + 1] = m_ForUseEndpoint;
            BSTRX[BaseItemCount + 2] = m_SuccessCount.ToString();
            BSTRX[BaseItemCount + 3] = m_FailureCount.ToString();
            BSTRX[BaseItemCount + 4] = m_MinimumResponseTimeMilliSeconds.ToString();
            BSTRX[BaseItemCount + 5] = m_MaximumResponseTimeMilliSeconds.ToString();
            BSTRX[BaseItemCount + 6] = m_AverageResponseTimeMilliSeconds.ToString();
            BSTRX[BaseItemCount + 7] = m_Message;
        }

        /// <summary>
        /// リプレースする文字列リストを取得するメソッド(取得できない場合は、null)
        /// 内部使用限定(既に元ファイルに記載しあるメッセージ)：
        /// %ForDisplayEndpoint%
        /// %ForUseEndpoint%
        /// %HttpMessage%
        /// %SuccessCount%
        /// %FailCount%
        /// %MinimumResponseTime%
        /// %AverageResponseTime%
        /// %MaximumResponseTime%
        /// </summary>
        /// <returns>リプレースする文字列リスト</returns>
        public override AlterString[] GetAlterStrings()
        {
            // The "#,##0" format adds group separators for the current culture and drops decimals:
            // 1234567 becomes "1,234,567" and 0 stays "0". The endpoints and the message are
            // passed unformatted.
            return new AlterString[] { new AlterString("%ForDisplayEndpoint%", ForDisplayEndpoint),
                                       new AlterString("%ForUseEndpoint%", ForUseEndpoint),
                                       new AlterString("%HttpMessage%", Message),
                                       new AlterString("%SuccessCount%", SuccessCount.ToString("#,##0")),
                                       new AlterString("%FailCount%", FailCount.ToString("#,##0")),
                                       new AlterString("%MinimumResponseTime%", MinimumResponseTimeMilliSeconds.ToString("#,##0")),
                                       new AlterString("%AverageResponseTime%", AverageResponseTimeMilliSeconds.ToString("#,##0")),
                                       new AlterString("%MaximumResponseTime%", MaximumResponseTimeMilliSeconds.ToString("#,##0"))};
        }

        /// <summary>
        /// このインスタンスが持つデータを整形するメソッド
        /// </summary>
        /// <remarks>
        /// 句点（。）の後にスペースがある場合は、削除する
        /// 行コントロールを含む場合は、（dir="ltr"）を付加する
        /// この整形は、送信前にのみ実行する。タイミングコントロールのRegisterMessage()を参照する事
        /// </remarks>
        public override void CleanupData()
        {
            // Base cleanup runs first; the endpoints use single-line cleanup, while the target's
            // message uses the multi-line variant.
            base.CleanupData();

            m_ForDisplayEndpoint = ConvertMethod.CleanupString(m_ForDisplayEndpoint);
            m_ForUseEndpoint = ConvertMethod.CleanupString(m_ForUseEndpoint);
            m_Message = ConvertMethod.CleanupString_MultiLine(m_Message);
        }
        #endregion
    }
}
