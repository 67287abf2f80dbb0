/*
 * Holds one watched port (host name, TCP or UDP type code, port number) and converts it to and
 * from a four-field CSV string that starts with a fixed marker. The EncodeString getter builds
 * that string from the current properties. Its private setter, reached only through the string
 * constructor, parses the string back, so the two constructors are the only ways to fill the
 * object from outside apart from the public setters.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// TCP ポート管理情報
    /// </summary>
    public class TCPPortInfo
    {
        #region 識別文字
        /// <summary>
        /// 識別文字
        /// </summary>
        private const string c_Header = "/TCPPortWatch/";
        #endregion 識別文字

        #region FQDN
        /// <summary>
        /// FQDN
        /// </summary>
        public string FQDN { get; set; }
        #endregion FQDN

        #region ポート種別コード 値
        /// <summary>
        /// ポート種別コード 値
        /// </summary>
        public enum PortTypeCode
        {
            /// <summary>
            /// TCP
            /// </summary>
            TCP = 100,
            /// <summary>
            /// UDP
            /// </summary>
            UDP = 200
        }
        #endregion ポート種別コード 値
        #region ポート種別コード
        /// <summary>
        /// ポート種別コード
        /// </summary>
        public PortTypeCode PortType{ get; set; }
        #endregion ポート種別コード

        #region ポート番号
        /// <summary>
        /// ポート番号
        /// </summary>
        public int PortNumber { get; set; }
        #endregion ポート番号

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TCPPortInfo()
        {
            // Starts from the defaults: empty host name, TCP and port 0.
            this.doClear();
        }
        #endregion コンストラクタ

        #region クリア
        /// <summary>
        /// クリア
        /// </summary>
        private void doClear()
        {
            this.FQDN = string.Empty;
			this.PortType = TCPPortInfo.PortTypeCode.TCP;
			this.PortNumber = 0;
        }
        #endregion クリア

        #region コンストラクタ (EncodeString 設定)
        /// <summary>
        /// コンストラクタ (EncodeString 設定)
        /// </summary>
        /// <param name="inEncodeString"></param>
        public TCPPortInfo(string inEncodeString)
        {
            // Null or empty input gives the same defaults as the parameterless constructor.
            // Malformed input throws, so no object is built.
            this.EncodeString = inEncodeString;
         }
        #endregion コンストラクタ (EncodeString 設定)

        #region EncodeString
        /// <summary>
        /// EncodeString 管理情報を EncodeString で設定
        /// </summary>
        public string EncodeString
        {
            get
            {
                // For example, host "host", TCP and 80 give the fields "/TCPPortWatch/", "host",
                // "100" and "80".
                CSV aString = new CSV(4);

                aString[0] = c_Header;
                aString[1] = this.FQDN;
                // The type is written as its number (100 or 200), not its name, and the setter
                // reads it back the same way.
                aString[2] = ((int)this.PortType).ToString();
                aString[3] = this.PortNumber.ToString();

                return (aString.Plain);
            }

            private set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.doClear();
                    return;
                }

                CSV aString = new CSV(value, CSV.StringStyle.Plain);

                // Any field count other than exactly four is rejected before any property is
                // changed.
                if (aString.Items.Length != 4)
                {
                    throw new UserException("Endpoint_TCPPortInfo EncodeString Error 1:" + value);
                }
                // The marker must match exactly, which rejects strings built for other watch
                // types.
                if (aString[0] != TCPPortInfo.c_Header)
                {
                    throw new UserException("Endpoint_TCPPortInfo EncodeString Error 2:" + value);
                }
                this.FQDN = aString[1];
                // ポート種別コード
                PortTypeCode aPortTypeCode;
                // A failed type parse throws after FQDN has already been set; the exception keeps
                // that partly filled object from being used.
                if(false == EnumMethod.TryParse_Number<PortTypeCode>(aString[2], out aPortTypeCode))
                {
                    throw new UserException("Endpoint_TCPPortInfo EncodeString Error 3:" + value);
                }
                this.PortType = aPortTypeCode;
                // ポート番号
                int aPortNumber;
                if (int.TryParse(aString[3], out aPortNumber) == false)
                {
                    throw new UserException("Endpoint_TCPPortInfo EncodeString Error 4:" + value);
                }
				this.PortNumber = aPortNumber;
            }
        }
        #endregion EncodeString

    } //TCPPortInfo
}
