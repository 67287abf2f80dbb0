/*
 * Sends mail through a network SMTP server chosen by SendTypeCode. The constructors store the
 * type, host and an optional port, where -1 means none was given. doGetSmtpClient, called lazily
 * by SendMailBase, turns these into an SmtpClient, adding credentials for the AUTH types,
 * EnableSsl for the SMTPs types and the send timeout. Because the base class caches that client,
 * UserName, UserPassword or timeout changes made after the first send have no effect until the
 * client is released.
 */
namespace lorrevia.com.Bridge.Mail
{
    /// <summary>
    /// 汎用的なメール送信を行う。
    /// </summary>
    public class SendMail
        : SendMailBase
    {
        /// <summary>
        /// メール送信タイプ
        /// </summary>
        public enum SendTypeCode
        {
            /// <summary>
            /// 標準的な送信タイプ
            /// </summary>
            SMTP = 100,
            /// <summary>
            /// 標準的な送信タイプに認証方式を付加したタイプ
            /// </summary>
            SMTP_AUTH = 200,
            /// <summary>
            /// 標準的な送信タイプにＳＳＬ方式を付加したタイプ
            /// </summary>
            SMTPs = 300,
            /// <summary>
            /// 標準的な送信タイプにＳＳＬ方式と認証方式を付加したタイプ
            /// </summary>
            SMTPs_AUTH = 400,
        }

        private SendTypeCode m_SendType;

        /// <summary>
        /// 送信方式を返す。
        /// </summary>
        public SendTypeCode SendType
        { get { return m_SendType; } }

        private string m_MailServerFQDN;

        /// <summary>
        /// メールサーバのＦＱＤＮ
        /// </summary>
        public string MailServerFQDN
        { get { return m_MailServerFQDN; } }


        /// <summary>
        /// -1 from the shorter constructors means no explicit port; read MailPort to get the
        /// effective value.
        /// </summary>
        private int m_MailPort;

        /// <summary>
        /// メールサーバの待ち受けポート
        /// </summary>
        public int MailPort
        {
            get
            {
                // -1 means no port was given; the default follows the send type: 25 for SMTP, 587
                // for SMTP_AUTH, and 587 for both SSL types, since the client upgrades to TLS with STARTTLS.
                if (m_MailPort == -1)
                {
                    if (m_SendType == SendTypeCode.SMTP)
                        return 25;
                    if (m_SendType == SendTypeCode.SMTP_AUTH)
                        return 587;
                    return 587;
                }
                return m_MailPort;
            }
        }

        private string m_UserName;

        /// <summary>
        /// ユーザー名
        /// </summary>
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        private string m_UserPassword;

        /// <summary>
        /// ユーザーパスワード
        /// </summary>
        public string UserPassword
        {
            get { return m_UserPassword; }
            set { m_UserPassword = value; }
        }

        /// <summary>
        /// Copied into SmtpClient.Timeout when the client is built; 120000 ms is two minutes.
        /// </summary>
        private int m_SendTimeoutMilliseconds = 120000;

        /// <summary>
        /// 送信時のタイムアウト時間（ミリ秒）（既定値は、120秒）
        /// </summary>
        public int SendTimeoutMilliseconds
        {
            get { return m_SendTimeoutMilliseconds; }
            set { m_SendTimeoutMilliseconds = value; }
        }

        /// <summary>
        /// 標準的なＳＭＴＰ方式のメール送信インスタンスを生成する
        /// </summary>
        /// <param name="inMailServerFQDN"></param>
        public SendMail(string inMailServerFQDN)
            : this(SendTypeCode.SMTP, inMailServerFQDN, -1)
        {
        }
        /// <summary>
        /// メール送信インスタンスを生成する
        /// </summary>
        /// <param name="inSendType"></param>
        /// <param name="inMailServerFQDN"></param>
        public SendMail(SendTypeCode inSendType, string inMailServerFQDN)
            : this(inSendType, inMailServerFQDN, -1)
        {
        }

        /// <summary>
        /// メール送信インスタンスを生成する
        /// </summary>
        /// <param name="inSendTypeCode"></param>
        /// <param name="inMailServerFQDN"></param>
        /// <param name="inMailPort"></param>
        public SendMail(SendTypeCode inSendTypeCode, string inMailServerFQDN, int inMailPort)
        {
            m_SendType = inSendTypeCode;
            m_MailServerFQDN = inMailServerFQDN;
            m_MailPort = inMailPort;
        }

        /// <summary>
        /// For example, SMTPs_AUTH with no port gives host m_MailServerFQDN, port 587, credentials
        /// from UserName and UserPassword, EnableSsl true and the configured timeout.
        /// </summary>
        protected override System.Net.Mail.SmtpClient doGetSmtpClient()
        {
            System.Net.Mail.SmtpClient tempSmtpClient = new System.Net.Mail.SmtpClient();

            tempSmtpClient.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
            tempSmtpClient.Host = m_MailServerFQDN;
            tempSmtpClient.Port = this.MailPort;

            tempSmtpClient.UseDefaultCredentials = false;
            // The AUTH types need both values set: a null throws UserException when the client is
            // first built, which is the first Send, while an empty string passes.
            if (m_SendType == SendTypeCode.SMTP_AUTH || m_SendType == SendTypeCode.SMTPs_AUTH)
            {
                if (m_UserName == null)
                    throw new Common.UserException("UserName is null!");
                if (m_UserPassword == null)
                    throw new Common.UserException("UserPassword is null!");
                tempSmtpClient.Credentials = new System.Net.NetworkCredential(m_UserName, m_UserPassword);
            }
            if (m_SendType == SendTypeCode.SMTPs || m_SendType == SendTypeCode.SMTPs_AUTH)
            {
                tempSmtpClient.EnableSsl = true;
            }
            tempSmtpClient.Timeout = m_SendTimeoutMilliseconds;

            return tempSmtpClient;
        }
    }
}
