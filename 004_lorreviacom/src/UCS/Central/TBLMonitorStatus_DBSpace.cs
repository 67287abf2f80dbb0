/*
 * Holds a database-space monitor record. The database name is in MonitorKey. The maximum,
 * allocated and used byte counts and a display name are in MonitorData, packed with BSTRX. Byte
 * counts go through forOverflow on every property read and write and on every parsed value. The
 * KB, free-space and percentage properties are computed from the byte getters, not from the raw
 * fields. Constructors decode the stored strings, then register GetMonitorKeyAndData through
 * SetCallBack to encode the fields back.
 */
namespace lorrevia.com.UCS.Central {
    public class TBLMonitorStatus_DBSpace:TBLMonitorStatus {
        private string m_DBName;
        private long m_MaximumBytes;
        private long m_AllocateBytes;
        private long m_UsedBytes;
        private string m_DBNameForDisplay;

        /// <summary>
        /// Decoding has to follow the base constructor so the stored strings are available; empty
        /// strings give the -1 defaults.
        /// </summary>
        public TBLMonitorStatus_DBSpace(string inNodeID,string inNodeInstanceID):base(inNodeID,inNodeInstanceID,TBLMonitorStatus.MonitorTypeCode.DBSpace) {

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

        /// <summary>
        /// Keeps only the low 32 bits of a negative count, turning it into a non-negative value;
        /// non-negative counts pass through unchanged. For example, -1 becomes 4294967295 and
        /// -2147483648 becomes 2147483648.
        /// </summary>
        private long forOverflow(long inLong) {
            if(inLong>=0) { return inLong; } else {
                return (inLong&0xffffffff);
            }
        }

        public long MaximumBytes {
            get {
                return forOverflow(m_MaximumBytes);
            }
            set {
                m_MaximumBytes=forOverflow(value);
            }
        }
        public long MaximumKB {
            get {
                return (long)Bridge.Common.FileControl.GetFileUnitSize(this.MaximumBytes,Bridge.Common.FileControl.SizeUnit.KB);
            }
        }
        public long AllocateBytes {
            get {
                return forOverflow(m_AllocateBytes);
            }
            set {
                m_AllocateBytes=forOverflow(value);
            }
        }
        public long AllocateKB {
            get {
                return (long)Bridge.Common.FileControl.GetFileUnitSize(this.AllocateBytes,Bridge.Common.FileControl.SizeUnit.KB);
            }
        }
        public long UsedBytes {
            get {
                return forOverflow(m_UsedBytes);
            }
            set {
                m_UsedBytes=forOverflow(value);
            }
        }
        public long UsedKB {
            get {
                return (long)Bridge.Common.FileControl.GetFileUnitSize(this.UsedBytes,Bridge.Common.FileControl.SizeUnit.KB);
            }
        }

        /// <summary>
        /// Uses long division before the result becomes a double, so the percentage is a whole
        /// number. For example, 300 used of 800 gives 30000/800 = 37, not 37.5. Used above maximum
        /// is capped at 100. When both the maximum and used counts are 0, the division throws
        /// DivideByZeroException.
        /// </summary>
        public double UsedPercent {
            get {
                if(this.MaximumBytes<this.UsedBytes) {
                    return 100;
                }
                return this.UsedBytes*100/MaximumBytes;
            }
        }
        /// <summary>
        /// Clamps to 0 when used exceeds the maximum, so the result is never negative.
        /// </summary>
        public long FreeSpaceBytes {
            get {
                if(this.MaximumBytes<this.UsedBytes) {
                    return 0;
                }
                return this.MaximumBytes-this.UsedBytes;
            }
        }
        public long FreeSpaceKB {
            get {
                return (long)Bridge.Common.FileControl.GetFileUnitSize(this.FreeSpaceBytes,Bridge.Common.FileControl.SizeUnit.KB);
            }
        }
        /// <summary>
        /// Uses the same whole-number long division as UsedPercent: 500 free of 800 gives 50000/800
        /// = 62. The result is 0 when used exceeds the maximum.
        /// </summary>
        public double FreeSpacePercent {
            get {
                if(this.MaximumBytes<this.UsedBytes) {
                    return 0;
                }
                return this.FreeSpaceBytes*100/MaximumBytes;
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

        public TBLMonitorStatus_DBSpace(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader) {

            SetMonitorKeyAndData();

            SetCallBack(new TBLMonitorStatus.CallBackMethod(GetMonitorKeyAndData));

        }

        /// <summary>
        /// Key item 0 is the database name. With no data, the raw fields are set to -1 directly
        /// without forOverflow, so the byte getters then report 4294967295.
        /// </summary>
        private void SetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            if(this.MonitorKey.Length==0) {
                m_DBName=string.Empty;
            } else {
                x=new Bridge.Common.BSTRX(base.MonitorKey,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_DBName=x[0];
            }
            if(this.MonitorData.Length==0) {
                m_MaximumBytes=-1;
                m_AllocateBytes=-1;
                m_UsedBytes=-1;
                m_DBNameForDisplay=m_DBName;
            } else {
                Bridge.Common.BSTRX y=new Bridge.Common.BSTRX(base.MonitorData,Bridge.Common.BSTRX.StringStyle.Base64Extension);
                m_MaximumBytes=forOverflow(long.Parse(y[0]));
                m_AllocateBytes=forOverflow(long.Parse(y[1]));
                m_UsedBytes=forOverflow(long.Parse(y[2]));
                // Only a fourth data item carries a separate display name; three-item data reuses
                // the database name.
                if(y.Items.Length>3) {
                    m_DBNameForDisplay=y[3];
                } else
                    m_DBNameForDisplay=m_DBName;
            }
        }

        /// <summary>
        /// Writes through the byte getters, so a -1 default is saved as 4294967295 and read back as
        /// that value.
        /// </summary>
        private void GetMonitorKeyAndData() {
            Bridge.Common.BSTRX x;
            x=new Bridge.Common.BSTRX(1);
            x[0]=m_DBName;
            base.MonitorKey=x.Base64Extension;
            Bridge.Common.BSTRX y=new Bridge.Common.BSTRX(4);
            y[0]=this.MaximumBytes.ToString();
            y[1]=this.AllocateBytes.ToString();
            y[2]=this.UsedBytes.ToString();
            y[3]=m_DBNameForDisplay;
            base.MonitorData=y.Base64Extension;
        }

        /// <summary>
        /// Returns the static SortKey2, which is 2000.
        /// </summary>
        protected override int GetSortKey2() {
            return SortKey2;
        }
        public static int SortKey2 {
            get {
                return 2000;
            }
        }


        /// <summary>
        /// Sorts by the hex of the display name, while GetJxx405 hex-encodes the raw database name.
        /// </summary>
        protected override string GetSortKey3() {
            return Bridge.Common.ConvertMethod.String2HexString(DBNameForDisplay);
        }
        public override string GetJxx405() {
            return Bridge.Common.ConvertMethod.String2HexString(m_DBName);
        }
    } // TBLMonitorStatus_DBSpace クラス

} // lorrevia.com.UCS.Central 名前空間
