/*
 * Holds the state of one HTTP monitor: two endpoint strings, success and failure counts, and
 * minimum, maximum and average response times in milliseconds. These values are carried in the
 * base record's MonitorKey and MonitorData strings as Base64Extension-encoded BSTRX lists. Each
 * constructor lets the base fill the record, decodes those two strings into the fields, then hands
 * GetMonitorKeyAndData to the base as a callback that encodes the fields back. Reading accepts two
 * layouts, and writing always produces the one with the version tag in the key.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_Http : TBLMonitorStatus
    {
        private string m_ForUseEndpoint;
        private string m_ForDisplayEndpoint;
        private int    m_SuccessCount;
        private int    m_FailureCount;
        private long   m_MinimumResponseTimeMilliSeconds;
        private long   m_MaximumResponseTimeMilliSeconds;
        private long   m_AverageResponseTimeMilliSeconds;
        public string ForUseEndpoint { get { return m_ForUseEndpoint; } set { m_ForUseEndpoint = value; } }
        public string ForDisplayEndpoint { get { return m_ForDisplayEndpoint; } set { m_ForDisplayEndpoint = value; } }
        public int SuccessCount { get { return m_SuccessCount; } set { m_SuccessCount = value; } }
        public int FailCount { get { return m_FailureCount; } set { m_FailureCount = value; } }
        public long MinimumResponseTimeMilliSeconds { get { return m_MinimumResponseTimeMilliSeconds; } set { m_MinimumResponseTimeMilliSeconds = value; } }
        public long MaximumResponseTimeMilliSeconds { get { return m_MaximumResponseTimeMilliSeconds; } set { m_MaximumResponseTimeMilliSeconds = value; } }
        public long AverageResponseTimeMilliSeconds { get { return m_AverageResponseTimeMilliSeconds; } set { m_AverageResponseTimeMilliSeconds = value; } }
        /// <summary>
        /// If the base leaves MonitorKey empty for a new node instance, every field starts at zero
        /// or an empty string.
        /// </summary>
        public TBLMonitorStatus_Http(string inNodeID, string inNodeInstanceID) : base(inNodeID, inNodeInstanceID, MonitorTypeCode.Http)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        public TBLMonitorStatus_Http(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        private void SetMonitorKeyAndData()
        {
            // An empty key means there is no stored monitor state, so all fields are reset instead
            // of parsed.
            if (MonitorKey.Length == 0)
            {
                m_ForUseEndpoint = String.Empty;
                m_ForDisplayEndpoint = String.Empty;
                m_SuccessCount = 0;
                m_FailureCount = 0;
                m_MinimumResponseTimeMilliSeconds = 0;
                m_MaximumResponseTimeMilliSeconds = 0;
                m_AverageResponseTimeMilliSeconds = 0;
            }
            else
            {
                BSTRX inBSTRX = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);
                // The number of key items picks the layout, and the version string is never
                // checked. A one-item key holds the endpoint used for requests, and the display
                // endpoint is the first data item.
                if (inBSTRX.Items.Length == 1)
                {
                    m_ForUseEndpoint = inBSTRX[0];
                    BSTRX data = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
                    m_ForDisplayEndpoint = data[0];
                    // MonitorData must have at least six items, and int.Parse or long.Parse throws
                    // if an item is not a decimal number, so malformed data makes construction
                    // fail.
                    m_SuccessCount = int.Parse(data[1]);
                    m_FailureCount = int.Parse(data[2]);
                    m_MinimumResponseTimeMilliSeconds = long.Parse(data[3]);
                    m_MaximumResponseTimeMilliSeconds = long.Parse(data[4]);
                    m_AverageResponseTimeMilliSeconds = long.Parse(data[5]);
                }
                else
                {
                    // Any other item count is read as the layout GetMonitorKeyAndData writes: key
                    // item 0 is the version tag, key item 1 is the display endpoint, and data item
                    // 0 is the endpoint used for requests.
                    m_ForDisplayEndpoint= inBSTRX[1];
                    BSTRX data = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
                    m_ForUseEndpoint = data[0];
                    m_SuccessCount = int.Parse(data[1]);
                    m_FailureCount = int.Parse(data[2]);
                    m_MinimumResponseTimeMilliSeconds = long.Parse(data[3]);
                    m_MaximumResponseTimeMilliSeconds = long.Parse(data[4]);
                    m_AverageResponseTimeMilliSeconds = long.Parse(data[5]);
                }
            }
        }
        /// <summary>
        /// Written as the first key item so the two-item layout can be told apart from the one-item
        /// layout.
        /// </summary>
        public static string KeyVersion_010700 { get { return "010700"; } }
        /// <summary>
        /// Always writes the two-item key layout, so a record read in the one-item layout is saved
        /// in the newer one. Numbers are written with ToString and read back with Parse; for
        /// example, a success count of 12 is stored as "12".
        /// </summary>
        private void GetMonitorKeyAndData()
        {
            BSTRX bstrx1 = new BSTRX(2);
            bstrx1[0] = KeyVersion_010700;
            bstrx1[1] = m_ForDisplayEndpoint;
            MonitorKey = bstrx1.Base64Extension;

            BSTRX bstrx2 = new BSTRX(6);
            bstrx2[0] = m_ForUseEndpoint;
            bstrx2[1] = m_SuccessCount.ToString();
            bstrx2[2] = m_FailureCount.ToString();
            bstrx2[3] = m_MinimumResponseTimeMilliSeconds.ToString();
            bstrx2[4] = m_MaximumResponseTimeMilliSeconds.ToString();
            bstrx2[5] = m_AverageResponseTimeMilliSeconds.ToString();
            MonitorData = bstrx2.Base64Extension;
        }
        protected override int GetSortKey2()
        {
            return SortKey2;
        }
        /// <summary>
        /// Fixed value for HTTP monitors, also exposed statically. The VM watch records return 4100
        /// and 4200.
        /// </summary>
        public static int SortKey2 {  get { return 3100;  } }
        protected override string GetSortKey3()
        {
            // The third key is the display endpoint as converted by
            // ConvertMethod.String2HexString, so records with equal endpoints get equal keys.
            return ConvertMethod.String2HexString(ForDisplayEndpoint);
        }
    }
}
