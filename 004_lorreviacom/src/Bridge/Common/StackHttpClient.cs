/*
 * Pools HttpClient wrappers keyed by FQDN, port and timeout, guarded by the lock named by
 * c_WaitMutex. GetStackHttpClient removes a matching wrapper from the list, or builds a new one,
 * and hands it to an HttpClientBase. SetStackHttpClient puts it back when that owner is released.
 * So a wrapper is either in the list or in use, never both. Each new wrapper gets its own handler,
 * with no automatic redirects, the shared proxy when one is configured, the timeout, and the first
 * matching lease rule. ClearStackHttpClient disposes every wrapper currently in the list.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// サーバー毎のHttpControlManage。
    /// </summary>
    public class StackHttpClient : DisposeBase
    {
        /// <summary>
        /// 保管リスト。
        /// </summary>
        private static List<StackHttpClient> s_StackHttpClientList = null;

        /// <summary>
        /// スレッド同期名。
        /// </summary>
        private const string c_WaitMutex = "lorrevia.com.Bridge.Common.StackHttpClient";

        /// <summary>
        /// 取り出し。
        /// </summary>
        /// <param name="inFQDN"></param>
        /// <param name="inPort"></param>
        /// <param name="inTimeoutMilliseconds"></param>
        public static StackHttpClient GetStackHttpClient(string inFQDN, int inPort, int inTimeoutMilliseconds)
        {
            using (new WaitMutex(c_WaitMutex, WaitMutex.MutexRangeCode.Process))
            {
                // Only the first call finds the list null. It sets up ServicePointManager, creates
                // the empty list and returns a new client. The list is never set back to null
                // here, so this setup runs once.
                if (s_StackHttpClientList == null)
                {
                    doSetServicePointManager();
                    s_StackHttpClientList = new List<StackHttpClient>();
                    return new StackHttpClient(inFQDN, inPort, inTimeoutMilliseconds);
                }

                // 候補取り出し。
                StackHttpClient tmpStackHttpClient = null;
                foreach (StackHttpClient tmpMember in s_StackHttpClientList)
                {
                    // All three values must match; for the same host and port with another
                    // timeout, a separate client is built. When several pooled clients match, the
                    // first in the list is taken.
                    if (tmpMember.FQDN == inFQDN
                            && tmpMember.Port == inPort
                            && tmpMember.TimeoutMilliseconds == inTimeoutMilliseconds)
                    {
                        tmpStackHttpClient = tmpMember;
                        break;
                    }
                }

                // 無ければ新規。
                if (tmpStackHttpClient == null)
                {
                    return new StackHttpClient(inFQDN, inPort, inTimeoutMilliseconds);
                }

                // 見つかったらリストから削除してそれを返す。
                s_StackHttpClientList.Remove(tmpStackHttpClient);
                // Removing it from the list marks it as checked out, so no other caller can
                // receive the same wrapper until it is returned.
                return tmpStackHttpClient;
            }
        }

        /// <summary>
        /// ServicePointManager設定。
        /// </summary>
        private static void doSetServicePointManager()
        {
            // icon404問題対策。
            ServicePointManager.Expect100Continue = false;

            // INIに項目があったらそれを利用する。
            ServicePointManager.DefaultConnectionLimit = INIBRGHttpClient.INIInstance.DefaultConnectionLimit;
        }


        /// <summary>
        /// 格納。
        /// </summary>
        public static void SetStackHttpClient(StackHttpClient inStackHttpClient)
        {
                using (new WaitMutex(c_WaitMutex, WaitMutex.MutexRangeCode.Process))
                {
                // Any number of wrappers with the same key can sit in the list, one for each owner
                // that returned one.
                s_StackHttpClientList.Add(inStackHttpClient);
            }
        }


        /// <summary>
        /// クリア。
        /// </summary>
        public static void ClearStackHttpClient()
        {
            using (new WaitMutex(c_WaitMutex, WaitMutex.MutexRangeCode.Process))
            {
                if (s_StackHttpClientList == null)
                {
                    return;
                }

                // 全破棄。
                foreach (StackHttpClient tmpMember in s_StackHttpClientList)
                {
                    // Only wrappers currently in the list are disposed; ones still checked out
                    // keep working and are added back when their owners are released.
                    tmpMember.Dispose();
                }

                // コンテーナのクリア。
                s_StackHttpClientList.Clear();
            }
        }
        
        
        /// <summary>
        /// FQDN。
        /// </summary>
        public string FQDN
        {
            get;
            private set;
        }


        /// <summary>
        /// ポート番号。
        /// </summary>
        public int Port
        {
            get;
            private set;
        }


        /// <summary>
        /// タイムアウト時間。
        /// </summary>
        public int TimeoutMilliseconds
        {
            get;
            private set;
        }


        /// <summary>
        /// HttpClientHandler。
        /// </summary>
        private HttpClientHandler HttpClientHandler
        {
            get;
            set;
        }


        /// <summary>
        /// HttpClient。
        /// </summary>
        public HttpClient HttpClient
        {
            get;
            private set;
        }


        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="inFQDN"></param>
        /// <param name="inPort"></param>
        /// <param name="inTimeoutMilliseconds"></param>
        private StackHttpClient(string inFQDN, int inPort, int inTimeoutMilliseconds)
        {
            // リリースメソッド。
            AddRelease(new ReleaseMethod(doRelease));

            // 値設定。
            FQDN = inFQDN;
            Port = inPort;
            TimeoutMilliseconds = inTimeoutMilliseconds;

            // HttpClientHandler生成。
            HttpClientHandler = new HttpClientHandler();

            // HttpClientHandlerの設定。
            HttpClientHandler.AllowAutoRedirect = false;
            // Proxy use is fixed when the handler is built, so a later RefreshProxy affects only
            // clients created after it.
            if (HttpClientBase.WebProxyInfoLevelServer.UseProxyServer)
            {
                HttpClientHandler.UseProxy = true;
                HttpClientHandler.Proxy = HttpClientBase.Proxy;
            }
            else
            {
                HttpClientHandler.UseProxy = false;
            }

            // Http生成。
            HttpClient = new HttpClient(HttpClientHandler);
            // Requests that take longer than this many milliseconds are cancelled by HttpClient
            // and surface as an exception from the HttpControl classes.
            HttpClient.Timeout = System.TimeSpan.FromMilliseconds(TimeoutMilliseconds);

            // 通信受信バッファのサイズを2G程度設定。
            HttpClient.MaxResponseContentBufferSize = 2147483647;

            // Only the first matching rule is applied, and it sets a ServicePoint shared by every
            // connection to that host and port, not just this client's.
            foreach (var tmpSetter in INIBRGHttpClient.INIInstance.ConnectionLeaseTimeoutMembers)
            {
                if (tmpSetter.IsMatch(FQDN, Port))
                {
                    tmpSetter.SetConnectionLeaseTimeout(FQDN, Port);
                    break;
                }
            }
        }

        /// <summary>
        /// リリース。
        /// </summary>
        private void doRelease()
        {
            // HttpClient破棄。
            if (HttpClient != null)
            {
                // The client is disposed before its handler and both references are cleared, so a
                // second release finds nothing left to dispose.
                HttpClient.Dispose();
                HttpClient = null;
            }

            // HttpClientHandler破棄。
            if (HttpClientHandler != null)
            {
                HttpClientHandler.Dispose();
                HttpClientHandler = null;
            }
        }
    }
}
