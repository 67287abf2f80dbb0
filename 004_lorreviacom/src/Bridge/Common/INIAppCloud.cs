/*
 * Parses one comma-separated entry of exactly three fields (cloud code, FQDN, port) into an object
 * that nothing changes after construction. The code is checked with Code_CloudCD.Check and the
 * port with CheckMethod.IsServerPort, and any failure throws UserException. Only the constructor
 * writes the fields, so the properties return values that were validated once.
 */
using System;

namespace lorrevia.com.Bridge.Common {

    /// <summary>
    /// INIAppCloudCommon用構成情報
    /// <remarks>
    /// CSV 文字列から、APPクラウド構成情報を生成します
    /// </remarks>
    /// </summary>
    public class INIAppCloud {
        /// <summary>
        /// APPクラウドCD
        /// </summary>
        private string m_AppCloudCD;
        /// <summary>
        /// APPクラウドのFQDN
        /// </summary>
        private string m_AppCloudFQDN;
        /// <summary>
        /// APPクラウドのポート
        /// </summary>
        private int m_AppCloudPort;
        /// <summary>
        /// APPクラウドのCD
        /// </summary>
        public string AppCloudCD {
            get {
                return m_AppCloudCD;
            }
        }
        /// <summary>
        /// APPクラウドのID
        /// </summary>
        public string AppCloudID {
            get {
                // The ID is computed from the stored code on every read and is never cached.
                return Code_CloudCD.GetID(m_AppCloudCD);
            }
        }
        /// <summary>
        /// APPクラウドのFQDN
        /// </summary>
        public string AppCloudFQDN {
            get {
                return m_AppCloudFQDN;
            }
        }
        /// <summary>
        /// APPクラウドのポート
        /// </summary>
        public int AppCloudPort {
            get {
                return m_AppCloudPort;
            }
        }
        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        /// <param name="inCSVString">APPクラウド構成情報CSV文字列</param>
        internal INIAppCloud(string inCSVString) {
            CSV csv = new CSV(inCSVString, CSV.StringStyle.Plain);
            // The field count must be exactly 3, so an entry with a fourth field or without the
            // port field is rejected as a whole.
            if (csv.Items.Length != 3) {
                throw new UserException("Invalid CSV String : " + inCSVString);
            }
            // Check returns 0 on success and writes its output code into m_AppCloudCD.
            // INIAppCloudCommon.GetAppCloud compares a lowercased input against this stored value.
            if (Code_CloudCD.Check(csv[0], out m_AppCloudCD) != 0) {
                throw new UserException("Invalid AppCouudCD : " + inCSVString);
            }
            // The FQDN is lowercased. When the middle field is empty it becomes the loopback
            // address 127.0.0.1.
            m_AppCloudFQDN = csv[1].ToLower();
            if (m_AppCloudFQDN.Length == 0) {
                m_AppCloudFQDN = "127.0.0.1";
            }
            // The port text is parsed into m_AppCloudPort only through IsServerPort, and a false
            // result rejects the entry.
            if (!CheckMethod.IsServerPort(csv[2], out m_AppCloudPort)) {
                throw new UserException("Invalid AppCloud Port : " + inCSVString);
            }
        }
    }
}
