/*
 * Holds a disk-busy monitor record. The drive name is in MonitorKey, and the busy percentage and
 * limit-over time are in MonitorData, both packed with BSTRX in its Base64Extension style.
 * Constructors decode the stored strings into fields, then register GetMonitorKeyAndData through
 * SetCallBack so the fields can be encoded back. The layout matches the CPU-busy record, with a
 * drive name in place of the CPU name.
 */
namespace lorrevia.com.UCS.Central {
    public class TBLMonitorStatus_DiskBusy:TBLMonitorStatus {
        private string m_DriveName;
        private float m_BusyPercent;
        private Bridge.Common.UTCDateTime m_LimitOverTime;

        /// <summary>
        /// Decoding has to follow the base constructor so MonitorKey and MonitorData are already
        /// set; empty strings give defaults.
        /// </summary>
        public TBLMonitorStatus_DiskBusy(string inNodeID,string inNodeInstanceID):base(inNodeID,inNodeInstanceID,TBLMonitorStatus.MonitorTypeCode.DiskBusy) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        public string DriveName {
            get {
                return m_DriveName;
            }
            set {
                m_DriveName=value;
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
            // The InitialDateTime marker, stored when data is empty, means no limit-over time has
            // been recorded, so text is returned in place of a date.
            if(m_LimitOverTime.DateTime==Bridge.Common.UTCDateTime.InitialDateTime.DateTime) {
                return "not occurred";
            }
            return m_LimitOverTime.ToDisplayLocalDateTime();

        }

        public TBLMonitorStatus_DiskBusy(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        /// <summary>
        /// Key item 0 is the drive name, and data items 0 and 1 are the busy percentage and
        /// limit-over time. Empty data gives 0 percent and the InitialDateTime marker.
        /// </summary>
        private void SetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            if(this.MonitorKey.Length==0) {
                m_DriveName=string.Empty;
            } else {
                x=new Bridge.Common.BSTRX(base.MonitorKey,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_DriveName=x[0];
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
        /// Writes one key item and two data items, with the time saved including milliseconds, in
        /// the order SetMonitorKeyAndData reads.
        /// </summary>
        private void GetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            x=new Bridge.Common.BSTRX(1);
            x[0]=m_DriveName;
            base.MonitorKey=x.Base64Extension;
            Bridge.Common.BSTRX y;
            y=new Bridge.Common.BSTRX(2);
            y[0]=m_BusyPercent.ToString();
            y[1]=m_LimitOverTime.SaveDateTimeWithMillisec;
            base.MonitorData=y.Base64Extension;
        }

        /// <summary>
        /// Returns the static SortKey2, which is 1300.
        /// </summary>
        protected override int GetSortKey2() {
            return SortKey2;
        }
        public static int SortKey2 {
            get {
                return 1300;
            }
        }


        protected override string GetSortKey3() {
            return GetKeyHex(DriveName);
        }
        /// <summary>
        /// Plain hex encoding of the drive name, with no special names, unlike the CPU record's
        /// Average mapping.
        /// </summary>
        public static string GetKeyHex(string inDriveName) {
            return Bridge.Common.ConvertMethod.String2HexString(inDriveName);
        }

    } // TBLMonitorStatus_DiskBusy クラス

} // lorrevia.com.UCS.Central 名前空間
