/*
 * Holds the relay's connection settings (server FQDN, port, HTTP timeout and three credential
 * values) read from an INI file, and can write them back. A lazily created shared instance reads
 * the default file, and the public constructors load any other file. Every constructor calls
 * doLoad. FQDN, Port and HttpTimeoutSeconds carry change flags so that Save rewrites only those
 * that changed, while the credentials travel as one encoded AuthKey that Save writes every time.
 * GetUCSRestClient turns the current values into a new REST client.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Rest;
using System;
using System.IO;

namespace lorrevia.com.UCS.Relay.Common
{
    public class INIRelayENV
    {
        #region static
        /// <summary>
        /// Shared instance, created on the first read of INIInstance and reused after that.
        /// </summary>
        private static INIRelayENV s_INIRelayENV;
        public static INIRelayENV GetInstance()
        {
            return INIRelayENV.INIInstance;
        }
        public static INIRelayENV INIInstance
        {
            get
            {
                // The first check skips the mutex once the instance exists. The second check,
                // inside the mutex, stops a caller that waited while another thread built the
                // instance from building and loading a second one.
                if (s_INIRelayENV == null)
                {
                    using (new WaitMutex(typeof(INIRelayENV).FullName + ".GetInstance", WaitMutex.MutexRangeCode.Process))
                    {
                        if (s_INIRelayENV == null)
                        {
                            s_INIRelayENV = new INIRelayENV();
                        }
                    }
                }
                return INIRelayENV.s_INIRelayENV;
            }
        }

        #endregion

        /// <summary>
        /// Default file name, used by the parameterless constructor and exposed through
        /// DefaultFileName so other code can pass the same name on.
        /// </summary>
        private const string c_FileName = "UCSRelayENV.ini";
        public static string DefaultFileName
        {
            get
            {
                return c_FileName;
            }
        }

        private INIFile m_INIFile;
        public INIFile INIFile
        {
            get
            {
                return m_INIFile;
            }
        }

        /// <summary>
        /// Each setting has a key constant, a backing field and an Updated flag. Save uses the flag
        /// to decide whether to rewrite the key.
        /// </summary>
        private const string c_FQDN = "FQDN";
        private string m_FQDN;
        private bool m_UpdatedFQDN;

        private const string c_Port = "Port";
        private int m_Port;
        private bool m_UpdatedPort;

        private const string c_HttpTimeoutSeconds = "HttpTimeoutSeconds";
        private int m_HttpTimeoutSeconds;
        private bool m_UpdatedHttpTimeoutSeconds;

        public string FQDN
        {
            get
            {
                return m_FQDN;
            }
            set
            {
                // Assigning the current value returns early, so the flag stays false and Save
                // leaves that key in the file untouched.
                if (m_FQDN == value) return;
                m_FQDN = value;
                m_UpdatedFQDN = true;
            }
        }

        public int Port
        {
            get
            {
                return m_Port;
            }
            set
            {
                if (m_Port == value) return;
                m_Port = value;
                m_UpdatedPort = true;
            }
        }

        public int HttpTimeoutSeconds
        {
            get
            {
                return m_HttpTimeoutSeconds;
            }
            set
            {
                if (m_HttpTimeoutSeconds == value) return;
                m_HttpTimeoutSeconds = value;
                m_UpdatedHttpTimeoutSeconds = true;
            }
        }

        public int HttpTimeoutMilliseconds
        {
            get
            {
                // Derived from the seconds value and never stored. For example, the default of 240
                // seconds gives 240000.
                return this.HttpTimeoutSeconds * 1000;
            }
        }

        /// <summary>
        /// The same key is passed to CryptoP2 for both encoding and decoding, so both directions
        /// must use one value or saved AuthKey strings will no longer decode.
        /// </summary>
        private const string c_AuthEncodeKey = "AUTH_ENCODE_KEY_PLACEHOLDER";
        private const string c_AuthKey = "AuthKey";
        public string AuthKey
        {
            // Built on every read from the three credential properties. They go into a three-slot
            // BSTRX in the order owner code, user code, password, and its Plain form is encoded to
            // a hex string. AuthKey keeps no stored value of its own.
            get
            {
                BSTRX tNWBSTRX = new BSTRX(3);
                tNWBSTRX[0] = this.PrimaryOwnerCD;
                tNWBSTRX[1] = this.UserCD;
                tNWBSTRX[2] = this.Password;
                CryptoP2 tCrypto = new CryptoP2(c_AuthEncodeKey);
                return tCrypto.EncodeHexString(tNWBSTRX.Plain);
            }
            set
            {
                // A null or empty key clears all three credentials instead of decoding. This is
                // what happens at load when the file has no AuthKey entry.
                if (string.IsNullOrEmpty(value))
                {
                    this.PrimaryOwnerCD = string.Empty;
                    this.UserCD = string.Empty;
                    this.Password = string.Empty;
                    return;
                }
                CryptoP2 tCrypto = new CryptoP2(c_AuthEncodeKey);
                // The decoded text is split back into a BSTRX, and the slots are read in the same
                // order the getter wrote them. Changing either order breaks the round trip.
                BSTRX tNWBSTRX = new BSTRX(tCrypto.DecodeHexString(value), BSTRX.StringStyle.Plain);
                this.PrimaryOwnerCD = tNWBSTRX[0];
                this.UserCD = tNWBSTRX[1];
                this.Password = tNWBSTRX[2];
            }
        }

        /// <summary>
        /// Has no Updated flag. Its changes reach the file only because Save always rewrites
        /// AuthKey.
        /// </summary>
        public string PrimaryOwnerCD
        {
            get;
            set;    
        }

        public bool IsABM
        {
            get
            {
                // Case-insensitive comparison with "abm". A null or empty owner code gives false.
                if (string.Compare(this.PrimaryOwnerCD, "abm", true) == 0) return true;
                return false;
            }
        }

        public string PrimaryOwnerID
        {
            get
            {
                return Code_OwnerCD.GetID(this.PrimaryOwnerCD);
            }
        }

        public string UserCD
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public UCSRestClient GetUCSRestClient()
        {
            // Each call builds a new client from the current values, so changing settings later
            // does not affect clients already made.
            return new UCSRestClient(this.FQDN, this.Port, this.HttpTimeoutMilliseconds, this.PrimaryOwnerCD, this.UserCD, this.Password);
        }

        public UCSRestClient GetUCSRestClient(Int32 inHttpTimeoutMilliseconds)
        {
            // Same as the overload above, but the given milliseconds replace
            // HttpTimeoutMilliseconds.
            return new UCSRestClient(this.FQDN, this.Port, inHttpTimeoutMilliseconds, this.PrimaryOwnerCD, this.UserCD, this.Password);
        }

        public INIRelayENV()
        {
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();

        }

        public INIRelayENV(string inFileName)
        {
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, inFileName, false, false);
            doLoad();
        }

        public INIRelayENV(FileInfo inFileInfo)
        {
            // Splits the full path into its directory and file name for INIFile.
            m_INIFile = new INIFile(inFileInfo.Directory.FullName, inFileInfo.Name, false, false);
            doLoad();
        }

        private void doLoad()
        {
            // Missing keys fall back to an empty FQDN, port 443 and 240 seconds. The fields are
            // assigned directly, bypassing the setters, so loading raises no change flags.
            m_FQDN = m_INIFile[c_FQDN].GetStringSingleValue(string.Empty);
            m_Port = m_INIFile[c_Port].GetIntSingleValue(443);
            m_HttpTimeoutSeconds = m_INIFile[c_HttpTimeoutSeconds].GetIntSingleValue(240);
            // Goes through the AuthKey setter so the stored hex string is decoded into
            // PrimaryOwnerCD, UserCD and Password.
            this.AuthKey = m_INIFile[c_AuthKey].GetStringSingleValue(string.Empty);


            // Leaves the object with no pending changes, so a Save straight after loading rewrites
            // only AuthKey.
            doClearUpdate();
        }

        private void doClearUpdate()
        {
            m_UpdatedFQDN = false;
            m_UpdatedPort = false;
            m_UpdatedHttpTimeoutSeconds = false;
            
        }

        public Boolean CheckSetting()
        {
            // Only FQDN is tested. An empty port, timeout or credential still passes.
            if (string.IsNullOrEmpty(this.FQDN)) return false;
            return true;
        }

        public void CheckSetting2Throw()
        {
            if (!this.CheckSetting()) throw new RelaySettingErrorException("Access Authentication is not setup.");
        }

        

        public void Save()
        {
            // Only settings changed since load or since the last Save are written.
            if (m_UpdatedFQDN)
            {
                m_INIFile[c_FQDN].SetStringSingleValue(m_FQDN);
            }

            if (m_UpdatedPort)
            {
                m_INIFile[c_Port].SetIntSingleValue(m_Port);
            }

            if (m_UpdatedHttpTimeoutSeconds)
            {
                m_INIFile[c_HttpTimeoutSeconds].SetIntSingleValue(m_HttpTimeoutSeconds);
            }

            // AuthKey has no change flag, so it is recomputed from the current credentials and
            // written every time.
            m_INIFile[c_AuthKey].SetStringSingleValue(this.AuthKey);

            m_INIFile.Save(UCSEnvironments.SystemCD);
            // Runs only after the file save returns. If that save throws, the flags stay set and
            // the next Save writes the same keys again.
            doClearUpdate();
        }
    }
}
