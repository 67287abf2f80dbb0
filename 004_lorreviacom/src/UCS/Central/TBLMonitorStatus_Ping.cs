/*
 * Holds a ping monitor record. It stores an endpoint to use, an endpoint to display, success and
 * failure counts, and minimum, maximum and average response times. These are packed with BSTRX
 * into the base's MonitorKey and MonitorData. Two layouts are decoded. In the first, a one-item
 * key holds the use endpoint and the display endpoint is first in the data. In the second, a
 * two-item key tagged 010700 holds the display endpoint and the use endpoint is first in the data.
 * Encoding always writes the second layout, so a record read in the first is rewritten in the
 * second.
 */
namespace lorrevia.com.UCS.Central {
    public class TBLMonitorStatus_Ping:TBLMonitorStatus {
        private string m_ForUseEndpoint;
        private string m_ForDisplayEndpoint;
        private int m_SuccessCount;
        private int m_FailureCount;
        private long m_MinimumResponseTimeMilliSeconds;
        private long m_MaximumResponseTimeMilliSeconds;
        private long m_AverageResponseTimeMilliSeconds;

        /// <summary>
        /// Decoding has to follow the base constructor so MonitorKey and MonitorData are already
        /// set.
        /// </summary>
        public TBLMonitorStatus_Ping(string inNodeID,string inNodeInstanceID):base(inNodeID,inNodeInstanceID,TBLMonitorStatus.MonitorTypeCode.Ping) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        public string ForUseEndpoint {
            get {
                return m_ForUseEndpoint;
            }
            set {
                m_ForUseEndpoint=value;
            }
        }
        public string ForDisplayEndpoint {
            get {
                return m_ForDisplayEndpoint;
            }
            set {
                m_ForDisplayEndpoint=value;
            }
        }
        public int SuccessCount {
            get {
                return m_SuccessCount;
            }
            set {
                m_SuccessCount=value;
            }
        }
        /// <summary>
        /// Exposes the failure count field under the name FailCount.
        /// </summary>
        public int FailCount {
            get {
                return m_FailureCount;
            }
            set {
                m_FailureCount=value;
            }
        }
        public long MinimumResponseTimeMilliSeconds {
            get {
                return m_MinimumResponseTimeMilliSeconds;
            }
            set {
                m_MinimumResponseTimeMilliSeconds=value;
            }
        }
        public long MaximumResponseTimeMilliSeconds {
            get {
                return m_MaximumResponseTimeMilliSeconds;
            }
            set {
                m_MaximumResponseTimeMilliSeconds=value;
            }
        }
        public long AverageResponseTimeMilliSeconds {
            get {
                return m_AverageResponseTimeMilliSeconds;
            }
            set {
                m_AverageResponseTimeMilliSeconds=value;
            }
        }

        public TBLMonitorStatus_Ping(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        /// <summary>
        /// An empty key resets every field to empty or zero and leaves MonitorData unread, even if
        /// it holds values.
        /// </summary>
        private void SetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            Bridge.Common.BSTRX y;
            if(this.MonitorKey.Length==0) {
                m_ForUseEndpoint=string.Empty;
                m_ForDisplayEndpoint=string.Empty;
                m_SuccessCount=0;
                m_FailureCount=0;
                m_MinimumResponseTimeMilliSeconds=0;
                m_MaximumResponseTimeMilliSeconds=0;
                m_AverageResponseTimeMilliSeconds=0;
            } else {
                x=new Bridge.Common.BSTRX(base.MonitorKey,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                // Single-item layout: key item 0 is the use endpoint and data item 0 the display
                // endpoint. Data items 1 to 5 are success, failure, minimum, maximum and average,
                // in that order.
                if(x.Items.Length==1) {
                    m_ForUseEndpoint=x[0];
                    y=new Bridge.Common.BSTRX(base.MonitorData,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                    m_ForDisplayEndpoint=y[0];
                    m_SuccessCount=int.Parse(y[1]);
                    m_FailureCount=int.Parse(y[2]);
                    m_MinimumResponseTimeMilliSeconds=long.Parse(y[3]);
                    m_MaximumResponseTimeMilliSeconds=long.Parse(y[4]);
                    m_AverageResponseTimeMilliSeconds=long.Parse(y[5]);

                } else {
                    // Any other item count is read as the tagged layout, and the tag in key item 0
                    // is not compared. Key item 1 is the display endpoint and data item 0 the use
                    // endpoint, followed by the same five numbers.
                    m_ForDisplayEndpoint=x[1];
                    Bridge.Common.BSTRX z=new Bridge.Common.BSTRX(base.MonitorData,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                    m_ForUseEndpoint=z[0];
                    m_SuccessCount=int.Parse(z[1]);
                    m_FailureCount=int.Parse(z[2]);
                    m_MinimumResponseTimeMilliSeconds=long.Parse(z[3]);
                    m_MaximumResponseTimeMilliSeconds=long.Parse(z[4]);
                    m_AverageResponseTimeMilliSeconds=long.Parse(z[5]);
                }
            }
        }

        /// <summary>
        /// The tag written as key item 0 to mark the two-item key layout.
        /// </summary>
        public static string KeyVersion_010700 {
            get {
                return "010700";
            }
        }

        /// <summary>
        /// Puts the display endpoint in the key and the use endpoint in the data, the reverse of
        /// the single-item layout.
        /// </summary>
        private void GetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            x=new Bridge.Common.BSTRX(2);
            x[0]=KeyVersion_010700;
            x[1]=m_ForDisplayEndpoint;
            base.MonitorKey=x.Base64Extension;
            Bridge.Common.BSTRX y;
            y=new Bridge.Common.BSTRX(6);
            y[0]=m_ForUseEndpoint;
            y[1]=m_SuccessCount.ToString();
            y[2]=m_FailureCount.ToString();
            y[3]=m_MinimumResponseTimeMilliSeconds.ToString();
            y[4]=m_MaximumResponseTimeMilliSeconds.ToString();
            y[5]=m_AverageResponseTimeMilliSeconds.ToString();
            base.MonitorData=y.Base64Extension;
        }
        protected override int GetSortKey2() {
            return SortKey2;
        }
        /// <summary>
        /// Returns the static SortKey2, which is 3000.
        /// </summary>
        public static int SortKey2 {
            get {
                return 3000;
            }
        }

        /// <summary>
        /// Sorts by the hex of the display endpoint rather than the endpoint in use.
        /// </summary>
        protected override string GetSortKey3() {
            return Bridge.Common.ConvertMethod.String2HexString(ForDisplayEndpoint);
        }
    } // TBLMonitorStatus_Ping クラス

} // lorrevia.com.UCS.Central 名前空間
