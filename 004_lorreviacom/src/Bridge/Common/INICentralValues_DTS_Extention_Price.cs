/*
 * Holds one extension price entry: an extension type, a price, and upload and download limits on
 * hosts, item count and size in whole GB. The internal constructor is the only way to fill it. It
 * splits a plain CSV setting string and converts the first item to ExtensionTypeCode and the next
 * seven through doIntTryParse. It throws UserException naming the first bad item along with the
 * whole input. All values are read-only afterwards, and the two size properties derive 64-bit
 * numbers from the GB fields.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// INICentralValues_DTS_Extention_Price _ 拡張料金属性 (本体)
    /// </summary>
    public class INICentralValues_DTS_Extention_Price
    {
        // 拡張料金属性
        private ExtensionTypeCode m_ExtensionType;

        /// <summary>
        /// [ExtensionType] 拡張料金属性
        /// </summary>
        public ExtensionTypeCode ExtensionType
        {
            get
            {
                return m_ExtensionType;
            }
        }

        // 料金
        private int m_Price;

        /// <summary>
        /// [Price] 料金
        /// </summary>
        public int Price
        {
            get
            {
                return m_Price;
            }
        }

        // アップロード最大ホスト数
        private int m_MaximumUploadHostCount;

        /// <summary>
        /// [MaximumUploadHostCount] アップロード最大ホスト数
        /// </summary>
        public int MaximumUploadHostCount
        {
            get
            {
                return m_MaximumUploadHostCount;
            }
        }

        // アップロード最大件数
        private int m_MaximumUploadCount;

        /// <summary>
        /// [MaximumUploadCount] アップロード最大件数
        /// </summary>
        public int MaximumUploadCount
        {
            get
            {
                return m_MaximumUploadCount;
            }
        }

        // 最大アップロードサイズGB
        private int m_MaximumUploadSizeGB;

        /// <summary>
        /// [MaximumUploadSizeGB] 最大アップロードサイズGB
        /// </summary>
        public int MaximumUploadSizeGB
        {
            get
            {
                return m_MaximumUploadSizeGB;
            }
        }

        /// <summary>
        /// 最大アップロードサイズ
        /// </summary>
        public Int64 MaximumUploadSize
        {
            get
            {
                // The 1024L literals make the product 64-bit, so a large GB count cannot overflow
                // int; for example 5 gives 5 * 1024 * 1024 = 5242880.
                return this.MaximumUploadSizeGB * 1024L * 1024L;
            }
        }

        // ダウンロード最大ホスト数
        private int m_MaximumDownloadHostCount;

        /// <summary>
        /// [MaximumDownloadHostCount] ダウンロード最大ホスト数
        /// </summary>
        public int MaximumDownloadHostCount
        {
            get
            {
                return m_MaximumDownloadHostCount;
            }
        }

        // ダウンロード最大件数
        private int m_MaximumDownloadCount;

        /// <summary>
        /// [MaximumDownloadCount] ダウンロード最大件数
        /// </summary>
        public int MaximumDownloadCount
        {
            get
            {
                return m_MaximumDownloadCount;
            }
        }

        // 最大ダウンロードサイズGB
        private int m_MaximumDownloadSizeGB;

        /// <summary>
        /// [MaximumDownloadSizeGB] 最大ダウンロードサイズGB
        /// </summary>
        public int MaximumDownloadSizeGB
        {
            get
            {
                return m_MaximumDownloadSizeGB;
            }
        }

        /// <summary>
        /// 最大ダウンロードサイズ
        /// </summary>
        public Int64 MaximumDownloadSize
        {
            get
            {
                // Same derivation as the upload size; for example 2 gives 2 * 1024 * 1024 =
                // 2097152.
                return this.MaximumDownloadSizeGB * 1024L * 1024L;
            }
        }
              
        /// <summary>
        /// 設定文字列による初期化
        /// </summary>
        /// <param name="inCSVString">設定文字列</param>
        /// <exception cref="UserException">無効な設定</exception>
        internal INICentralValues_DTS_Extention_Price(String inCSVString)
        {
            // 設定文字列を走査
            CSV wCSV = new CSV(inCSVString, CSV.StringStyle.Plain);
            // At least eight items are required; any items after the eighth are ignored.
            if (wCSV.Items.Length < 8)
                throw new UserException("Invalid DTS_Extention_Price [ItemCount] : " + inCSVString);
            // The out arguments write fields even when a conversion fails, but the throw that
            // follows means a partly filled object never reaches the caller.
            if (EnumMethod.TryParse_Number<INICentralValues_DTS_Extention_Price.ExtensionTypeCode>(wCSV[0], out m_ExtensionType) == false)
                throw new UserException("Invalid DTS_Extention_Price [ExtensionType] : " + inCSVString);
            // Every numeric item, the price included, must parse as an int of 1 or more; zero or a
            // negative number throws just like text that is not a number.
            if (doIntTryParse(wCSV[1], out m_Price) == false)
                throw new UserException("Invalid DTS_Extention_Price [Price] : " + inCSVString);
            if (doIntTryParse(wCSV[2], out m_MaximumUploadHostCount) == false)
                throw new UserException("Invalid DTS_Extention_Price [MaximumUploadHostCount] : " + inCSVString);
            if (doIntTryParse(wCSV[3], out m_MaximumUploadCount) == false)
                throw new UserException("Invalid DTS_Extention_Price [MaximumUploadCount] : " + inCSVString);
            if (doIntTryParse(wCSV[4], out m_MaximumUploadSizeGB) == false)
                throw new UserException("Invalid DTS_Extention_Price [MaximumUploadSizeGB] : " + inCSVString);
            if (doIntTryParse(wCSV[5], out m_MaximumDownloadHostCount) == false)
                throw new UserException("Invalid DTS_Extention_Price [MaximumDownloadHostCount] : " + inCSVString);
            if (doIntTryParse(wCSV[6], out m_MaximumDownloadCount) == false)
                throw new UserException("Invalid DTS_Extention_Price [MaximumDownloadCount] : " + inCSVString);
            if (doIntTryParse(wCSV[7], out m_MaximumDownloadSizeGB) == false)
                throw new UserException("Invalid DTS_Extention_Price [MaximumDownloadSizeGB] : " + inCSVString);
        }

        /// <summary>
        /// 整数値の変換と範囲チェック
        /// </summary>
        /// <param name="inString">整数文字列</param>
        /// <param name="outInt">文字列の整数値</param>
        /// <returns>整数かどうかと0より大きいかどうかを返す</returns>
        private Boolean doIntTryParse(String inString, out int outInt)
        {
            // 整数チェック
            if (int.TryParse(inString, out outInt) == false)
                return false;

            // マイナスチェック
            if (1 > outInt)
                return false;

            // Reached only when the text parsed as an int and the value is 1 or more. For example
            // "12" gets here with 12, while "0", "-3", "abc" and an empty string return false
            // earlier.
            return true;
        }

        /// <summary>
        /// Four extension sizes with spaced integer values; the constructor converts the first
        /// setting item to one of them through EnumMethod.TryParse_Number.
        /// </summary>
        public enum ExtensionTypeCode : int
        {
            Minimum = 100,
            Small = 200,
            Medium = 300,
            Large = 400,
        }

    }
}
