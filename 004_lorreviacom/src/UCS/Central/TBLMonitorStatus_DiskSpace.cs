/*
 * Holds a disk-space monitor record. The drive name is in MonitorKey, and the volume label,
 * capacity and free bytes are in MonitorData, packed with BSTRX. Constructors decode the stored
 * strings, then register GetMonitorKeyAndData through SetCallBack to encode the fields back. Byte
 * counts are stored and returned as they are, with no 32-bit masking and no derived percentages.
 */
namespace lorrevia.com.UCS.Central {
    public class TBLMonitorStatus_DiskSpace:TBLMonitorStatus {
        private string m_DriveName;
        private string m_VolumeLabel;
        private long m_CapacityBytes;
        private long m_FreeSpaceBytes;

        /// <summary>
        /// Decoding has to follow the base constructor so the stored strings are already set.
        /// </summary>
        public TBLMonitorStatus_DiskSpace(string inNodeID,string inNodeInstanceID):base(inNodeID,inNodeInstanceID,TBLMonitorStatus.MonitorTypeCode.DiskSpace) {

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
        public string VolumeLabel {
            get {
                return m_VolumeLabel;
            }
            set {
                m_VolumeLabel=value;
            }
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

        public TBLMonitorStatus_DiskSpace(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        /// <summary>
        /// Key item 0 is the drive name. The data items are the label, capacity and free bytes, in
        /// that order. Empty data gives an empty label and -1 for both counts.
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
                m_VolumeLabel=string.Empty;
                m_CapacityBytes=-1;
                m_FreeSpaceBytes=-1;
            } else {
                Bridge.Common.BSTRX y=new Bridge.Common.BSTRX(base.MonitorData,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_VolumeLabel=y[0];
                m_CapacityBytes=long.Parse(y[1]);
                m_FreeSpaceBytes=long.Parse(y[2]);
            }
        }

        /// <summary>
        /// Writes the same three-item order that SetMonitorKeyAndData reads, so a -1 count is saved
        /// and read back unchanged.
        /// </summary>
        private void GetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            x=new Bridge.Common.BSTRX(1);
            x[0]=m_DriveName;
            base.MonitorKey=x.Base64Extension;
            Bridge.Common.BSTRX y=new Bridge.Common.BSTRX(3);
            y[0]=m_VolumeLabel;
            y[1]=m_CapacityBytes.ToString();
            y[2]=m_FreeSpaceBytes.ToString();
            base.MonitorData=y.Base64Extension;
        }

        /// <summary>
        /// Returns the static SortKey2, which is 1400.
        /// </summary>
        protected override int GetSortKey2() {
            return SortKey2;
        }
        public static int SortKey2 {
            get {
                return 1400;
            }
        }


        protected override string GetSortKey3() {
            return GetKeyHex(DriveName);
        }
        /// <summary>
        /// Hex-encodes the drive name for use as the third sort key.
        /// </summary>
        public static string GetKeyHex(string inDriveName) {
            return Bridge.Common.ConvertMethod.String2HexString(inDriveName);
        }
    } // TBLMonitorStatus_DiskSpace クラス

} // lorrevia.com.UCS.Central 名前空間
