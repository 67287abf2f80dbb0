/*
 * Holds one database query check as a monitor record of type DBQuery: database name, query code,
 * query text, row count, response time in milliseconds and a message. The value constructor
 * lower-cases the name and code but keeps their given spelling in separate display fields. The
 * BSTRX constructor reads the values back from the items that follow the base items, and SetItem
 * writes them there in the same order. GetAlterStrings maps the display names, query text and
 * message into message placeholders, and CleanupData passes each string through ConvertMethod.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    public class MNTDBQuery : MNTBase
    {
        public string DBName
        {
            get
            {
                return m_DBName;
            }
        }
        private string m_DBName;

        public string QueryCD
        {
            get
            {
                return m_QueryCD;
            }
        }
        private string m_QueryCD;

        public string QueryString
        {
            get
            {
                return m_QueryString;
            }
        }
        private string m_QueryString;

        public int ResultCount
        {
            get
            {
                return m_ResultCount;
            }
        }
        private int m_ResultCount;

        public long ResponseTimeMilliSeconds
        {
            get
            {
                return m_ResponseTimeMilliSeconds;
            }
        }
        private long m_ResponseTimeMilliSeconds;

        public string Message
        {
            get
            {
                return m_Message;
            }
        }
        private string m_Message;

        public string DBNameForDisplay
        {
            get
            {
                return m_DBNameForDisplay;
            }
        }
        private string m_DBNameForDisplay;

        public string QueryCDForDisplay
        {
            get
            {
                return m_QueryCDForDisplay;
            }
        }
        private string m_QueryCDForDisplay;

        /// <summary>
        /// Owner ID and owner code come from INIAgentENV and the occurred time is null; the item
        /// count is the base count plus the eight own items SetItem writes.
        /// </summary>
        public MNTDBQuery(WatcherTypeCode inWatcherType,
            string inNodeID,
            string inDBName,
            string inQueryCD,
            string inQueryString,
            int inResultCount,
            long inResponseTimeMilliSeconds,
            string inMessage)
            : base(MonitorRecTypeCode.DBQuery,
                inWatcherType,
                NewestVersionBaseItemCount + 8,
                INIAgentENV.OwnerID,
                INIAgentENV.OwnerCD,
                inNodeID,
                null)
        {
            // ToLower throws on a null name or code; SalesDB, for example, is stored here as
            // salesdb and kept as SalesDB for display.
            m_DBName = inDBName.ToLower();
            m_QueryCD = inQueryCD.ToLower();
            m_QueryString = inQueryString;
            m_ResultCount = inResultCount;
            m_ResponseTimeMilliSeconds = inResponseTimeMilliSeconds;
            m_Message = inMessage;
            m_DBNameForDisplay = inDBName;
            m_QueryCDForDisplay = inQueryCD;
        }

        public MNTDBQuery(BSTRX inBSTRX) : base(inBSTRX)
        {
            // Own items sit at fixed offsets from BaseItemCount: 0 name, 1 code, 2 query text, 3
            // row count, 4 response time, 5 message, 6 and 7 display names.
            m_DBName = BSTRX[BaseItemCount];
            m_QueryCD = BSTRX[(BaseItemCount + 1)];
            m_QueryString = BSTRX[(BaseItemCount + 2)];
            m_ResultCount = int.Parse(BSTRX[(BaseItemCount + 3)]);
            m_ResponseTimeMilliSeconds = long.Parse(BSTRX[(BaseItemCount + 4)]);
            m_Message = BSTRX[(BaseItemCount + 5)];

            // A record with only six own items carries no display names, so the lower-cased values
            // stand in and messages show that spelling.
            if (BSTRX.Items.Length < BaseItemCount + 8)
            {
                m_DBNameForDisplay = m_DBName;
                m_QueryCDForDisplay = m_QueryCD;
            }
            else
            {
                m_DBNameForDisplay = BSTRX[(BaseItemCount + 6)];
                m_QueryCDForDisplay = BSTRX[(BaseItemCount + 7)];
            }
        }

        public override void SetItem()
        {
            BSTRX[BaseItemCount] = m_DBName;
            BSTRX[(BaseItemCount + 1)] = m_QueryCD;
            BSTRX[(BaseItemCount + 2)] = m_QueryString;
            BSTRX[(BaseItemCount + 3)] = m_ResultCount.ToString();
            BSTRX[(BaseItemCount + 4)] = m_ResponseTimeMilliSeconds.ToString();
            BSTRX[(BaseItemCount + 5)] = m_Message;

            // A record two items short gets the display names appended instead of assigned, which
            // grows it to eight own items; they land at offsets 6 and 7 only if the record ended
            // right after offset 5.
            if (BSTRX.Items.Length < BaseItemCount + 8)
            {
                BSTRX.ItemList.Add(m_DBNameForDisplay);
                BSTRX.ItemList.Add(m_QueryCDForDisplay);
            }
            else
            {
                BSTRX[(BaseItemCount + 6)] = m_DBNameForDisplay;
                BSTRX[(BaseItemCount + 7)] = m_QueryCDForDisplay;
            }
        }

        /// <summary>
        /// Only codes A and B are supplied; reading C or D throws NotSupportedException.
        /// </summary>
        public override string MessageCD_A
        {
            get { return "0130-010-A"; }
        }

        public override string MessageCD_B
        {
            get { return "0130-010-B"; }
        }

        public override string MessageCD_C
        {
            get { throw new System.NotSupportedException(); }
        }

        public override string MessageCD_D
        {
            get { throw new System.NotSupportedException(); }
        }

        public override AlterString[] GetAlterStrings()
        {
            return new AlterString[]
            {
                new AlterString("%DBName%", DBNameForDisplay),
                new AlterString("%QueryCD%", QueryCDForDisplay),
                new AlterString("%QueryString%", QueryString),
                new AlterString("%DBQueryMessage%", Message)
            };
        }

        public override void CleanupData()
        {
            base.CleanupData();
            m_DBName = ConvertMethod.CleanupString(m_DBName);
            m_QueryCD = ConvertMethod.CleanupString(m_QueryCD);
            m_QueryString = ConvertMethod.CleanupString(m_QueryString);
            // The message uses the multi-line variant; every other string uses the single-line
            // one.
            m_Message = ConvertMethod.CleanupString_MultiLine(m_Message);
            m_DBNameForDisplay = ConvertMethod.CleanupString(m_DBNameForDisplay);
            m_QueryCDForDisplay = ConvertMethod.CleanupString(m_QueryCDForDisplay);
        }
    }
}
