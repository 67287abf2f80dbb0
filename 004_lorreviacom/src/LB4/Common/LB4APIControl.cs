/*
 * Runs calls to the UCS REST API through one lazily created client and retries failed calls. Each
 * constructor picks a connection source: the default agent settings, a relay configuration, or an
 * explicit FQDN, port and credentials. Timeout, retry count and retry interval come from the
 * shared INILB4API instance. CallAPI_RetryControl passes the client to a caller-supplied delegate,
 * throws the client away after any failure so the next attempt builds a fresh one, and sleeps
 * between attempts. doRelease is registered with the base class so the client is disposed when the
 * object is released.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Rest;
using lorrevia.com.UCS.Relay.Common;
using System;
using System.Net;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// LB4APIのコントロール
    /// </summary>
    public class LB4APIControl : LB4WriteMessageBase
    {
        /// <summary>
        /// UCSのAPIを呼ぶ関数型
        /// </summary>
        /// <param name="inUCSRestClient">UCSRestClient</param>
        /// <returns>UCS APIによる処理結果情報</returns>
        public delegate UCSResultInfo CallAPI(UCSRestClient inUCSRestClient);

        /// <summary>
        /// INILB4APIクラスのインスタンス
        /// </summary>
        private INILB4API m_INILB4API = null;

        /// <summary>
        /// UCSRestClientクラスのインスタンス
        /// </summary>
        private UCSRestClient m_UCSRestClient = null;

        /// <summary>
        /// 中継INIクラスのインスタンス
        /// </summary>
        private INIRelayENV m_INIRelayENV = null;

        /// <summary>
        /// FQDN
        /// </summary>
        private String m_FQDN = null;

        /// <summary>
        /// Port番号
        /// </summary>
        private Int32 m_Port;

        /// <summary>
        /// アクセスID
        /// </summary>
        private String m_AccessID;

        /// <summary>
        /// アクセスパスワード
        /// </summary>
        private String m_AccessPassword;

        /// <summary>
        /// UCS REST APIクライアント
        /// </summary>
        public UCSRestClient UCSRestClient
        {
            get
            {
                // Creation is deferred until first use and repeated after doDisposeUCSRestClient
                // has cleared the field, so each retry connects anew.
                if (m_UCSRestClient == null)
                {
                    doCreateRestClient();
                }

                return m_UCSRestClient;
            }
        }

        public override String MethodName
        {
            get
            {
                return "LB4APIControl";
            }
        }

        /// <summary>
        /// LB4APIControlクラスを初期化
        /// </summary>
        public LB4APIControl()
        {
            // Each constructor registers doRelease first, so the REST client is disposed no matter
            // which connection mode was chosen.
            AddRelease(doRelease);
            m_INILB4API = INILB4API.INIInstance;
            m_INIRelayENV = null;
            m_FQDN = null;
        }

        /// <summary>
        /// 中継サーバ対応
        /// LB4APIControlクラスを初期化
        /// </summary>
        /// <param name="inINIRelayENV">中継INIクラスのインスタンス</param>
        public LB4APIControl(INIRelayENV inINIRelayENV)
        {
            AddRelease(doRelease);
            m_INILB4API = INILB4API.INIInstance;
            m_INIRelayENV = inINIRelayENV;
            m_FQDN = null;
        }

        /// <summary>
        /// LB/Bridge Studio対応
        /// LB4APIControlクラスを初期化
        /// </summary>
        /// <param name="inFQDN">FQDN</param>
        /// <param name="inPort">Port番号</param>
        /// <param name="inAccessID">アクセスID</param>
        /// <param name="inAccessPassword">アクセスパスワード</param>
        public LB4APIControl(String inFQDN, Int32 inPort, String inAccessID, String inAccessPassword)
        {
            AddRelease(doRelease);
            m_INILB4API = INILB4API.INIInstance;
            m_INIRelayENV = null;
            m_FQDN = inFQDN;
            m_Port = inPort;
            m_AccessID = inAccessID;
            m_AccessPassword = inAccessPassword;
        }

        /// <summary>
        /// UCS REST APIのクライアント作成
        /// </summary>
        private void doCreateRestClient()
        {
            // A non-null FQDN takes priority. Without one, a relay configuration is used if it was
            // given, and otherwise the agent client is used. All three paths use the same HTTP
            // timeout from INILB4API.
            if (m_FQDN == null)
            {
                if (m_INIRelayENV == null)
                {
                    m_UCSRestClient = UCSRestClient.GetUCSRestClient4Agent(m_INILB4API.HTTPTimeoutMilliseconds);
                }
                else
                {
                    m_UCSRestClient = m_INIRelayENV.GetUCSRestClient(m_INILB4API.HTTPTimeoutMilliseconds);
                }
            }
            else
            {
                m_UCSRestClient = new UCSRestClient(m_FQDN, m_Port, m_INILB4API.HTTPTimeoutMilliseconds, m_AccessID, m_AccessPassword);
            }
        }

        /// <summary>
        /// UCS REST APIのクライアントを破棄
        /// </summary>
        private void doDisposeUCSRestClient()
        {
            if (m_UCSRestClient != null)
            {
                m_UCSRestClient.Dispose();
                // Clearing the field is what makes the UCSRestClient getter build a new client on
                // the next access.
                m_UCSRestClient = null;
            }
        }

        /// <summary>
        /// 自動破棄処理
        /// </summary>
        private void doRelease()
        {
            doDisposeUCSRestClient();
        }

        /// <summary>
        /// UCSのAPIをコールする
        /// </summary>
        /// <param name="inCallAPI">処理実行メソッド</param>
        /// <returns>UCS APIによる処理結果情報</returns>
        public UCSResultInfo CallAPI_RetryControl(CallAPI inCallAPI)
        {
            // The counter counts attempts starting at 1. With RetryCount 2, attempts 1 and 2 fail
            // and are retried; attempt 3 fails with 3 > 2 and throws. That gives RetryCount + 1
            // attempts in all.
            Int64 l_Retry = 0;
            UCSResultInfo l_UCSResultInfo;

            while (true)
            {
                l_Retry++;

                try
                {
                    l_UCSResultInfo = inCallAPI(UCSRestClient);

                    // A null result from the delegate is returned at once and is never retried.
                    if (l_UCSResultInfo == null)
                    {
                        return null;
                    }

                    // API 処理結果がOK、BadRequest以外の場合はリトライする。
                    if (l_UCSResultInfo.HttpStatus != HttpStatusCode.OK && l_UCSResultInfo.HttpStatus != HttpStatusCode.BadRequest)
                    {
                        // Any status other than OK or BadRequest is rethrown here and caught by
                        // the catch below, so it goes through the same retry path as a network
                        // exception. BadRequest is returned to the caller without a retry.
                        throw l_UCSResultInfo.BRGRestException;
                    }

                    return l_UCSResultInfo;
                }
                catch (Exception l_Exception)
                {
                    // The client is disposed after every failed attempt, including the last one.
                    doDisposeUCSRestClient();

                    // When attempts run out, a warning is logged and the last exception is wrapped
                    // in an LB4APIControlException together with its message text.
                    if (l_Retry > m_INILB4API.RetryCount)
                    {
                        WriteWarningExceptionMessage("CallAPI", "LB4 API Occurred Exception (Retry Over)", l_Exception);
                        throw new LB4APIControlException("LB4 API Occurred Exception (Retry Over)" + System.Environment.NewLine + System.Environment.NewLine + UserException.GetExceptionMessage(l_Exception), l_Exception);
                    }

                    WriteWarningExceptionMessage("CallAPI", "LB4 API Occurred Exception (Retry)", l_Exception);
                }

                // The sleep runs only after a failed attempt, because a successful attempt returns
                // before reaching it.
                System.Threading.Thread.Sleep(m_INILB4API.RetryIntervalMilliseconds);
            }
        }
    }
}
