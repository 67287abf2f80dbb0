/*
 * Base class for mail senders: the message content comes from SMTPMessage, and each subclass
 * supplies the SmtpClient through doGetSmtpClient. The client is created on first use, reused by
 * every Send and disposed by doRelease, which the constructor registers through AddRelease.
 */
namespace lorrevia.com.Bridge.Mail
{
    /// <summary>
    /// メール送信を行うObjectのBaseClassになります。
    /// </summary>
    public abstract class SendMailBase
        : SMTPMessage
    {
        /// <summary>
        /// メール送信に使用されるＳｍｔｐＣｌｉｅｎｔのＣｌａｓｓになります。
        /// </summary>
        /// <returns></returns>
        protected abstract System.Net.Mail.SmtpClient doGetSmtpClient();

        private System.Net.Mail.SmtpClient m_SmtpClient;

        /// <summary>
        /// メール送信に使用されるＳｍｔｐＣｌｉｅｎｔになります。
        /// </summary>
        protected System.Net.Mail.SmtpClient SmtpClient
        {
            get
            {
                // Built once and cached, so a subclass's settings are captured at the first Send;
                // after doRelease the next access builds a fresh client.
                if (m_SmtpClient == null)
                    m_SmtpClient = doGetSmtpClient();
                return m_SmtpClient;
            }
        }

        /// <summary>
        /// メール送信を行うObjectのBaseClassのコンストラクタになります。
        /// </summary>
        public SendMailBase()
        {
            AddRelease(new Common.ReleaseMethod(doRelease));
        }
        /// <summary>
        /// 使用済みオブジェクトの解放を行う
        /// </summary>
        private void doRelease()
        {
            if (m_SmtpClient != null)
            {
                m_SmtpClient.Dispose();
                m_SmtpClient = null;
            }
        }

        /// <summary>
        /// メールを送信する
        /// </summary>
        public void Send()
        {
            // Sends the message composed on this object itself.
            this.SmtpClient.Send(GetMailMessage());
        }
        /// <summary>
        /// メールを送信する
        /// </summary>
        /// <param name="inSMTPMessage"></param>
        public void Send(SMTPMessage inSMTPMessage)
        {
            // Reuses this sender's client for a message built on another SMTPMessage, which must
            // be non-null.
            this.SmtpClient.Send(inSMTPMessage.GetMailMessage());
        }
    }
}
