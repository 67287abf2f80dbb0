/*
 * Hands mail to the IIS pickup directory instead of connecting to a server; the client sets only
 * that delivery method, so no host, port, credentials or timeout are configured.
 */
namespace lorrevia.com.Bridge.Mail
{
    /// <summary>
    /// ＩＩＳ機能を使用してメールを送信するためのＣｌａｓｓです。
    /// </summary>
    public class SendMail_IIS
        : SendMailBase
    {
        /// <summary>
        /// メール送信に使用されるＳｍｔｐＣｌｉｅｎｔのＣｌａｓｓになります。
        /// </summary>
        /// <returns></returns>
        protected override System.Net.Mail.SmtpClient doGetSmtpClient()
        {
            System.Net.Mail.SmtpClient tempSmtpClient = new System.Net.Mail.SmtpClient();
            tempSmtpClient.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.PickupDirectoryFromIis;
            return tempSmtpClient;
        }
    }
}
