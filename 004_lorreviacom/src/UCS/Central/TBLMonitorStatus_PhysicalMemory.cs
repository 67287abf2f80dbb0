/*
 * Holds a physical-memory monitor record: capacity bytes, free bytes and a limit-over time, all
 * packed with BSTRX into MonitorData. The record has no key items. Constructors decode MonitorData
 * and register GetMonitorKeyAndData through SetCallBack to write it back.
 */
namespace lorrevia.com.UCS.Central {
    public class TBLMonitorStatus_PhysicalMemory:TBLMonitorStatus {
        private long m_CapacityBytes;
        private long m_FreeSpaceBytes;
        private Bridge.Common.UTCDateTime m_LimitOverTime;

        /// <summary>
        /// Decoding has to follow the base constructor so MonitorData is already set.
        /// </summary>
        public TBLMonitorStatus_PhysicalMemory(string inNodeID,string inNodeInstanceID):base(inNodeID,inNodeInstanceID,TBLMonitorStatus.MonitorTypeCode.PhysicalMemory) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        public long CapacityBytes {
            get {
                return m_CapacityBytes;
            }
            set {
                m_CapacityBytes=value;
            }
        }
        public long FreeSpaceBytes {
            get {
                return m_FreeSpaceBytes;
            }
            set {
                m_FreeSpaceBytes=value;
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
            // InitialDateTime marks that no limit-over time has been recorded, so text is returned
            // instead of a date.
            if(m_LimitOverTime.DateTime==Bridge.Common.UTCDateTime.InitialDateTime.DateTime) {
                return "not occurred";
            }
            return m_LimitOverTime.ToDisplayLocalDateTime();

        }

        public TBLMonitorStatus_PhysicalMemory(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        /// <summary>
        /// MonitorKey is not read. The data items are capacity, free bytes and the limit-over time.
        /// Empty data gives -1 for both counts and the InitialDateTime marker.
        /// </summary>
        private void SetMonitorKeyAndData() {
            if(this.MonitorData.Length==0) {
                m_CapacityBytes=-1;
                m_FreeSpaceBytes=-1;
                m_LimitOverTime=Bridge.Common.UTCDateTime.InitialDateTime;
            } else {
                Bridge.Common.BSTRX x=new Bridge.Common.BSTRX(base.MonitorData,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_CapacityBytes=long.Parse(x[0]);
                m_FreeSpaceBytes=long.Parse(x[1]);
                m_LimitOverTime=new Bridge.Common.UTCDateTime(x[2]);
            }
        }

        private void GetMonitorKeyAndData() {
            // Clears the key on every encode, replacing whatever MonitorKey held with an empty
            // string.
            MonitorKey=string.Empty;
            Bridge.Common.BSTRX x;
            x=new Bridge.Common.BSTRX(3);
            x[0]=m_CapacityBytes.ToString();
            x[1]=m_FreeSpaceBytes.ToString();
            x[2]=m_LimitOverTime.SaveDateTimeWithMillisec;
            base.MonitorData=x.Base64Extension;
        }

        /// <summary>
        /// Returns the static SortKey2, which is 1100.
        /// </summary>
        protected override int GetSortKey2() {
            return SortKey2;
        }
        public static int SortKey2 {
            get {
                return 1100;
            }
        }


        /// <summary>
        /// There is no per-item name, so the third sort key is an empty string.
        /// </summary>
        protected override string GetSortKey3() {
            return string.Empty;
        }
    } // TBLMonitorStatus_PhysicalMemory クラス

} // lorrevia.com.UCS.Central 名前空間
