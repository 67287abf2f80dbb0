/*
 * Holds a CPU-busy monitor record. The CPU name is kept in the base class's MonitorKey string. A
 * busy percentage and a limit-over time are kept in MonitorData. Both strings are packed with
 * BSTRX in its Base64Extension style. Each constructor lets the base build the record, decodes the
 * strings into fields with SetMonitorKeyAndData, then registers GetMonitorKeyAndData through
 * SetCallBack; that method encodes the fields back. The static key helpers turn a CPU name into
 * the hex used as the third sort key, mapping Average to +A on the way in and back on the way out.
 */
namespace lorrevia.com.UCS.Central {
    public class TBLMonitorStatus_CPUBusy:TBLMonitorStatus {
        private string m_CPUName;
        private float m_BusyPercent;
        private Bridge.Common.UTCDateTime m_LimitOverTime;
        private const string c_Average = "Average";
        private const string c_pA = "+A";

        /// <summary>
        /// Decoding has to follow the base constructor so that MonitorKey and MonitorData are
        /// already set. When those strings are empty, the fields get their defaults.
        /// </summary>
        public TBLMonitorStatus_CPUBusy(string inNodeID,string inNodeInstanceID):base(inNodeID,inNodeInstanceID,TBLMonitorStatus.MonitorTypeCode.CPUBusy) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        public string CPUName {
            get {
                return m_CPUName;
            }
            set {
                m_CPUName=value;
            }
        }
        public float BusyPercent {
            get {
                return m_BusyPercent;
            }
            set {
                m_BusyPercent=value;
            }
        }
        public Bridge.Common.UTCDateTime LimitOverTime {
            get {
                return m_LimitOverTime;
            }
            set {
                m_LimitOverTime=value;
            }
        }

        public string EditLimitOverTime() {
            // InitialDateTime is the marker SetMonitorKeyAndData stores when there is no data, so
            // a match returns text instead of a date.
            if(m_LimitOverTime.DateTime==Bridge.Common.UTCDateTime.InitialDateTime.DateTime) {
                return "not occurred";
            }
            return m_LimitOverTime.ToDisplayLocalDateTime();

        }

        public TBLMonitorStatus_CPUBusy(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        /// <summary>
        /// Key item 0 is the CPU name. Data item 0 is the busy percentage and item 1 the limit-over
        /// time, the same order GetMonitorKeyAndData writes. Empty strings give an empty name, 0
        /// percent and the InitialDateTime marker.
        /// </summary>
        private void SetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            if(this.MonitorKey.Length==0) {
                m_CPUName=string.Empty;
            } else {
                x=new Bridge.Common.BSTRX(base.MonitorKey,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_CPUName=x[0];
            }
            if(this.MonitorData.Length==0) {
                m_BusyPercent=0.0F;
                m_LimitOverTime=Bridge.Common.UTCDateTime.InitialDateTime;
            } else {
                Bridge.Common.BSTRX y=new Bridge.Common.BSTRX(base.MonitorData,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_BusyPercent=float.Parse(y[0]);
                m_LimitOverTime=new Bridge.Common.UTCDateTime(y[1]);
            }
        }

        /// <summary>
        /// Rebuilds both strings from the current fields: one key item and two data items, with the
        /// time saved including milliseconds.
        /// </summary>
        private void GetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            x=new Bridge.Common.BSTRX(1);
            x[0]=m_CPUName;
            base.MonitorKey=x.Base64Extension;
            Bridge.Common.BSTRX y;
            y=new Bridge.Common.BSTRX(2);
            y[0]=m_BusyPercent.ToString();
            y[1]=m_LimitOverTime.SaveDateTimeWithMillisec;
            base.MonitorData=y.Base64Extension;
        }

        /// <summary>
        /// Returns the static SortKey2 so the value 1000 can also be read without an instance.
        /// </summary>
        protected override int GetSortKey2() {
            return SortKey2;
        }
        public static int SortKey2 {
            get {
                return 1000;
            }
        }

        protected override string GetSortKey3() {
            return GetKeyHex(CPUName);
        }
        /// <summary>
        /// Hex-encodes a CPU name for the third sort key. Average is replaced by +A before
        /// encoding, so it sorts by the hex of +A rather than of the word.
        /// </summary>
        public static string GetKeyHex(string inCPUName) {
                if(inCPUName==c_Average) {
                    return Bridge.Common.ConvertMethod.String2HexString(c_pA);
                }
                return Bridge.Common.ConvertMethod.String2HexString(inCPUName);
            }
        /// <summary>
        /// Reverses GetKeyHex by decoding the hex and mapping +A back to Average. Any other text is
        /// returned as decoded, so a CPU actually named +A also comes back as Average.
        /// </summary>
        public static string DecodeKeyHex(string inHexString) {
            string x=Bridge.Common.ConvertMethod.HexString2String(inHexString);
            if(x==c_pA) {
                return c_Average;
            } else {
                return x;
            }
        }
    } // TBLMonitorStatus_CPUBusy クラス

} // lorrevia.com.UCS.Central 名前空間
