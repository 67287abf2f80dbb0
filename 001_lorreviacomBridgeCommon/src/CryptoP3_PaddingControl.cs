/*
 * Pads input with bytes from c_PaddingData to a multiple of 16 and encrypts it with a CryptoP3
 * whose padding is PaddingCode.None. On decode it cuts the plaintext back to the length the caller
 * passes in, which the ciphertext does not store.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// CryptoP3 Padding挙動制御
    /// </summary>
    public class CryptoP3_PaddingControl
    {
        private CryptoP3 m_CryptoP3;
        private readonly byte[] c_PaddingData = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16 };

        public CryptoP3_PaddingControl(string inPassword)
        {
            m_CryptoP3 = new CryptoP3(inPassword, CryptoP3.PaddingCode.None);
        }

        public CryptoP3_PaddingControl(string inPassword, string inIV)
        {
            m_CryptoP3 = new CryptoP3(inPassword, inIV, CryptoP3.PaddingCode.None);
        }

        public byte[] Encode(byte[] inBytes)
        {
            int ns = inBytes.Length / 16;
            ns *= 16;
            byte[] tempbytes;
            if (ns == inBytes.Length)
            {
                tempbytes = inBytes;
            }
            else
            {
                // Example: 5 bytes round down to 0, so the buffer becomes 16 with 11 filler bytes;
                // at most 15 are ever taken from c_PaddingData. Empty input reaches
                // CryptoP3.Encode unchanged and comes back empty.
                ns += 16;
                tempbytes = new byte[ns];
                Array.Copy(inBytes, 0, tempbytes, 0, inBytes.Length);
                Array.Copy(c_PaddingData, 0, tempbytes, inBytes.Length, ns - inBytes.Length);
            }

            return m_CryptoP3.Encode(tempbytes);
        }

        public byte[] Decode(byte[] inBytes, int inOriginalLength)
        {
            byte[] dbytes = m_CryptoP3.Decode(inBytes);
            if (dbytes.Length == inOriginalLength)
            {
                return dbytes;
            }
            // An inOriginalLength above the decoded length makes Array.Copy throw.
            byte[] d2bytes = new byte[inOriginalLength];
            Array.Copy(dbytes, 0, d2bytes, 0, inOriginalLength);
            return d2bytes;
        }
    }
}
