/*
 * Encrypts with Rijndael in CBC mode, using a 256-bit key and a 256-bit block taken whole from
 * SHA-256 hashes of the password and IV strings. The constructors chain into the four-argument
 * one, which stores the raw strings, the hashes, the padding and whether FIPS mode may apply, then
 * registers doEncode and doDecode with the base through SetMethod. The byte-array Encode hides the
 * base one so that the FIPS switch also depends on m_UseFIPSMode, and the string and hex encoders
 * both route through it. Results are returned as Base64 or hexadecimal text, and each decoder
 * reverses the same text form before decrypting.
 */
using System;
using System.Security.Cryptography;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 暗号化クラス（Rijndael 256bitブロック、256bit鍵、CBC）。
    /// FIPSモードでは CryptoBase_FIPS により CryptoP3 で暗号化する。
    /// </summary>
    public class CryptoP2 : CryptoBase_FIPS
    {
        public enum PaddingCode
        {
            /// <summary>Padding挙動PKCS7</summary>
            PKCS7 = 100,
            /// <summary>Padding無し（32バイト単位の入力のみ）</summary>
            None = 900,
        }

        private string m_Password;
        private string m_IV;
        private byte[] m_PassHash;
        private byte[] m_IVHash;
        /// <summary>FIPSモード(INIResource.FIPSMode)に従って CryptoP3 へ切り替えるか</summary>
        private bool m_UseFIPSMode;
        public PaddingCode Padding { get; set; }

        #region Constructor
        /// <summary>コンストラクタ（IV はパスワード、PKCS7）</summary>
        /// <param name="inPassword">パスワード</param>
        public CryptoP2(string inPassword)
            : this(inPassword, inPassword, PaddingCode.PKCS7, true)
        {
        }
        #endregion

        #region Constructor
        /// <summary>コンストラクタ（IV はパスワード）</summary>
        /// <param name="inPassword">パスワード</param>
        /// <param name="inPadding">Padding挙動</param>
        public CryptoP2(string inPassword, PaddingCode inPadding)
            : this(inPassword, inPassword, inPadding, true)
        {
        }
        #endregion

        #region Constructor
        /// <summary>コンストラクタ（PKCS7）</summary>
        /// <param name="inPassword">パスワード</param>
        /// <param name="inIV">IV の元になる文字列</param>
        /// <param name="inUseFIPSMode">FIPSモードに従って CryptoP3 へ切り替える</param>
        public CryptoP2(string inPassword, string inIV, bool inUseFIPSMode)
            : this(inPassword, inIV, PaddingCode.PKCS7, inUseFIPSMode)
        {
        }
        #endregion

        #region Constructor
        /// <summary>コンストラクタ</summary>
        /// <param name="inPassword">パスワード</param>
        /// <param name="inIV">IV の元になる文字列</param>
        /// <param name="inPadding">Padding挙動</param>
        /// <param name="inUseFIPSMode">FIPSモードに従って CryptoP3 へ切り替える</param>
        public CryptoP2(string inPassword, string inIV, PaddingCode inPadding, bool inUseFIPSMode)
        {
            m_Password = inPassword;
            m_IV = inIV;
            m_PassHash = ConvertMethod.GetSHA256_UTF8(inPassword);
            // The full 32-byte hash becomes the IV, so CryptoRijndael sets a 256-bit block. With
            // PKCS7, a 20-byte input encrypts to 32 bytes and a 32-byte input to 64.
            m_IVHash = ConvertMethod.GetSHA256_UTF8(inIV);
            Padding = inPadding;
            m_UseFIPSMode = inUseFIPSMode;
            SetMethod(doEncode, doDecode);
        }
        #endregion

        /// <summary>FIPSモード時の暗号化P3</summary>
        protected override CryptoP3 GetCryptoP3()
        {
            return new CryptoP3(m_Password, m_IV);
        }

        #region Encode
        /// <summary>暗号化する（FIPSモードは m_UseFIPSMode が true の場合だけ従う）</summary>
        /// <param name="inBytes">バイト配列</param>
        public new byte[] Encode(byte[] inBytes)
        {
            // FIPS mode applies only when this instance allows it and INIResource.FIPSMode is also
            // on. An instance built with inUseFIPSMode false passes false to the base Encode
            // whatever INIResource.FIPSMode holds.
            return Encode(inBytes, m_UseFIPSMode && INIResource.FIPSMode);
        }

        /// <summary>暗号化する</summary>
        /// <param name="inString">文字列</param>
        /// <returns>暗号化済み[Base64文字列]</returns>
        public string Encode(string inString)
        {
            return ConvertMethod.Byte2Base64(Encode(ConvertMethod.String2UTF8Byte(inString)));
        }

        /// <summary>暗号化する(HEX文字列として返す)</summary>
        /// <param name="inString">文字列</param>
        /// <returns>暗号化済み[HEX文字列]</returns>
        public string EncodeHexString(string inString)
        {
            return ConvertMethod.Byte2HexString(Encode(ConvertMethod.String2UTF8Byte(inString)));
        }
        #endregion

        #region Decode
        /// <summary>暗号を解除して、元の文字列を返す</summary>
        /// <param name="inBase64">暗号化済み文字列[Base64文字列]</param>
        /// <returns>文字列</returns>
        public string Decode(string inBase64)
        {
            // Decoding is not overridden here, so it goes through the base Decode(byte[]) without
            // consulting m_UseFIPSMode.
            return ConvertMethod.UTF8Byte2String(Decode(ConvertMethod.Base642Byte(inBase64)));
        }

        /// <summary>暗号を解除して、元の文字列を返す</summary>
        /// <param name="inHexString">暗号化済み文字列[HEX文字列]</param>
        /// <returns>文字列</returns>
        public string DecodeHexString(string inHexString)
        {
            return ConvertMethod.UTF8Byte2String(Decode(ConvertMethod.HexString2Byte(inHexString)));
        }
        #endregion

        #region Rijndael
        private byte[] doEncode(byte[] inBytes)
        {
            // Only PaddingCode.PKCS7 selects PKCS7. None, and any other value cast into the enum,
            // fall to PaddingMode.None, which needs input in multiples of 32 bytes.
            return CryptoRijndael.Encode(m_PassHash, m_IVHash, (Padding == PaddingCode.PKCS7) ? PaddingMode.PKCS7 : PaddingMode.None, inBytes);
        }

        private byte[] doDecode(byte[] inBytes)
        {
            return CryptoRijndael.Decode(m_PassHash, m_IVHash, (Padding == PaddingCode.PKCS7) ? PaddingMode.PKCS7 : PaddingMode.None, inBytes);
        }
        #endregion
    }
}
