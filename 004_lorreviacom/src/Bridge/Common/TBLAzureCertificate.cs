/*
 * Maps rows of table A01T to certificate records. The certificate's settings live in the base
 * record's Information string as seven packed items, encoded with CryptoP2 keyed by
 * AzureCertificateID. GetValue packs the fields into Information and SetValue unpacks them, so the
 * two agree only after the matching one has run. Payloads with fewer than seven items take the
 * access settings from INIStoreCentral defaults. The certificate bytes are encoded separately,
 * keyed by a generated per-record value joined to a caller's password, and static helpers run
 * selects through DBTableSQL.GetTBL and cast the rows back to this type.
 */
using System;
using System.Collections.Generic;

using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    [Serializable()]
    public class TBLAzureCertificate : TBLAzureCertificate_Base
    {
        /// <summary>
        /// Generated by SetAzureCertificateData and prefixed to the caller's password to form the
        /// key for AzureCertificateData; it has no public property and is persisted only as item 0
        /// of what GetValue packs.
        /// </summary>
        private string m_AzureCertificatePassword;
        private string m_AzureCertificateName;
        private string m_AzureThumbprint;
        private UTCDateTime m_AzureExpirationTime;
        private string m_AzureAccessFQDN;
        private int m_AzureAccessPort;
        private string m_AzureAccessMSVersion;

        /// <summary>
        /// constructor
        /// </summary>
        public TBLAzureCertificate() {}
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="inReader"></param>
        public TBLAzureCertificate(DBReaderBase inReader) : base(inReader) { }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="inEncodedObject"></param>
        public TBLAzureCertificate(string inEncodedObject) : base(inEncodedObject){}

        protected override void ClearValue()
        {
            m_AzureCertificatePassword = string.Empty;
            m_AzureCertificateName = string.Empty;
            m_AzureThumbprint = string.Empty;
            m_AzureExpirationTime = UTCDateTime.InitialDateTime;
            // The three access settings start from INIStoreCentral defaults rather than empty, the
            // same values SetValue gives payloads that lack them.
            m_AzureAccessFQDN = INIStoreCentral.DefaultAzureAccessFQDN;
            m_AzureAccessPort = INIStoreCentral.DefaultAzureAccessPort;
            m_AzureAccessMSVersion = INIStoreCentral.DefaultAzureAccessMSVersion;
        }

        protected override void GetValue()
        {
            // Item order is the storage format: SetValue reads back by the same indexes, so
            // reordering items makes stored records decode into the wrong fields.
            BSTRX lBSTRX = new BSTRX(7);
            lBSTRX[0] = m_AzureCertificatePassword;
            lBSTRX[1] = m_AzureCertificateName;
            lBSTRX[2] = m_AzureThumbprint;
            // Stored as a string with milliseconds; SetValue rebuilds it with the UTCDateTime
            // string constructor.
            lBSTRX[3] = m_AzureExpirationTime.SaveDateTimeWithMillisec;
            lBSTRX[4] = m_AzureAccessFQDN;
            lBSTRX[5] = m_AzureAccessPort.ToString();
            lBSTRX[6] = m_AzureAccessMSVersion;
            // The encoding key is the record's AzureCertificateID, so SetValue can only decode
            // with the same ID that was current when GetValue ran.
            this.Information = new CryptoP2(this.AzureCertificateID).Encode(lBSTRX.Plain);
        }

        protected override void SetValue()
        {
            // An empty Information, as on a fresh record, resets every field to its default
            // instead of attempting to decode.
            if (this.Information.Length == 0) {ClearValue(); return;}
            BSTRX lBSTRX = new BSTRX(new CryptoP2(this.AzureCertificateID).Decode(this.Information), BSTRX.StringStyle.Plain);
            m_AzureCertificatePassword = lBSTRX[0];
            m_AzureCertificateName = lBSTRX[1];
            m_AzureThumbprint = lBSTRX[2];
            m_AzureExpirationTime = new UTCDateTime(lBSTRX[3]);
            // Payloads with fewer than seven items keep their first four values and take FQDN,
            // port and version from INIStoreCentral; with seven or more, item 5 goes through
            // int.Parse, which throws if the stored port is not an integer.
            if (lBSTRX.Items.Length < 7)
            {
                m_AzureAccessFQDN = INIStoreCentral.DefaultAzureAccessFQDN;
                m_AzureAccessPort = INIStoreCentral.DefaultAzureAccessPort;
                m_AzureAccessMSVersion = INIStoreCentral.DefaultAzureAccessMSVersion;
            }
            else
            {
                m_AzureAccessFQDN = lBSTRX[4];
                m_AzureAccessPort = int.Parse(lBSTRX[5]);
                m_AzureAccessMSVersion = lBSTRX[6];
            }
        }

        public string AzureCertificateName {get {return m_AzureCertificateName;} set {m_AzureCertificateName = value;}}
        public string AzureThumbprint {get {return m_AzureThumbprint;} set {m_AzureThumbprint = value;}}
        public UTCDateTime AzureExpirationTime {get {return m_AzureExpirationTime;} set {m_AzureExpirationTime = value;}}
        public string AzureAccessFQDN {get {return m_AzureAccessFQDN;} set {m_AzureAccessFQDN = value;}}
        public int AzureAccessPort {get {return m_AzureAccessPort;} set {m_AzureAccessPort = value;}}
        public string AzureAccessMSVersion { get { return m_AzureAccessMSVersion; } set { m_AzureAccessMSVersion = value; } }

        /// <summary>
        /// Ｐｕｂｌｉｃ
        /// </summary>
        /// <param name="inPassword"></param>
        /// <returns></returns>
        public byte[] GetAzureCertificateData(string inPassword)
        {
            // Recovering the original bytes needs the same inPassword that SetAzureCertificateData
            // was given and the key prefix it generated then.
            return new CryptoP2(m_AzureCertificatePassword + inPassword).Decode(this.AzureCertificateData);
        }
        public void SetAzureCertificateData(string inPassword, byte[] inAzureCertificateData)
        {
            // Each call generates a new key prefix, so the record has to be saved, with GetValue
            // packing that prefix, for the data to be readable after reloading.
            m_AzureCertificatePassword = GUID.GetGUID();
            this.AzureCertificateData = new CryptoP2(m_AzureCertificatePassword + inPassword).Encode(inAzureCertificateData);
        }

        public static TBLAzureCertificate[] GetTBLAzureCertificatesWithOwnerID(string inOwnerID, DBConnectionBase inConnection)
        {
            // Selects rows whose A01201 column equals inOwnerID, quoted through SetDBString, then
            // orders them by thumbprint.
            TBLAzureCertificate[] lTBLAzureCertificatess = GetTBLAzureCertificates(
                string.Format("Select * From A01T Where A01201 = {0}", DBTableSQLBase.SetDBString(inOwnerID)),
                inConnection);
            SortStandard(lTBLAzureCertificatess);
            return lTBLAzureCertificatess;
        }
        public static void SortStandard(TBLAzureCertificate[] inTBLAzureCertificates)
        {
            Array.Sort(inTBLAzureCertificates, doSortCompare);
        }
        private static int doSortCompare(TBLAzureCertificate inTBLAzureCertificate1, TBLAzureCertificate inTBLAzureCertificate2)
        {
            // string.Compare is culture-sensitive and orders a null thumbprint before any non-null
            // one.
            return string.Compare(inTBLAzureCertificate1.AzureThumbprint, inTBLAzureCertificate2.AzureThumbprint);
        }
        public static TBLAzureCertificate[] GetTBLAzureCertificates(string inSelect, DBConnectionBase inConnection)
        {
            return doGetTBLAzureCertificates(DBTableSQL.GetTBL(inSelect, inConnection, Creator));
        }
        public static TBLAzureCertificate[] GetTBLAzureCertificates(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLAzureCertificates(DBTableSQL.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
        }
        public static TBLAzureCertificate GetTBLAzureCertificate(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // c_UniqueSelect is filled with table A01T, key column A01000 and the quoted key;
            // doGetTBLAzureCertificate yields null when zero or more than one row comes back.
            return doGetTBLAzureCertificate(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "A01T", "A01000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, Creator));
        }
        public static TBLAzureCertificate GetTBLAzureCertificate(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLAzureCertificate(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "A01T", "A01000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }
        public static TBLAzureCertificate GetTBLAzureCertificateWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The locking select is only allowed inside a transaction; otherwise UserException is
            // thrown before any query runs.
            if (inConnection.InTransaction == false) {throw new UserException("Transaction Error");}
            return doGetTBLAzureCertificate(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "A01T", "A01000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, Creator));
        }
        public static TBLAzureCertificate GetTBLAzureCertificateWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if(inConnection.InTransaction == false) {throw new UserException("Transaction Error");}
            return doGetTBLAzureCertificate(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "A01T", "A01000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        public static TBLAzureCertificate[] GetTBLAzureCertificatesPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            return doGetTBLAzureCertificates(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
        }
        public static TBLAzureCertificate[] GetTBLAzureCertificatesPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLAzureCertificates(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
        }

        private static TBLAzureCertificate[] doGetTBLAzureCertificates(DBTableBase[] inTableBases)
        {
            List<TBLAzureCertificate> lList = new List<TBLAzureCertificate>();
            // The foreach casts each element, throwing InvalidCastException for any that is not a
            // TBLAzureCertificate.
            foreach (TBLAzureCertificate r in inTableBases) {lList.Add(r);}
            return lList.ToArray();
        }
        private static TBLAzureCertificate doGetTBLAzureCertificate(DBTableBase[] inTableBases)
        {
            if (inTableBases.Length == 1) {return (TBLAzureCertificate)inTableBases[0];}
            return null;
        }
        /// <summary>
        /// Row factory passed to GetTBL; the reader constructor hands the row to the base class to
        /// load.
        /// </summary>
        private static TBLAzureCertificate Creator(DBReaderBase inReader) {return new TBLAzureCertificate(inReader);}
    }
}
