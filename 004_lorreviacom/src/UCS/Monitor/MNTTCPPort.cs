/*
 * Holds the result of one TCP port check (display endpoint, the port settings, success and failure
 * counts, min/max/average response times in milliseconds, and a result message) and moves it to
 * and from a BSTRX item list. The first constructor builds a record from live values. The BSTRX
 * constructor reads the same values back from the slots that follow the base items, and SetItem
 * writes them to those slots in the same order. GetAlterStrings supplies placeholder values for
 * mail subjects. The MessageCD properties pick message codes, and only MessageCD_A depends on the
 * data.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// TCPポートの情報
    /// </summary>
    public class MNTTCPPort : MNTBase
    {
        /// <summary>
        /// 表示用のエンドポイント情報
        /// </summary>
        private string m_ForDisplayEndpoint;
        public string ForDisplayEndpoint
        {
            get
            {
                return m_ForDisplayEndpoint;
            }
        }

        /// <summary>
        /// TCPポートの設定
        /// </summary>
        public TCPPortInfo TCPPortInfo { get; private set; }

        /// <summary>
        /// 成功数
        /// </summary>
        private int m_SuccessCount;
        public int SuccessCount
        {
            get
            {
                return m_SuccessCount;
            }
        }

        /// <summary>
        /// 失敗回数
        /// </summary>
        private int m_FailureCount;
        public int FailCount
        {
            get
            {
                return m_FailureCount;
            }
        }

        /// <summary>
        /// 最低応答時間
        /// </summary>
        private long m_MinimumResponseTimeMilliSeconds;
        public long MinimumResponseTimeMilliSeconds
        {
            get
            {
                return m_MinimumResponseTimeMilliSeconds;
            }
        }

        /// <summary>
        /// 最大応答時間
        /// </summary>
        private long m_MaximumResponseTimeMilliSeconds;
        public long MaximumResponseTimeMilliSeconds
        {
            get
            {
                return m_MaximumResponseTimeMilliSeconds;
            }
        }

        /// <summary>
        /// 平均応答時間
        /// </summary>
        private long m_AverageResponseTimeMilliSeconds;
        public long AverageResponseTimeMilliSeconds
        {
            get
            {
                return m_AverageResponseTimeMilliSeconds;
            }
        }

        /// <summary>
        /// 平均応答時間×成功数の合計
        /// </summary>
        public long TotalAverageResponseTimeMilliSeconds
        {
            get
            {
                // Gives back the sum that the average was taken over, so averages from several
                // records can be combined. For example, an average of 120 ms with 5 successes
                // gives 600. The multiplication is done in long, because the int count is widened.
                return this.AverageResponseTimeMilliSeconds * this.SuccessCount;
            }
        }

        /// <summary>
        /// 結果メッセージ
        /// </summary>
        private string  m_Message;
        public string Message
        {
            get
            {
                return m_Message;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWatcherType">監視種別</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナーコード</param>
        /// <param name="inNodeID">NodeID</param>
        /// <param name="inForDisplayEndpoint">表示用エンドポイント</param>
        /// <param name="inTCPPortInfo">結果情報</param>
        /// <param name="inSuccessCount">成功数</param>
        /// <param name="inFailCount">失敗回数</param>
        /// <param name="inMinimumResponseTimeMilliSeconds">最低応答時間</param>
        /// <param name="inMaximumResponseTimeMilliSeconds">最大応答時間</param>
        /// <param name="inAverageResponseTimeMilliSeconds">平均応答時間</param>
        /// <param name="inMessage">結果メッセージ</param>
        public MNTTCPPort(
            WatcherTypeCode inWatcherType,
            string inOwnerID,
            string inOwnerCD,
            string inNodeID,
            string inForDisplayEndpoint,
            TCPPortInfo inTCPPortInfo,
            int inSuccessCount,
            int inFailCount,
            long inMinimumResponseTimeMilliSeconds,
            long inMaximumResponseTimeMilliSeconds,
            long inAverageResponseTimeMilliSeconds,
            string inMessage)
            : base(MonitorRecTypeCode.TCPPort, inWatcherType, NewestVersionBaseItemCount + 8, inOwnerID, inOwnerCD, inNodeID, null)
        {
            // The base call reserves NewestVersionBaseItemCount + 8 items. That 8 matches the
            // slots BaseItemCount through BaseItemCount + 7 that SetItem fills and the BSTRX
            // constructor reads, so adding a field means changing that count and both methods
            // together.
            m_ForDisplayEndpoint = inForDisplayEndpoint;
            this.TCPPortInfo = inTCPPortInfo;
            m_SuccessCount = inSuccessCount;
            m_FailureCount = inFailCount;
            m_MinimumResponseTimeMilliSeconds = inMinimumResponseTimeMilliSeconds;
            m_MaximumResponseTimeMilliSeconds = inMaximumResponseTimeMilliSeconds;
            m_AverageResponseTimeMilliSeconds = inAverageResponseTimeMilliSeconds;
            m_Message = inMessage;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>BSTRXからMNTTCPPortを生成する。</remarks>
        /// <param name="inBSTRX">BSTRX</param>
        public MNTTCPPort(BSTRX inBSTRX)
            : base(inBSTRX)
        {
            // Slots are read in the same order SetItem writes them. The port settings come back
            // through the TCPPortInfo string constructor from the text that EncodeString produced.
            m_ForDisplayEndpoint = this.BSTRX[this.BaseItemCount];
            this.TCPPortInfo = new TCPPortInfo(this.BSTRX[this.BaseItemCount + 1]);
            // int.Parse and long.Parse throw a FormatException if a stored slot is not numeric, so
            // a damaged record fails here rather than loading with zeros.
            m_SuccessCount = int.Parse(this.BSTRX[this.BaseItemCount + 2]);
            m_FailureCount = int.Parse(this.BSTRX[this.BaseItemCount + 3]);
            m_MinimumResponseTimeMilliSeconds = long.Parse(this.BSTRX[this.BaseItemCount + 4]);
            m_MaximumResponseTimeMilliSeconds = long.Parse(this.BSTRX[this.BaseItemCount + 5]);
            m_AverageResponseTimeMilliSeconds = long.Parse(this.BSTRX[this.BaseItemCount + 6]);
            m_Message = this.BSTRX[this.BaseItemCount + 7];
        }

        /// <summary>
        /// MNTTCPPortをBSTRXにセットする。
        /// </summary>
        public override void SetItem()
        {
            // Each value goes to a fixed offset from BaseItemCount. Counts and times are written
            // with ToString so the parsing constructor can read them back.
            this.BSTRX[this.BaseItemCount] = m_ForDisplayEndpoint;
            this.BSTRX[this.BaseItemCount + 1] = this.TCPPortInfo.EncodeString;
            this.BSTRX[this.BaseItemCount + 2] = m_SuccessCount.ToString();
            this.BSTRX[this.BaseItemCount + 3] = m_FailureCount.ToString();
            this.BSTRX[this.BaseItemCount + 4] = m_MinimumResponseTimeMilliSeconds.ToString();
            this.BSTRX[this.BaseItemCount + 5] = m_MaximumResponseTimeMilliSeconds.ToString();
            this.BSTRX[this.BaseItemCount + 6] = m_AverageResponseTimeMilliSeconds.ToString();
            this.BSTRX[this.BaseItemCount + 7] = m_Message;
        }

        /// <summary>
        /// メッセージコードREC2
        /// </summary>
        public override string MessageCD_A
        {
            get
            {
                // 成功数が0の場合
                if (this.SuccessCount == 0)
                {
                    // 異常結果
                    return "0010-030-A";

                }
                // 正常結果
                return "0010-031-A";
            }
        }

        /// <summary>
        /// メッセージコードREC3(低優先度)
        /// </summary>
        public override string MessageCD_B
        {
            get
            {
                // The B, C and D codes are constant and do not depend on the counts.
                return "0010-030-B";
            }
        }

        /// <summary>
        /// メッセージコードREC3(中優先度)
        /// </summary>
        public override string MessageCD_C
        {
            get
            {
                return "0010-030-C";
            }
        }

        /// <summary>
        /// メッセージコードREC3(高優先度)
        /// </summary>
        public override string MessageCD_D
        {
            get
            {
                return "0010-030-D";
            }
        }

        /// <summary>
        /// メール通知件名の書き換え文字列を取得する
        /// </summary>
        /// <returns>メール通知件名の書き換え文字列</returns>
        public override AlterString[] GetAlterStrings()
        {
            // Each placeholder is paired with its current value. Counts and times use the "#,##0"
            // format, so 1234567 becomes 1,234,567 where the culture's group separator is a comma.
            // PortType and PortNumber use plain ToString.
            return new AlterString[] { 
                new AlterString("%ForDisplayEndpoint%", this.ForDisplayEndpoint),
                new AlterString("%FQDN%", this.TCPPortInfo.FQDN),
                new AlterString("%PortType%", this.TCPPortInfo.PortType.ToString()),
                new AlterString("%PortNumber%", this.TCPPortInfo.PortNumber.ToString()),
                new AlterString("%ConnectMessage%", this.Message),
                new AlterString("%SuccessCount%", this.SuccessCount.ToString("#,##0")),
                new AlterString("%FailCount%", this.FailCount.ToString("#,##0")),
                new AlterString("%MinimumResponseTime%", this.MinimumResponseTimeMilliSeconds.ToString("#,##0")),
                new AlterString("%AverageResponseTime%", this.AverageResponseTimeMilliSeconds.ToString("#,##0")),
                new AlterString("%MaximumResponseTime%", this.MaximumResponseTimeMilliSeconds.ToString("#,##0"))
            };
        }
        /// <summary>
        /// クリーンアップ
        /// </summary>
        public override void CleanupData()
        {
            // Base fields are cleaned first. The FQDN is cleaned in place on the TCPPortInfo
            // object this record holds. Message goes through the multi-line variant, while the
            // endpoint uses the single-line CleanupString.
            base.CleanupData();
            m_ForDisplayEndpoint = ConvertMethod.CleanupString(m_ForDisplayEndpoint);
            this.TCPPortInfo.FQDN = ConvertMethod.CleanupString(this.TCPPortInfo.FQDN);
            m_Message = ConvertMethod.CleanupString_MultiLine(m_Message);
        }
    }
}
