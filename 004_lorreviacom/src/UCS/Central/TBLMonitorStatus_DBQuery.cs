/*
 * Holds a database-query monitor record. Its key is a database name and a query code. Its data is
 * a response time plus display versions of both names. All of it is packed with BSTRX into the
 * base's MonitorKey and MonitorData strings. The constructors decode those strings into fields,
 * then register GetMonitorKeyAndData through SetCallBack to encode them back. The display names
 * drive the third sort key, while GetJxx405 hex-encodes the raw key names.
 */
namespace lorrevia.com.UCS.Central {
    public class TBLMonitorStatus_DBQuery:TBLMonitorStatus {
        private string m_DBName;
        private string m_QueryCD;
        private long m_ResponseTimeMilliSeconds;
        private string m_DBNameForDisplay;
        private string m_QueryCDForDisplay;

        /// <summary>
        /// Decoding runs after the base constructor has set MonitorKey and MonitorData; empty
        /// strings leave the default values in place.
        /// </summary>
        public TBLMonitorStatus_DBQuery(string inNodeID,string inNodeInstanceID):base(inNodeID,inNodeInstanceID,TBLMonitorStatus.MonitorTypeCode.DBQuery) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        public string DBName {
            get {
                return m_DBName;
            }
            set {
                m_DBName=value;
            }
        }
        public string QueryCD {
            get {
                return m_QueryCD;
            }
            set {
                m_QueryCD=value;
            }
        }
        public long ResponseTimeMilliSeconds {
            get {
                return m_ResponseTimeMilliSeconds;
            }
            set {
                m_ResponseTimeMilliSeconds=value;
            }
        }
        public string DBNameForDisplay {
            get {
                return m_DBNameForDisplay;
            }
            set {
                m_DBNameForDisplay=value;
            }
        }
        public string QueryCDForDisplay {
            get {
                return m_QueryCDForDisplay;
            }
            set {
                m_QueryCDForDisplay=value;
            }
        }

        public TBLMonitorStatus_DBQuery(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        /// <summary>
        /// Key items 0 and 1 are the database name and the query code. With no data, the response
        /// time is -1 and the display names are copies of the key names.
        /// </summary>
        private void SetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            if(this.MonitorKey.Length==0) {
                m_DBName=string.Empty;
                m_QueryCD=string.Empty;
            } else {
                x=new Bridge.Common.BSTRX(base.MonitorKey,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_DBName=x[0];
                m_QueryCD=x[1];
            }
            if(this.MonitorData.Length==0) {
                m_ResponseTimeMilliSeconds=-1;
                m_DBNameForDisplay=m_DBName;
                m_QueryCDForDisplay=m_QueryCD;

            } else {
                Bridge.Common.BSTRX y=new Bridge.Common.BSTRX(base.MonitorData,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_ResponseTimeMilliSeconds=long.Parse(y[0]);
                // A data string holding only the response time also falls back to the key names
                // for display. Otherwise, items 1 and 2 supply the display names.
                if(y.Items.Length>1) {
                    m_DBNameForDisplay=y[1];
                    m_QueryCDForDisplay=y[2];
                } else {
                    m_DBNameForDisplay=m_DBName;
                    m_QueryCDForDisplay=m_QueryCD;
                }
            }
        }

        /// <summary>
        /// Always writes three data items. A record decoded through the fallback is therefore saved
        /// with the copied display names filled in.
        /// </summary>
        private void GetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            x=new Bridge.Common.BSTRX(2);
            x[0]=m_DBName;
            x[1]=m_QueryCD;
            base.MonitorKey=x.Base64Extension;
            Bridge.Common.BSTRX y=new Bridge.Common.BSTRX(3);
            y[0]=m_ResponseTimeMilliSeconds.ToString();
            y[1]=m_DBNameForDisplay;
            y[2]=m_QueryCDForDisplay;
            base.MonitorData=y.Base64Extension;
        }

        /// <summary>
        /// Returns the static SortKey2 (2100) so callers can read the value without an instance.
        /// </summary>
        protected override int GetSortKey2() {
            return SortKey2;
        }
        public static int SortKey2 {
            get {
                return 2100;
            }
        }


        /// <summary>
        /// Sorts by the display names, which can differ from the key names that GetJxx405 encodes.
        /// </summary>
        protected override string GetSortKey3() {
            return GetKeyHex(DBNameForDisplay,QueryCDForDisplay);
        }
        public override string GetJxx405() {
            return GetKeyHex(m_DBName,m_QueryCD);
        }
        /// <summary>
        /// Passes both names as one array to the base's Keys2HexString, database name first and
        /// query code second.
        /// </summary>
        public static string GetKeyHex(string inDBName,string inQueryCD) {
            return Keys2HexString(new string[] { inDBName,inQueryCD });
        }
    } // TBLMonitorStatus_DBQuery クラス

} // lorrevia.com.UCS.Central 名前空間
