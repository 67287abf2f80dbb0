/*
 * Holds one process's monitor status row as typed fields: the process name is packed in MonitorKey
 * and the running count in MonitorData, each as a one-slot BSTRX string in the Base64Extension
 * style. Both constructors first unpack the base record's strings into the fields. They then
 * register GetMonitorKeyAndData with the base as its callback, which is the only code in the class
 * that packs the fields back into the strings.
 */
namespace lorrevia.com.UCS.Central {

    /// <summary>
    /// Status record for one process; the key holds the process name, the data holds the number
    /// of running processes.
    /// </summary>
    public class TBLMonitorStatus_Process:TBLMonitorStatus {
        private string m_ProcessName;
        private int m_ProcessCount;

        public TBLMonitorStatus_Process(string inNodeID,string inNodeInstanceID):base(inNodeID,inNodeInstanceID,TBLMonitorStatus.MonitorTypeCode.Process) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));
        }

        public string ProcessName {
            get {
                return m_ProcessName;
            }
            set {
                m_ProcessName=value;
            }
        }
        public int ProcessCount {
            get {
                return m_ProcessCount;
            }
            set {
                m_ProcessCount=value;
            }
        }

        public TBLMonitorStatus_Process(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader) {

            this.SetMonitorKeyAndData();
            base.SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));
        }

        /// <summary>
        /// An empty key gives an empty name, and empty data gives a count of 0. Otherwise slot 0 is
        /// read, and a count slot that is not an integer makes int.Parse throw.
        /// </summary>
        private void SetMonitorKeyAndData() {
            if(this.MonitorKey.Length==0) {
                m_ProcessName=string.Empty;
            } else {
                Bridge.Common.BSTRX x=new Bridge.Common.BSTRX(this.MonitorKey,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_ProcessName=x[0];
            }
            if(this.MonitorData.Length==0) {
                m_ProcessCount=0;
            } else {
                Bridge.Common.BSTRX y=new Bridge.Common.BSTRX(this.MonitorData,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_ProcessCount=int.Parse(y[0]);
            }
        }

        /// <summary>
        /// Setting ProcessName or ProcessCount changes only the fields, and the key and data
        /// strings follow them only when this runs. For example, a count of 3 becomes the single
        /// data slot "3".
        /// </summary>
        private void GetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            x=new Bridge.Common.BSTRX(1);
            x[0]=m_ProcessName;
            this.MonitorKey=x.Base64Extension;

            Bridge.Common.BSTRX y;
            y=new Bridge.Common.BSTRX(1);
            y[0]=m_ProcessCount.ToString();
            this.MonitorData=y.Base64Extension;
        }

        /// <summary>
        /// This is the same constant for every process row, so rows of this type differ only by
        /// GetSortKey3.
        /// </summary>
        protected override int GetSortKey2() {
            return 1600;
        }

        /// <summary>
        /// Rows are ordered by process name.
        /// </summary>
        protected override string GetSortKey3() {
            return Bridge.Common.ConvertMethod.String2HexString(ProcessName);
        }
    } // class TBLMonitorStatus_Process

} // namespace lorrevia.com.UCS.Central
