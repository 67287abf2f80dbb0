/*
 * Checks that an SMTP server answers: it opens a TCP connection, reads the greeting, sends QUIT
 * and reads the reply. Constructors and properties hold the default host, port 25 and 10-second
 * send and receive timeouts. Each Check overload passes to doCheck, which returns true only for a
 * 220 greeting followed by a 221 reply. Every doCheck call overwrites ResultMessage with text from
 * the shared BRGMail resource; exceptions are caught and reported as message 1999 instead of being
 * thrown.
 */
using System;
using System.Net.Sockets;
using System.IO;

namespace lorrevia.com.Bridge.Mail
{
    /// <summary>
    /// SMTPConnectリクエストの確認処理
    /// </summary>
    public class SMTPCheck
    {
        /// <summary>
        /// Created once on first access and shared by all SMTPCheck instances.
        /// </summary>
        private static Common.Resource.BRGResource s_MyResource;

        /// <summary>
        /// SMTPCheckクラスのResourceを返す。
        /// </summary>
        public static Common.Resource.BRGResource MyResource
        {
            get
            {
                if (s_MyResource == null)
                {
                    s_MyResource = new Common.Resource.BRGResource("BRGMail");
                }
                return s_MyResource;
            }
        }

        #region パラメータ
        /// <summary>
        /// Milliseconds, applied to the TcpClient before connecting; these limit stream reads and
        /// writes, not the Connect call itself.
        /// </summary>
        private int m_SendTimeout;
        /// <summary>
        /// 送信時のタイムアウト
        /// </summary>
        public int SendTimeout
        {
            get { return m_SendTimeout; }
            set { m_SendTimeout = value; }
        }

        private int m_ReceiveTimeout;
        /// <summary>
        /// 受信時のタイムアウト
        /// </summary>
        public int ReceiveTimeout
        {
            get { return m_ReceiveTimeout; }
            set { m_ReceiveTimeout = value; }
        }

        private string m_FQDN;
        /// <summary>
        /// FQDN
        /// </summary>
        public string FQDN
        {
            get { return m_FQDN; }
            set { m_FQDN = value; }
        }

        private int m_Port;
        /// <summary>
        /// ポート番号（既定値25）
        /// </summary>
        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        /// <summary>
        /// Holds only the latest check's outcome and stays null until the first Check call.
        /// </summary>
        private string m_ResultMessage;
        /// <summary>
        /// 処理結果メッセージ
        /// </summary>
        public string ResultMessage
        {
            get { return m_ResultMessage; }
        }
        #endregion

        /// <summary>
        /// SMTPConnectリクエストの確認処理のコンストラクタになります。
        /// </summary>
        public SMTPCheck()
        {
            doConstruction(string.Empty, 25);
        }
        /// <summary>
        /// SMTPConnectリクエストの確認処理のコンストラクタになります。
        /// </summary>
        /// <param name="inFQDN"></param>
        public SMTPCheck(string inFQDN)
        {
            doConstruction(inFQDN, 25);
        }
        /// <summary>
        /// SMTPConnectリクエストの確認処理のコンストラクタになります。
        /// </summary>
        /// <param name="inFQDN"></param>
        /// <param name="inPort"></param>
        public SMTPCheck(string inFQDN, int inPort)
        {
            doConstruction(inFQDN, inPort);
        }

        /// <summary>
        /// Shared by all constructors, so the 10000 ms timeout defaults are set in one place.
        /// </summary>
        private void doConstruction(string inFQDN, int inPort)
        {
            m_FQDN = inFQDN;
            m_Port = inPort;
            m_SendTimeout = 10000;
            m_ReceiveTimeout = 10000;
        }

        /// <summary>
        /// SMTPConnectリクエストの確認処理
        /// </summary>
        public bool Check()
        {
            return doCheck(m_FQDN, m_Port);
        }
        /// <summary>
        /// SMTPConnectリクエストの確認処理
        /// </summary>
        /// <param name="inFQDN"></param>
        public bool Check(string inFQDN)
        {
            // Uses the stored port but not the stored FQDN; neither stored value is changed.
            return doCheck(inFQDN, m_Port);
        }
        /// <summary>
        /// SMTPConnectリクエストの確認処理
        /// </summary>
        /// <param name="inFQDN"></param>
        /// <param name="inPort"></param>
        public bool Check(string inFQDN, int inPort)
        {
            return doCheck(inFQDN, inPort);
        }

        private bool doCheck(string inFQDN, int inPort)
        {
            try
            {
                using (TcpClient tempTcl = new TcpClient())
                {
                    tempTcl.SendTimeout = m_SendTimeout;
                    tempTcl.ReceiveTimeout = m_ReceiveTimeout;
                    // A refused connection or an unresolvable host throws here and ends in the
                    // 1999 branch.
                    tempTcl.Connect(inFQDN, inPort);
                    using (NetworkStream tempNS = tempTcl.GetStream())
                    {
                        // A server that closes without sending yields an empty string, which fails
                        // the 220 test and produces message 1000.
                        string tempRD = ReceiveData(tempNS);

                        // 受信電文が'220'から始まっていなければエラーを戻す
                        if (!tempRD.StartsWith("220"))
                        {
                            m_ResultMessage = MyResource.GetMessage(1000, inFQDN, inPort.ToString(), tempRD);
                            return false;
                        }

                        // QUITメッセージの送信
                        SendData(tempNS, "Quit\r\n");
                        // QUIT受信
                        string tempQuitRD = ReceiveData(tempNS);

                        // 受信電文が'221'から始まっていなければエラーを戻す
                        if (!tempQuitRD.StartsWith("221"))
                        {
                            m_ResultMessage = MyResource.GetMessage(1100, inFQDN, inPort.ToString(), tempQuitRD);
                            return false;
                        }

                        // The success text 1200 carries both the greeting and the QUIT reply.
                        m_ResultMessage = MyResource.GetMessage(1200, inFQDN, inPort.ToString(), tempRD, tempQuitRD);
                        return true;
                    }
                }
            }
            catch (Exception exp)
            {
                m_ResultMessage = MyResource.GetMessage(1999, inFQDN, inPort.ToString(), Common.UserException.GetExceptionMessage(exp));
                return false;
            }
        }

        /// <summary>
        /// Performs a single Read of at most 1024 bytes, so a reply longer than that or split
        /// across packets is cut to what arrived first. The reply codes are checked only against
        /// this first chunk, decoded with code page 50220.
        /// </summary>
        private string ReceiveData(NetworkStream inStream)
        {
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(50220);
            MemoryStream ms = new MemoryStream();
            byte[] resBytes = new byte[1024];
            int resSize = inStream.Read(resBytes, 0, resBytes.Length);
            ms.Write(resBytes, 0, resSize);
            string resMsg = enc.GetString(ms.ToArray());
            ms.Close();
            return resMsg;
        }

        private void SendData(NetworkStream inStream, string inSendString)
        {
            // Encoded with the same code page that ReceiveData uses.
            Byte[] wrbuf = System.Text.Encoding.GetEncoding(50220).GetBytes(inSendString);
            inStream.Write(wrbuf, 0, wrbuf.Length);
        }

    }
}
