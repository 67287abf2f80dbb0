/*
 * Performs one-shot Rijndael CBC encryption and decryption of whole byte arrays, building a fresh
 * RijndaelManaged for each call from the given key, IV and padding. Decode turns any
 * CryptographicException into DecodeException, while Encode lets exceptions pass through
 * unchanged.
 */
using System.Security.Cryptography;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// CryptoP1 / CryptoP2 の Rijndael 変換（256bit鍵、CBC、ブロック長は IV の長さ）。
    /// </summary>
    internal static class CryptoRijndael
    {
        /// <summary>暗号化する</summary>
        public static byte[] Encode(byte[] inKey, byte[] inIV, PaddingMode inPadding, byte[] inBytes)
        {
            using (var c = doCreate(inKey, inIV, inPadding))
            {
                using (var ct = c.CreateEncryptor())
                {
                    return ct.TransformFinalBlock(inBytes, 0, inBytes.Length);
                }
            }
        }

        /// <summary>暗号を解除する（解除できない場合は DecodeException）</summary>
        public static byte[] Decode(byte[] inKey, byte[] inIV, PaddingMode inPadding, byte[] inBytes)
        {
            using (var c = doCreate(inKey, inIV, inPadding))
            {
                try
                {
                    using (var ct = c.CreateDecryptor())
                    {
                        // With PKCS7, a wrong key or IV usually fails here as a padding error, and
                        // input that is not a whole number of blocks fails too.
                        return ct.TransformFinalBlock(inBytes, 0, inBytes.Length);
                    }
                }
                catch (CryptographicException)
                {
                    throw new DecodeException();
                }
            }
        }

        private static RijndaelManaged doCreate(byte[] inKey, byte[] inIV, PaddingMode inPadding)
        {
            RijndaelManaged c = new RijndaelManaged();
            c.KeySize = 256;
            // The block size follows the IV: 16 bytes gives 128 bits and 32 bytes gives 256. The
            // IV is assigned after this line because its length must match the block size.
            c.BlockSize = inIV.Length * 8;
            c.Mode = CipherMode.CBC;
            c.Padding = inPadding;
            c.Key = inKey;
            c.IV = inIV;
            return c;
        }
    }
}
