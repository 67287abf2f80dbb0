/*
 * Parses one three-item CSV rule (a host pattern, a port and a lease time in milliseconds) and
 * applies that lease time to the .NET ServicePoint for a matching host and port. Bad input is
 * rejected with a UserException. StackHttpClient tests each rule with IsMatch and calls
 * SetConnectionLeaseTimeout on the first rule that matches. A rule therefore changes a
 * ServicePoint only when both its pattern and its port agree. The ServicePoint is looked up
 * through the shared proxy when HttpClientBase's proxy settings say a proxy server is in use.
 */
using System.Net;
using System.Net.Http;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ConnectionLeaseTimeoutManageデータメンバ。
    /// </summary>
    public class ConnectionLeaseTimeout
    {
        /// <summary>Regular Expression。</summary>
        private string m_FQDN_RegularExpression;
        /// <summary>ポート番号。</summary>
        private int m_Port;
        /// <summary>ミリ秒単位。</summary>
        private int m_TimeoutMilliseconds;


        /// <summary>
        /// Regular Expression。
        /// </summary>
        public string FQDN_RegularExpression
        {
            get { return m_FQDN_RegularExpression; }
        }

        /// <summary>
        /// ポート番号。
        /// </summary>
        public int Port
        {
            get { return m_Port; }
        }

        /// <summary>
        /// ミリ秒単位。
        /// </summary>
        public int TimeoutMilliseconds
        {
            get { return m_TimeoutMilliseconds; }
        }


        /// <summary>
        /// コンストラクタは文字列ソースのみです。
        /// 項目名でソースを作成できません。
        /// </summary>
        /// <param name="inCSVString"></param>
        public ConnectionLeaseTimeout(string inCSVString)
        {
            // ソース取得。
            var tmpCSV = new CSV(inCSVString, CSV.StringStyle.Plain);

            // チェック。
            if (tmpCSV.Items.Length != 3)
            {
                // The item count is checked before any field is read, so two or four items fail
                // here with the whole input text in the message.
                throw new UserException("Invalid ConnectionLeaseTimeout CSV [ItemCount]:" + inCSVString);
            }

            // 設定。
            m_FQDN_RegularExpression = tmpCSV[0];

            // CheckMethod.IsServerPort both validates the port text and writes the converted
            // number straight into m_Port.
            if (!CheckMethod.IsServerPort(tmpCSV[1], out m_Port))
            {
                throw new UserException("Invalid ConnectionLeaseTimeout CSV [Port]:" + inCSVString);
            }

            if (!int.TryParse(tmpCSV[2], out m_TimeoutMilliseconds))
            {
                throw new UserException("Invalid ConnectionLeaseTimeout CSV [TimeoutMilliseconds]:" + inCSVString);
            }

            // チェック。
            if (m_TimeoutMilliseconds < 1)
            {
                // Zero and negative values parse but are refused here. For items pattern, 443 and
                // 0, the port passes as 443 and the constructor then throws on the 0.
                throw new UserException("Invalid ConnectionLeaseTimeout CSV [TimeoutMilliseconds]:" + inCSVString);
            }
        }

        /// <summary>
        /// パラメータと一致するかをチェックします。
        /// </summary>
        /// <param name="inFQDN"></param>
        /// <param name="inPort"></param>
        /// <returns></returns>
        public bool IsMatch(string inFQDN, int inPort)
        {
            // The port must be exactly equal; the pattern is only tested against the FQDN when the
            // port already matches.
            if (inPort != this.Port)
            {
                return false;
            }

            if (!CheckMethod.RegularExpression(inFQDN, this.FQDN_RegularExpression))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// このクラスの引数に合致するServicePointにこのクラスの値をセットします。
        /// </summary>
        /// <param name="inFQDN"></param>
        /// <param name="inPort"></param>
        public void SetConnectionLeaseTimeout(string inFQDN, int inPort)
        {
            // 設定の変更。
            ServicePoint tmpDestination = doGetServicePoint(inFQDN, inPort);
            // ServicePoint.ConnectionLeaseTimeout is in milliseconds: once a connection has been
            // open that long, it is closed after it finishes its current request. The value is
            // written only when it differs, so repeated calls for the same host leave the
            // ServicePoint as it is.
            if (tmpDestination.ConnectionLeaseTimeout != TimeoutMilliseconds)
            {
                tmpDestination.ConnectionLeaseTimeout = TimeoutMilliseconds;
            }
        }

        /// <summary>
        /// ServicePoint取得。
        /// </summary>
        /// <param name="inFQDN"></param>
        /// <param name="inPort"></param>
        /// <returns></returns>
        private ServicePoint doGetServicePoint(string inFQDN, int inPort)
        {
            var tmpURI = new System.Uri(ConvertMethod.GetURIString(inFQDN, inPort));
            // The proxy overload is chosen with the same UseProxyServer test that StackHttpClient
            // applies to its handler, so the ServicePoint looked up lines up with how the handler
            // is set to send, directly or through the shared Proxy.
            if (HttpClientBase.WebProxyInfoLevelServer.UseProxyServer)
            {
                return ServicePointManager.FindServicePoint(tmpURI, HttpClientBase.Proxy);
            }
            else
            {
                return ServicePointManager.FindServicePoint(tmpURI);
            }
        }
    }
}
