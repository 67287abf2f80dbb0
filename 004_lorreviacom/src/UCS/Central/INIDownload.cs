/*
 * Reads, writes and applies the encrypted download settings record for an agent node. The first
 * record is decoded through the EncodeString setter into owner, node, cloud and feature fields. A
 * record from another file version stops decoding at that point. When UseIntelligence is false, a
 * second record supplies the web gate host and port. GetEncodeString packs the fields back into a
 * 24-slot BSTRX and encrypts them with CryptoP1. SaveINIAgentENV then copies the fields into the
 * static INIAgentENV settings and saves them, first deleting two dependent INI files when the
 * stored cloud, owner or node identity differs.
 */
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    public class INIDownload
    {
        /// <summary>
        /// Every CryptoP1 in this class is built from this name, for both encoding and decoding.
        /// </summary>
        public const string c_DefaultFileName = "UCSDownload.ini";
        /// <summary>
        /// Slot 0 of each decoded record is compared with this value. Any other value sets
        /// m_InvalidFileVersion and leaves the remaining fields unread.
        /// </summary>
        private const string c_CurrentFileVersion = "010001";
        /// <summary>
        /// Set by the EncodeString setter on a version mismatch. Both reading constructors then
        /// return early and leave INIDownload_WebGate null.
        /// </summary>
        private bool m_InvalidFileVersion;
        private string m_FileVersion;
        private string m_OwnerID;
        private string m_OwnerCD;
        private string m_NodeID;
        private string m_WebServicePassword;
        private bool m_UseIntelligence;
        private bool m_UsePing;
        private bool m_UseHttp;
        private bool m_UseTCPPort;
        private bool m_IsUniversalOwner;
        private bool m_IsMultiInstanceNode;
        private AgentNodeTypeCode m_AgentNodeType;
        private AgentSalesNodeTypeCode m_AgentSalesNodeType;
        private string m_CloudID;
        private const string c_CloudCDDefault = "mercury";
        private string m_CloudCD;
        private bool m_UseCustomWatch;

        /// <summary>
        /// Is the file version other than the current one?
        /// </summary>
        public bool InvalidFileVersion { get { return m_InvalidFileVersion; } }

        public string FileVersion { get { return m_FileVersion; } }

        /// <summary>
        /// ID
        /// </summary>
        public string OwnerID { get { return m_OwnerID; } set { m_OwnerID = value; } }

        public string OwnerCD { get { return m_OwnerCD; } set { m_OwnerCD = value; } }

        public string NodeID { get { return m_NodeID; } set { m_NodeID = value; } }
        public string WebServicePassword { get { return m_WebServicePassword; } set { m_WebServicePassword = value; } }
        public bool UseIntelligence { get { return m_UseIntelligence; } set { m_UseIntelligence = value; } }
        public bool UsePing { get { return m_UsePing; } set { m_UsePing = value; } }
        public bool UseHttp { get { return m_UseHttp; } set { m_UseHttp = value; } }
        public bool UseTCPPort { get { return m_UseTCPPort; } set { m_UseTCPPort = value; } }
        public bool IsUniversalOwner { get { return m_IsUniversalOwner; } set { m_IsUniversalOwner = value; } }
        public bool IsMultiInstanceNode { get { return m_IsMultiInstanceNode; } set { m_IsMultiInstanceNode = value; } }
        public AgentNodeTypeCode AgentNodeType { get { return m_AgentNodeType; } set { m_AgentNodeType = value; } }
        public AgentSalesNodeTypeCode AgentSalesNodeType { get { return m_AgentSalesNodeType; } set { m_AgentSalesNodeType = value; } }
        public string CloudID { get { return m_CloudID; } set { m_CloudID = value; } }
        public string CloudCD { get { return m_CloudCD; } set { m_CloudCD = value; } }
        public bool UseCustomWatch { get { return m_UseCustomWatch; } set { m_UseCustomWatch = value; } }
        /// <summary>
        /// Null after the parameterless constructor or after an invalid-version read. Otherwise it
        /// is set from the fixed local host when UseIntelligence is true, or from the second
        /// record.
        /// </summary>
        public INIDownload_WebGate INIDownload_WebGate { get; private set; }

        /// <summary>
        /// Only stamps the current version; all other fields keep their defaults and
        /// INIDownload_WebGate stays null, so only the SaveINIAgentENV overload that takes an
        /// explicit host and port can be used.
        /// </summary>
        public INIDownload()
        {
            m_FileVersion = c_CurrentFileVersion;
        }

        /// <summary>
        /// Reads up to two UTF-8 lines: the encrypted settings record, then the web gate record
        /// unless the version is invalid or UseIntelligence is set. Throws UserException when the
        /// file or a required line is missing.
        /// </summary>
        public INIDownload(string inFilePath)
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
                    throw new UserException("1st Record Not Found : " + tFileInfo.FullName);
                }
                EncodeString = tTextReader.Line;
                // Stop before reading the second line, because the fields other than the version
                // were not decoded.
                if (m_InvalidFileVersion)
                {
                    return;
                }
                // With intelligence enabled the gate is fixed to the local host on port 80, and
                // any second line is ignored.
                if (UseIntelligence)
                {
                    INIDownload_WebGate = new INIDownload_WebGate("127.0.0.1", 80);
                    return;
                }

                if (!tTextReader.Read())
                {
                    throw new UserException("2nd Record Not Found : " + tFileInfo.FullName);
                }
                INIDownload_WebGate = new INIDownload_WebGate(tTextReader.Line);
            }
        }

        /// <summary>
        /// Same decoding as the file constructor, but from lines already in memory: inRecords[0] is
        /// the settings record and inRecords[1] the gate record. Any further elements are ignored.
        /// </summary>
        public INIDownload(string[] inRecords)
        {
            if (inRecords.Length == 0)
            {
                throw new UserException("1st Record Not Found");
            }
            EncodeString = inRecords[0];
            if (m_InvalidFileVersion)
            {
                return;
            }
            if (UseIntelligence)
            {
                INIDownload_WebGate = new INIDownload_WebGate("127.0.0.1", 80);
                return;
            }
            if (inRecords.Length < 2)
            {
                throw new UserException("2nd Record Not Found");
            }
            INIDownload_WebGate = new INIDownload_WebGate(inRecords[1]);
        }

        /// <summary>
        /// Builds the 24-slot record in the order the setter reads it back. inFIPS is passed to
        /// CryptoP1.Encode, and the EncodeString getter always passes false.
        /// </summary>
        public string GetEncodeString(bool inFIPS)
        {
            BSTRX tBSTRX = new BSTRX(24);
            tBSTRX[0] = m_FileVersion;
            tBSTRX[1] = m_OwnerID;
            tBSTRX[2] = m_OwnerCD;
            tBSTRX[3] = m_NodeID;
            tBSTRX[4] = m_WebServicePassword;
            tBSTRX[5] = m_UseIntelligence.ToString();
            tBSTRX[6] = m_UsePing.ToString();
            // Slots 7 to 10 are always written as False whatever the fields hold, and the setter
            // never reads them.
            tBSTRX[7] = bool.FalseString;
            tBSTRX[8] = bool.FalseString;
            tBSTRX[9] = bool.FalseString;
            tBSTRX[10] = bool.FalseString;
            tBSTRX[11] = m_IsUniversalOwner.ToString();
            tBSTRX[12] = m_IsMultiInstanceNode.ToString();
            tBSTRX[13] = ((int)m_AgentNodeType).ToString();
            tBSTRX[14] = m_CloudID;
            tBSTRX[15] = m_CloudCD;
            tBSTRX[16] = m_UseHttp.ToString();
            tBSTRX[17] = ((int)m_AgentSalesNodeType).ToString();
            tBSTRX[18] = m_UseCustomWatch.ToString();
            tBSTRX[19] = m_UseTCPPort.ToString();
            // Slots 20 to 22 are always written as True and the setter does not read them; slot 23
            // is not assigned here.
            tBSTRX[20] = bool.TrueString;
            tBSTRX[21] = bool.TrueString;
            tBSTRX[22] = bool.TrueString;
            CryptoP1 tCryptoP1 = new CryptoP1(c_DefaultFileName);
            return tCryptoP1.Encode(tBSTRX.Plain, inFIPS);
        }

        /// <summary>
        /// E.g. UCSDownload.ini
        /// </summary>
        public string EncodeString
        {
            // The getter encodes without the FIPS option.
            get { return GetEncodeString(false); }
            // Decodes a record and overwrites the fields from slots 0 to 19. Slots past the end of
            // a shorter record fall back to defaults instead of being parsed. For example, a
            // 14-slot record (slots 0 to 13) takes the node type from slot 13. It then takes the
            // cloud ID from the default cloud code and CloudCD from c_CloudCDDefault, sets UseHttp
            // to false, takes the sales node type from INIAgentENV's default for that node type,
            // and sets UseCustomWatch and UseTCPPort to false.
            set
            {
                CryptoP1 tCryptoP1 = new CryptoP1(c_DefaultFileName);
                BSTRX tBSTRX = new BSTRX(tCryptoP1.Decode(value), BSTRX.StringStyle.Plain);
                m_FileVersion = tBSTRX[0];
                // On a version mismatch only m_FileVersion changes, and the other fields keep
                // their previous values.
                if (m_FileVersion != c_CurrentFileVersion)
                {
                    m_InvalidFileVersion = true;
                    return;
                }
                m_OwnerID = tBSTRX[1];
                m_OwnerCD = tBSTRX[2];
                m_NodeID = tBSTRX[3];
                m_WebServicePassword = tBSTRX[4];
                // bool.Parse throws FormatException for text other than True or False (case and
                // surrounding whitespace ignored), which stops decoding partway through.
                m_UseIntelligence = bool.Parse(tBSTRX[5]);
                m_UsePing = bool.Parse(tBSTRX[6]);
                // Each optional slot n is read only when Items.Length exceeds n, so records
                // written before that slot existed still load.
                if (tBSTRX.Items.Length < 12)
                {
                    m_IsUniversalOwner = false;
                }
                else
                {
                    m_IsUniversalOwner = bool.Parse(tBSTRX[11]);
                }
                if (tBSTRX.Items.Length < 13)
                {
                    m_IsMultiInstanceNode = false;
                }
                else
                {
                    m_IsMultiInstanceNode = bool.Parse(tBSTRX[12]);
                }
                if (tBSTRX.Items.Length < 14)
                {
                    m_AgentNodeType = AgentNodeTypeCode.Windows;
                }
                else
                {
                    // The integer is cast without a range check, so an unknown number becomes an
                    // unnamed enum value rather than an error.
                    m_AgentNodeType = (AgentNodeTypeCode)(int.Parse(tBSTRX[13]));
                }
                if (tBSTRX.Items.Length < 15)
                {
                    // m_CloudCD is still unset at this point, because the cloud code is read after
                    // the cloud ID; a record this short also lacks the cloud code, so the default is used.
                    m_CloudID = Code_CloudCD.GetID(c_CloudCDDefault);
                }
                else
                {
                    m_CloudID = tBSTRX[14];
                }
                if (tBSTRX.Items.Length < 16)
                {
                    m_CloudCD = c_CloudCDDefault;
                }
                else
                {
                    m_CloudCD = tBSTRX[15];
                }
                if (tBSTRX.Items.Length < 17)
                {
                    m_UseHttp = false;
                }
                else
                {
                    m_UseHttp = bool.Parse(tBSTRX[16]);
                }
                if (tBSTRX.Items.Length < 18)
                {
                    // Derived from the node type decoded just above, so the node-type step must
                    // stay ahead of this one.
                    m_AgentSalesNodeType = INIAgentENV.GetDefaultAgentSalesNodeType(m_AgentNodeType);
                }
                else
                {
                    int tInt = int.Parse(tBSTRX[17]);
                    // Two specific stored numbers are mapped onto the Windows and Linux members;
                    // any other number is cast directly.
                    if (tInt == 190)
                    {
                        m_AgentSalesNodeType = AgentSalesNodeTypeCode.Windows;
                    }
                    else if (tInt == 290)
                    {
                        m_AgentSalesNodeType = AgentSalesNodeTypeCode.Linux;
                    }
                    else
                    {
                        m_AgentSalesNodeType = (AgentSalesNodeTypeCode)(tInt);
                    }
                }
                if (tBSTRX.Items.Length < 19)
                {
                    m_UseCustomWatch = false;
                }
                else
                {
                    m_UseCustomWatch = bool.Parse(tBSTRX[18]);
                }

                if (tBSTRX.Items.Length < 20)
                {
                    m_UseTCPPort = false;
                }
                else
                {
                    m_UseTCPPort = bool.Parse(tBSTRX[19]);
                }
            }
        }

        /// <summary>
        /// Uses the gate read from the file. Throws NullReferenceException when INIDownload_WebGate
        /// is null, which happens after parameterless construction or an invalid-version read.
        /// </summary>
        public void SaveINIAgentENV()
        {
            SaveINIAgentENV(INIDownload_WebGate.FQDN, INIDownload_WebGate.Port);
        }
        /// <summary>
        /// Writes every field plus the given gate into INIAgentENV and saves it. doRemoveINIFile
        /// runs first because it compares against the identity INIAgentENV still holds, before
        /// these assignments overwrite it.
        /// </summary>
        public void SaveINIAgentENV(string inWebGateFQDN, int inWebGatePort)
        {
            doRemoveINIFile();

            INIAgentENV.CloudID = CloudID;
            INIAgentENV.CloudCD = CloudCD;
            INIAgentENV.OwnerID = OwnerID;
            INIAgentENV.OwnerCD = OwnerCD;
            INIAgentENV.NodeID = NodeID;
            INIAgentENV.AgentNodeType = AgentNodeType;
            INIAgentENV.AgentSalesNodeType = AgentSalesNodeType;
            INIAgentENV.WebServicePassword = WebServicePassword;
            INIAgentENV.UseIntelligence = UseIntelligence;
            INIAgentENV.UsePing = UsePing;
            INIAgentENV.UseHttp = UseHttp;
            INIAgentENV.UseTCPPort = UseTCPPort;
            INIAgentENV.UseCustomWatch = UseCustomWatch;
            INIAgentENV.IsUniversalOwner = IsUniversalOwner;
            INIAgentENV.IsMultiInstanceNode = IsMultiInstanceNode;
            INIAgentENV.WebGate = new INIAgentENV_WebGate(inWebGateFQDN, inWebGatePort);
            INIAgentENV.Save();
        }

        private void doRemoveINIFile()
        {
            // When cloud, owner and node all match, the node-specific files still belong to this
            // identity and are kept. OwnerCD and CloudCD are not part of the comparison.
            if (INIAgentENV.CloudID == CloudID &&
                INIAgentENV.OwnerID == OwnerID &&
                INIAgentENV.NodeID == NodeID)
            {
                return;
            }
            // Otherwise both files are removed, each one only if it exists.
            doRemoveINIFile("UCSInstanceENV.ini");
            doRemoveINIFile("UCSDefineUp.ini");
        }

        private void doRemoveINIFile(string inFileName)
        {
            INIFile tIniFile = new INIFile(inFileName, false, false);
            if (!tIniFile.INIAttribute.Exists)
            {
                return;
            }
            tIniFile.Delete();
        }
    }
}
