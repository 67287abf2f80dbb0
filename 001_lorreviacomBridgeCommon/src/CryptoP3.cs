/*
 * Encrypts and decrypts bytes with AES-256 in CBC mode, with strings converted through UTF-8 and
 * carried as Base64 or hex. The constructors derive the state every call relies on. The 32-byte
 * key is the HMAC-SHA256 of the password under a key string, and the 16-byte IV is either the
 * first half of the HMAC of an IV string or an array the caller supplies. The byte-array Encode
 * and Decode build a fresh Aes object per call from that state and the Padding setting, and the
 * string overloads wrap them.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 暗号化クラス
    /// </summary>
    public class CryptoP3
    {
        public enum PaddingCode
        {
            /// <summary>Padding挙動PKCS7</summary>
            PKCS7 = 100,
            /// <summary>Padding無し</summary>
            None = 900,
        }

        #region Key
        /// <summary>
        /// Default HMAC key string, used by every constructor that takes no inKey.
        /// </summary>
        private const string c_Key = "CryptoP3.HMAC.Key.Source.Text";
        #endregion

        #region IV
        /// <summary>
        /// Default IV source string, used by every constructor that is given neither an IV string
        /// nor IV bytes.
        /// </summary>
        private const string c_IV = "CryptoP3.IV.Source.Text";
        #endregion

        private byte[] m_PassHash;
        private byte[] m_IVHash;
        /// <summary>
        /// Public and settable, so changing it after construction affects later Encode and Decode
        /// calls; both sides must use the same value.
        /// </summary>
        public PaddingCode Padding { get; set; }

        #region Constructor
        public CryptoP3(string inPassword)
            : this(c_Key, inPassword, c_IV, PaddingCode.PKCS7)
        {
        }
        #endregion

        #region Constructor
        public CryptoP3(string inPassword, PaddingCode inPadding)
            : this(c_Key, inPassword, c_IV, inPadding)
        {
        }
        #endregion

        #region Constructor
        public CryptoP3(string inPassword, string inIV)
            : this(c_Key, inPassword, inIV, PaddingCode.PKCS7)
        {
        }
        #endregion

        #region Constructor
        public CryptoP3(string inPassword, string inIV, PaddingCode inPadding)
            : this(c_Key, inPassword, inIV, inPadding)
        {
        }
        #endregion

        #region Constructor
        public CryptoP3(string inPassword, byte[] inIVHash, PaddingCode inPadding)
            : this(c_Key, inPassword, inIVHash, inPadding)
        {
        }
        #endregion

        #region Constructor
        public CryptoP3(string inKey, string inPassword, string inIV, PaddingCode inPadding)
        {
            // The same HMAC instance hashes both the password and the IV string. SHA-256 gives 32
            // bytes, exactly an AES-256 key, and the IV keeps only the first 16 bytes to fit the
            // 128-bit block.
            using (var hmac = new HMACSHA256(ConvertMethod.String2UTF8Byte(inKey)))
            {
                m_PassHash = hmac.ComputeHash(Encoding.UTF8.GetBytes(inPassword));
                var original = hmac.ComputeHash(Encoding.UTF8.GetBytes(inIV));
                m_IVHash = new byte[16];
                Array.Copy(original, 0, m_IVHash, 0, 16);
            }
            Padding = inPadding;
        }
        #endregion

        #region Constructor
        public CryptoP3(string inKey, string inPassword, byte[] inIVHash, PaddingCode inPadding)
        {
            using (var hmac = new HMACSHA256(ConvertMethod.String2UTF8Byte(inKey)))
            {
                m_PassHash = hmac.ComputeHash(Encoding.UTF8.GetBytes(inPassword));
            }            
            // The array is stored as given, not hashed, and must be 16 bytes long for the Aes IV
            // setter to accept it.
            m_IVHash = inIVHash;
            Padding = inPadding;
        }
        #endregion

        #region Encode
        /// <summary>暗号化する(HEX文字列として返す)</summary>
        /// <param name="inString">文字列</param>
        /// <returns>暗号化済み[HEX文字列]</returns>        
        public string EncodeHexString(string inString)
        {
            byte[] bstring = ConvertMethod.String2UTF8Byte(inString);
            return ConvertMethod.Byte2HexString(Encode(bstring));
        }
        #endregion

        #region Encode
        /// <summary>暗号化する</summary>
        /// <param name="inString">文字列</param>
        /// <returns>暗号化済み[Base64文字列]</returns>
        public string Encode(string inString)
        {
            byte[] bstring = ConvertMethod.String2UTF8Byte(inString);
            return ConvertMethod.Byte2Base64(Encode(bstring));
        }
        #endregion

        #region Encode
        /// <summary>暗号化する</summary>
        /// <param name="inBytes">バイト配列</param>
        public byte[] Encode(byte[] inBytes)
        {
            // Empty input returns an empty array instead of a single padding block, matching
            // Decode, which returns empty for zero length.
            if (inBytes.Length == 0)
            {
                return new byte[0];
            }

            byte[] answ;
            using (var c = Aes.Create())
            {
                c.KeySize = 256;
                c.BlockSize = 128;
                c.Mode = CipherMode.CBC;
                c.Key = m_PassHash;
                c.IV = m_IVHash;
                // With PKCS7 the output always grows by 1 to 16 bytes, so 20 bytes become 32 and
                // 16 bytes also become 32. With None, the input length must already be a multiple
                // of 16.
                if (Padding == PaddingCode.PKCS7)
                {
                    c.Padding = PaddingMode.PKCS7;
                }
                else
                {
                    c.Padding = PaddingMode.None;
                }

                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, c.CreateEncryptor(c.Key, c.IV), CryptoStreamMode.Write))
                    {
                        cs.Write(inBytes, 0, inBytes.Length);
                        // FlushFinalBlock writes the padded last block, so ms is read only after
                        // it.
                        cs.FlushFinalBlock();
                        answ = ms.ToArray();
                    }
                    ms.Flush();
                }
                c.Clear();
            }      
            return answ;
        }
        #endregion

        #region Decode
        /// <summary>暗号を解除して、元の文字列を返す</summary>
        /// <param name="inHexString">暗号化済み文字列[HEX文字列]</param>
        /// <returns>文字列</returns>        
        public string DecodeHexString(string inHexString)
        {
            byte[] baryt = ConvertMethod.HexString2Byte(inHexString);
            return ConvertMethod.UTF8Byte2String(Decode(baryt));
        }
        #endregion

        #region Decode
        /// <summary>暗号を解除して、元の文字列を返す</summary>
        /// <param name="inBase64">暗号化済み文字列[Base64文字列]</param>
        /// <returns>文字列</returns>
        public string Decode(string inBase64)
        {
            byte[] baryt = ConvertMethod.Base642Byte(inBase64);
            return ConvertMethod.UTF8Byte2String(Decode(baryt));
        }
        #endregion

        #region Decode
        /// <summary>暗号を解除して、元のバイト配列を返す</summary>
        /// <param name="inBytes">バイト配列</param>
        public byte[] Decode(byte[] inBytes)
        {
            return Decode(inBytes, 0, inBytes.Length);
        }
        #endregion

        #region Decode
        /// <summary>暗号を解除して、元のバイト配列を返す</summary>
        /// <param name="inBytes">バイト配列</param>
        /// <param name="inOffset">暗号化済みデータの開始位置</param>
        /// <param name="inLength">暗号化済みデータの長さ</param>
        public byte[] Decode(byte[] inBytes, int inOffset, int inLength)
        {
            // The offset form lets callers decode part of a buffer, as CryptoBase_FIPS does to
            // skip its trailing marker.
            if (inLength == 0)
            {
                return new byte[0];
            }

            byte[] answ;
            using (var c = Aes.Create())
            {
                try
                {
                    c.KeySize = 256;
                    c.BlockSize = 128;
                    c.Mode = CipherMode.CBC;
                    c.Key = m_PassHash;
                    c.IV = m_IVHash;
                    if (Padding == PaddingCode.PKCS7)
                    {
                        c.Padding = PaddingMode.PKCS7;
                    }
                    else
                    {
                        c.Padding = PaddingMode.None;
                    }

                    using (var ms = new MemoryStream())
                    {
                        // Decryption also writes through a CryptoStream, so the padding is checked
                        // and removed when FlushFinalBlock runs.
                        using (var cs = new CryptoStream(ms, c.CreateDecryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(inBytes, inOffset, inLength);
                            cs.FlushFinalBlock();
                            answ = ms.ToArray();
                            ms.Flush();
                        }
                    }
                }
                catch (System.Security.Cryptography.CryptographicException)
                {
                    // Cryptographic failures are rethrown as DecodeException, such as a PKCS7
                    // padding check failing after a wrong password or bad data, or a length that
                    // is not a whole block. Other exceptions pass through unchanged.
                    throw new DecodeException();
                }
                catch
                {
                    throw;
                }
                c.Clear();
            }
            return answ;
        }
        #endregion
    }

}
