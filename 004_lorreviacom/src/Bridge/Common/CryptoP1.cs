/*
 * Encrypts strings and byte arrays with Rijndael in CBC mode, using a 256-bit key and a 128-bit
 * block. Both come from SHA-256 hashes of caller strings. Each constructor stores the raw password
 * and IV strings, their hashes and the padding choice, then hands doEncode and doDecode to the
 * base class through SetMethod. The string overloads convert UTF-8 text to bytes, call the
 * inherited byte-array Encode or Decode, and exchange the result as Base64. GetCryptoP3 builds the
 * FIPS-mode alternative from the raw strings, which is why those strings are kept beside the
 * hashes.
 */
using System;
using System.Security.Cryptography;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 暗号化クラス（Rijndael 128bitブロック、256bit鍵、CBC）。
    /// FIPSモードでは CryptoBase_FIPS により CryptoP3 で暗号化する。
    /// </summary>
    public class CryptoP1 : CryptoBase_FIPS
    {
        private string m_Password;
        private string m_IV;
        /// <summary>
        /// SHA-256 of the password, used directly as the key; CryptoRijndael sets KeySize to 256,
        /// so this must be 32 bytes.
        /// </summary>
        private byte[] m_PassHash;
        private byte[] m_IVHash;
        /// <summary>PKCS7 Padding を行う（false の場合は16バイト単位の入力のみ）</summary>
        public bool Padding { get; set; }

        #region Constructor
        /// <summary>コンストラクタ（IV はパスワード、Padding あり）</summary>
        /// <param name="inPassword">パスワード</param>
        public CryptoP1(string inPassword)
            : this(inPassword, inPassword, true)
        {
        }
        #endregion

        #region Constructor
        /// <summary>コンストラクタ（IV はパスワード）</summary>
        /// <param name="inPassword">パスワード</param>
        /// <param name="inPadding">PKCS7 Padding を行う</param>
        public CryptoP1(string inPassword, bool inPadding)
            : this(inPassword, inPassword, inPadding)
        {
        }
        #endregion

        #region Constructor
        /// <summary>コンストラクタ</summary>
        /// <param name="inPassword">パスワード</param>
        /// <param name="inIV">IV の元になる文字列</param>
        /// <param name="inPadding">PKCS7 Padding を行う</param>
        public CryptoP1(string inPassword, string inIV, bool inPadding)
        {
            m_Password = inPassword;
            m_IV = inIV;
            m_PassHash = ConvertMethod.GetSHA256_UTF8(inPassword);
            m_IVHash = new byte[16];
            // Only the first 16 hash bytes are kept, and CryptoRijndael derives the block size
            // from the IV length, so this gives a 128-bit block. With PKCS7, a 20-byte input
            // encrypts to 32 bytes, and a 16-byte input also encrypts to 32 because a full padding
            // block is added.
            Array.Copy(ConvertMethod.GetSHA256_UTF8(inIV), 0, m_IVHash, 0, 16);
            Padding = inPadding;
            SetMethod(doEncode, doDecode);
        }
        #endregion

        /// <summary>FIPSモード時の暗号化P3</summary>
        protected override CryptoP3 GetCryptoP3()
        {
            return new CryptoP3(m_Password, m_IV);
        }

        #region Encode
        /// <summary>暗号化する</summary>
        /// <param name="inString">文字列</param>
        /// <returns>暗号化済み[Base64文字列]</returns>
        public string Encode(string inString)
        {
            return ConvertMethod.Byte2Base64(Encode(ConvertMethod.String2UTF8Byte(inString)));
        }

        /// <summary>暗号化する</summary>
        /// <param name="inString">文字列</param>
        /// <param name="inFIPS">FIPSモードフラグ</param>
        /// <returns>暗号化済み[Base64文字列]</returns>
        public string Encode(string inString, bool inFIPS)
        {
            return ConvertMethod.Byte2Base64(Encode(ConvertMethod.String2UTF8Byte(inString), inFIPS));
        }
        #endregion

        #region Decode
        /// <summary>暗号を解除して、元の文字列を返す</summary>
        /// <param name="inBase64">暗号化済み文字列[Base64文字列]</param>
        /// <returns>文字列</returns>
        public string Decode(string inBase64)
        {
            // A wrong password or IV, or damaged data, surfaces as DecodeException from
            // CryptoRijndael.Decode when decoding reaches doDecode.
            return ConvertMethod.UTF8Byte2String(Decode(ConvertMethod.Base642Byte(inBase64)));
        }
        #endregion

        #region Rijndael
        private byte[] doEncode(byte[] inBytes)
        {
            return CryptoRijndael.Encode(m_PassHash, m_IVHash, Padding ? PaddingMode.PKCS7 : PaddingMode.None, inBytes);
        }

        private byte[] doDecode(byte[] inBytes)
        {
            return CryptoRijndael.Decode(m_PassHash, m_IVHash, Padding ? PaddingMode.PKCS7 : PaddingMode.None, inBytes);
        }
        #endregion
    }
}
