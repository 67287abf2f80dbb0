/*
 * Pads input up to a multiple of 16 bytes with bytes from c_PaddingData and encrypts it with a
 * CryptoP1 built with its last argument false. On decode it trims the result back to a length that
 * the caller must remember and pass in.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// CryptoP1 Padding挙動制御
    /// </summary>
    public class CryptoP1_PaddingControl
    {
        private CryptoP1 m_CryptoP1;
        private readonly byte[] c_PaddingData = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15 };

        public CryptoP1_PaddingControl(string inPassword)
        {
            m_CryptoP1 = new CryptoP1(inPassword, false);
        }

        public CryptoP1_PaddingControl(string inPassword, string inIV)
        {
            m_CryptoP1 = new CryptoP1(inPassword, inIV, false);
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
                // Example: 20 bytes round down to 16, which differs from 20, so the buffer grows
                // to 32 and the last 12 bytes are filled. Input that is already a multiple of 16,
                // including empty input, is passed through unpadded.
                ns += 16;
                tempbytes = new byte[ns];
                Array.Copy(inBytes, 0, tempbytes, 0, inBytes.Length);
                Array.Copy(c_PaddingData, 0, tempbytes, inBytes.Length, ns - inBytes.Length);
            }

            return m_CryptoP1.Encode(tempbytes);
        }

        public byte[] Decode(byte[] inBytes, int inOriginalLength)
        {
            byte[] dbytes = m_CryptoP1.Decode(inBytes);
            if (dbytes.Length == inOriginalLength)
            {
                return dbytes;
            }
            // An inOriginalLength larger than the decoded length makes Array.Copy throw.
            byte[] d2bytes = new byte[inOriginalLength];
            Array.Copy(dbytes, 0, d2bytes, 0, inOriginalLength);
            return d2bytes;
        }
    }
}
