/*
 * Uses the same scheme as the CryptoP1 padding control but with 32-byte blocks. Input is padded
 * with c_PaddingData up to a multiple of 32, encrypted by a CryptoP2 created with
 * PaddingCode.None, and trimmed on decode to the length the caller supplies.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// CryptoP2 Padding挙動制御
    /// </summary>
    public class CryptoP2_PaddingControl
    {
        private CryptoP2 m_CryptoP2;
        private readonly byte[] c_PaddingData = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18, 0x19, 0x20, 0x21, 0x22, 0x23, 0x24, 0x25, 0x26, 0x27, 0x28, 0x29, 0x30, 0x31 };

        public CryptoP2_PaddingControl(string inPassword)
        {
            m_CryptoP2 = new CryptoP2(inPassword, CryptoP2.PaddingCode.None);
        }

        public CryptoP2_PaddingControl(string inPassword, string inIV)
        {
            m_CryptoP2 = new CryptoP2(inPassword, inIV, CryptoP2.PaddingCode.None, false);
        }

        public byte[] Encode(byte[] inBytes)
        {
            int ns = inBytes.Length / 32;
            ns *= 32;
            byte[] tempbytes;
            if (ns == inBytes.Length)
            {
                tempbytes = inBytes;
            }
            else
            {
                // Example: 40 bytes round down to 32, so the buffer becomes 64 and 24 padding
                // bytes are copied; c_PaddingData has 32 entries, more than the 31 ever needed.
                ns += 32;
                tempbytes = new byte[ns];
                Array.Copy(inBytes, 0, tempbytes, 0, inBytes.Length);
                Array.Copy(c_PaddingData, 0, tempbytes, inBytes.Length, ns - inBytes.Length);
            }

            return m_CryptoP2.Encode(tempbytes);
        }

        public byte[] Decode(byte[] inBytes, int inOriginalLength)
        {
            byte[] dbytes = m_CryptoP2.Decode(inBytes);
            if (dbytes.Length == inOriginalLength)
            {
                return dbytes;
            }
            // Decoded data shorter than inOriginalLength makes Array.Copy throw.
            byte[] d2bytes = new byte[inOriginalLength];
            Array.Copy(dbytes, 0, d2bytes, 0, inOriginalLength);
            return d2bytes;
        }
    }
}
