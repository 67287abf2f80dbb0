/*
 * Holds the web gate host and port and converts them to and from a four-slot BSTRX string in its
 * Base64Extension style. INIDownload reads this form from a settings file's second line.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class INIDownload_WebGate
    {
        private string m_FQDN;
        private int m_Port;
        public string FQDN { get { return m_FQDN; } }
        public int Port { get { return m_Port; } }
        public string BSTRXString
        {
            get
            {
                BSTRX tBSTRX = new BSTRX(4);
                // Slot 0 is written as a fixed constant and slot 3 as empty; the setter reads back
                // only slots 1 and 2.
                tBSTRX[0] = "00000000000000000000000000000000";
                tBSTRX[1] = m_FQDN;
                tBSTRX[2] = m_Port.ToString();
                tBSTRX[3] = string.Empty;
                return tBSTRX.Base64Extension;
            }
            set
            {
                BSTRX tBSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                m_FQDN = tBSTRX[1];
                // Throws FormatException when the port slot is not an integer.
                m_Port = int.Parse(tBSTRX[2]);
            }
        }

        public INIDownload_WebGate(string inFQDN, int inPort)
        {
            m_FQDN = inFQDN;
            m_Port = inPort;
        }

        public INIDownload_WebGate(string inBSTRXString)
        {
            BSTRXString = inBSTRXString;
        }
    }
}
