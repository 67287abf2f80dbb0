/*
 * Reads and writes the older settings record whose version is 010000. In this layout the web
 * service host, port and password sit inside the single encrypted record instead of on a separate
 * gate line. The EncodeString getter packs nine BSTRX slots and encrypts them with CryptoP1; the
 * setter decrypts and unpacks slots 0 to 7. The file constructor feeds the setter the first UTF-8
 * line of the file.
 */
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class INIDownload010000
    {
        public const string c_DefaultFileName = "UCSDownload.ini";
        /// <summary>
        /// Stamped only by the parameterless constructor. The setter stores whatever version the
        /// record carries without comparing it to this value.
        /// </summary>
        public const string c_CurrentVersion = "010000";
        private string m_FileVersion;
        private string m_OwnerID;
        private string m_OwnerCD;
        private string m_NodeID;
        private string m_WebServiceFQDN;
        private int m_WebServicePort;
        private string m_WebServicePassword;
        private bool m_UsePing;

        public string FileVersion { get { return m_FileVersion; } }

        /// <summary>
        /// ID
        /// </summary>
        public string OwnerID { get { return m_OwnerID; } set { m_OwnerID = value; } }

        public string OwnerCD { get { return m_OwnerCD; } set { m_OwnerCD = value; } }
        public string NodeID { get { return m_NodeID; } set { m_NodeID = value; } }
        public string WebServiceFQDN { get { return m_WebServiceFQDN; } set { m_WebServiceFQDN = value; } }
        public int WebServicePort { get { return m_WebServicePort; } set { m_WebServicePort = value; } }
        public string WebServicePassword { get { return m_WebServicePassword; } set { m_WebServicePassword = value; } }
        public bool UsePing { get { return m_UsePing; } set { m_UsePing = value; } }

        public INIDownload010000()
        {
            m_FileVersion = c_CurrentVersion;
        }

        /// <summary>
        /// Throws UserException when the file or its first line is missing; lines after the first
        /// are not read.
        /// </summary>
        public INIDownload010000(string inFilePath)
        {
            FileInfo tFileInfo = new FileInfo(inFilePath);
            if (!tFileInfo.Exists)
            {
                throw new UserException("File Not Found : " + tFileInfo.FullName);
            }
            using (lorrevia.com.Bridge.Common.TextReader tTextReader = new lorrevia.com.Bridge.Common.TextReader(tFileInfo.FullName, Encoding.UTF8))
            {
                if (!tTextReader.Read())
                {
                    throw new UserException("Record Not Found : " + tFileInfo.FullName);
                }
                EncodeString = tTextReader.Line;
            }
        }

        /// <summary>
        /// E.g. UCSDownload.ini
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX tBSTRX = new BSTRX(9);
                tBSTRX[0] = m_FileVersion;
                tBSTRX[1] = m_OwnerID;
                tBSTRX[2] = m_OwnerCD;
                tBSTRX[3] = m_NodeID;
                tBSTRX[4] = m_WebServiceFQDN;
                tBSTRX[5] = m_WebServicePort.ToString();
                tBSTRX[6] = m_WebServicePassword;
                tBSTRX[7] = m_UsePing.ToString();
                // Slot 8 is always written as False, and the setter does not read it back.
                tBSTRX[8] = bool.FalseString;
                CryptoP1 tCryptoP1 = new CryptoP1(c_DefaultFileName);
                // Unlike INIDownload, Encode is called here without a FIPS argument.
                return tCryptoP1.Encode(tBSTRX.Plain);
            }
            set
            {
                CryptoP1 tCryptoP1 = new CryptoP1(c_DefaultFileName);
                BSTRX tBSTRX = new BSTRX(tCryptoP1.Decode(value), BSTRX.StringStyle.Plain);
                m_FileVersion = tBSTRX[0];
                m_OwnerID = tBSTRX[1];
                m_OwnerCD = tBSTRX[2];
                m_NodeID = tBSTRX[3];
                m_WebServiceFQDN = tBSTRX[4];
                // int.Parse and bool.Parse throw FormatException when slot 5 is not an integer or
                // slot 7 is not True or False. A malformed record therefore fails partway, with
                // the earlier fields already overwritten.
                m_WebServicePort = int.Parse(tBSTRX[5]);
                m_WebServicePassword = tBSTRX[6];
                m_UsePing = bool.Parse(tBSTRX[7]);
            }
        }
    }
}
