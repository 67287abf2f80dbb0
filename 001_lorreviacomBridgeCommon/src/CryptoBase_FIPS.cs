/*
 * Base for ciphers that switch between an original encoding supplied by a subclass and a FIPS
 * encoding based on CryptoP3. A subclass calls SetMethod to provide the original encode and decode
 * functions and implements GetCryptoP3, whose result is created on first use and cached. Encode
 * chooses the scheme from a flag, defaulting to INIResource.FIPSMode, and marks FIPS output with a
 * three-byte suffix. Decode needs no flag because it tells the two schemes apart by input length
 * and that suffix.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 暗号化の基になるクラス
    /// </summary>
    public abstract class CryptoBase_FIPS
    {
        /// <summary>暗号化メソッド</summary>
        public delegate byte[] EncodeMethod(byte[] inByte);
        /// <summary>復号メソッド</summary>
        public delegate byte[] DecodeMethod(byte[] inByte);


        private CryptoP3 m_CryptoP3;
        /// <summary>暗号化P3の取得</summary>
        protected abstract CryptoP3 GetCryptoP3();

        /// <summary>暗号化P3</summary>
        private CryptoP3 CryptoP3
        {
            get
            {
                // Built lazily, so GetCryptoP3 is called only if the FIPS path is actually used.
                if (m_CryptoP3 == null)
                {
                    m_CryptoP3 = GetCryptoP3();
                }
                return m_CryptoP3;
            }
        }

        private static readonly byte[] c_FIPS_Sign = new byte[] { 0xFF, 0x00, 0x03 };
        private EncodeMethod m_OriginalEncodeMethod;
        private DecodeMethod m_OriginalDecodeMethod;

        /// <summary>オリジナルのメソッドをセットする</summary>
        /// <param name="inOriginalEncodeMethod">inEncodeメソッドへ全ての入力を送った場合の出力ファンクション</param>
        /// <param name="inOriginalDecodeMethod">inDecodeメソッドへ全ての入力を送った場合の出力ファンクション</param>
        protected void SetMethod(EncodeMethod inOriginalEncodeMethod, DecodeMethod inOriginalDecodeMethod)
        {
            // Both delegates must be set before Encode or Decode takes the non-FIPS path, which
            // calls them without a null check.
            m_OriginalEncodeMethod = inOriginalEncodeMethod;
            m_OriginalDecodeMethod = inOriginalDecodeMethod;
        }

        /// <summary>コンストラクタ</summary>
        public CryptoBase_FIPS()
        {
        }

        /// <summary>暗号化する</summary>
        /// <param name="inBytes">入力バイナリ</param>
        /// <returns>出力バイナリ</returns>
        public byte[] Encode(byte[] inBytes)
        {
            return Encode(inBytes, INIResource.FIPSMode);
        }

        /// <summary>暗号化する</summary>
        /// <param name="inBytes">入力バイナリ</param>
        /// <param name="inFIPS">FIPSモードフラグ</param>
        /// <returns>出力バイナリ</returns>
        public byte[] Encode(byte[] inBytes, bool inFIPS)
        {
            // Empty input returns empty output on both paths, so neither scheme is invoked.
            if (inBytes.Length == 0)
            {
                return new byte[0];
            }

            if (!inFIPS)
            {
                return m_OriginalEncodeMethod(inBytes);
            }

            byte[] es = CryptoP3.Encode(inBytes);
            // FIPS output is the CryptoP3 ciphertext, a whole number of 16-byte blocks, followed
            // by c_FIPS_Sign; for example, 32 bytes of ciphertext become 35 bytes.
            byte[] answ = new byte[es.Length + c_FIPS_Sign.Length];
            Array.Copy(es, 0, answ, 0, es.Length);
            Array.Copy(c_FIPS_Sign, 0, answ, es.Length, c_FIPS_Sign.Length);
            return answ;
        }

        /// <summary>暗号を解除して、元のバイナリを返す</summary>
        /// <param name="inBytes">暗号化済みバイナリ</param> 
        public byte[] Decode(byte[] inBytes)
        {
            if (inBytes.Length == 0)
            {
                return new byte[0];
            }

            // Example: 35 bytes gives 2 whole blocks, p3length 32 and 3 extra bytes, which must
            // equal c_FIPS_Sign to take the CryptoP3 path. Exactly 32 bytes goes to the original
            // decoder. Fewer than 16 bytes, or any other remainder, throws DecodeException.
            int amari = inBytes.Length / 16;
            if (amari == 0)
            {
                throw new DecodeException();
            }
            int p3length = amari * 16;


            if (inBytes.Length == p3length)
            {
                return m_OriginalDecodeMethod(inBytes);
            }
            if (inBytes.Length - p3length != c_FIPS_Sign.Length)
            {
                throw new DecodeException();
            }

            for (int i = 0; i < c_FIPS_Sign.Length; i++)
            {
                if (inBytes[p3length+i] != c_FIPS_Sign[i])
                {
                    throw new DecodeException();
                }
            }
            return CryptoP3.Decode(inBytes,0, p3length);
        }        
    }
}
