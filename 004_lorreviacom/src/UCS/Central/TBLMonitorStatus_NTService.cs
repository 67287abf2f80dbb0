/*
 * Holds a service monitor record. The service name is in MonitorKey, and the display name plus a
 * status code are in MonitorData, packed with BSTRX. Constructors decode the stored strings and
 * register GetMonitorKeyAndData through SetCallBack to encode the fields back. The status is saved
 * as the integer value of MonitorServiceStatusTypeCode.
 */
namespace lorrevia.com.UCS.Central {

    public class TBLMonitorStatus_NTService:TBLMonitorStatus {
        private string m_ServiceName;
        private string m_ServiceDisplayName;

        /// <summary>
        /// Statuses are saved as these integer values, so renumbering a member changes how existing
        /// records decode.
        /// </summary>
        public enum MonitorServiceStatusTypeCode:int {
            Running=10,
            Stopped=20,
            Paused=30,
            StartPending=110,
            ContinuePending=120,
            StopPending=210,
            PausePending=310,
            UnknownStatus=899,
            Unknown=900
        }

        private MonitorServiceStatusTypeCode m_MonitorServiceStatusType;

        /// <summary>
        /// Decoding has to follow the base constructor so MonitorKey and MonitorData are already
        /// set.
        /// </summary>
        public TBLMonitorStatus_NTService(string inNodeID,string inNodeInstanceID):base(inNodeID,inNodeInstanceID,TBLMonitorStatus.MonitorTypeCode.NTService) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));
        }

        public string ServiceName {
            get {
                return m_ServiceName;
            }
            set {
                m_ServiceName=value;
            }
        }
        public string ServiceDisplayName {
            get {
                return m_ServiceDisplayName;
            }
            set {
                m_ServiceDisplayName=value;
            }
        }
        public MonitorServiceStatusTypeCode MonitorServiceStatusType {
            get {
                return m_MonitorServiceStatusType;
            }
            set {
                m_MonitorServiceStatusType=value;
            }
        }

        public TBLMonitorStatus_NTService(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader) {

            this.SetMonitorKeyAndData();
            base.SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));
        }

        /// <summary>
        /// Key item 0 is the service name, and data items 0 and 1 are the display name and status.
        /// Empty data gives an empty display name and Unknown (900), not UnknownStatus (899).
        /// </summary>
        private void SetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            if(this.MonitorKey.Length==0) {
                m_ServiceName=string.Empty;
            } else {
                x=new Bridge.Common.BSTRX(this.MonitorKey,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_ServiceName=x[0];
            }
            if(this.MonitorData.Length==0) {
                m_ServiceDisplayName=string.Empty;
                m_MonitorServiceStatusType=MonitorServiceStatusTypeCode.Unknown;
            } else {
                Bridge.Common.BSTRX y=new Bridge.Common.BSTRX(this.MonitorData,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_ServiceDisplayName=y[0];
                // The parsed integer is cast without a range check, so a number outside the listed
                // members still becomes a MonitorServiceStatusTypeCode value.
                m_MonitorServiceStatusType=(MonitorServiceStatusTypeCode)int.Parse(y[1]);
            }
        }

        private void GetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            x=new Bridge.Common.BSTRX(1);
            x[0]=m_ServiceName;
            this.MonitorKey=x.Base64Extension;

            Bridge.Common.BSTRX y;
            y=new Bridge.Common.BSTRX(2);
            y[0]=m_ServiceDisplayName;
            y[1]=((int)m_MonitorServiceStatusType).ToString();
            this.MonitorData=y.Base64Extension;
        }
        /// <summary>
        /// Returns 1500 directly; this class has no public static SortKey2.
        /// </summary>
        protected override int GetSortKey2() {
            return 1500;
        }

        /// <summary>
        /// Sorts by the hex of the display name rather than the service name.
        /// </summary>
        protected override string GetSortKey3() {
            return Bridge.Common.ConvertMethod.String2HexString(ServiceDisplayName);
        }
    } // class TBLMonitorStatus_NTService

} // namespace lorrevia.com.UCS.Central
