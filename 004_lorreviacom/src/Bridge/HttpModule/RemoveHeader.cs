/*
 * An IHttpModule that, after Init subscribes it to PreSendRequestHeaders, removes the Server,
 * X-AspNet-Version and X-Powered-By headers from each response just before its headers are sent.
 * It keeps the HttpApplication passed to Init and reaches the current response through it. Any
 * exception in the handler is logged as a debug message and swallowed.
 */
using System;
using System.Web;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.HttpModule
{
    /// <summary>
    /// HTTPヘッダ開示防止モジュール
    /// </summary>
    public class RemoveHeader : IHttpModule
    {
        /// <summary>
        /// HttpApplication
        /// </summary>
        private HttpApplication m_HttpApplication;

        /// <summary>
        /// HttpApplicationの設定
        /// </summary>
        /// <param name="inHttpApplication"></param>
        public void Init(HttpApplication inHttpApplication)
        {
            // The application is stored because the handler reads its Response.
            m_HttpApplication = inHttpApplication;
            //イベントハンドラを登録
            inHttpApplication.PreSendRequestHeaders += new EventHandler(this.OnPreSendRequestHeaders);
        }

        /// <summary>
        /// リソースを解放します
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// ヘッダー送信前のイベントハンドラ
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベント引数</param>
        private void OnPreSendRequestHeaders(object sender, EventArgs e)
        {
            try
            {
                if (m_HttpApplication == null)
                {
                    return;
                }
                // Without a current context the Response cannot be reached, so nothing is removed.
                if (m_HttpApplication.Context == null)
                {
                    return;
                }
                HttpResponse aHttpResponse = m_HttpApplication.Response;
                // Response.Headers requires the IIS integrated pipeline and throws elsewhere; that
                // exception is caught and logged below.
                aHttpResponse.Headers.Remove("Server");
                aHttpResponse.Headers.Remove("X-AspNet-Version");
                aHttpResponse.Headers.Remove("X-Powered-By");
            }
            catch (Exception aException)
            {
                BRGLogWriter.FirstBRGLogWriter.WriteLogDebugMessage("Remove Header Exception" + Environment.NewLine + Environment.NewLine + UserException.GetExceptionMessage(aException));
            }
        }
    }
}
