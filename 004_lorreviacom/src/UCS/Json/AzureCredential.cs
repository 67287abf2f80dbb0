/*
 * Packs an Azure application ID, directory ID and client secret into one Base64 string, and
 * unpacks such a string back into the three values. Packing joins the values with BSTRX and
 * encrypts them with CryptoP2 under a key from GUID.GetGUID. It then prefixes the key bytes and a
 * length, and wraps the whole buffer with CryptoP1 under the class constant. Unpacking reverses
 * these steps in the opposite order. An instance holds the three values and rebuilds the packed
 * string on every read of CredentialString.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Json
{
    public class AzureCredential
    {
        private string m_ApplicationID;

        private string m_DirectoryID;

        private string m_ClientSecret;

        private const string c_EncodeKey = "YOUR_ENCODE_KEY";

        public string ApplicationID
        {
            get { return m_ApplicationID; }
        }

        public string DirectoryID
        {
            get { return m_DirectoryID; }
        }

        public string ClientSecret
        {
            get { return m_ClientSecret; }
        }

        public AzureCredential(string inApplicationID, string inDirectoryID, string inClientSecret)
        {
            m_ApplicationID = inApplicationID;
            m_DirectoryID = inDirectoryID;
            m_ClientSecret = inClientSecret;
        }

        public AzureCredential(string inCredentialString)
        {
            // Goes through the private setter, which decodes the string straight into the three
            // fields, so a malformed string throws here.
            this.CredentialString = inCredentialString;
        }

        public string CredentialString
        {
            // The string is encoded again on every read; no result is cached.
            get { return GetCredentialString(m_ApplicationID, m_DirectoryID, m_ClientSecret); }
            private set { SetCredentialString(value, out m_ApplicationID, out m_DirectoryID, out m_ClientSecret); }
        }

        public static string GetCredentialString(string inApplicationID, string inDirectoryID, string inClientSecret)
        {
            string key = GUID.GetGUID();

            byte[] keyBytes = ConvertMethod.String2UTF8Byte(key);
            byte[] credentialCryptoBytes = doGetCredential(key, inApplicationID, inDirectoryID, inClientSecret);

            byte[] credentialCryptoLengthBytes = ConvertMethod.Int2BigEndianBytes(credentialCryptoBytes.Length);

            // The buffer layout is 32 key bytes, then a 4-byte big-endian length, then the
            // ciphertext. For 48 ciphertext bytes the buffer is 84 bytes long, and bytes 32 to 35
            // are 00 00 00 30.
            byte[] bf = new byte[32 + 4 + credentialCryptoBytes.Length];
            // Only the first 32 bytes of the UTF-8 key are stored, and Array.Copy throws if the
            // key is shorter. Decoding rebuilds the key from these 32 bytes alone, so both
            // directions agree only when the key is exactly 32 bytes.
            Array.Copy(keyBytes, 0, bf, 0, 32);
            Array.Copy(credentialCryptoLengthBytes, 0, bf, 32, 4);
            Array.Copy(credentialCryptoBytes, 0, bf, 36, credentialCryptoBytes.Length);

            CryptoP1 p1 = new CryptoP1(c_EncodeKey, c_EncodeKey, true);
            return ConvertMethod.Byte2Base64(p1.Encode(bf));
        }

        private static byte[] doGetCredential(string inKey, string inApplicationID, string inDirectoryID, string inClientSecret)
        {
            byte[] data;
            {
                // The slot order is fixed: 0 is the application ID, 1 the directory ID, 2 the
                // client secret. doSetCredential reads back the same indexes.
                BSTRX bstrX = new BSTRX(3);
                bstrX[0] = inApplicationID;
                bstrX[1] = inDirectoryID;
                bstrX[2] = inClientSecret;

                data = ConvertMethod.String2UTF8Byte(bstrX.Plain);
            }

            CryptoP2 p2 = new CryptoP2(inKey);
            return p2.Encode(data);
        }


        public static void SetCredentialString(string inCredentialString, out string outApplicationID, out string outDirectoryID, out string outClientSecret)
        {
            byte[] all = ConvertMethod.Base642Byte(inCredentialString);

            CryptoP1 p1 = new CryptoP1(c_EncodeKey, c_EncodeKey, true);
            byte[] bf = p1.Decode(all);

            // A buffer of 36 bytes or fewer holds no ciphertext and is rejected. A stored length
            // larger than the bytes that follow makes the Array.Copy below throw instead.
            if (bf.Length <= 36) { throw new UserException("CredentialString Decode Error(Too Short)"); }

            byte[] keyBytes = new byte[32];
            byte[] credentialCryptoLengthBytes = new byte[4];
            Array.Copy(bf, 0, keyBytes, 0, 32);
            Array.Copy(bf, 32, credentialCryptoLengthBytes, 0, 4);

            string key = ConvertMethod.UTF8Byte2String(keyBytes);
            int length = ConvertMethod.BigEndianBytes2Int(credentialCryptoLengthBytes);
            byte[] credentialCryptoBytes = new byte[length];
            Array.Copy(bf, 36, credentialCryptoBytes, 0, length);

            doSetCredential(key, credentialCryptoBytes, out outApplicationID, out outDirectoryID, out outClientSecret);
        }

        private static void doSetCredential(string inKey, byte[] inCredentialBytes, out string outApplicationID, out string outDirectoryID, out string outClientSecret)
        {
            CryptoP2 p2 = new CryptoP2(inKey);
            BSTRX bstrX = new BSTRX(ConvertMethod.UTF8Byte2String(p2.Decode(inCredentialBytes)), BSTRX.StringStyle.Plain);

            outApplicationID = bstrX[0];
            outDirectoryID = bstrX[1];
            outClientSecret = bstrX[2];
        }
    }
}
