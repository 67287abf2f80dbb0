/*
 * Holds the status text of an Azure VM watch monitor. The text is stored as the single item of a
 * Base64Extension-encoded BSTRX list in the base record's MonitorData, while MonitorKey stays
 * empty. The constructors decode MonitorData into the status string and register
 * GetMonitorKeyAndData with the base as the callback that encodes it back.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_VMWatch_Azure : TBLMonitorStatus
    {
        private string m_StuatusString;

        public string StatusString { get { return m_StuatusString; } set { m_StuatusString = value; } }
        public TBLMonitorStatus_VMWatch_Azure(string inNodeID, string inNodeInstanceID) : base(inNodeID, inNodeInstanceID, MonitorTypeCode.VMWatch_Azure)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        public TBLMonitorStatus_VMWatch_Azure(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        private void SetMonitorKeyAndData()
        {
            // Only MonitorData is read; an empty value gives an empty status instead of a decode.
            if (MonitorData.Length == 0)
            {
                m_StuatusString = String.Empty;
            }
            else
            {
                BSTRX inBSTRX = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
                m_StuatusString = inBSTRX[0];
            }
        }
        private void GetMonitorKeyAndData()
        {
            // The key is cleared on every encode, so any key held by a loaded record is replaced
            // by an empty one.
            MonitorKey = String.Empty;
            BSTRX bstrx = new BSTRX(1);
            bstrx[0] = m_StuatusString;
            MonitorData = bstrx.Base64Extension;
        }
        protected override int GetSortKey2()
        {
            // Fixed value 4100. GetSortKey3 returns an empty string, so all these records share
            // the same second and third keys.
            return 4100;
        }
        protected override string GetSortKey3()
        {
            return String.Empty;
        }
    }
}
