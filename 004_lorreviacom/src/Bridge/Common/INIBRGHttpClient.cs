/*
 * Holds the settings from BRGHttpClient.ini as one process-wide instance, loaded on first access.
 * Each line of the ConnectionLeaseTimeoutMembers section becomes a ConnectionLeaseTimeout rule, in
 * file order. A single DefaultConnectionLimit value is also read. StackHttpClient reads both when
 * it sets up ServicePointManager and builds each client.
 */
using System.Net.Http;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// INIファイルBRGHttpClient.ini データメンバ。
    /// </summary>
    public class INIBRGHttpClient
    {
        /// <summary>スレッド同期名。</summary>
        private const string c_WaitMutex = "lorrevia.com.Bridge.Common.INIBRGHttpClient";

        /// <summary>シングルトン。</summary>
        private static INIBRGHttpClient s_INIBRGHttpClient = null;

        /// <summary>
        /// インスタンス。
        /// </summary>
        public static INIBRGHttpClient INIInstance
        {
            get
            {
                if (s_INIBRGHttpClient == null)
                {
                    // The second null test inside the lock keeps two threads from both reading the
                    // file. If the constructor throws, the field stays null and the next access
                    // tries again.
                    using (new WaitMutex(c_WaitMutex, WaitMutex.MutexRangeCode.Process))
                    {
                        if (s_INIBRGHttpClient == null)
                        {
                            s_INIBRGHttpClient = new INIBRGHttpClient();
                        }
                    }
                }
                return s_INIBRGHttpClient;
            }
        }

        private const string c_ConnectionLeaseTimeoutMembers = "ConnectionLeaseTimeoutMembers";
        private const string c_DefaultConnectionLimit = "DefaultConnectionLimit";
        

        /// <summary>ファイル名。</summary>
        private const string c_FileName = "BRGHttpClient.ini";

        
        /// <summary>
        /// ConnectionLeaseTimeout。
        /// </summary>
        public ConnectionLeaseTimeout[] ConnectionLeaseTimeoutMembers
        {
            get;
            private set;
        }

        /// <summary>
        /// DefaultConnectionLimit。
        /// </summary>
        public int DefaultConnectionLimit
        {
            get;
            private set;
        }
        

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        private INIBRGHttpClient()
        {
            // INIファイル取得。
            INIFile tmpINIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false, false);

            // 設定内容取得。
            string[] tmpParams = tmpINIFile[c_ConnectionLeaseTimeoutMembers].Params;
            // File order is kept, and StackHttpClient applies only the first rule that matches, so
            // earlier lines win over later ones for the same host and port.
            ConnectionLeaseTimeoutMembers = new ConnectionLeaseTimeout[tmpParams.Length];
            for (int i = 0; i < tmpParams.Length; i++)
            {
                // A malformed line throws a UserException from the ConnectionLeaseTimeout
                // constructor and aborts loading of the whole file.
                ConnectionLeaseTimeoutMembers[i] = new ConnectionLeaseTimeout(tmpParams[i]);
            }


            // 設定内容取得。
            DefaultConnectionLimit = tmpINIFile[c_DefaultConnectionLimit].GetIntSingleValue(2);
        }
    }
}
